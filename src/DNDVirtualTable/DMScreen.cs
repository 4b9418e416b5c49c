/*
 * Runs the DM's window: it hosts a TCP table, accepts players, keeps each player's connection and
 * character, relays their commands, and shows monster sheets. After the server starts, each
 * arriving connection is answered with a header, then sends a 64-bit length and that many chars of
 * character-sheet XML. A parsed sheet adds a player card and starts a chain of reads, one
 * fixed-length command header at a time. The two dictionaries are changed on the window's thread
 * through Invoke, while accepts and reads run on pool threads. SendToAll writes only to players
 * whose sheets were accepted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;

namespace DNDVirtualTable
{
    public partial class DMScreen : Form
    {
        #region Static
        /// <summary>
        /// Set by the constructor, so it holds the most recently built window.
        /// </summary>
        private static DMScreen instance;
        public static DMScreen Instance
        {
            get { return instance; }
            set { instance = value; }
        }
        #endregion

        /// <summary>
        /// The longest character sheet a player may send, in chars; a longer one is refused before
        /// anything is allocated for it.
        /// </summary>
        private const long MaxSheetLength = 16 * 1024 * 1024;

        /// <summary>
        /// Stays null until the server is started, which is why closing checks it.
        /// </summary>
        private TcpListener connection = null;
        /// <summary>
        /// A client is added here once it connects, before its sheet is read, and HangUp finds it
        /// again by its stream.
        /// </summary>
        private Dictionary<TcpClient, NetworkStream> _clients = new Dictionary<TcpClient, NetworkStream>();

        /// <summary>
        /// Keys are the wrappers that SendToAll writes to, added only once a sheet parses.
        /// </summary>
        private Dictionary<BinaryStream, Character> _characters = new Dictionary<BinaryStream, Character>();

        public DMScreen()
        {
            InitializeComponent();
            Instance = this;
        }

        private void openBattlemapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new BattleMat().Show();
            // Each player is sent the same fixed-length header so that it opens its own mat.
            SendToAll(stream => stream.Write(ConnectionConstants.OpenBattleMat, 0, ConnectionConstants.ConstantLength));
        }

        private void makeMonsterToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        
        public Dictionary<BinaryStream, Character> Characters { get { return _characters; } }

        public IEnumerable<BinaryStream> Streams { get { return _characters.Keys; } }

        private void startServerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ServerOptions so = new ServerOptions();
            if (so.ShowDialog() == DialogResult.OK)
            {
                // Listens on every local interface on the chosen port. Only one accept is pending
                // at a time, because the callback starts the next one when it ends.
                connection = new TcpListener(IPAddress.Any, so.Port);
                connection.Start();
                connection.BeginAcceptTcpClient(connection_AcceptTcpClient, connection);
            }
        }

        private void connection_AcceptTcpClient(IAsyncResult result)
        {
            NetworkStream stream = null;
            try
            {
                // Throws ObjectDisposedException once the listener has stopped, and the catch
                // below then returns without starting another accept.
                TcpClient client = connection.EndAcceptTcpClient(result);
                stream = client.GetStream();
                Chat.Singleton.AddLine("Client Connecting...");
                this.Invoke(new Action(() => _clients.Add(client, stream)));
                stream.Write(ConnectionConstants.ConnectionRecieved, 0, ConnectionConstants.ConstantLength);

                BinaryStream bs = new BinaryStream(stream);

                long length = bs.ReadInt64();
                // The limit is 16 × 1024 × 1024 = 16,777,216 chars. A declared length of
                // 20,000,000, or any negative one, throws before ReadChars and lands in the
                // general catch, which hangs up.
                if (length < 0 || length > MaxSheetLength)
                    throw new InvalidDataException("A character sheet of " + length + " chars");

                string doc = new string(bs.ReadChars(length));
                StringReader sr = new StringReader(doc);
                // A DOCTYPE in the sheet makes parsing throw, and with no resolver nothing outside
                // the string is fetched.
                XmlReader xr = XmlReader.Create(sr, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });
                var p = Character.Load(new XPathDocument(xr));
            
                if (p != null)
                {
                    // The card, the list and the mat are the window's, so this runs on its thread;
                    // a player who joins while the mat is open gets it as it stands, and no stroke or
                    // mini of the DM's slips in between.
                    this.Invoke(new Action(() =>
                    {
                        playerWorkspace.Controls.Add(new PlayerCard() { Player = p });
                        _characters.Add(bs, p);
                        // The mat is sent only if one is open, so a player who joins before it
                        // exists gets it later through the header that opens it.
                        if (BattleMat.Instance != null && !BattleMat.Instance.IsDisposed)
                            BattleMat.Instance.SendMat(bs);
                    }));
                    Chat.Singleton.AddLine(p.Player + " joined as " + p.Name);
                
                    // This buffer is reused for every header this player sends, carried in the
                    // state object.
                    byte[] buffer = new byte[ConnectionConstants.ConstantLength];
                
                    bs.BeginRead(buffer, 0, ConnectionConstants.ConstantLength, stream_Read, new StreamAsyncState()
                    {
                        Buffer = buffer,
                        Stream = bs,
                        Player = p
                    });
                }
            }
            catch (ObjectDisposedException)
            {
                // The table closed.
                return;
            }
            catch (SocketException)
            {
                MessageBox.Show("Someone tried to connect but there was a failure");
            }
            catch (Exception)
            {
                // The connection broke, or what came was no character sheet: this one is hung up
                // on, and the table goes on.
                HangUp(stream);
            }
            // A new accept starts even after a failed join, so later players can still connect.
            connection.BeginAcceptTcpClient(connection_AcceptTcpClient, connection);
        }

        /// <summary>
        /// Hangs up on a connection and forgets it, on the window's thread like every other use of
        /// the lists.
        /// </summary>
        private void HangUp(Stream stream)
        {
            // Stream is null when the failure came before GetStream.
            if (stream == null) return;
            this.Invoke(new Action(() =>
            {
                // The matches are copied with ToList first because a Dictionary cannot be changed
                // while it is being enumerated.
                foreach (var client in _clients.Where(c => c.Value == stream).ToList())
                    _clients.Remove(client.Key);
                // Keys are matched by InternalStream because the dictionary holds wrappers, not
                // raw streams.
                foreach (var bs in _characters.Keys.Where(s => s.InternalStream == stream).ToList())
                    _characters.Remove(bs);
            }));
            // Closed only after both lists have dropped it, so no broadcast picks it up in
            // between.
            stream.Close();
        }

        /// <summary>
        /// Sends a message to every player, on the window's thread; a player whose connection
        /// fails is hung up on, and the others still get it.
        /// </summary>
        public void SendToAll(Action<BinaryStream> send)
        {
            // A call from a pool thread re-enters on the window's thread and blocks until it
            // finishes.
            if (InvokeRequired)
            {
                this.Invoke(new Action(() => SendToAll(send)));
                return;
            }
            // The ToList snapshot lets HangUp remove entries while the loop runs.
            foreach (var stream in _characters.Keys.ToList())
            {
                try
                {
                    send(stream);
                }
                catch (IOException)
                {
                    // Only IOException is caught here, so any other exception from send reaches
                    // the caller.
                    HangUp(stream.InternalStream);
                }
            }
        }

        private class StreamAsyncState
        {
            public byte[] Buffer { get; set; }
            public BinaryStream Stream { get; set; }
            public Character Player { get; set; }
        }
        /// <summary>
        /// Handles one command per completion and then starts the next read, so each player has one
        /// read outstanding and its commands run in order. A header that matches none of the
        /// commands is skipped, and the next read begins.
        /// </summary>
        private void stream_Read(IAsyncResult result)
        {
            var state = result.AsyncState as StreamAsyncState;
            byte[] buffer = state.Buffer;
            var stream = state.Stream;
            var p = state.Player;

            try
            {
                int length = stream.EndRead(result);

                // EndRead may return part of a header. If it returns 3 bytes, Read is asked for
                // ConstantLength − 3 more at offset 3. A read of 0 throws EndOfStreamException,
                // which is an IOException and so hangs up.
                while (length < ConnectionConstants.ConstantLength)
                {
                    int read = stream.Read(buffer, length, ConnectionConstants.ConstantLength - length);
                    // The player left.
                    if (read == 0) throw new EndOfStreamException();
                    length += read;
                }

                if (ConnectionConstants.Match(buffer, ConnectionConstants.SendingChat))
                {
                    // The sender's line is shown in blue here and relayed to everyone except the
                    // sender, found by reference at 562.
                    string str = p.Name + ": " + stream.ReadString();
                    Chat.Singleton.AddLine(str, Color.Blue);
                    SendToAll(client =>
                    {
                        if (client == stream) return;
                        client.Write(ConnectionConstants.SendingChat, 0, ConnectionConstants.ConstantLength);

                        client.Write(w => w.Write(str));
                    });
                }
                else if (ConnectionConstants.Match(buffer, ConnectionConstants.RequestRoll))
                {
                    string roll = stream.ReadString();
                    // The result reaches every player, the requester included, through SendChat.
                    Roll(roll, p.Name);
                }
                else if (ConnectionConstants.Match(buffer, ConnectionConstants.AddMini))
                {
                    // The payload is read inside the Invoke, which completes before the next
                    // BeginRead, so no other header is read in the middle. Arguments are read left
                    // to right: size and then the ARGB colour here, and GUID, x and y for a move.
                    this.Invoke(new Action(() =>
                    {
                        BattleMat.Instance.AddMini((MiniSize)stream.ReadInt32(), Color.FromArgb(stream.ReadInt32()));
                    }));
                }
                else if (ConnectionConstants.Match(buffer, ConnectionConstants.MoveMini))
                {
                    this.Invoke(new Action(() =>
                    {
                        BattleMat.Instance.MoveMini(BattleMat.Instance.MiniByGuid(stream.ReadString()), new Point(stream.ReadInt32(), stream.ReadInt32()), false);
                    }));
                }

                // This is reached only when no exception occurred, so a failed player's chain of
                // reads ends.
                stream.BeginRead(state.Buffer, 0, ConnectionConstants.ConstantLength, stream_Read, state);
            }
            catch (ObjectDisposedException)
            {
                // This side closed the connection.
            }
            catch (IOException)
            {
                // The player left, or the connection broke.
                HangUp(stream.InternalStream);
            }
        }

        public void Roll(string roll, string name)
        {
            DiePool pool = new DiePool(roll);
            var result = pool.Roll();

            // A player named Rogue rolling 1d20 for 14 produces "Rogue rolled 1d20. Result: 14".
            var str = string.Format("{0} rolled {1}. Result: {2}", name, roll, result);
            SendChat(str);
        }

        /// <summary>
        /// Sends the DM's line to every player and shows it in the DM's own Chat.
        /// </summary>
        public void SendChat(string str)
        {
            // The DMSendingChat header, rather than SendingChat, lets players tell the DM's lines
            // from relayed player lines.
            SendToAll(client =>
            {
                client.Write(ConnectionConstants.DMSendingChat, 0, ConnectionConstants.ConstantLength);

                client.Write(w => w.Write(str));
            });
            Chat.Singleton.AddLine(str, Color.Green);
        }

        private void setNameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Chat.Singleton.Username =
                Microsoft.VisualBasic.Interaction.InputBox(
                    "What do you want to change your name to?",
                    "Name Change?",
                    "",
                    Screen.PrimaryScreen.Bounds.Width / 2,
                    Screen.PrimaryScreen.Bounds.Height / 2);
        }

        /// <summary>
        /// Client connections are closed and the listener is stopped, then Application.Exit ends
        /// the whole program, not only this window.
        /// </summary>
        private void DMScreen_FormClosed(object sender, FormClosedEventArgs e)
        {
            foreach (var kvp in _clients)
            {
                kvp.Key.Close();
            }

            if (connection != null)
            {
                foreach (var kvp in _clients)
                {
                    kvp.Key.Close();
                }
                connection.Stop();
            }

            Application.Exit();
        }

        private void fromXMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                var monster = Monster.Load(openFileDialog.FileName);
                var rtf = new RichTextBox();
                rtf.ReadOnly = true;
                // The "+0;-0" format always prints a sign: a modifier of 3 shows as "+3", −1 as
                // "-1", and 0 as "+0" because zero uses the first section.
                rtf.Text = string.Format(
                    "{0}\nLevel {1} {2} {3}, XP {4}\n{5} {6} {7}\nHP {8}  Initiative {9}\nSenses {10}  Perception {11}\n" +
                    "AC {12}  Fort {13}  Reflex {14}  Will {15}  Speed {16}\n" +
                    "Str {17} ({18:+0;-0})  Con {19} ({20:+0;-0})  Dex {21} ({22:+0;-0})\n" +
                    "Int {23} ({24:+0;-0})  Wis {25} ({26:+0;-0})  Cha {27} ({28:+0;-0})\n" +
                    "Skills: {29}\nItems: {30}\nLanguages: {31}\nAlignment: {32}",
                    monster.Name, monster.Level, monster.GroupRole, monster.Role, monster.XP,
                    monster.Size, monster.Origin, monster.Type, monster.HitPoints, monster.Initiative,
                    monster.Senses, monster.Perception, monster.AC, monster.Fort, monster.Reflex, monster.Will, monster.Speed,
                    monster.Str, monster.StrMod, monster.Con, monster.ConMod, monster.Dex, monster.DexMod,
                    monster.Int, monster.IntMod, monster.Wis, monster.WisMod, monster.Cha, monster.ChaMod,
                    monster.Skills, monster.Items, monster.Languages, monster.Alignment);
                // PreferredSize fits the box to its text so the flow panel lays each sheet out at
                // its natural size.
                rtf.Size = rtf.PreferredSize;
                flowMonsters.Controls.Add(rtf);
            }
        }

        private void fromImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                PictureBox box = new PictureBox();
                box.LoadAsync(openFileDialog.FileName);
                box.LoadCompleted += box_LoadCompleted;
                flowMonsters.Controls.Add(box);
            }
        }

        void box_LoadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            var box = sender as PictureBox;
            // The box is grown to the image's pixel size once loading finishes, so the image is
            // shown at its own size.
            box.Size = box.Image.Size;
        }

        private void fromRTFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                var rtf = new RichTextBox();
                rtf.LoadFile(openFileDialog.FileName, RichTextBoxStreamType.RichText);
                rtf.Size = rtf.PreferredSize;
                flowMonsters.Controls.Add(rtf);
            }
        }

        private void clearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This removes the sheets from the panel but does not dispose them.
            flowMonsters.Controls.Clear();
        }
    }
}
