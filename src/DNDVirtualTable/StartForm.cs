/*
 * Lets the user pick a role once: each button stores it in the static PlayingAs, opens that role's
 * main window and a chat window, and hides this form instead of closing it.
 */
using System;
using System.Windows.Forms;

namespace DNDVirtualTable
{
    public partial class StartForm : Form
    {
        /// <summary>
        /// The role chosen at the start; one process plays one role.
        /// </summary>
        public static PlayingAs PlayingAs { get; set; }

        public StartForm()
        {
            InitializeComponent();
        }

        private void btnDM_Click(object sender, EventArgs e)
        {
            PlayingAs = PlayingAs.DM;
            new DMScreen().Show();
            new Chat().Show();
            Hide();
        }

        private void btnPlayer_Click(object sender, EventArgs e)
        {
            PlayingAs = PlayingAs.Player;
            new Sheet().Show();
            new Chat().Show();
            Hide();
        }
    }
}
