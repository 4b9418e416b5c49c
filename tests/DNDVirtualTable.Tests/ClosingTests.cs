using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace DNDVirtualTable.Tests
{
    /// <summary>
    /// Closing ends the program through Application.Exit, so each case runs in an application
    /// domain of its own and leaves the other tests' windows alone.
    /// </summary>
    public class ClosingTests
    {
        private static void InOwnDomain(CrossAppDomainDelegate test)
        {
            AppDomain domain = AppDomain.CreateDomain("closing", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.DoCallBack(test);
                Assert.Equal("ended", domain.GetData("result"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static void Ended(bool hungUp)
        {
            AppDomain.CurrentDomain.SetData("result", hungUp && Application.OpenForms.Count == 0 ? "ended" : "still open");
        }

        [Fact]
        public void ClosingTheSheetHangsUpAndEndsTheProgram()
        {
            InOwnDomain(() =>
            {
                var start = new StartForm();
                start.Show();
                TestUi.Click(start, "btnPlayer");
                TestUi.Answer(TestUi.File(TestUi.CharacterFile));
                TestUi.Click(Sheet.Instance, "loadCharacterToolStripMenuItem");

                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                Task<TcpClient> accepted = Task.Run(() =>
                {
                    TcpClient dm = listener.AcceptTcpClient();
                    dm.GetStream().Write(ConnectionConstants.ConnectionRecieved, 0, ConnectionConstants.ConstantLength);
                    return dm;
                });
                TestUi.Answer(TestUi.ServerOptions("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port));
                TestUi.Click(Sheet.Instance, "connectToolStripMenuItem");
                var reader = new BinaryReader(TestUi.Pump(() => accepted.Result).GetStream());
                TestUi.Pump(() => reader.ReadChars((int)reader.ReadInt64()));

                Sheet.Instance.Close();
                Ended(TestUi.Pump(() => reader.Read()) == -1);
            });
        }

        [Fact]
        public void ClosingTheDMScreenHangsUpOnEveryPlayerAndEndsTheProgram()
        {
            InOwnDomain(() =>
            {
                var start = new StartForm();
                start.Show();
                TestUi.Click(start, "btnDM");
                int port = TestUi.FreePort();
                TestUi.Answer(TestUi.ServerOptions("localhost", port));
                TestUi.Click(DMScreen.Instance, "startServerToolStripMenuItem");

                var player = new TcpClient("127.0.0.1", port);
                var reader = new BinaryReader(player.GetStream());
                TestUi.Pump(() => reader.ReadBytes(ConnectionConstants.ConstantLength));
                char[] sheet = File.ReadAllText(TestUi.CharacterFile).ToCharArray();
                var writer = new BinaryWriter(player.GetStream());
                writer.Write(sheet.LongLength);
                writer.Write(sheet);
                TestUi.WaitFor(() => DMScreen.Instance.Characters.Count == 1);

                DMScreen.Instance.Close();
                Ended(TestUi.Pump(() => reader.Read()) == -1);
            });
        }
    }
}
