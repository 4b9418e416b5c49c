/*
 * Holds several small tabletop-game model types, each standing on its own. Damage turns text like
 * "2d6+Str+3" into a die pool, a key ability and a flat bonus, and its ToString joins those parts
 * back into a "+"-separated string. Paragon keeps every instance it builds in one shared static
 * list. Monster.Load reads a monster's stats out of an XML document with XPath queries.
 * Choice.AddChoicesToGroup builds one label and combo box row per choice inside a WinForms group
 * box and returns the combo boxes keyed by choice name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Drawing;

namespace DNDVirtualTable
{
    public class RuleSet
    {
        public RuleSet(string file)
        {
        }
    }

    /// <summary>
    /// A damage expression made of an optional die pool, an optional key ability and a flat bonus;
    /// each part may be left unset.
    /// </summary>
    public class Damage
    {
        public Damage(DiePool die)
            : this(die, Abilities.NONE)
        {

        }

        public Damage(DiePool die, Abilities ability)
        {
            Die = die;
            KeyAbility = ability;
        }

        /// <summary>
        /// Splits on '+' and treats the first segment as the die pool only if it contains a 'd'.
        /// For example, "2d6+Str+3" gives Die "2d6", KeyAbility Str and FlatDamage 3, while "5+Str"
        /// leaves Die null and reads "5" as the flat bonus.
        /// </summary>
        public Damage(string damage)
        {
            string[] vals = damage.Split('+');
            if (vals[0].Contains('d'))
                Die = new DiePool(vals[0]);

            // Skips the segment already used for the die pool, so the loop sees only the ability
            // and bonus segments.
            int start = Die != null ? 1 : 0;

            KeyAbility = Abilities.NONE;
            for (int i = start; i < vals.Length; i++)
            {
                int val;
                // int.TryParse allows whitespace around the digits, so " 3" parses. If several
                // segments are numeric, each assignment replaces the last rather than adding to
                // it.
                if (int.TryParse(vals[i], out val))
                    FlatDamage = val;
                else
                {
                    // Only the first three letters are compared, case-insensitively, so "Strength"
                    // and "str" both give Str; any other prefix leaves KeyAbility unchanged.
                    switch (vals[i].ToLower().Trim().Substring(0, 3))
                    {
                        case "str":
                            KeyAbility = Abilities.Str;
                            break;
                        case "con":
                            KeyAbility = Abilities.Con;
                            break;
                        case "dex":
                            KeyAbility = Abilities.Dex;
                            break;
                        case "int":
                            KeyAbility = Abilities.Int;
                            break;
                        case "wis":
                            KeyAbility = Abilities.Wis;
                            break;
                        case "cha":
                            KeyAbility = Abilities.Cha;
                            break;
                    }
                }
            }
        }

        public Damage(DiePool die, int flatDamage)
        {
            Die = die;
            KeyAbility = Abilities.NONE;
            FlatDamage = flatDamage;
        }

        public DiePool Die { get; set; }
        public int FlatDamage { get; set; }
        public Abilities KeyAbility { get; set; }
        /// <summary>
        /// Writes each set part with a " + " in front of it, then trims the leading separator. Zero
        /// or negative FlatDamage and Abilities.NONE are left out.
        /// </summary>
        public override string ToString()
        {
            string val = "";
            if (Die != null)
                val = Die.ToString();
            if (KeyAbility != Abilities.NONE)
            {
                val += " + " + KeyAbility.ToString();
            }
            if (FlatDamage > 0)
                val += " + " + FlatDamage.ToString();
            // With no die, the text starts with " + ". For example, Str plus 3 is built as " + Str
            // + 3" and trimmed to "Str + 3".
            if (val != "" && val[0] == ' ')
                val = val.Substring(3);
            return val;
        }
    }

    /// <summary>
    /// Each Paragon registers itself in the static Paragons list when it is constructed.
    /// </summary>
    public class Paragon
    {
        /// <summary>
        /// Shared by all instances and only ever added to, so every Paragon created stays listed
        /// for the life of the process.
        /// </summary>
        private static List<Paragon> _paragons = new List<Paragon>();
        public Paragon(string name)
        {
            Name = name;
            // The default check returns false, so no Character qualifies until a caller assigns a
            // real test.
            Prerequisities = (c) => false;
            _paragons.Add(this);
        }

        public string Name { get; set; }
        public override string ToString()
        {
            return Name;
        }
        public Func<Character, bool> Prerequisities { get; set; }
        public static List<Paragon> Paragons
        {
            get
            {
                return _paragons;
            }
        }
        public static string None = "";

        public Power EncounterAttck { get; set; }        
        public Power Utility { get; set; }
        public Power DailyAttack { get; set; }
    }
  
    /// <summary>
    /// A monster stat block; Load fills most of its fields from an XML document.
    /// </summary>
    public class Monster
    {
        public Monster(string name)
        {
            Name = name;
        }

        #region Properties

        #region Header
        public string Name { get; set; }
        public int Level { get; set; }
        public int XP { get; set; }
        public string Size { get; set; }
        public string Origin { get; set; }
        public bool IsLeader { get; set; }
        public string Type { get; set; }
        public string GroupRole { get; set; }
        public string Role { get; set; }
        public string Race { get; set; }
        # endregion Header

        #region Details
        public int Initiative { get; set; }
        public string Senses { get; set; }
        
        private int _hp = 0;
        /// <summary>
        /// Setting the maximum also resets CurrentHitPoints to the same value, so set HitPoints
        /// before applying any damage.
        /// </summary>
        public int HitPoints 
        {
            get
            {
                return _hp;
            }
            set
            {
                _hp = value;
                CurrentHitPoints = value;
            }
        }

        public int CurrentHitPoints { get; set; }
        public int AC { get; set; }
        public int Fort { get; set; }
        public int Reflex { get; set; }
        public int Will { get; set; }
        public string ImmuneResist { get; set; }
        public int Speed { get; set; }
        public string Alignment { get; set; }
        public string Languages { get; set; }
        public int Perception { get; set; }      
        /// <summary>
        /// The setter is private, so within this class only Load sets it, as a comma-separated list
        /// of trained skills.
        /// </summary>
        public string Skills { get; private set; }
        public string Items { get; set; }
        public int Str { get; set; }
        /// <summary>
        /// Integer division truncates toward zero, so odd scores below 10 get an extra -1, and half the
        /// level (also truncated) is added. For example, Str 9 at level 4 gives (9-10)/2 = 0, then
        /// -1, plus 2, for 1. The same formula is repeated for every ability below.
        /// </summary>
        public int StrMod
        {
            get {
                int val = (Str - 10) / 2;
                if (Str < 10 && Str % 2 != 0) val--;
                return val + Level / 2;
            }
        }

        public int Con { get; set; }
        public int ConMod
        {
            get
            {
                int val = (Con - 10) / 2;
                if (Con < 10 && Con % 2 != 0) val--;
                return val + Level / 2;
            }
        }

        public int Dex { get; set; }

        public int DexMod
        {
            get
            {
                int val = (Dex - 10) / 2;
                if (Dex < 10 && Dex % 2 != 0) val--;
                return val + Level / 2;
            }
        }

        public int Int { get; set; }

        public int IntMod
        {
            get
            {
                int val = (Int - 10) / 2;
                if (Int < 10 && Int % 2 != 0) val--;
                return val + Level / 2;
            }
        }

        public int Wis { get; set; }

        public int WisMod
        {
            get
            {
                int val = (Wis - 10) / 2;
                if (Wis < 10 && Wis % 2 != 0) val--;
                return val + Level / 2;
            }
        }

        public int Cha { get; set; }

        public int ChaMod
        {
            get
            {
                int val = (Cha - 10) / 2;
                if (Cha < 10 && Cha % 2 != 0) val--;
                return val + Level / 2;
            }
        }

        #endregion Details

        #region Attacks
        List<MonsterAttack> Attacks = new List<MonsterAttack>();
        #endregion

        #region Description
        public string Description { get; set; }
        #endregion Description

        #endregion Properties

        #region Static Methods
        /// <summary>
        /// Parses the file at the given path into an XPathDocument and hands it to the overload
        /// below.
        /// </summary>
        public static Monster Load(string FileName)
        {
            return Load(new XPathDocument(FileName));
        }

        /// <summary>
        /// Every query uses an absolute path under /Monster, except the ability and defense scores,
        /// which are read relative to the Values node selected just before them.
        /// </summary>
        public static Monster Load(XPathDocument doc)
        {
            XPathNavigator nav = doc.CreateNavigator();

            XPathNavigator vals;
            XPathNodeIterator it;
            // One list is reused for the skills, items and languages, and it is cleared before
            // each section so that entries from one section do not carry into the next.
            List<string> strs = new List<string>();

            Monster m = new Monster(nav.GetValueIfExists("/Monster/Name"));

            vals = nav.SelectSingleNode("/Monster/AbilityScores/Values");

            // Each score is picked out by the Name child of its AbilityScoreNumber element, and
            // its FinalValue attribute is read as an integer.
            m.Str = vals.GetValueAsIntIfExists("AbilityScoreNumber[Name='Strength']/@FinalValue");
            m.Con = vals.GetValueAsIntIfExists("AbilityScoreNumber[Name='Constitution']/@FinalValue");
            m.Dex = vals.GetValueAsIntIfExists("AbilityScoreNumber[Name='Dexterity']/@FinalValue");
            m.Int = vals.GetValueAsIntIfExists("AbilityScoreNumber[Name='Intelligence']/@FinalValue");
            m.Wis = vals.GetValueAsIntIfExists("AbilityScoreNumber[Name='Wisdom']/@FinalValue");
            m.Cha = vals.GetValueAsIntIfExists("AbilityScoreNumber[Name='Charisma']/@FinalValue");
            
            vals = nav.SelectSingleNode("/Monster/Defenses/Values");
            m.AC = vals.GetValueAsIntIfExists("SimpleAdjustableNumber[Name='AC']/@FinalValue");
            m.Fort = vals.GetValueAsIntIfExists("SimpleAdjustableNumber[Name='Fortitude']/@FinalValue");
            m.Reflex = vals.GetValueAsIntIfExists("SimpleAdjustableNumber[Name='Reflex']/@FinalValue");
            m.Will = vals.GetValueAsIntIfExists("SimpleAdjustableNumber[Name='Will']/@FinalValue");

            // Only skills marked Trained='true' are listed, each as "Name +N", for example
            // "Stealth +9".
            it = nav.Select("/Monster/Skills/Values/SkillNumber[Trained='true']");

            strs.Clear();

            while (it.MoveNext())
            {
                XPathNavigator skill = it.Current;
                strs.Add(string.Format("{0} +{1}", skill.GetValueIfExists("Name"),
                skill.GetValueAsIntIfExists("@FinalValue")));                
            }

            m.Skills = string.Join(", ", strs.ToArray());

            // Perception is read whether or not the skill is trained, so it can have a value even
            // when Skills does not list it.
            m.Perception = nav.GetValueAsIntIfExists("/Monster/Skills/Values/SkillNumber[Name='Perception']/@FinalValue");

            it = nav.Select("/Monster/Items/ItemAndQuantity");

            strs.Clear();

            while (it.MoveNext())
            {
                XPathNavigator item = it.Current;
                int qty = item.GetValueAsIntIfExists("Quantity");
                // A quantity greater than one is put directly in front of the item name; a
                // quantity of one or less shows the name alone.
                strs.Add((qty > 1 ? qty.ToString() : "") +
                    item.GetValueIfExists("Item/ReferencedObject/Name"));
            }

            m.Items = string.Join(", ", strs.ToArray());

            it = nav.Select("/Monster/Languages/ObjectReference");

            strs.Clear();

            while (it.MoveNext())
            {
                XPathNavigator language = it.Current;
               strs.Add( language.GetValueIfExists("ReferencedObject/Name"));
            }

            m.Languages = string.Join(", ", strs.ToArray());

            m.Size = nav.GetValueIfExists("/Monster/Size/Name");            
            m.Origin = nav.GetValueIfExists("/Monster/Origin/Name");
            m.Type = nav.GetValueIfExists("/Monster/Type/Name");
            // Only the exact, case-sensitive text "true" makes the monster a leader.
            m.IsLeader = nav.GetValueIfExists("/Monster/IsLeader") == "true";

            m.GroupRole = nav.GetValueIfExists("/Monster/GroupRole/ReferencedObject/Name");
            m.Alignment = nav.GetValueIfExists("/Monster/Alignment/ReferencedObject/Name");
            m.Senses = nav.GetValueIfExists("/Monster/Senses/SenseReferece/ReferencedObject/Name");

            return m;
        }
        #endregion Static Methods
    }

     /// <summary>
     /// A named choice with a fixed set of options, along with the option picked.
     /// </summary>
     public class Choice
     {
        public Choice(string name, IEnumerable<string> choices)
        {
            Name = name;
            // Copies the options into an array, so later changes to the source sequence do not
            // reach this Choice.
            Options = choices.ToArray();
        }

        public string[] Options { get; private set; }
        public string ChosenOption { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Adds controls to grpFeatures and returns a map from each choice name to its combo box;
        /// when there are no choices, it adds one notice label and returns an empty map. The
        /// choices sequence is enumerated twice, once by Count and once by foreach.
        /// </summary>
        public static Dictionary<string, ComboBox> AddChoicesToGroup(string name, IEnumerable<Choice> choices, GroupBox grpFeatures)
        {
            Dictionary<string, ComboBox> choiceMap = new Dictionary<string,ComboBox>();

            if (choices.Count() > 0)
            {
                // Rows start 14 pixels down, below the group box caption, and each later row moves
                // down by the combo box height plus 5.
                int top = 14;

                foreach (Choice ch in choices)
                {                    
                    Label lbl = new Label();
                    lbl.AutoSize = true;
                    lbl.Location = new Point(9, top);
                    lbl.Text = ch.Name;
                    grpFeatures.Controls.Add(lbl);

                    ComboBox cmb = new ComboBox();
                    // Storing the Choice in Tag lets code that holds the combo box get back to its
                    // choice.
                    cmb.Tag = ch;
                    // Places the combo box just to the right of its label, using the label's width
                    // plus 10 pixels as the left edge.
                    cmb.Location = new Point(lbl.Width + 10, top);
                    cmb.Width = 100;
                    cmb.Items.AddRange(ch.Options);
                    grpFeatures.Controls.Add(cmb);
                    // Dictionary.Add throws on a duplicate key, so choice names within one call
                    // must be unique.
                    choiceMap.Add(ch.Name, cmb);

                    top += cmb.Height + 5;
                }
            }
            else
            {
                Label lbl = new Label();
                lbl.AutoSize = true;
                // The group name is pluralised by adding "s"; for example, a name of "Class" gives
                // "Classs have no choices that need to be made."
                lbl.Text = name + "s have no choices that need to be made.";
                lbl.Location = new Point(9, 14);
                grpFeatures.Controls.Add(lbl);
            }
            return choiceMap;
        }
    }

    /// <summary>
    /// A plain name and description pair with no behaviour of its own.
    /// </summary>
    public class Option
    {
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
