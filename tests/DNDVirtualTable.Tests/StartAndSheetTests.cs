/*
 * Drives the program's windows through TestUi as a user would: the start form's role buttons,
 * loading the sample onto the sheet through a real file dialog, the player card's text, chat lines
 * added from another thread, the painted etched line, and the wizard's step event arguments. The
 * role and the windows live in statics, so each test reads them back through singletons after
 * acting on the form it created.
 */
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using EltaLix;
using EltaLix.Controls;
using Xunit;

namespace DNDVirtualTable.Tests
{
    public class StartAndSheetTests
    {
        [Fact]
        public void ChoosingDMOpensTheDMScreenAndChat()
        {
            var start = new StartForm();
            start.Show();
            // The click sets the static role, shows the DM screen and chat singletons and hides
            // the start form.
            TestUi.Click(start, "btnDM");

            Assert.Equal(PlayingAs.DM, StartForm.PlayingAs);
            Assert.True(DMScreen.Instance.Visible);
            Assert.True(Chat.Singleton.Visible);
            Assert.False(start.Visible);
        }

        [Fact]
        public void ChoosingPlayerOpensTheSheetAndChat()
        {
            var start = new StartForm();
            start.Show();
            TestUi.Click(start, "btnPlayer");

            Assert.Equal(PlayingAs.Player, StartForm.PlayingAs);
            Assert.True(Sheet.Instance.Visible);
            Assert.True(Chat.Singleton.Visible);
            // Choosing a role opens no connection, so the sheet has no client stream yet.
            Assert.Null(Sheet.Instance.ClientStream);
        }

        [Fact]
        public void LoadCharacterShowsTheSampleOnTheSheet()
        {
            var sheet = new Sheet();
            sheet.Show();
            // The answer is queued before the click because the file dialog is modal and the click
            // does not return until a timer inside its message loop has filled in the path.
            TestUi.Answer(TestUi.File(TestUi.CharacterFile));
            TestUi.Click(sheet, "loadCharacterToolStripMenuItem");

            string text = TestUi.Field<TextBox>(sheet, "txtSheet").Text;
            Assert.Contains("Aria Stonefist (Sam)", text);
            Assert.Contains("Level 4 Dwarf Fighter", text);
            Assert.Contains("Str 17 (+3)", text);
            Assert.Contains("Int 8 (-1)", text);
            // Bloodied is half of 42 and the surge value a quarter rounded down: 42 / 4 = 10.
            Assert.Contains("Hit Points 42  Bloodied 21  Surge Value 10  Healing Surges 11", text);
            Assert.Contains("Athletics 9", text);
            Assert.Contains("Perception 8", text);
            Assert.Contains("Languages: Common, Dwarven", text);
            Assert.Contains("Cleave (Will, Standard)", text);
            Assert.Contains("Longsword: 9 vs Fort, 3d8 + 3 damage", text);
            Assert.Contains("Combat Challenge: Mark every enemy you attack.", text);
            Assert.Contains("Toughness: Gain 5 more hit points.", text);
            Assert.Contains("Flaming Longsword (worn)", text);
            Assert.DoesNotContain("Rope", text);
        }

        [Fact]
        public void PlayerCardShowsTheCharacter()
        {
            var card = new PlayerCard() { Player = Character.Load(TestUi.CharacterFile) };

            // The card spreads its text over nested controls, so every control's text is gathered
            // before searching.
            string text = string.Join("\n", TestUi.All(card).Select(c => c.Text));
            Assert.Contains("Aria Stonefist (Sam)", text);
            Assert.Contains("Level 4 Dwarf Fighter", text);
            Assert.Contains("HP 42, bloodied 21", text);
            Assert.Contains("AC 19  Fort 17  Reflex 13  Will 14", text);
            // Passive values are 10 plus the skill: Perception 8 gives 18.
            Assert.Contains("Passive Insight 13  Passive Perception 18", text);
            Assert.Contains("Speed 5  Initiative 3", text);
        }

        [Fact]
        public void ChatAddsLinesFromOtherThreadsInTheirColour()
        {
            var chat = new Chat();
            chat.Show();
            // AddLine is called off the window's thread, as a socket reader would call it.
            var thread = new Thread(() => chat.AddLine("from a socket", Color.Blue));
            thread.Start();
            // WaitFor keeps the message loop running while waiting, so work handed over to the
            // window's thread can finish.
            Assert.True(TestUi.WaitFor(() => !thread.IsAlive));

            var log = TestUi.Field<RichTextBox>(chat, "txtLog");
            Assert.Contains("from a socket", log.Text);
            // Selects the word "from" to read the colour it was written in.
            log.Select(log.Text.IndexOf("from"), 4);
            Assert.Equal(Color.Blue.ToArgb(), log.SelectionColor.ToArgb());
        }

        [Fact]
        public void EtchedLineDrawsGreyOverWhiteAndWidthSetsItsLength()
        {
            var line = new EtchedLine() { Width = 40 };
            // Height stays at 2 while the width sets the length.
            Assert.Equal(new Size(40, 2), line.Size);

            var bitmap = new Bitmap(40, 2);
            using (Graphics g = Graphics.FromImage(bitmap))
                TestUi.Raise(line, "OnPaint", new PaintEventArgs(g, new Rectangle(0, 0, 40, 2)));
            // The top row is mid-grey and the bottom row white.
            Assert.Equal(Color.FromArgb(128, 128, 128).ToArgb(), bitmap.GetPixel(20, 0).ToArgb());
            Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(20, 1).ToArgb());
        }

        [Fact]
        public void AWizardStepHandlerHearsWhichWayTheStepGoes()
        {
            BaseWizard.StepDirection heard = BaseWizard.StepDirection.Forward;
            // The lambda captures the local, so the assertion sees what the handler heard.
            ShowStepEventHandler showStep = (sender, e) => heard = e.Direction;
            showStep(this, new ShowStepEventArgs(BaseWizard.StepDirection.Backward));

            Assert.Equal(BaseWizard.StepDirection.Backward, heard);
            // Ask is the zero value of AllowClose, while None is not the zero value of PageLayout.
            Assert.Equal(AllowClose.Ask, default(AllowClose));
            Assert.NotEqual(PageLayout.None, default(PageLayout));
        }
    }
}
