/*
 * Drives the DM's battle mat and monster panel as a user would, through the TestUi helpers. The
 * constructor starts a DM session from a fresh StartForm and opens the battle map, so every test
 * works on BattleMat.Instance. Stroke fakes a mouse drag by raising the mat's protected handlers,
 * and Mat reads its private lists by field name. The tests therefore check drawn points, minis and
 * saved maps directly instead of on screen.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DNDVirtualTable.Tests
{
    public class BattleMatAndMonsterTests
    {
        private BattleMat mat;

        public BattleMatAndMonsterTests()
        {
            var start = new StartForm();
            start.Show();
            TestUi.Click(start, "btnDM");
            TestUi.Click(DMScreen.Instance, "openBattlemapToolStripMenuItem");
            mat = BattleMat.Instance;
        }

        /// <summary>
        /// The first point is the press, each later one a move, and the last is reused for the
        /// release, so at least one point is needed; a single point presses and releases on the
        /// same spot.
        /// </summary>
        private void Stroke(MouseButtons button, params Point[] points)
        {
            TestUi.Raise(mat, "OnMouseDown", new MouseEventArgs(button, 1, points[0].X, points[0].Y, 0));
            foreach (Point p in points.Skip(1))
                TestUi.Raise(mat, "OnMouseMove", new MouseEventArgs(button, 0, p.X, p.Y, 0));
            Point last = points.Last();
            TestUi.Raise(mat, "OnMouseUp", new MouseEventArgs(button, 1, last.X, last.Y, 0));
        }

        private List<T> Mat<T>(string field)
        {
            return TestUi.Field<List<T>>(mat, field);
        }

        [Fact]
        public void AMapSavedAndLoadedGivesBackItsLinesAndMinis()
        {
            // A left drag adds a public stroke; the right drag goes to PrivatePoints, which is
            // only checked after the reload.
            Stroke(MouseButtons.Left, new Point(10, 10), new Point(20, 30));
            Stroke(MouseButtons.Right, new Point(40, 40), new Point(50, 45));
            TestUi.Field<ColorDialog>(mat, "colorDialog").Color = Color.Red;
            // Queues the OK answer for the colour dialog that placing a mini shows, before the
            // click that opens it.
            TestUi.Answer(TestUi.Ok);
            TestUi.Click(mat, "placeMiniatureToolStripMenuItem");
            BattleMat.Mini mini = Mat<BattleMat.Mini>("Minis").Single();
            Assert.Equal(MiniSize.Medium, mini.SizeCategory);
            // Copied, so the later comparisons hold whether New Map empties these lists in place
            // or replaces them.
            var points = Mat<Point>("Points").ToList();
            var privatePoints = Mat<Point>("PrivatePoints").ToList();
            // Screen (10,10) and (20,30) are stored as (460,460) and (470,480), 450 further on
            // each axis at the starting scroll, and (-1,-1) ends the stroke; the right-button
            // stroke adds nothing here.
            Assert.Equal(new[] { new Point(460, 460), new Point(470, 480), new Point(-1, -1) }, points);

            string file = Path.Combine(TestUi.Scratch, System.Guid.NewGuid() + ".map");
            TestUi.Answer(TestUi.File(file));
            TestUi.Click(mat, "saveMapToolStripMenuItem");
            TestUi.Click(mat, "newMapToolStripMenuItem");
            Assert.Empty(Mat<Point>("Points"));
            Assert.Empty(Mat<BattleMat.Mini>("Minis"));

            TestUi.Answer(TestUi.File(file));
            TestUi.Click(mat, "loadMapToolStripMenuItem");
            Assert.Equal(points, Mat<Point>("Points"));
            Assert.Equal(privatePoints, Mat<Point>("PrivatePoints"));
            BattleMat.Mini loaded = Mat<BattleMat.Mini>("Minis").Single();
            Assert.Equal(MiniSize.Medium, loaded.SizeCategory);
            Assert.Equal(mini.Location, loaded.Location);
            // Compared as ARGB numbers, since a colour rebuilt from its value is not equal to the
            // named Color.Red.
            Assert.Equal(Color.Red.ToArgb(), loaded.Color.ToArgb());

            // The strokes drawn before a load are not undone into the loaded map.
            Stroke(MouseButtons.Left, new Point(60, 60), new Point(70, 70));
            Stroke(MouseButtons.Left, new Point(80, 80), new Point(90, 90));
            TestUi.Answer(TestUi.File(file));
            TestUi.Click(mat, "loadMapToolStripMenuItem");
            TestUi.Click(mat, "undoDrawingToolStripMenuItem");
            Assert.Equal(points, Mat<Point>("Points"));
        }

        [Fact]
        public void ShiftDrawsAStraightLineUndoRemovesItAndTheSizeBoxZooms()
        {
            Stroke(MouseButtons.Left, new Point(10, 10), new Point(20, 20));
            // Holding Shift makes the next stroke straight, keeping only its first and last
            // points.
            TestUi.Raise(mat, "OnKeyDown", new KeyEventArgs(Keys.ShiftKey | Keys.Shift));
            Stroke(MouseButtons.Left, new Point(30, 30), new Point(35, 40), new Point(50, 60));
            TestUi.Raise(mat, "OnKeyUp", new KeyEventArgs(Keys.ShiftKey));
            // Skip(3) passes the first stroke's two points and its marker; of (30,30), (35,40) and
            // (50,60) only the two ends remain, shifted by 450.
            Assert.Equal(new[] { new Point(480, 480), new Point(500, 510), new Point(-1, -1) }, Mat<Point>("Points").Skip(3));

            // Undo takes off the whole last stroke with its marker, leaving the first stroke's 3
            // entries.
            TestUi.Click(mat, "undoDrawingToolStripMenuItem");
            Assert.Equal(3, Mat<Point>("Points").Count);

            TestUi.Field<ColorDialog>(mat, "colorDialog").Color = Color.Red;
            TestUi.Answer(TestUi.Ok);
            TestUi.Click(mat, "smallToolStripMenuItem");
            BattleMat.Mini mini = Mat<BattleMat.Mini>("Minis").Single();
            Assert.Equal(new Size(17, 17), mini.Size);
            // Choosing Larger in the size box resizes the mini already placed, from 17 to 32
            // pixels a side.
            TestUi.Field<ToolStripComboBox>(mat, "cmbSize").SelectedItem = "Larger";
            Assert.Equal(new Size(32, 32), mini.Size);
            TestUi.Answer(TestUi.Ok);
            TestUi.Click(mat, "largeToolStripMenuItem");
            Assert.Equal(new Size(95, 95), Mat<BattleMat.Mini>("Minis").Last().Size);
        }

        [Fact]
        public void TheGridStaysOnTheMapsCellsWhenScrolled()
        {
            TestUi.Field<HScrollBar>(mat, "hScrollBar").Value = 500;
            // The paint handler is raised onto a bitmap the mat's size, so pixels can be read back
            // without drawing on screen.
            var bitmap = new Bitmap(mat.Width, mat.Height);
            using (Graphics g = Graphics.FromImage(bitmap))
                TestUi.Raise(mat, "OnPaint", new PaintEventArgs(g, mat.ClientRectangle));

            // Cells are 30 wide, so map x 510 (screen x 10) is on a line and map x 500 is not.
            Assert.Equal(Color.LightGray.ToArgb(), bitmap.GetPixel(10, 200).ToArgb());
            Assert.NotEqual(Color.LightGray.ToArgb(), bitmap.GetPixel(0, 200).ToArgb());
        }

        [Fact]
        public void MonstersLoadFromXmlImageAndRtfAndClear()
        {
            // Mono's file dialog can hang when Open is pressed while it still makes thumbnails of
            // the pictures in the folder it shows, so the picture lies in a folder of its own and
            // is gone once it has loaded.
            string image = Path.Combine(Directory.CreateDirectory(Path.Combine(TestUi.Scratch, "pictures")).FullName, "monster.png");
            new Bitmap(30, 20).Save(image, ImageFormat.Png);
            string rtf = Path.Combine(TestUi.Scratch, "monster.rtf");
            File.WriteAllText(rtf, @"{\rtf1 Kobold Minion}");
            DMScreen dm = DMScreen.Instance;
            // Each load queues its file for the open dialog before its click; monsters land in
            // flowMonsters in load order: XML, RTF, then image.
            TestUi.Answer(TestUi.File(TestUi.MonsterFile));
            TestUi.Click(dm, "fromXMLToolStripMenuItem");
            TestUi.Answer(TestUi.File(rtf));
            TestUi.Click(dm, "fromRTFToolStripMenuItem");
            TestUi.Answer(TestUi.File(image));
            TestUi.Click(dm, "fromImageToolStripMenuItem");

            var monsters = TestUi.Field<FlowLayoutPanel>(dm, "flowMonsters").Controls;
            // The XML monster becomes one text block; the checks below look for its formatted
            // lines, such as each ability with its modifier.
            string block = monsters[0].Text;
            Assert.Contains("Goblin Skullcleaver", block);
            Assert.Contains("Small Natural Humanoid", block);
            Assert.Contains("Senses Low-light vision  Perception 2", block);
            Assert.Contains("AC 16  Fort 15  Reflex 14  Will 12", block);
            Assert.Contains("Str 18 (+4)", block);
            Assert.Contains("Int 8 (-1)", block);
            Assert.Contains("Cha 9 (-1)", block);
            Assert.Contains("Skills: Stealth +10", block);
            Assert.Contains("Items: Battleaxe, 3Javelin", block);
            Assert.Contains("Languages: Common, Goblin", block);
            Assert.Contains("Alignment: Evil", block);
            Assert.Contains("Kobold Minion", monsters[1].Text);
            // The picture's control may reach its size after the click returns, so it is polled
            // before the file is deleted.
            Assert.True(TestUi.WaitFor(() => monsters[2].Size == new Size(30, 20)));
            File.Delete(image);

            TestUi.Click(dm, "clearToolStripMenuItem");
            Assert.Empty(monsters);
        }
    }
}
