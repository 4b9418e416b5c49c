/*
 * The constructor clears any mat left from another test, starts a DM session, picks a free port
 * and answers the server options dialog before starting the server. Player wraps one TcpClient
 * with a reader and writer over the same stream; every message is a ConstantLength code followed
 * by its payload, and reads go through TestUi.Pump. Join connects, sends the character file and
 * waits until the DM lists one more character. The tests then check what each side sends and
 * receives.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace DNDVirtualTable.Tests
{
    /// <summary>
    /// The DM's side of the table; each player is a plain TcpClient speaking ConnectionConstants.
    /// </summary>
    public class DMTableTests
    {
        private int port;

        public DMTableTests()
        {
            // A mat that another test left open is not this DM's.
            BattleMat.Instance = null;
            var start = new StartForm();
            start.Show();
            TestUi.Click(start, "btnDM");
            port = TestUi.FreePort();
            // Queued before the click so the options dialog it opens gets this host and port.
            TestUi.Answer(TestUi.ServerOptions("localhost", port));
            TestUi.Click(DMScreen.Instance, "startServerToolStripMenuItem");
        }

        internal class Player
        {
            public TcpClient Client;
            public BinaryReader Reader;
            public BinaryWriter Writer;

            public byte[] Code()
            {
                return TestUi.Pump(() => Reader.ReadBytes(ConnectionConstants.ConstantLength));
            }

            public string ReadString()
            {
                return TestUi.Pump(() => Reader.ReadString());
            }

            public int ReadInt32()
            {
                return TestUi.Pump(() => Reader.ReadInt32());
            }

            public void Send(byte[] code)
            {
                // Writes only the code; callers write the payload through Writer right after.
                Writer.Write(code);
            }
        }

        internal Player Join()
        {
            // Counting from the current total lets a test join several players in a row.
            int before = DMScreen.Instance.Characters.Count;
            Player p = Connect(TestUi.CharacterFile);
            Assert.True(TestUi.WaitFor(() => DMScreen.Instance.Characters.Count == before + 1));
            return p;
        }

        /// <summary>
        /// Connects and sends the file as the character sheet.
        /// </summary>
        private Player Connect(string file)
        {
            var client = new TcpClient("127.0.0.1", port);
            var p = new Player { Client = client, Reader = new BinaryReader(client.GetStream()), Writer = new BinaryWriter(client.GetStream()) };
            // The DM greets with ConnectionRecieved before any sheet is sent.
            Assert.Equal(ConnectionConstants.ConnectionRecieved, p.Code());
            char[] sheet = File.ReadAllText(file).ToCharArray();
            // The sheet goes as its character count, an Int64, followed by the characters, the
            // shape ReadCharacter in PlayerTableTests reads.
            p.Writer.Write(sheet.LongLength);
            p.Writer.Write(sheet);
            return p;
        }

        private static BattleMat.Mini MiniAt(BattleMat mat, int index)
        {
            return TestUi.Field<System.Collections.Generic.List<BattleMat.Mini>>(mat, "Minis")[index];
        }

        /// <summary>
        /// A private right-button stroke, then a public one from (100, 100) to (110, 105), then a red
        /// Medium mini.
        /// </summary>
        private static BattleMat.Mini DrawAndPlaceAMini(BattleMat mat)
        {
            // Right then left over the same path, so the two strokes differ only in being private
            // or public.
            foreach (MouseButtons button in new[] { MouseButtons.Right, MouseButtons.Left })
            {
                TestUi.Raise(mat, "OnMouseDown", new MouseEventArgs(button, 1, 100, 100, 0));
                TestUi.Raise(mat, "OnMouseMove", new MouseEventArgs(button, 0, 110, 105, 0));
                TestUi.Raise(mat, "OnMouseUp", new MouseEventArgs(button, 1, 110, 105, 0));
            }
            TestUi.Field<ColorDialog>(mat, "colorDialog").Color = Color.Red;
            TestUi.Answer(TestUi.Ok);
            TestUi.Click(mat, "mediumToolStripMenuItem");
            return MiniAt(mat, 0);
        }

        /// <summary>
        /// What the player hears of DrawAndPlaceAMini: the public stroke only, then the mini.
        /// </summary>
        private static void ExpectTheStrokeAndTheMini(Player p, BattleMat.Mini mini)
        {
            // The public stroke from (100,100) to (110,105) arrives shifted by 450 to (550,550)
            // and (560,555), then (-1,-1), each point as its own AddPoint with X and Y.
            foreach (var point in new[] { new Point(550, 550), new Point(560, 555), new Point(-1, -1) })
            {
                Assert.Equal(ConnectionConstants.AddPoint, p.Code());
                Assert.Equal(point, new Point(p.ReadInt32(), p.ReadInt32()));
            }
            Assert.Equal(ConnectionConstants.AddMini, p.Code());
            // A mini goes as its size category, X, Y, ARGB colour and Guid string, in that order.
            Assert.Equal((int)MiniSize.Medium, p.ReadInt32());
            Assert.Equal(mini.Location, new Point(p.ReadInt32(), p.ReadInt32()));
            Assert.Equal(Color.Red.ToArgb(), p.ReadInt32());
            Assert.Equal(mini.Guid.ToString(), p.ReadString());
        }

        [Fact]
        public void APlayerJoinsWithACardAndAChatLine()
        {
            Join();

            var cards = TestUi.Field<FlowLayoutPanel>(DMScreen.Instance, "playerWorkspace").Controls.OfType<PlayerCard>();
            // The card's name comes from the character file the player sent.
            Assert.Equal("Aria Stonefist", cards.Single().Player.Name);
            Assert.True(TestUi.WaitFor(() => TestUi.ChatLog().Contains("Sam joined as Aria Stonefist")));
        }

        [Fact]
        public void APlayersChatReachesTheOthersAndTheirRollReachesEveryone()
        {
            Player first = Join(), second = Join();

            first.Send(ConnectionConstants.SendingChat);
            first.Writer.Write("hello");
            // The sender gets no copy; only the second player reads the line, prefixed with the
            // sender's character name.
            Assert.Equal(ConnectionConstants.SendingChat, second.Code());
            Assert.Equal("Aria Stonefist: hello", second.ReadString());
            Assert.Contains("Aria Stonefist: hello", TestUi.ChatLog());

            first.Send(ConnectionConstants.RequestRoll);
            first.Writer.Write("1d20+5");
            foreach (Player p in new[] { first, second })
            {
                // A roll comes back to everyone, the roller included, as a DM chat line.
                Assert.Equal(ConnectionConstants.DMSendingChat, p.Code());
                string line = p.ReadString();
                Assert.StartsWith("Aria Stonefist rolled 1d20+5. Result: ", line);
                // The result is the last word; 1d20+5 lies between 1+5 = 6 and 20+5 = 25.
                Assert.InRange(int.Parse(line.Split(' ').Last()), 6, 25);
                Assert.True(TestUi.WaitFor(() => TestUi.ChatLog().Contains(line)));
            }
        }

        [Fact]
        public void APlayerWhoLeavesOrSendsNoSheetIsHungUpOnAndTheTableGoesOn()
        {
            Player first = Join(), second = Join();
            first.Client.Close();
            // From 2 down to 1 once the DM notices the closed socket.
            Assert.True(TestUi.WaitFor(() => DMScreen.Instance.Characters.Count == 1));

            // A monster is no character sheet.
            Player stranger = Connect(TestUi.MonsterFile);
            // Read returns -1 once the DM hangs up on a sender whose file is no character sheet.
            Assert.Equal(-1, TestUi.Pump(() => stranger.Reader.Read()));

            Player third = Join();
            DMScreen.Instance.SendChat("still here");
            // The first player is gone, so only the second and third are read.
            foreach (Player p in new[] { second, third })
            {
                Assert.Equal(ConnectionConstants.DMSendingChat, p.Code());
                Assert.Equal("still here", p.ReadString());
            }
        }

        [Fact]
        public void TheDMsChatAndRollsReachPlayersUnderTheNameSet()
        {
            Player p = Join();
            Chat chat = Chat.Singleton;
            Assert.Equal("DM", chat.Username);
            // Fills the first text box of the name dialog with Gary and presses OK.
            TestUi.Answer(d => { TestUi.All(d).OfType<TextBox>().First().Text = "Gary"; TestUi.Ok(d); });
            TestUi.Click(DMScreen.Instance, "setNameToolStripMenuItem");
            Assert.Equal("Gary", chat.Username);

            var input = TestUi.Field<TextBox>(chat, "txtInput");
            // The empty line sends nothing, so the first line the player reads is the welcome.
            foreach (string line in new[] { "", "welcome", "/roll 2d6+3" })
            {
                input.Text = line;
                TestUi.Enter(chat);
            }

            Assert.Equal(ConnectionConstants.DMSendingChat, p.Code());
            Assert.Equal("Gary: welcome", p.ReadString());
            Assert.Equal(ConnectionConstants.DMSendingChat, p.Code());
            string roll = p.ReadString();
            Assert.StartsWith("Gary rolled 2d6+3. Result: ", roll);
            // 2d6+3 lies between 2+3 = 5 and 12+3 = 15.
            Assert.InRange(int.Parse(roll.Split(' ').Last()), 5, 15);
            Assert.Contains(roll, TestUi.ChatLog());
            // Mono's Enter leaves the focus on the Send button; the input box takes it back.
            Assert.Same(input, chat.ActiveControl);
        }

        [Fact]
        public void TheBattleMatLinesAndMinisReachThePlayers()
        {
            Player p = Join();
            TestUi.Click(DMScreen.Instance, "openBattlemapToolStripMenuItem");
            Assert.Equal(ConnectionConstants.OpenBattleMat, p.Code());
            BattleMat mat = BattleMat.Instance;
            BattleMat.Mini mini = DrawAndPlaceAMini(mat);
            ExpectTheStrokeAndTheMini(p, mini);

            // The DM drags the mini; the player hears where it ends.
            Point onMini = mini.RelativeLocation + new Size(5, 5);
            // RelativeLocation is the mini's place on screen, so 5 pixels in lands on it before
            // the drag to (60,70).
            TestUi.Raise(mat, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, onMini.X, onMini.Y, 0));
            TestUi.Raise(mat, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 60, 70, 0));
            TestUi.Raise(mat, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 60, 70, 0));
            Assert.Equal(ConnectionConstants.MoveMini, p.Code());
            Assert.Equal(mini.Guid.ToString(), p.ReadString());
            // The expected point is read from the mini after the drag, so it holds whatever map
            // coordinates the move gave it.
            Assert.Equal(mini.Location, new Point(p.ReadInt32(), p.ReadInt32()));

            // A player's new mini is asked of the DM and comes back; the player's move reaches the DM.
            p.Send(ConnectionConstants.AddMini);
            // A player's AddMini carries only size and colour; the DM places the mini and answers
            // with its own AddMini, starting with the size.
            p.Writer.Write((int)MiniSize.Large);
            p.Writer.Write(Color.Blue.ToArgb());
            Assert.Equal(ConnectionConstants.AddMini, p.Code());
            Assert.Equal((int)MiniSize.Large, p.ReadInt32());
            // The player's mini is the second in the DM's list, after the DM's own.
            BattleMat.Mini asked = MiniAt(mat, 1);
            Assert.Equal(Color.Blue.ToArgb(), asked.Color.ToArgb());

            p.Send(ConnectionConstants.MoveMini);
            p.Writer.Write(asked.Guid.ToString());
            // MoveMini carries the Guid string, then X and Y, taken as map coordinates with no
            // offset.
            p.Writer.Write(700);
            p.Writer.Write(710);
            Assert.True(TestUi.WaitFor(() => asked.Location == new Point(700, 710)));
        }

        [Fact]
        public void APlayerWhoJoinsWhileTheMatIsOpenGetsItAsItStands()
        {
            TestUi.Click(DMScreen.Instance, "openBattlemapToolStripMenuItem");
            BattleMat.Mini mini = DrawAndPlaceAMini(BattleMat.Instance);

            Player p = Join();
            // A late joiner gets OpenBattleMat and then the same replay as a player who was there
            // when the stroke and mini were made.
            Assert.Equal(ConnectionConstants.OpenBattleMat, p.Code());
            ExpectTheStrokeAndTheMini(p, mini);
        }
    }
}
