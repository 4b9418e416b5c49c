namespace EltaLix
{
	/// <summary>
	/// Base of the step-by-step wizards; its StepDirection tells which way a step is shown.
	/// </summary>
	public class BaseWizard
	{
		public enum StepDirection
		{
			Forward,
			Backward
		}
	}
}
