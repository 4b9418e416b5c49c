/*
 * Event data telling a handler which direction a wizard step is shown in. The direction is fixed
 * at construction and can't be changed after that.
 */
using System;

namespace EltaLix
{
    public class ShowStepEventArgs : EventArgs
    {
        private BaseWizard.StepDirection direction;

        public ShowStepEventArgs(BaseWizard.StepDirection direction)
        {
            this.direction = direction;
        }

        public BaseWizard.StepDirection Direction
        {
            get { return direction; }
        }
    }
}
