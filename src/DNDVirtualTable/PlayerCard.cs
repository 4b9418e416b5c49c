/*
 * Shows one character as two labels. The Player setter writes a bold name line and a multi-line
 * stat summary each time it is assigned.
 */
using System.Windows.Forms;

namespace DNDVirtualTable
{
    /// <summary>
    /// One connected player's character on the DM's Players tab.
    /// </summary>
    public partial class PlayerCard : UserControl
    {
        private Character player;

        public PlayerCard()
        {
            InitializeComponent();
        }

        public Character Player
        {
            get { return player; }
            set
            {
                // The field is stored before the labels are filled, and Player must not be null.
                // Later changes to the character don't show until Player is set again.
                player = value;
                lblName.Text = string.Format("{0} ({1})", player.Name, player.Player);
                lblDetails.Text = string.Format(
                    "Level {0} {1} {2}\nHP {3}, bloodied {4}\nAC {5}  Fort {6}  Reflex {7}  Will {8}\nPassive Insight {9}  Passive Perception {10}\nSpeed {11}  Initiative {12}",
                    player.Level, player.Race, player.Class,
                    player.MaxHitPoints, player.BloodiedHitPoints,
                    player.AC, player.Fort, player.Reflex, player.Will,
                    player.PassiveInsight, player.PassivePerception,
                    player.Speed, player.Initiative);
            }
        }
    }
}
