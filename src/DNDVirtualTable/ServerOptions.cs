using System.Windows.Forms;

namespace DNDVirtualTable
{
    /// <summary>
    /// Asks for the table's address: the DM's Start Server reads Port, a player's Connect reads
    /// Host and Port.
    /// </summary>
    public partial class ServerOptions : Form
    {
        public ServerOptions()
        {
            InitializeComponent();
        }

        public string Host
        {
            get { return txtHost.Text; }
        }

        public int Port
        {
            get { return (int)numPort.Value; }
        }
    }
}
