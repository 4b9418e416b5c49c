/*
 * The constructor starts a player session from a fresh StartForm and keeps its sheet. Connect
 * stands in for the DM: it listens on loopback, greets the first connection with the given code on
 * a background task, queues the server options answer and any further dialog answers, clicks
 * Connect and keeps a reader and writer over the accepted stream. ReadCharacter and Expect read
 * what the sheet sends, and tests write DM messages through writer to drive the sheet, chat and
 * mat. ClosingTests reuses LoadCharacter, Connect, ReadCharacter and reader.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace DNDVirtualTable.Tests
{
    /// <summary>
    /// The player's side of the table; the DM is a plain TcpListener speaking ConnectionConstants.
    /// </summary>
    public class PlayerTableTests
    {
        private Sheet sheet;
        internal BinaryReader reader;
        private BinaryWriter writer;

        public PlayerTableTests()
        {
            var start = new StartForm();
            start.Show();
            TestUi.Click(start, "btnPlayer");
            sheet = Sheet.Instance;
        }

        internal void LoadCharacter()
        {
            TestUi.Answer(TestUi.File(TestUi.CharacterFile));
            TestUi.Click(sheet, "loadCharacterToolStripMenuItem");
        }

        /// <summary>
        /// Listens as the DM does, greets with the given code and answers the dialogs of Connect.
        /// </summary>
        internal List<string> Connect(byte[] greeting, params Action<Form>[] messages)
        {
            // Port 0 lets the system choose a free port, read back from LocalEndpoint below.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Accepting runs on its own task so the connection can be taken while the test thread
            // is busy in the Connect click.
            Task<TcpClient> accepted = Task.Run(() =>
            {
                TcpClient dm = listener.AcceptTcpClient();
                dm.GetStream().Write(greeting, 0, greeting.Length);
                return dm;
            });
            var answers = new List<Action<Form>> { TestUi.ServerOptions("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port) };
            answers.AddRange(messages);
            // Returns what Answer records of each dialog it answers; the server options dialog
            // comes first.
            List<string> seen = TestUi.Answer(answers.ToArray());
            TestUi.Click(sheet, "connectToolStripMenuItem");

            NetworkStream stream = TestUi.Pump(() => accepted.Result).GetStream();
            // Only one connection is wanted, so listening stops once it is accepted.
            listener.Stop();
            reader = new BinaryReader(stream);
            writer = new BinaryWriter(stream);
            return seen;
        }

        internal string ReadCharacter()
        {
            long length = TestUi.Pump(() => reader.ReadInt64());
            // The length arrives as an Int64 and is narrowed to int for ReadChars.
            return new string(TestUi.Pump(() => reader.ReadChars((int)length)));
        }

        private void Expect(byte[] code, string text)
        {
            // A code is ConstantLength bytes, followed here by a length-prefixed string.
            Assert.Equal(code, TestUi.Pump(() => reader.ReadBytes(ConnectionConstants.ConstantLength)));
            Assert.Equal(text, TestUi.Pump(() => reader.ReadString()));
        }

        [Fact]
        public void ConnectSendsTheCharacter()
        {
            LoadCharacter();
            Connect(ConnectionConstants.ConnectionRecieved);

            Assert.Equal(File.ReadAllText(TestUi.CharacterFile), ReadCharacter());
            Assert.NotNull(sheet.ClientStream);

        }

        [Fact]
        public void ConnectErrorsShowAMessageAndSendNothing()
        {
            // With no character loaded, Connect shows one message and no Server Options dialog.
            List<string> seen = TestUi.Answer(TestUi.Close);
            TestUi.Click(sheet, "connectToolStripMenuItem");
            Assert.True(TestUi.WaitFor(() => seen.Count == 1));
            Assert.NotEqual("Server Options", seen[0]);

            LoadCharacter();
            // A greeting other than ConnectionRecieved gives the options dialog and one message,
            // and leaves no ClientStream.
            seen = Connect(new byte[] { 9, 9, 9, 9 }, TestUi.Close);
            Assert.Equal(2, seen.Count);
            Assert.Null(sheet.ClientStream);

            // A free port with nothing listening fails the same way.
            seen = TestUi.Answer(TestUi.ServerOptions("127.0.0.1", TestUi.FreePort()), TestUi.Close);
            TestUi.Click(sheet, "connectToolStripMenuItem");
            Assert.Equal(2, seen.Count);
            Assert.Null(sheet.ClientStream);
        }

        [Fact]
        public void ChatAndRollsGoToTheDMAndTheDMsLinesAreShown()
        {
            LoadCharacter();
            Connect(ConnectionConstants.ConnectionRecieved);
            ReadCharacter();

            var input = TestUi.Field<TextBox>(Chat.Singleton, "txtInput");
            input.Text = "hello";
            TestUi.Click(Chat.Singleton, "btnSend");
            input.Text = "/roll 1d20+5";
            TestUi.Click(Chat.Singleton, "btnSend");
            Expect(ConnectionConstants.SendingChat, "hello");
            Expect(ConnectionConstants.RequestRoll, "1d20+5");
            Assert.Contains("Aria Stonefist: hello", TestUi.ChatLog());

            // A player's chat and a DM roll line both end up in the log.
            writer.Write(ConnectionConstants.SendingChat);
            writer.Write("Bo: hi");
            writer.Write(ConnectionConstants.DMSendingChat);
            writer.Write("Bo rolled 1d20+5. Result: 17");
            Assert.True(TestUi.WaitFor(() => TestUi.ChatLog().Contains("Bo: hi") && TestUi.ChatLog().Contains("Result: 17")));

            // The DM leaves: the player is told that the lines no longer go out.
            reader.BaseStream.Close();
            // Two Close answers are queued for the messages the failed sends may show; at least
            // one must appear.
            List<string> seen = TestUi.Answer(TestUi.Close, TestUi.Close);
            foreach (string line in new[] { "anyone?", "hello?" })
            {
                Thread.Sleep(200);
                input.Text = line;
                TestUi.Click(Chat.Singleton, "btnSend");
            }
            Assert.NotEmpty(seen);
            // Once the connection is gone, the line is not logged as the player's.
            Assert.DoesNotContain("Aria Stonefist: hello?", TestUi.ChatLog());
        }

        [Fact]
        public void TheMatFollowsTheDMAndThePlayersMinisGoToTheDM()
        {
            LoadCharacter();
            Connect(ConnectionConstants.ConnectionRecieved);
            ReadCharacter();

            // The old instance is kept so the wait below can tell that OpenBattleMat made a new
            // mat.
            BattleMat before = BattleMat.Instance;
            writer.Write(ConnectionConstants.OpenBattleMat);
            writer.Write(ConnectionConstants.AddPoint);
            // AddPoint carries X and Y, stored as given with no offset.
            writer.Write(480);
            writer.Write(490);
            Guid guid = Guid.NewGuid();
            writer.Write(ConnectionConstants.AddMini);
            writer.Write((int)MiniSize.Small);
            writer.Write(500);
            writer.Write(510);
            writer.Write(Color.Green.ToArgb());
            writer.Write(guid.ToString());
            // The messages are handled asynchronously, so the test waits for both the new mat and
            // the mini.
            Assert.True(TestUi.WaitFor(() => BattleMat.Instance != before && BattleMat.Instance.MiniByGuid(guid) != null));
            BattleMat mat = BattleMat.Instance;
            BattleMat.Mini mini = mat.MiniByGuid(guid);
            Assert.Equal(new Point(500, 510), mini.Location);
            Assert.Equal(MiniSize.Small, mini.SizeCategory);
            Assert.Contains(new Point(480, 490), TestUi.Field<List<Point>>(mat, "Points"));

            writer.Write(ConnectionConstants.MoveMini);
            writer.Write(guid.ToString());
            writer.Write(600);
            writer.Write(620);
            Assert.True(TestUi.WaitFor(() => mini.Location == new Point(600, 620)));

            // The player's new mini is only asked of the DM.
            TestUi.Field<ColorDialog>(mat, "colorDialog").Color = Color.Blue;
            TestUi.Answer(TestUi.Ok);
            // Placing a Large mini only sends AddMini with size and colour; Guid.Empty finds
            // nothing, so no local mini without a guid was added.
            TestUi.Click(mat, "largeToolStripMenuItem");
            Assert.Equal(ConnectionConstants.AddMini, TestUi.Pump(() => reader.ReadBytes(ConnectionConstants.ConstantLength)));
            Assert.Equal((int)MiniSize.Large, TestUi.Pump(() => reader.ReadInt32()));
            Assert.Equal(Color.Blue.ToArgb(), TestUi.Pump(() => reader.ReadInt32()));
            Assert.Null(mat.MiniByGuid(Guid.Empty));

            // The player's drag is told to the DM where it ends.
            Point onMini = mini.RelativeLocation + new Size(5, 5);
            // RelativeLocation is where the mini is drawn, so 5 pixels in grabs it before the drag
            // to (100,100).
            TestUi.Raise(mat, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, onMini.X, onMini.Y, 0));
            TestUi.Raise(mat, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 100, 100, 0));
            TestUi.Raise(mat, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0));
            Assert.Equal(ConnectionConstants.MoveMini, TestUi.Pump(() => reader.ReadBytes(ConnectionConstants.ConstantLength)));
            Assert.Equal(guid.ToString(), TestUi.Pump(() => reader.ReadString()));
            // The DM hears the mini's Guid and the location it now has.
            Assert.Equal(mini.Location, new Point(TestUi.Pump(() => reader.ReadInt32()), TestUi.Pump(() => reader.ReadInt32())));
            // The local mini moved too, away from where the DM last put it.
            Assert.NotEqual(new Point(600, 620), mini.Location);
        }
    }
}
