using System;
using System.Windows.Forms;

namespace DNDVirtualTable
{
    static class Program
    {
        /// <summary>
        /// The start window is the form that the program runs; it only hides once a role is
        /// chosen, and DMScreen or Sheet end the program when they close.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new StartForm());
        }
    }
}
