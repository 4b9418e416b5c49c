/*
 * Runs the player's side of the table. The File menu loads a character file and renders it as
 * read-only text. Connect then opens a TCP link to the DM, checks the DM's greeting code, sends
 * the character and starts an asynchronous read loop. Each message from the DM is a fixed-length
 * code followed by its fields. stream_Read matches the code, sends chat lines to the Chat window
 * and battle-mat changes to the window's thread, and then starts the next read. Chat reaches
 * Instance, ClientStream, Character and SendToDM to send the player's lines. Closing the window
 * closes the socket and ends the program.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

namespace DNDVirtualTable
{
    /// <summary>
    /// The player's main window: the loaded character sheet and the connection to the DM.
    /// </summary>
    public partial class Sheet : Form
    {
        #region Static
        /// <summary>
        /// The constructor sets this, so the most recently created Sheet is the one Chat reaches.
        /// </summary>
        private static Sheet instance;
        public static Sheet Instance
        {
            get { return instance; }
            set { instance = value; }
        }
        #endregion

        /// <summary>
        /// This is kept so Sheet_FormClosed can close the socket.
        /// </summary>
        private TcpClient client = null;

        public Sheet()
        {
            InitializeComponent();
            Instance = this;
        }

        /// <summary>
        /// This is null until a file is loaded. Connect refuses to run without it, and Chat reads
        /// its Name for the player's own lines.
        /// </summary>
        public Character Character { get; private set; }

        /// <summary>
        /// The connection to the DM; null until Connect.
        /// </summary>
        public BinaryStream ClientStream { get; private set; }

        private void loadCharacterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Each load replaces the previous character, and ShowCharacter rebuilds the whole
                // text.
                Character = Character.Load(openFileDialog.FileName);
                ShowCharacter();
            }
        }

        private void ShowCharacter()
        {
            Character c = Character;
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0} ({1})", c.Name, c.Player).AppendLine();
            sb.AppendFormat("Level {0} {1} {2}", c.Level, c.Race, c.Class).AppendLine().AppendLine();
            // The format {1:+0;-0} always prints a sign. A modifier of 3 shows +3, -1 shows -1,
            // and 0 takes the first section and shows +0.
            sb.AppendFormat("Str {0} ({1:+0;-0})  Con {2} ({3:+0;-0})  Dex {4} ({5:+0;-0})", c.Str, c.StrMod, c.Con, c.ConMod, c.Dex, c.DexMod).AppendLine();
            sb.AppendFormat("Int {0} ({1:+0;-0})  Wis {2} ({3:+0;-0})  Cha {4} ({5:+0;-0})", c.Int, c.IntMod, c.Wis, c.WisMod, c.Cha, c.ChaMod).AppendLine().AppendLine();
            sb.AppendFormat("AC {0}  Fort {1}  Reflex {2}  Will {3}", c.AC, c.Fort, c.Reflex, c.Will).AppendLine();
            sb.AppendFormat("Hit Points {0}  Bloodied {1}  Surge Value {2}  Healing Surges {3}", c.MaxHitPoints, c.BloodiedHitPoints, c.SurgeValue, c.MaxSurges).AppendLine();
            sb.AppendFormat("Speed {0}  Initiative {1}", c.Speed, c.Initiative).AppendLine().AppendLine();

            sb.AppendLine("Skills");
            // The skill order follows the keys of Skill.Skills, and each value is looked up on the
            // character by name.
            foreach (string skill in Skill.Skills.Keys)
                sb.AppendFormat("  {0} {1}", skill, c.GetSkillValue(skill)).AppendLine();
            sb.AppendLine().AppendLine("Languages: " + string.Join(", ", c.Languages.ToArray())).AppendLine();

            sb.AppendLine("Powers");
            foreach (Power p in c.Powers)
            {
                sb.AppendFormat("  {0} ({1}, {2})", p.Name, p.Type, p.Action).AppendLine();
                foreach (Power.Weapon w in p.WeaponStats)
                    sb.AppendLine("    " + w);
            }
            sb.AppendLine().AppendLine("Features");
            // Race features and then class features are listed together under one heading.
            foreach (Feat f in c.RaceFeatures.Concat(c.ClassFeatures))
                sb.AppendLine("  " + f);
            sb.AppendLine().AppendLine("Feats");
            foreach (Feat f in c.Feats)
                sb.AppendLine("  " + f);
            sb.AppendLine().AppendLine("Items");
            foreach (Loot l in c.Items)
                sb.AppendLine("  " + l.Name + (l.Equipped ? " (worn)" : ""));

            txtSheet.Text = sb.ToString();
        }

        private void connectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Character == null)
            {
                // Without a character there is nothing to send after the handshake, so the address
                // is never asked.
                MessageBox.Show("Load a character before you connect.");
                return;
            }
            ServerOptions so = new ServerOptions();
            if (so.ShowDialog() != DialogResult.OK)
                return;

            try
            {
                // The constructor connects synchronously, so the window waits until the connection
                // succeeds or fails.
                client = new TcpClient(so.Host, so.Port);
            }
            catch (SocketException)
            {
                MessageBox.Show("Could not connect to " + so.Host + ":" + so.Port);
                return;
            }

            BinaryStream bs = new BinaryStream(client.GetStream());
            // The DM must first send the ConnectionRecieved code. Any other bytes mean the peer is
            // not a DM's table, and the socket is closed.
            if (!bs.ReadBytes(ConnectionConstants.ConstantLength).Match(ConnectionConstants.ConnectionRecieved))
            {
                MessageBox.Show(so.Host + ":" + so.Port + " is not a DM's table.");
                client.Close();
                return;
            }
            // ClientStream is set only after the handshake passes, so Chat's null check blocks
            // sending until then.
            ClientStream = bs;
            Character.Send(ClientStream);

            // One code buffer travels as the async state and is reused by every read in the loop.
            byte[] buffer = new byte[ConnectionConstants.ConstantLength];
            ClientStream.BeginRead(buffer, 0, ConnectionConstants.ConstantLength, stream_Read, buffer);
        }

        /// <summary>
        /// Sends a message to the DM; when the connection has broken, the player is told so.
        /// </summary>
        public void SendToDM(Action<BinaryStream> send)
        {
            try
            {
                // The callback writes the code and fields itself. A broken connection's
                // IOException becomes a message box instead of propagating.
                send(ClientStream);
            }
            catch (IOException)
            {
                MessageBox.Show("The connection to the DM is lost.");
            }
        }

        /// <summary>
        /// Reads one message of the DM's, as DMScreen.stream_Read reads a player's.
        /// </summary>
        private void stream_Read(IAsyncResult result)
        {
            byte[] buffer = (byte[])result.AsyncState;
            var stream = ClientStream;

            int length;
            try
            {
                // EndRead may return fewer bytes than the code length, and the remainder is read
                // below.
                length = stream.EndRead(result);
            }
            catch (ObjectDisposedException)
            {
                // This side closed the connection.
                return;
            }
            catch (IOException)
            {
                // The DM's connection broke.
                return;
            }
            // Zero bytes means the DM closed the connection, so no further read is started.
            if (length <= 0) return;

            // For example, with a code length of 4 and 1 byte received, 3 more are read and copied
            // in at offset 1. If fewer come back, the stream ended mid-code and the loop stops.
            byte[] rest = stream.ReadBytes(ConnectionConstants.ConstantLength - length);
            if (rest.Length < ConnectionConstants.ConstantLength - length) return;
            rest.CopyTo(buffer, length);

            if (ConnectionConstants.Match(buffer, ConnectionConstants.SendingChat))
            {
                // AddLine moves itself onto the Chat window's thread. SendingChat lines show blue,
                // and DMSendingChat lines show green.
                Chat.Singleton.AddLine(stream.ReadString(), Color.Blue);
            }
            else if (ConnectionConstants.Match(buffer, ConnectionConstants.DMSendingChat))
            {
                Chat.Singleton.AddLine(stream.ReadString(), Color.Green);
            }
            else if (ConnectionConstants.Match(buffer, ConnectionConstants.OpenBattleMat))
            {
                // This callback runs on the read's completion thread, not the window's, so
                // battle-mat work goes through Invoke.
                this.Invoke(new Action(() => new BattleMat().Show()));
            }
            else if (ConnectionConstants.Match(buffer, ConnectionConstants.AddPoint))
            {
                // Fields are read on the reading thread before Invoke, x then y, in the order the
                // DM wrote them.
                Point p = new Point(stream.ReadInt32(), stream.ReadInt32());
                this.Invoke(new Action(() => BattleMat.Instance.AddPoint(p)));
            }
            else if (ConnectionConstants.Match(buffer, ConnectionConstants.AddMini))
            {
                // The fields arrive as size, x, y, ARGB colour, then the Guid as text, and this
                // order must match the DM's writer.
                MiniSize size = (MiniSize)stream.ReadInt32();
                Point p = new Point(stream.ReadInt32(), stream.ReadInt32());
                Color color = Color.FromArgb(stream.ReadInt32());
                Guid guid = new Guid(stream.ReadString());
                // The mini takes the DM's Guid, so the DM's later moves find it.
                this.Invoke(new Action(() => BattleMat.Instance.AddMini(size, p, color, false).Guid = guid));
            }
            else if (ConnectionConstants.Match(buffer, ConnectionConstants.MoveMini))
            {
                string guid = stream.ReadString();
                Point p = new Point(stream.ReadInt32(), stream.ReadInt32());
                // The mini is found by the Guid string that AddMini stored.
                this.Invoke(new Action(() => BattleMat.Instance.MoveMini(BattleMat.Instance.MiniByGuid(guid), p, false)));
            }

            // The next read starts only after this message's fields are consumed, so messages are
            // handled one at a time.
            stream.BeginRead(buffer, 0, ConnectionConstants.ConstantLength, stream_Read, buffer);
        }

        private void Sheet_FormClosed(object sender, FormClosedEventArgs e)
        {
            // client stays null if no socket was ever opened.
            if (client != null)
                client.Close();

            // This ends the message loop that Program started for the hidden start window.
            Application.Exit();
        }
    }
}
