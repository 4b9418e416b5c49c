using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

// The program keeps one role and one of each window in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DNDVirtualTable.Tests
{
    /// <summary>
    /// Drives the program's windows as a user would: menu items and buttons are clicked, and
    /// modal dialogs are answered from a timer that runs inside their message loop.
    /// </summary>
    static class TestUi
    {
        public static readonly string Samples = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "samples");
        public static readonly string CharacterFile = Path.Combine(Samples, "Aria.dnd4e");
        public static readonly string MonsterFile = Path.Combine(Samples, "Goblin.xml");

        /// <summary>
        /// A small folder of the tests' own, so that file dialogs never browse a crowded one.
        /// </summary>
        public static readonly string Scratch = Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "scratch")).FullName;

        /// <summary>
        /// Mono's file dialogs start on the desktop when they have no folder of their own, and stop
        /// with a message when that folder is missing, as it is on a new machine.
        /// </summary>
        private static readonly DirectoryInfo Desktop = Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Desktop"));

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Clicks the menu item or button that the window holds in the named field.
        /// </summary>
        public static void Click(object owner, string name)
        {
            object item = Field<object>(owner, name);
            if (item is ToolStripItem)
                ((ToolStripItem)item).PerformClick();
            else
                ((Button)item).PerformClick();
        }

        /// <summary>
        /// Raises one of the form's own events (OnMouseDown, OnKeyDown, ...), as Windows Forms does.
        /// </summary>
        public static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        /// <summary>
        /// Presses Enter in the form, as a user does to press its AcceptButton.
        /// </summary>
        public static void Enter(Form form)
        {
            typeof(Form).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { Keys.Enter });
        }

        public static bool WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>
        /// Runs blocking socket work off this thread while this thread keeps serving the windows.
        /// </summary>
        public static T Pump<T>(Func<T> work)
        {
            Task<T> task = Task.Run(work);
            Assert.True(WaitFor(() => task.IsCompleted), "timed out");
            return task.Result;
        }

        /// <summary>
        /// Answers the next modal dialogs in turn; the list it returns fills with their captions.
        /// </summary>
        public static List<string> Answer(params Action<Form>[] answers)
        {
            var seen = new List<string>();
            var answered = new HashSet<Form>();
            var queue = new Queue<Action<Form>>(answers);
            DateTime end = DateTime.Now.AddSeconds(15);
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible && !answered.Contains(f));
                if (dialog != null)
                {
                    answered.Add(dialog);
                    seen.Add(dialog.Text);
                    queue.Dequeue()(dialog);
                }
                if (queue.Count == 0 || DateTime.Now > end)
                    timer.Stop();
            };
            timer.Start();
            return seen;
        }

        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control child in All(c))
                    yield return child;
            }
        }

        /// <summary>
        /// Types a path into an open or save file dialog and presses its Open or Save button.
        /// </summary>
        public static Action<Form> File(string path)
        {
            return d =>
            {
                All(d).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                All(d).OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
            };
        }

        public static Action<Form> ServerOptions(string host, int port)
        {
            return d =>
            {
                All(d).OfType<TextBox>().First().Text = host;
                All(d).OfType<NumericUpDown>().First().Value = port;
                d.DialogResult = DialogResult.OK;
            };
        }

        public static readonly Action<Form> Ok = d => d.DialogResult = DialogResult.OK;

        public static readonly Action<Form> Close = d => d.Close();

        public static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public static string ChatLog()
        {
            return Field<RichTextBox>(Chat.Singleton, "txtLog").Text;
        }
    }
}
