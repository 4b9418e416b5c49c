/*
 * Draws a scrollable grid battle mat with freehand lines and round tokens ("minis"), and mirrors
 * changes over the network according to StartForm.PlayingAs. Stroke points and mini locations are
 * stored in map coordinates, which are screen coordinates plus the scrollbar values; painting
 * subtracts the scroll values again. A point of (-1,-1) ends a stroke. The DM draws and broadcasts
 * points and minis through DMScreen.Instance.SendToAll, while a player sends mini requests and
 * moves through Sheet.Instance.SendToDM. The mouse handlers share mouseDown, lastPoint, boxClicked
 * and shift across a press, drag and release, and maps are saved and loaded as a binary file of
 * three counted lists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace DNDVirtualTable
{    
    public partial class BattleMat : Form
    {
        /// <summary>
        /// The constructor sets this, so it refers to the most recently created mat.
        /// </summary>
        private static BattleMat instance;
        public static BattleMat Instance { get { return instance; } set { instance = value; } }

        /// <summary>
        /// Grid cell edge in pixels; it also scales every mini. cmbSize sets it to 10, 20, 30, 40
        /// or 50, and the default of 30 matches "Normal".
        /// </summary>
        private int size = 30;

        /// <summary>
        /// True only while the DM is drawing a stroke. lastPoint is in screen coordinates and is
        /// the start of the next segment drawn straight onto the window.
        /// </summary>
        private bool mouseDown = false;
        private Point lastPoint = Point.Empty;

        /// <summary>
        /// The mini under the cursor at mouse down. While it is set, mouse moves drag it, and mouse
        /// up sends the final position and clears it.
        /// </summary>
        private Mini boxClicked = null;

        /// <summary>
        /// Each entry records a stroke list and its Count before a stroke began; undo trims that
        /// list back to that count. The entry holds the live list itself, so whatever clears Points
        /// or PrivatePoints clears this history too.
        /// </summary>
        private Stack<KeyValuePair<List<Point>, int>> UndoHistory = new Stack<KeyValuePair<List<Point>, int>>();

        /// <summary>
        /// Public black strokes in map coordinates, with (-1,-1) separators between strokes. Points
        /// reach players through AddPoint; PrivatePoints are added directly and are not sent by
        /// this code.
        /// </summary>
        private List<Point> Points = new List<Point>();
        private List<Point> PrivatePoints = new List<Point>(); //red color
        private List<Mini> Minis = new List<Mini>();

        /// <summary>
        /// Mirrors the Shift key. While it is held, MouseMove adds no points, so a stroke becomes
        /// one straight segment from the press point to the release point.
        /// </summary>
        private bool shift = false;

        public BattleMat()
        {
            InitializeComponent();
            // Set after InitializeComponent, so Instance never exposes a form whose controls are
            // still null.
            Instance = this;
        }

        private void BattleMat_Paint(object sender, PaintEventArgs e)
        {
            // Renders into an off-screen bitmap the size of the whole form and copies it in a
            // single DrawImage, so the grid, lines and minis appear together rather than
            // flickering in layer by layer.
            Image backBuffer = new Bitmap(Width, Height);
            Graphics backGraph = Graphics.FromImage(backBuffer);

            Pen p = new Pen(Color.LightGray);

            // The grid offset uses the scroll value modulo the cell size, so the grid stays on the
            // map's cells while it scrolls. Example: size 30 with scroll 460 gives a first line at
            // 30 - 10 = 20.
            for (int i = size - hScrollBar.Value % size; i < Width; i += size)
            {
                backGraph.DrawLine(p, i, 0, i, Height);
            }

            for (int i = size - vScrollBar.Value % size; i < Height; i += size)
            {
                backGraph.DrawLine(p, 0, i, Width, i);
            }

            p.Dispose();
            p = new Pen(Color.Black);
            // Black lines are drawn before red ones, and minis are drawn last, so tokens cover
            // lines.
            PaintPoints(backGraph, p, Points);

            p.Dispose();
            p = new Pen(Color.Red);
            PaintPoints(backGraph, p, PrivatePoints);
            p.Dispose();

            foreach (Mini m in Minis)
            {
                using (Brush b = new SolidBrush(m.Color))
                    backGraph.FillEllipse(b, m.RelativeBounds);
            }

            e.Graphics.DrawImage(backBuffer, 0, 0);
            backGraph.Dispose();
            backBuffer.Dispose();
        }

        /// <summary>
        /// Draws a segment between each consecutive pair of points, skipping any pair that touches
        /// the (-1,-1) separator so that separate strokes are not joined. Map coordinates become
        /// screen coordinates by subtracting the scroll values. A segment with either end left of
        /// or above the view is skipped whole rather than clipped. Example: scroll 450/450 turns
        /// (400,500) into (-50,50), so that segment is not drawn.
        /// </summary>
        private void PaintPoints(Graphics g, Pen p, List<Point> points)
        {
            for (int i = 1; i < points.Count; i++)
            {
                if (points[i - 1].X == -1 && points[i - 1].Y == -1)
                    continue;
                if (points[i].X == -1 && points[i].Y == -1)
                    continue;
                Point from = new Point(points[i - 1].X - hScrollBar.Value, points[i - 1].Y - vScrollBar.Value);
                if (from.X < 0 || from.Y < 0)
                    continue;
                Point to = new Point(points[i].X - hScrollBar.Value, points[i].Y - vScrollBar.Value);
                if (to.X < 0 || to.Y < 0)
                    continue;
                g.DrawLine(p, from, to);
            }
        }

        private void BattleMat_Resize(object sender, EventArgs e)
        {
            // Refresh after Invalidate repaints at once instead of waiting for the message queue.
            // The scroll handlers below do the same.
            Invalidate();
            Refresh();
        }

        private void vScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            Invalidate();
            Refresh();
        }

        private void hScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            Invalidate();
            Refresh();
        }

        private void BattleMat_MouseDown(object sender, MouseEventArgs e)
        {
            // A hit on a mini takes precedence over drawing. It is checked before the role test,
            // so players can drag minis even though only the DM can draw.
            boxClicked = MiniAtPoint(e.Location);

            if (boxClicked != null)
                return;

            if (StartForm.PlayingAs == PlayingAs.DM)
            {
                // Screen to map coordinates. Example: e.X 10 with hScrollBar at 450 gives X 460.
                Point p = new Point(e.X + hScrollBar.Value, e.Y + vScrollBar.Value);
                if (e.Button == MouseButtons.Left)
                {
                    // Records the count before the stroke's first point, so undo removes the whole
                    // stroke, including its closing separator.
                    UndoHistory.Push(new KeyValuePair<List<Point>, int>(Points, Points.Count));

                    AddPoint(p);
                }
                else if (e.Button == MouseButtons.Right)
                {
                    UndoHistory.Push(new KeyValuePair<List<Point>, int>(PrivatePoints, PrivatePoints.Count));

                    PrivatePoints.Add(p);
                }
                else
                    return;

                mouseDown = true;
                lastPoint = e.Location;
            }
        }

        /// <summary>
        /// Hit test in screen coordinates. It returns the first mini in list order whose bounding
        /// rectangle contains the point, so the corners outside the drawn circle also count as
        /// hits.
        /// </summary>
        private Mini MiniAtPoint(Point p)
        {
            foreach (Mini m in Minis)
            {
                if (m.RelativeBounds.Contains(p))
                    return m;
            }
            return null;
        }

        public Mini MiniByGuid(string g)
        {
            // Parses the text form of a Guid, as written by SendMove and SendMini. new Guid throws
            // FormatException on malformed text.
            return MiniByGuid(new Guid(g));
        }
        public Mini MiniByGuid(Guid g)
        {
            foreach (Mini m in Minis)
            {
                if (m.Guid.Equals(g))
                    return m;
            }
            return null;
        }

        /// <summary>
        /// During a stroke, e.Button is the held button. Each move adds a point and draws only the
        /// new segment straight onto the window instead of repainting the whole form; the next full
        /// paint redraws everything from the point lists.
        /// </summary>
        private void BattleMat_MouseMove(object sender, MouseEventArgs e)
        {
            if (!shift && mouseDown)
            {
                Point p = new Point(e.X + hScrollBar.Value, e.Y + vScrollBar.Value);
                Color c;
                if (e.Button == MouseButtons.Left)
                {
                    AddPoint(p);
                    c = Color.Black;
                }
                else if (e.Button == MouseButtons.Right)
                {
                    PrivatePoints.Add(p);
                    c = Color.Red;
                }
                else
                    return;
                using (Graphics g = Graphics.FromHwnd(this.Handle))
                using (Pen pen = new Pen(c))
                    g.DrawLine(pen, lastPoint, e.Location);
                lastPoint = e.Location;
            }
            else if (boxClicked != null)
            {
                //move the mini
                Rectangle d = MoveMini(e);

                // Both the vacated rectangle and the new one are invalidated, so the old position
                // is erased and the new one drawn on the next paint.
                Invalidate(d);
                Invalidate(boxClicked.RelativeBounds);
            }
        }

        /// <summary>
        /// Ends a stroke. With shift held, the release point is added first, so the stroke is the
        /// single segment from the press point. Every stroke then gets a separator. For the left
        /// button, AddPoint's separator triggers the full repaint.
        /// </summary>
        private void BattleMat_MouseUp(object sender, MouseEventArgs e)
        {
            if (mouseDown)
            {
                mouseDown = false;

                Point p = new Point(e.X + hScrollBar.Value, e.Y + vScrollBar.Value);
                // Given a value so it is definitely assigned. It is read only when shift is held,
                // and then each branch sets it.
                Color c = Color.Black;
                if (e.Button == MouseButtons.Left)
                {
                    if (shift)
                    {
                        AddPoint(p);
                        c = Color.Black;
                    }
                    AddPoint(new Point(-1, -1));
                }
                else if (e.Button == MouseButtons.Right)
                {
                    if (shift)
                    {
                        PrivatePoints.Add(p);
                        c = Color.Red;
                    }
                    PrivatePoints.Add(new Point(-1, -1));
                }
                else
                    return;

                // The straight line is drawn immediately. A red line is not repainted by the
                // separator step, so this is what shows it until the next paint.
                if (shift)
                {
                    using (Graphics g = Graphics.FromHwnd(this.Handle))
                    using (Pen pen = new Pen(c))
                        g.DrawLine(pen, lastPoint, e.Location);
                }
            }
            else if (boxClicked != null)
            {
                // The drag's position is sent once, on release, in map coordinates. A player sends
                // it to the DM, and the DM sends it to everyone.
                switch (StartForm.PlayingAs)
                {
                    case PlayingAs.Player:

                        Sheet.Instance.SendToDM(s => SendMove(s, boxClicked));

                        break;
                    case PlayingAs.DM:

                        DMScreen.Instance.SendToAll(s => SendMove(s, boxClicked));

                        break;
                }

                boxClicked = null;
            }
        }

        private void placeMiniatureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddMini(MiniSize.Medium);
        }

        /// <summary>
        /// Pops the newest stroke start and trims that list back to its earlier count. Example:
        /// Points held 10 entries at the press, and the stroke added 6 points and a separator,
        /// making 17, so RemoveRange(10, 7) runs. Only Invalidate follows, so the repaint waits for
        /// the queue.
        /// </summary>
        private void undoDrawingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (UndoHistory.Count == 0)
                return;

            var undo = UndoHistory.Pop();

            undo.Key.RemoveRange(undo.Value, undo.Key.Count - undo.Value);

            Invalidate();
        }

        /// <summary>
        /// Resets local state only: lines, minis and undo history.
        /// </summary>
        private void newToolStripButton_Click(object sender, EventArgs e)
        {
            Points.Clear();
            PrivatePoints.Clear();
            Minis.Clear();
            UndoHistory.Clear();

            Invalidate();
            Refresh();
        }

        private void openToolStripButton_Click(object sender, EventArgs e)
        {
            // Players cannot load maps.
            if (StartForm.PlayingAs == PlayingAs.Player)
                return;

            // Loading replaces the lines and the undo history of the old ones, but not the minis;
            // minis from the file are added to those already on the map.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                Points.Clear();
                PrivatePoints.Clear();
                UndoHistory.Clear();
                using (BinaryReader b = new BinaryReader(openFileDialog.OpenFile()))
                {
                    // The layout matches saveToolStripButton_Click: an Int32 count, then X,Y pairs
                    // for Points; the same for PrivatePoints; then a count and size, X, Y, ARGB
                    // for each mini. Public points go through AddPoint, so a DM broadcasts each
                    // one, and each separator triggers a repaint.
                    int count = b.ReadInt32();
                    for (int i = 0; i < count; i++)
                        AddPoint(new Point(b.ReadInt32(), b.ReadInt32()));

                    count = b.ReadInt32();
                    for (int i = 0; i < count; i++)
                        PrivatePoints.Add(new Point(b.ReadInt32(), b.ReadInt32()));

                    count = b.ReadInt32();
                    for (int i = 0; i < count; i++)
                        AddMini((MiniSize)b.ReadInt32(), new Point(b.ReadInt32(), b.ReadInt32()), Color.FromArgb(b.ReadInt32()), false);
                }

                Invalidate();
                Refresh();
            }
        }

        private void saveToolStripButton_Click(object sender, EventArgs e)
        {
            // Any role can save. BinaryWriter writes each value as a 4-byte little-endian Int32 in
            // the order that the load reads it back.
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                using (BinaryWriter b = new BinaryWriter(saveFileDialog.OpenFile()))
                {
                    b.Write(Points.Count);
                    foreach (var p in Points)
                    {
                        b.Write(p.X);
                        b.Write(p.Y);
                    }

                    b.Write(PrivatePoints.Count);
                    foreach (var p in PrivatePoints)
                    {
                        b.Write(p.X);
                        b.Write(p.Y);
                    }

                    b.Write(Minis.Count);
                    foreach (var m in Minis)
                    {
                        b.Write((int)m.SizeCategory);
                        b.Write(m.Location.X);
                        b.Write(m.Location.Y);
                        b.Write(m.Color.ToArgb());
                    }
                }
            }
        }

        /// <summary>
        /// Asks the user for a colour first. Cancelling returns null and adds nothing.
        /// </summary>
        public Mini AddMini(MiniSize mini)
        {
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                return AddMini(mini, colorDialog.Color);
            }

            return null;
        }

        /// <summary>
        /// A player only sends a request carrying the size and a colour to the DM and gets null
        /// back; no local mini is created here. The DM places the mini at half the form's Width and
        /// Height, treated as a screen point, so it lands at the view's centre in map terms.
        /// </summary>
        public Mini AddMini(MiniSize mini, Color color)
        {
            switch (StartForm.PlayingAs)
            {
                case PlayingAs.Player:
                    Sheet.Instance.SendToDM(s =>
                    {
                        s.Write(ConnectionConstants.AddMini, 0, ConnectionConstants.ConstantLength);
                        s.Write(w =>
                        {
                            w.Write((int)mini);
                            w.Write(colorDialog.Color.ToArgb());
                        });
                    });
                    break;

                case PlayingAs.DM:
                    return AddMini(mini, new Point(Width / 2, Height / 2), color, true);
            }

            return null;
        }

        /// <summary>
        /// With relative true, location is a screen point and the RelativeLocation setter adds the
        /// scroll values; otherwise it is already a map point. Mat is assigned first in each
        /// initializer because that setter reads Mat's scrollbars.
        /// </summary>
        public Mini AddMini(MiniSize mini, Point location, Color color, bool relative)
        {
            Mini m;
            if (relative)
                m = new Mini() { Mat = this, SizeCategory = mini, RelativeLocation = location, Color = color };
            else
                m = new Mini() { Mat = this, SizeCategory = mini, Location = location, Color = color };

            Minis.Add(m);

            if (StartForm.PlayingAs == PlayingAs.DM)
            {
                // The broadcast carries the new mini's Guid, so later moves can name it.
                DMScreen.Instance.SendToAll(s => SendMini(s, m));
            }

            Invalidate();
            Refresh();

            return m;
        }

        /// <summary>
        /// Each public point is broadcast on its own as soon as it is added. A full repaint runs
        /// only on a separator, because moves have already drawn their segments directly.
        /// </summary>
        public Point AddPoint(Point p)
        {
            Points.Add(p);

            if (StartForm.PlayingAs == PlayingAs.DM)
            {
                DMScreen.Instance.SendToAll(s => SendPoint(s, p));
            }

            if (p.X == p.Y && p.X == -1)
            {
                Invalidate();
                Refresh();
            }

            return p;
        }

        /// <summary>
        /// Hands a player who joins while the mat is open the mat as it stands: the public points
        /// and every mini; the private, red points stay with the DM.
        /// </summary>
        public void SendMat(BinaryStream s)
        {
            s.Write(ConnectionConstants.OpenBattleMat, 0, ConnectionConstants.ConstantLength);
            foreach (var p in Points)
                SendPoint(s, p);
            foreach (var m in Minis)
                SendMini(s, m);
        }

        /// <summary>
        /// Each message is a ConnectionConstants header of ConstantLength bytes, followed by a
        /// payload written through the callback. Separator points are sent like any other point.
        /// </summary>
        private static void SendPoint(BinaryStream s, Point p)
        {
            s.Write(ConnectionConstants.AddPoint, 0, ConnectionConstants.ConstantLength);
            s.Write(w =>
            {
                w.Write(p.X);
                w.Write(p.Y);
            });
        }

        /// <summary>
        /// Names the mini by its Guid text, which MiniByGuid(string) can resolve, and sends its map
        /// location.
        /// </summary>
        private static void SendMove(BinaryStream s, Mini m)
        {
            s.Write(ConnectionConstants.MoveMini, 0, ConnectionConstants.ConstantLength);
            s.Write(w =>
            {
                w.Write(m.Guid.ToString());
                w.Write(m.Location.X);
                w.Write(m.Location.Y);
            });
        }

        /// <summary>
        /// Sends the fields the map file stores, plus the Guid, so every copy of the mini shares
        /// one identity.
        /// </summary>
        private static void SendMini(BinaryStream s, Mini m)
        {
            s.Write(ConnectionConstants.AddMini, 0, ConnectionConstants.ConstantLength);
            s.Write(w =>
            {
                w.Write((int)m.SizeCategory);
                w.Write(m.Location.X);
                w.Write(m.Location.Y);
                w.Write(m.Color.ToArgb());
                w.Write(m.Guid.ToString());
            });
        }

        /// <summary>
        /// Puts the mini's top-left half a cell up and left of the cursor, which nearly centres a
        /// Medium mini. Example: size 30 with the cursor at (100,100) gives (85,85). The old bounds
        /// are returned for invalidation.
        /// </summary>
        private Rectangle MoveMini(MouseEventArgs e)
        {
            Rectangle last = boxClicked.RelativeBounds;

            Point location = new Point(e.X - size / 2, e.Y - size / 2);
            MoveMini(boxClicked, location, true);

            return last;
        }

        /// <summary>
        /// A relative point is in screen coordinates, and the caller handles the repaint. A map
        /// point triggers a full repaint here.
        /// </summary>
        public Point MoveMini(Mini mini, Point p, bool relative)
        {
            if (relative)
                mini.RelativeLocation = p;
            else
            {
                mini.Location = p;
                Invalidate();
                Refresh();
            }

            return p;
        }

        /// <summary>
        /// A token on the mat. Location is in map coordinates. RelativeLocation and RelativeBounds
        /// are in screen coordinates and read Mat's scrollbars, so Mat must be set before they are
        /// used.
        /// </summary>
        public class Mini
        {
            private Guid guid;
            private MiniSize sizeCategory;
            private Point location;
            private BattleMat mat;
            private Color color;
            public Mini()
            {
                // Each new mini gets a fresh Guid. The setter lets code replace it with another
                // Guid.
                Guid = Guid.NewGuid();
            }

            public Guid Guid { get { return guid; } set { guid = value; } }

            public MiniSize SizeCategory
            {
                get { return sizeCategory; }
                set { sizeCategory = value; }
            }

            /// <summary>
            /// The edge length is a multiple of the grid cell minus 5 pixels, which leaves a gap
            /// between neighbouring tokens. Example: with size 30, Large gives 60 - 5 = 55. The
            /// size follows the current scale, while Location stays in map coordinates.
            /// </summary>
            public System.Drawing.Size Size
            {
                get
                {
                    int n;
                    switch (this.SizeCategory)
                    {
                        case MiniSize.Tiny:
                            n = Mat.size / 4;
                            break;
                        case MiniSize.Small:
                            n = 3 * Mat.size / 4;
                            break;
                        case MiniSize.Medium:
                            n = Mat.size;
                            break;
                        case MiniSize.Large:
                            n = Mat.size * 2;
                            break;
                        case MiniSize.Huge:
                            n = Mat.size * 3;
                            break;
                        case MiniSize.Gargantuan:
                            n = Mat.size * 4;
                            break;
                        default:
                            n = Mat.size;
                            break;
                    }

                    return new System.Drawing.Size(n - 5, n - 5);
                }
            }

            /// <summary>
            /// The screen rectangle used both to draw the ellipse and for hit tests.
            /// </summary>
            public Rectangle RelativeBounds
            {
                get
                {
                    return new Rectangle(RelativeLocation, Size);
                }
            }

            public Point Location { get { return location; } set { location = value; } }
            /// <summary>
            /// Example: Location (500,500) with both scrollbars at 450 gives (50,50). The setter is
            /// the inverse.
            /// </summary>
            public Point RelativeLocation
            {
                get
                {
                    return new Point(Location.X - Mat.hScrollBar.Value, Location.Y - Mat.vScrollBar.Value);
                }
                set
                {
                    Location = new Point(value.X + Mat.hScrollBar.Value, value.Y + Mat.vScrollBar.Value);
                }
            }

            public BattleMat Mat { get { return mat; } set { mat = value; } }

            public Color Color { get { return color; } set { color = value; } }
        }

        /// <summary>
        /// Matches the item text. Text that matches no case leaves size unchanged. Mini sizes
        /// follow the new cell, but mini locations and stroke points stay at the same pixels.
        /// </summary>
        private void cmbSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cmbSize.SelectedItem.ToString())
            {
                case "Smaller":
                    size = 10;
                    break;
                case "Small":
                    size = 20;
                    break;
                case "Normal":
                    size = 30;
                    break;
                case "Large":
                    size = 40;
                    break;
                case "Larger":
                    size = 50;
                    break;
            }

            Invalidate();
            Refresh();
        }

        /// <summary>
        /// Each size item goes through AddMini(MiniSize), so it opens the colour dialog first.
        /// </summary>
        private void tinyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddMini(MiniSize.Tiny);
        }

        private void smallToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddMini(MiniSize.Small);
        }

        private void mediumToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddMini(MiniSize.Medium);
        }

        private void largeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddMini(MiniSize.Large);
        }

        private void hugeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddMini(MiniSize.Huge);
        }

        private void gargantuanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddMini(MiniSize.Gargantuan);
        }

        private void BattleMat_KeyDown(object sender, KeyEventArgs e)
        {
            // Both handlers copy the modifier state, so releasing Shift leaves it false, and any
            // other key press also refreshes it.
            shift = e.Shift;
        }

        private void BattleMat_KeyUp(object sender, KeyEventArgs e)
        {
            shift = e.Shift;
        }
    }
}
