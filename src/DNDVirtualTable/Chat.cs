using System;
using System.Drawing;
using System.Windows.Forms;

namespace DNDVirtualTable
{
    public partial class Chat : Form
    {
        #region Static
        private static Chat singleton;
        public static Chat Singleton
        {
            get { return singleton; }
            set { singleton = value; }
        }
        #endregion

        private string username = "DM";

        public Chat()
        {
            InitializeComponent();
            Singleton = this;
        }

        /// <summary>
        /// The DM's name in chat; File > Set Name on the DMScreen changes it.
        /// </summary>
        public string Username
        {
            get { return username; }
            set { username = value; }
        }

        public void AddLine(string text)
        {
            AddLine(text, txtLog.ForeColor);
        }

        /// <summary>
        /// Socket threads call this too, so the line is added on the window's own thread.
        /// </summary>
        public void AddLine(string text, Color color)
        {
            if (InvokeRequired)
            {
                this.Invoke(new Action(() => AddLine(text, color)));
                return;
            }
            txtLog.SelectionStart = txtLog.TextLength;
            txtLog.SelectionLength = 0;
            txtLog.SelectionColor = color;
            txtLog.AppendText(text + Environment.NewLine);
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            string text = txtInput.Text;
            if (text == "")
                return;
            if (StartForm.PlayingAs == PlayingAs.Player && Sheet.Instance.ClientStream == null)
            {
                MessageBox.Show("Connect to the DM first.");
                return;
            }
            txtInput.Clear();
            // Under Mono, Enter leaves the focus on the Send button; the next line goes in the box.
            txtInput.Focus();

            if (text.StartsWith("/roll "))
            {
                string roll = text.Substring("/roll ".Length);
                if (StartForm.PlayingAs == PlayingAs.DM)
                {
                    DMScreen.Instance.Roll(roll, Username);
                }
                else
                {
                    Sheet.Instance.SendToDM(s =>
                    {
                        s.Write(ConnectionConstants.RequestRoll, 0, ConnectionConstants.ConstantLength);
                        s.Write(w => w.Write(roll));
                    });
                }
            }
            else if (StartForm.PlayingAs == PlayingAs.DM)
            {
                DMScreen.Instance.SendChat(Username + ": " + text);
            }
            else
            {
                Sheet.Instance.SendToDM(s =>
                {
                    s.Write(ConnectionConstants.SendingChat, 0, ConnectionConstants.ConstantLength);
                    s.Write(w => w.Write(text));
                    AddLine(Sheet.Instance.Character.Name + ": " + text);
                });
            }
        }

        private void Chat_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Lines keep arriving while the table runs, so closing only hides the window.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
