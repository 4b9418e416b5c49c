/*
 * Holds one character's sheet: details, ability scores, skill and defense totals, proficiencies,
 * worn and carried items, feats and powers. Load reads an XML sheet with XPath into a character
 * made by the private constructor, whose init creates the collections that Load then appends to;
 * the path-taking overload also records FileName, which Send needs to stream the raw file text.
 * Modifiers, half level, passive scores, the bloodied threshold and surge value are computed on
 * each read from the stored fields, so they follow later sets. GetSkillValue returns the stored
 * skill totals read from the sheet, and computes any other name the Skill.Skills table knows from
 * training, half level, ability modifier and armor penalty.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.Drawing;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace DNDVirtualTable
{
    public class Character
    {

        //CharacterSheet/Details
        private string _name;
        private string _player;
        private string _height;
        private string _weight;
        private string _gender;
        /// <summary>
        /// Load writes the same Experience value into this field and _xp; after that the two are
        /// separate fields, so setting one does not change the other.
        /// </summary>
        private int _exp;
        private string _company;
        private Image _portrait;
        /// <summary>
        /// Money is kept as the raw text read from the sheet and is never parsed into a number.
        /// </summary>
        private string _cmoney;
        private string _smoney;
        private string _age;

        //CharacterSheet/RuleElementTally
        private string _alignment;
        /// <summary>
        /// Feeds HalfLevel, and through it GetAttackBonus and computed skills; CanUse also compares
        /// it against an item's level requirement.
        /// </summary>
        private int _level;
        private string _diety;
        private string _race;
        private string _class;
        private string _paragonPath;
        private string _epicDestiny;

        //CharacterSheet/StatBlock
        private int _str;
        private int _con;
        private int _dex;
        private int _int;
        private int _wis;
        private int _cha;

        /// <summary>
        /// Stored skill totals read from the StatBlock. GetSkillValue returns these as they are and
        /// does not rebuild them from ability scores or training.
        /// </summary>
        private int _acrobatics;
        private int _arcana;
        private int _athletics;
        private int _bluff;
        private int _diplomacy;
        private int _dungeoneering;
        private int _endurance;
        private int _heal;
        private int _history;
        private int _insight;
        private int _intimidate;
        private int _nature;
        private int _perception;
        private int _religion;
        private int _stealth;
        private int _streetwise;
        private int _thievery;

        /// <summary>
        /// Defense totals as read from the sheet; nothing here derives them from ability scores or
        /// armor.
        /// </summary>
        private int _fort;
        private int _reflex;
        private int _will;

        private int _ac;
        private int _maxHitPoints;
        /// <summary>
        /// Load does not set current hit points, so a loaded character holds 0 here until a caller
        /// sets it, and IsBloodied reads true for any non-negative maximum.
        /// </summary>
        private int _curHitPoints;
        private int _tempHitPoints;
        private List<string> _languages;

        /// <summary>
        /// Both init and Load set this to 1, so a loaded character always starts with one action
        /// point.
        /// </summary>
        private int _actionPoints;
        private string _background;
        private string _vision;

        private int _maxSurges;
        /// <summary>
        /// Like current hit points, Load leaves this at 0; only MaxSurges comes from the sheet.
        /// </summary>
        private int _curSurges;

        //PrintOut info
        private int _initiative;
        private int _speed;
        private string _size;
        private int _xp;
        /// <summary>
        /// Built by Load as one line per saving throw bonus, each line ending in a newline.
        /// </summary>
        private string _savingThrowMods;
        private string _resistances;

        //File info
        private string _fileName;

        /// <summary>
        /// Name-to-Skill lookup used by GetSkill, calculateSkill and GetSkillValue. Indexing it
        /// with an unknown name throws KeyNotFoundException, so GetSkillValue checks ContainsKey
        /// before computing.
        /// </summary>
        private Dictionary<string, Skill> _skills;

        /// <summary>
        /// Sets the name before init runs; every other scalar field keeps its default (0 or null)
        /// until set.
        /// </summary>
        public Character(string name)
        {
            this._name = name;
            this.init();
        }
        /// <summary>
        /// Used by Load, which fills the fields from the document after init has created the
        /// collections.
        /// </summary>
        private Character()
        {
            this.init();
        }

        /// <summary>
        /// Gives every collection property a fresh empty instance so callers and Load can add
        /// without null checks; Powers, Choices and Feats are instead created by their field
        /// initializers.
        /// </summary>
        private void init()
        {
            this._skills = Skill.Skills;

            this.Items = new List<Loot>();
            this.RaceFeatures = new List<Feat>();
            this.ClassFeatures = new List<Feat>();
            this.ParagonPath = Paragon.None;
            // Fully qualified because inside this class the simple name EpicDestiny binds to the
            // string property, which has no None member.
            this.EpicDestiny = DNDVirtualTable.EpicDestiny.None;
            this.ActionPoints = 1;
            this.Languages = new List<string>();
            this.TrainedSkills = new HashSet<Skill>();
            this.ArmorProficiencies = new HashSet<ArmorType>();
            this.ShieldProficiencies = new HashSet<DNDVirtualTable.ShieldType>();
            this.WeaponProficienciesByCategory = new HashSet<DNDVirtualTable.WeaponCategory>();
            this.WeaponProficienciesByGroup = new HashSet<DNDVirtualTable.WeaponGroup>();
            this.WeaponProficienciesByWeapon = new HashSet<BaseWeapon>();
            // This character is passed to the modifier; GetAttackBonus adds the modifier object
            // straight into an integer sum.
            this.AttackBonusMod = new Modifier(this);
            // Keyed by location, so each slot holds at most one item; WornArmor reads the Armor
            // slot and WornShield the OffHand slot.
            this.WornItems = new Dictionary<ItemLocation, EqipableItem>();
        }
        

        

        private void initializeSkills()
        {


        }

        #region Information Properties
        //CharacterSheet/Details
        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }
        public string Player
        {
            get { return this._player; }
            set { this._player = value; }
        }
        public string Height
        {
            get { return this._height; }
            set { this._height = value; }
        }
        public string Weight
        {
            get { return this._weight; }
            set { this._weight = value; }
        }
        public string Gender
        {
            get { return this._gender; }
            set { this._gender = value; }
        }
        public int Experience
        {
            get { return this._exp; }
            set { this._exp = value; }
        }
        public string Company
        {
            get { return this._company; }
            set { this._company = value; }
        }
        public Image Portrait
        {
            get { return this._portrait; }
            set { this._portrait = value; }
        }
        public string CarriedMoney
        {
            get { return this._cmoney; }
            set { this._cmoney = value; }
        }
        public string StoredMoney
        {
            get { return this._smoney; }
            set { this._smoney = value; }
        }
        public string Age
        {
            get { return this._age; }
            set { this._age = value; }
        }

        //CharacterSheet/RuleElementTally
        public string Alignment
        {
            get { return this._alignment; }
            set { this._alignment = value; }
        }
        public int Level
        {
            get { return this._level; }
            set { this._level = value; }
        }
        public string Diety
        {
            get { return this._diety; }
            set { this._diety = value; }
        }
        public string Race
        {
            get { return this._race; }
            set { this._race = value; }
        }
        public string Class
        {
            get { return this._class; }
            set { this._class = value; }
        }
        public string ParagonPath
        {
            get { return this._paragonPath; }
            set { this._paragonPath = value; }
        }
        public string EpicDestiny
        {
            get { return this._epicDestiny; }
            set { this._epicDestiny = value; }
        }
        #endregion

        #region Attribute Properties
        //CharacterSheet/StatBlock
        //These attributes are set used during the load function
        public int Str
        {
            get { return this._str; }
            set { this._str = value; }
        }
        public int Con
        {
            get { return this._con; }
            set { this._con = value; }
        }
        public int Dex
        {
            get { return this._dex; }
            set { this._dex = value; }
        }
        public int Int
        {
            get { return this._int; }
            set { this._int = value; }
        }
        public int Wis
        {
            get { return this._wis; }
            set { this._wis = value; }
        }
        public int Cha
        {
            get { return this._cha; }
            set { this._cha = value; }
        }

        /// <summary>
        /// Integer division truncates: level 7 gives 3, level 1 gives 0.
        /// </summary>
        public int HalfLevel{
            get{return this.Level / 2;}
        }

        public int StrMod
        {
            get {
                // C# integer division truncates toward zero, so odd scores under 10 round up; the
                // decrement turns that into rounding down. Example: Str 9 gives (9-10)/2 = 0, then
                // -1; Str 8 gives -1 and needs no decrement.
                int mod = (this.Str - 10) / 2; if (this.Str < 10 && this.Str % 2 != 0) mod--; return mod;
            }
        }

        public int ConMod
        {
            get {
                // Same rounding as StrMod: an odd score below 10 is decremented after the
                // truncating division, so Con 7 gives (7-10)/2 = -1, then -2.
                int mod = (this.Con - 10) / 2; if (this.Con < 10 && this.Con % 2 != 0) mod--; return mod;
            }
        }

        public int DexMod
        {
            get {
                // Same rounding as StrMod: Dex 13 gives +1, Dex 5 gives (5-10)/2 = -2, then -3.
                int mod = (this.Dex - 10) / 2; if (this.Dex < 10 && this.Dex % 2 != 0) mod--; return mod;
            }
        }

        public int IntMod
        {
            get {
                // Same rounding as StrMod: Int 18 gives +4, Int 6 gives (6-10)/2 = -2.
                int mod = (this.Int - 10) / 2; if (this.Int < 10 && this.Int % 2 != 0) mod--; return mod;
            }
        }

        public int WisMod
        {
            get {
                // Same rounding as StrMod: Wis 11 gives (11-10)/2 = 0, Wis 10 also gives 0.
                int mod = (this.Wis - 10) / 2; if (this.Wis < 10 && this.Wis % 2 != 0) mod--; return mod;
            }
        }

        public int ChaMod
        {
            get {
                // Same rounding as StrMod: Cha 20 gives +5, Cha 3 gives (3-10)/2 = -3, then -4.
                int mod = (this.Cha - 10) / 2; if (this.Cha < 10 && this.Cha % 2 != 0) mod--; return mod;
            }
        }

        public int Acrobatics
        {
            get { return this._acrobatics; }
            set { this._acrobatics = value; }
        }
        public int Arcana
        {
            get { return this._arcana; }
            set { this._arcana = value; }
        }
        public int Athletics
        {
            get { return this._athletics; }
            set { this._athletics = value; }
        }
        public int Bluff
        {
            get { return this._bluff; }
            set { this._bluff = value; }
        }
        public int Diplomacy
        {
            get { return this._diplomacy; }
            set { this._diplomacy = value; }
        }
        public int Dungeoneering
        {
            get { return this._dungeoneering; }
            set { this._dungeoneering = value; }
        }
        public int Endurance
        {
            get { return this._endurance; }
            set { this._endurance = value; }
        }
        public int Heal
        {
            get { return this._heal; }
            set { this._heal = value; }
        }
        public int History
        {
            get { return this._history; }
            set { this._history = value; }
        }
        public int Insight
        {
            get { return this._insight; }
            set { this._insight = value; }
        }
        public int Intimidate
        {
            get { return this._intimidate; }
            set { this._intimidate = value; }
        }
        public int Nature
        {
            get { return this._nature; }
            set { this._nature = value; }
        }
        public int Perception
        {
            get { return this._perception; }
            set { this._perception = value; }
        }
        public int Religion
        {
            get { return this._religion; }
            set { this._religion = value; }
        }
        public int Stealth
        {
            get { return this._stealth; }
            set { this._stealth = value; }
        }
        public int Streetwise
        {
            get { return this._streetwise; }
            set { this._streetwise = value; }
        }
        public int Thievery
        {
            get { return this._thievery; }
            set { this._thievery = value; }
        }

        public int Fort
        {
            get { return this._fort; }
            set { this._fort = value; }
        }
        public int Reflex
        {
            get { return this._reflex; }
            set { this._reflex = value; }
        }
        public int Will
        {
            get { return this._will; }
            set { this._will = value; }
        }

        public int AC
        {
            get { return this._ac; }
            set { this._ac = value; }
        }
        public int MaxHitPoints
        {
            get { return this._maxHitPoints; }
            set { this._maxHitPoints = value; }
        }
        public int CurHitPoints
        {
            get { return this._curHitPoints; }
            set { this._curHitPoints = value; }
        }
        /// <summary>
        /// Not filled by Load; it stays 0 until set.
        /// </summary>
        public int TempHitPoint
        {
            get { return this._tempHitPoints; }
            set { this._tempHitPoints = value; }
        }
        /// <summary>
        /// The setter is private but the list itself can be changed; Load appends each language
        /// name read from the sheet.
        /// </summary>
        public List<string> Languages
        {
            get
            {
                return this._languages;
            }
            private set
            {
                this._languages = value;
            }
        }
        #endregion 

        #region Used Features
        public int ActionPoints
        {
            get { return this._actionPoints; }
            set { this._actionPoints = value; }
        }
        public string Background
        {
            get { return this._background; }
            set { this._background = value; }
        }
        public string Vision
        {
            get { return this._vision; }
            set { this._vision = value; }
        }

        public int MaxSurges
        {
            get { return this._maxSurges; }
            set { this._maxSurges = value; }
        }
        public int CurSurges
        {
            get { return this._curSurges; }
            set { this._curSurges = value; }
        }

        /// <summary>
        /// Stored value read from the sheet; it is not derived from DexMod or HalfLevel.
        /// </summary>
        public int Initiative
        {
            get { return this._initiative; }
            set { this._initiative = value; }
        }
        public int Speed
        {
            get { return this._speed; }
            set { this._speed = value; }
        }
        public string Size
        {
            get { return this._size; }
            set { this._size = value; }
        }
        public int XP
        {
            get { return this._xp; }
            set { this._xp = value; }
        }
        public string SavingThrowMods
        {
            get { return this._savingThrowMods; }
            set { this._savingThrowMods = value; }
        }
        public string Resistances
        {
            get { return this._resistances; }
            set { this._resistances = value; }
        }

        public string FileName
        {
            get { return this._fileName; }
            set { this._fileName = value; }
        }

        /// <summary>
        /// Adds 10 to the stored Insight total: Insight 7 gives a passive score of 17.
        /// </summary>
        public int PassiveInsight
        {
            get { return this.Insight + 10; }
        }
        public int PassivePerception
        {
            get { return this.Perception + 10; }
        }

        /// <summary>
        /// Integer half of the maximum, rounded down: 25 maximum hit points give 12.
        /// </summary>
        public int BloodiedHitPoints
        {
            get { return this.MaxHitPoints/2; }
        }
        /// <summary>
        /// Uses less-than-or-equal, so with 25 maximum a character at exactly 12 counts as
        /// bloodied.
        /// </summary>
        public bool IsBloodied
        {
            get { return this.CurHitPoints <= this.BloodiedHitPoints; }
        }
        /// <summary>
        /// A quarter of the maximum, rounded down: 25 maximum hit points give 6.
        /// </summary>
        public int SurgeValue
        {
            get { return this.MaxHitPoints / 4; }
        }

        public Modifier AttackBonusMod { get; private set; }

        /// <summary>
        /// Sum is 10 plus half level plus the AttackBonusMod value plus the key ability modifier.
        /// Example: level 5 (half level 2), Str 16 (+3) and a modifier worth 0 give 10 + 2 + 0 + 3
        /// = 15. NONE and any other unlisted value return the sum without an ability modifier.
        /// </summary>
        public int GetAttackBonus(Abilities KeyAbility){
            int baseAttk = 10 + this.HalfLevel + this.AttackBonusMod;

            switch (KeyAbility){
                case Abilities.NONE:
                    break;
                case Abilities.Str:
                    return baseAttk + this.StrMod;
                case Abilities.Con:
                    return baseAttk + this.ConMod;
                case Abilities.Dex:
                    return baseAttk + this.DexMod;
                case Abilities.Int:
                    return baseAttk + this.IntMod;
                case Abilities.Wis:
                    return baseAttk + this.WisMod;
                case Abilities.Cha:
                    return baseAttk + this.ChaMod;
                default:
                    break;
            }

            return baseAttk;
        }

        /// <summary>
        /// Builds a skill total from the Skill entry: 5 if the entry is in TrainedSkills, plus half
        /// level, plus the modifier of the skill's ability, minus the worn armor and shield
        /// penalties when the skill takes an armor penalty. Example: trained, level 4, Dex 14, no
        /// penalty gives 5 + 2 + 2 = 9. An unknown name throws from the dictionary lookup, so
        /// callers check the key first.
        /// </summary>
        private int calculateSkill(string skill)
        {
            Skill s = this._skills[skill];
            int statMod = 0;
            switch (s.Ability)
            {
                case Abilities.Str:
                    statMod = this.StrMod;
                    break;
                case Abilities.Con:
                    statMod = this.ConMod;
                    break;
                case Abilities.Dex:
                    statMod = this.DexMod;
                    break;
                case Abilities.Int:
                    statMod = this.IntMod;
                    break;
                case Abilities.Wis:
                    statMod = this.WisMod;
                    break;
                case Abilities.Cha:
                    statMod = this.ChaMod;
                    break;
                default:
                    statMod = 0;
                    break;
            }
            int magicBonus = 0;
            return (this.TrainedSkills.Contains(s) ? 5 : 0) 
                + magicBonus
                + this.HalfLevel
                + statMod
                - (s.ArmorPenalty ? this.WornArmor.Penalty + this.WornShield.Penalty : 0);
        }

        public HashSet<ArmorType> ArmorProficiencies { get; private set; }
        public HashSet<ShieldType> ShieldProficiencies { get; private set; }
        public HashSet<WeaponCategory> WeaponProficienciesByCategory { get; private set; }
        public HashSet<WeaponGroup> WeaponProficienciesByGroup { get; private set; }
        public HashSet<BaseWeapon> WeaponProficienciesByWeapon { get; private set; }

        /// <summary>
        /// True when any one of the three sets matches: the weapon's category, its group, or the
        /// exact weapon.
        /// </summary>
        public bool ProficientWith(BaseWeapon baseWeapon)
        {
            return (this.WeaponProficienciesByCategory.Contains(baseWeapon.Category) || this.WeaponProficienciesByGroup.Contains(baseWeapon.Group))
                || this.WeaponProficienciesByWeapon.Contains(baseWeapon);
        }

        /// <summary>
        /// The level check runs first, so an item above the character's level is refused even with
        /// proficiency: level 3 against LevelReq 4 returns false. The type tests run in order, and
        /// a magical weapon is judged by its base weapon. Items matching none of the tested types
        /// are allowed, and a null item throws on the LevelReq read.
        /// </summary>
        public bool CanUse(Item i)
        {
            if (i.LevelReq > this.Level) return false;
            else if (i is BaseWeapon) return this.ProficientWith(i as BaseWeapon);
            else if (i is MagicalWeapon) return this.ProficientWith((i as MagicalWeapon).BaseWeapon);
            else if (i is Armor) return this.ArmorProficiencies.Contains((i as Armor).Type);
            else if (i is Shield) return this.ShieldProficiencies.Contains((i as Shield).Type);
            return true;
        }
        /// <summary>
        /// calculateSkill tests membership with the Skill objects held in _skills, so entries
        /// should be the objects GetSkill returns unless Skill defines its own equality.
        /// </summary>
        public HashSet<Skill> TrainedSkills { get; private set; }

        /// <summary>
        /// Throws KeyNotFoundException for a name the table does not hold.
        /// </summary>
        public Skill GetSkill(string name)
        {
            return this._skills[name];
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so "stealth" skips the stored case and falls to
        /// the default branch. A default name found in the table is computed by calculateSkill; any
        /// other name returns 0 rather than throwing.
        /// </summary>
        public int GetSkillValue(string name)
        {
            // Names listed here return the stored value read from the sheet, not a computed one.
            switch (name)
            {
                case "Acrobatics":
                    return this.Acrobatics;
                case "Arcana":
                    return this.Arcana;
                case "Athletics":
                    return this.Athletics;
                case "Bluff":
                    return this.Bluff;
                case "Diplomacy":
                    return this.Diplomacy;
                case "Dungeoneering":
                    return this.Dungeoneering;
                case "Endurance":
                    return this.Endurance;
                case "Heal":
                    return this.Heal;
                case "History":
                    return this.History;
                case "Insight":
                    return this.Insight;
                case "Intimidate":
                    return this.Intimidate;
                case "Nature":
                    return this.Nature;
                case "Perception":
                    return this.Perception;
                case "Religion":
                    return this.Religion;
                case "Stealth":
                    return this.Stealth;
                case "Streetwise":
                    return this.Streetwise;
                case "Thievery":
                    return this.Thievery;
                default:
                    if (this._skills.ContainsKey(name))
                        return this.calculateSkill(name);
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Reading returns Armor.Naked when the slot is empty or holds something that is not Armor,
        /// so callers such as calculateSkill always get an Armor back from the slot lookup. Setting
        /// null stores null, which later reads turn back into Armor.Naked.
        /// </summary>
        public Armor WornArmor
        {
            get
            {
                EqipableItem i = null;
                if (this.WornItems.TryGetValue(ItemLocation.Armor, out i) && i is Armor)
                {
                    return i as Armor;
                }
                return Armor.Naked;
            }
            set
            {
                if (this.WornItems.ContainsKey(ItemLocation.Armor)) this.WornItems[ItemLocation.Armor] = value;
                else this.WornItems.Add(ItemLocation.Armor, value);
            }
        }
        /// <summary>
        /// Same pattern as WornArmor for the OffHand slot: anything other than a Shield there reads
        /// as Shield.None.
        /// </summary>
        public Shield WornShield
        {
            get
            {
                EqipableItem i = null;
                if (this.WornItems.TryGetValue(ItemLocation.OffHand, out i) && i is Shield)
                {
                    return i as Shield;
                }
                return Shield.None;
            }
            set
            {
                if (this.WornItems.ContainsKey(ItemLocation.OffHand)) this.WornItems[ItemLocation.OffHand] = value;
                else this.WornItems.Add(ItemLocation.OffHand, value);
            }
        }

        /// <summary>
        /// Replacing the dictionary changes what WornArmor and WornShield see; setting it to null
        /// makes both of them throw on their next use.
        /// </summary>
        public Dictionary<ItemLocation, EqipableItem> WornItems { get; set; }
        #endregion

        #region Powers
        //PowerStats
        private List<Power> _powers = new List<Power>();

        /// <summary>
        /// The list is created with the field and never replaced; Load appends each power to it.
        /// </summary>
        public List<Power> Powers
        {
            get 
            { 
                return this._powers; 
            }
            private set
            { 
            }

        }
        #endregion

        #region Inventory

        private Dictionary<string, string> _choices = new Dictionary<string, string>();

        public Dictionary<string, string> Choices
        {
            get 
            { 
                return this._choices;
            }
            private set
            {} 
        }

        #region Items
        /// <summary>
        /// One Loot entry per unit: Load adds as many entries as a loot element's count.
        /// </summary>
        public List<Loot> Items { get; private set; }

        private List<Feat> _feats = new List<Feat>();

        /// <summary>
        /// Getter only; Load adds general feats here, while racial traits and class features go to
        /// their own lists.
        /// </summary>
        public List<Feat> Feats
        {
            get
            {
                return this._feats;
            }
        }
        #endregion

        public List<Feat> ClassFeatures { get; private set; }

        public List<Feat> RaceFeatures { get; private set; }

        #endregion

        #region Character Handling Functions

        /// <summary>
        /// Static, so the list is shared across all characters; Load does not add the characters it
        /// returns to it.
        /// </summary>
        public static List<Character> Characters
        {
            get
            {
                return Character._characters;
            }
        }

        /// <summary>
        /// The using block closes the file stream after Save(Stream) returns, even if it throws;
        /// the file is created if it does not exist.
        /// </summary>
        public void Save(string FileName)
        {
            using (Stream output = File.Open(FileName, FileMode.OpenOrCreate, FileAccess.Write))
            {
                this.Save(output);
            }
        }
        public void Save(Stream s)
        {

        }

        /// <summary>
        /// Needs FileName to be set, which only Load(string) does here; File.ReadAllText throws
        /// when it is null or the file is missing. The payload is the character count as a long
        /// followed by the characters, so the length counts chars, not bytes, and a receiver must
        /// read the long first.
        /// </summary>
        public void Send(BinaryStream s)
        {
            char[] file = File.ReadAllText(this.FileName).ToCharArray();
            s.Write((w) => 
            {
                w.Write(file.LongLength);
                w.Write(file);
            });
            
        }

        /// <summary>
        /// The settings ignore any DOCTYPE and set no resolver, so no external resource is fetched
        /// while parsing. XPathDocument reads the whole document in its constructor, which is why
        /// the reader can be disposed before the sheet is walked. FileName is set only after a
        /// successful parse.
        /// </summary>
        public static Character Load(string FileName)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Ignore;
            settings.XmlResolver = null;
            Character c;
            using (XmlReader reader = XmlReader.Create(FileName, settings))
            {
                c = Character.Load(new XPathDocument(reader));
            }
            c.FileName = FileName;
            return c;
        }
        /// <summary>
        /// Required nodes are read straight through .Value or .ValueAsInt, so a missing element or
        /// attribute throws NullReferenceException and non-integer text throws FormatException.
        /// This overload does not set FileName, so Send cannot be used on its result until a caller
        /// sets it.
        /// </summary>
        public static Character Load(XPathDocument doc)
        {

            XPathNavigator nav = doc.CreateNavigator();

            
            Character chara = new Character();


            // If the Details element is absent node is null and the next line throws.
            XPathNavigator node = nav.SelectSingleNode("/D20Character/CharacterSheet/Details");

            // XPath names are case-sensitive: this element is lowercase "name" while the others
            // are capitalized.
            chara.Name = node.SelectSingleNode("name").Value;
            chara.Level = node.SelectSingleNode("Level").ValueAsInt;
            chara.Player = node.SelectSingleNode("Player").Value;
            chara.Height = node.SelectSingleNode("Height").Value;
            chara.Weight = node.SelectSingleNode("Weight").Value;
            chara.Age = node.SelectSingleNode("Age").Value;
            chara.Company = node.SelectSingleNode("Company").Value;
            // Chained assignment stores the same integer in both Experience and XP.
            chara.Experience = chara.XP = node.GetValueAsIntIfExists("Experience");
            chara.CarriedMoney = node.SelectSingleNode("CarriedMoney").Value;
            chara.StoredMoney = node.SelectSingleNode("StoredMoney").Value;

            //Get details for the characters attributes
            node = nav.SelectSingleNode("/D20Character/CharacterSheet/StatBlock");

            // Finds a Stat child that has an alias with the given name, steps back up to that Stat
            // and reads its value attribute. The alias match is case-sensitive, and if several
            // Stat elements match, the first in document order is used.
            chara.Str = node.SelectSingleNode("Stat/alias[@name='str']/../@value").ValueAsInt;
            chara.Con = node.SelectSingleNode("Stat/alias[@name='con']/../@value").ValueAsInt;
            chara.Dex = node.SelectSingleNode("Stat/alias[@name='dex']/../@value").ValueAsInt;
            chara.Int = node.SelectSingleNode("Stat/alias[@name='int']/../@value").ValueAsInt;
            chara.Wis = node.SelectSingleNode("Stat/alias[@name='wis']/../@value").ValueAsInt;
            chara.Cha = node.SelectSingleNode("Stat/alias[@name='cha']/../@value").ValueAsInt;

            chara.AC = node.SelectSingleNode("Stat/alias[@name='AC']/../@value").ValueAsInt;
            chara.Fort = node.SelectSingleNode("Stat/alias[@name='Fortitude']/../@value").ValueAsInt;
            chara.Reflex = node.SelectSingleNode("Stat/alias[@name='Reflex']/../@value").ValueAsInt;
            chara.Will = node.SelectSingleNode("Stat/alias[@name='Will']/../@value").ValueAsInt;
            chara.MaxHitPoints = node.SelectSingleNode("Stat/alias[@name='Hit Points']/../@value").ValueAsInt;

            
            chara.MaxSurges = node.SelectSingleNode("Stat/alias[@name='Healing Surges']/../@value").ValueAsInt;
            chara.Initiative = node.SelectSingleNode("Stat/alias[@name='Initiative']/../@value").ValueAsInt;
            // Resets action points to 1 regardless of anything in the sheet.
            chara.ActionPoints = 1;
            chara.Acrobatics = node.SelectSingleNode("Stat/alias[@name='Acrobatics']/../@value").ValueAsInt;
            chara.Arcana = node.SelectSingleNode("Stat/alias[@name='Arcana']/../@value").ValueAsInt;
            chara.Athletics = node.SelectSingleNode("Stat/alias[@name='Athletics']/../@value").ValueAsInt;
            chara.Bluff = node.SelectSingleNode("Stat/alias[@name='Bluff']/../@value").ValueAsInt;
            chara.Diplomacy = node.SelectSingleNode("Stat/alias[@name='Diplomacy']/../@value").ValueAsInt;
            chara.Dungeoneering = node.SelectSingleNode("Stat/alias[@name='Dungeoneering']/../@value").ValueAsInt;
            chara.Endurance = node.SelectSingleNode("Stat/alias[@name='Endurance']/../@value").ValueAsInt;
            chara.Heal = node.SelectSingleNode("Stat/alias[@name='Heal']/../@value").ValueAsInt;
            chara.History = node.SelectSingleNode("Stat/alias[@name='History']/../@value").ValueAsInt;
            chara.Insight = node.SelectSingleNode("Stat/alias[@name='Insight']/../@value").ValueAsInt;
            chara.Intimidate = node.SelectSingleNode("Stat/alias[@name='Intimidate']/../@value").ValueAsInt;
            chara.Nature = node.SelectSingleNode("Stat/alias[@name='Nature']/../@value").ValueAsInt;
            chara.Perception = node.SelectSingleNode("Stat/alias[@name='Perception']/../@value").ValueAsInt;
            chara.Religion = node.SelectSingleNode("Stat/alias[@name='Religion']/../@value").ValueAsInt;
            chara.Stealth = node.SelectSingleNode("Stat/alias[@name='Stealth']/../@value").ValueAsInt;
            chara.Streetwise = node.SelectSingleNode("Stat/alias[@name='Streetwise']/../@value").ValueAsInt;
            chara.Thievery = node.SelectSingleNode("Stat/alias[@name='Thievery']/../@value").ValueAsInt;

            chara.Speed = node.SelectSingleNode("Stat/alias[@name='Speed']/../@value").ValueAsInt;

            // Size is taken from the String attribute of the Stat's statadd, not from its value
            // attribute.
            chara.Size = node.SelectSingleNode("Stat/alias[@name='Size']/../statadd/@String").Value;

            //Saving Throws specific
            XPathNodeIterator stats = node.Select("Stat/alias[@name='Saving Throws']/../statadd");
            StringBuilder sb = new StringBuilder();

            while (stats.MoveNext())
            {
                // Each statadd becomes one line of the form "+value conditional". The second
                // argument is the navigator itself, which formats as its text value, or as empty
                // when the attribute is missing. Example: value 2 with conditional "vs poison"
                // gives "+2 vs poison".
                sb.AppendFormat("+{0} {1}\n", stats.Current.SelectSingleNode("@value").Value, stats.Current.SelectSingleNode("@conditional"));
            }
            // Empty string when the sheet has no saving throw bonuses.
            chara.SavingThrowMods = sb.ToString();

            //Resistances specific
            sb = new StringBuilder();
            // Selects the Stat of each alias whose name starts with "resist"; the match is
            // case-sensitive.
            stats = node.Select("Stat/alias[starts-with(@name,'resist')]/..");

            while (stats.MoveNext())
            {
                XPathNavigator n = stats.Current;
                // Every colon in the alias name is replaced by the value padded with spaces, and
                // each entry ends with "; ". Example: name "resist:fire" with value 5 becomes
                // "resist 5 fire; ".
                sb.Append(n.SelectSingleNode("alias/@name").Value.Replace(":", String.Format(" {0} ", n.SelectSingleNode("@value").Value)) + "; ");
            }
            chara.Resistances = sb.ToString();



            //Getting the items from the root Items node

            XPathNodeIterator i = nav.Select("/D20Character/CharacterSheet/LootTally/loot[@count>0]");

            while (i.MoveNext())
            {
                XPathNavigator n = i.Current;

                // Only loot elements with a count above zero are visited; both attributes must
                // exist and be integers or this throws.
                int count = n.SelectSingleNode("@count").ValueAsInt;
                int eqCount = n.SelectSingleNode("@equip-count").ValueAsInt;

                // Template entry filled once from the RulesElement children, then cloned per unit
                // below.
                Loot l = new Loot();

                XPathNodeIterator iter = n.Select("RulesElement");
                while (iter.MoveNext())
                {
                    XPathNavigator n2 = iter.Current;
                    // Type is only set while it is still null or empty, so later elements don't
                    // overwrite it.
                    if (String.IsNullOrEmpty(l.Type)) //We only need this information from the first element
                        l.Type = n2.SelectSingleNode("@type").Value;
                    // Names and Urls grow together, so index n in one matches index n in the
                    // other; a missing url attribute throws.
                    l.Names.Add(n2.SelectSingleNode("@name").Value);
                    l.Urls.Add(n2.SelectSingleNode("@url").Value);
                }
                // Marks the first equip-count clones as equipped. Example: count 3 and equip-count
                // 1 give one equipped entry and two unequipped; an equip-count above count just
                // marks all of them.
                for (int c = 0; c < count; c++)
                {
                    // Each unit gets its own clone() result before its Equipped flag is set.
                    Loot l2 = l.clone();
                    if (eqCount > 0)
                    {
                        l2.Equipped = true;
                        eqCount--;
                    }
                    else
                        l2.Equipped = false;

                    chara.Items.Add(l2);
                }


            }

            #region Misc Properties assignment

            //Moving on to the Misc features of D&D
            node = nav.SelectSingleNode("/D20Character/CharacterSheet/RulesElementTally");

            chara.Gender = node.GetValueIfExists("RulesElement[@type='Gender']/@name");
            chara.Alignment = node.GetValueIfExists("RulesElement[@type='Alignment']/@name");
            chara.Background = node.GetValueIfExists("RulesElement[@type='Background']/@name");
            chara.Race = node.GetValueIfExists("RulesElement[@type='Race']/@name");
            chara.Vision = node.GetValueIfExists("RulesElement[@type='Vision']/@name");

            chara.Class = node.GetValueIfExists("RulesElement[@type='Class']/@name");

            //languages
            stats = node.Select("RulesElement[@type='Language']/@name");
            // Appends each Language rules element name in document order; duplicates in the sheet
            // are kept.
            while (stats.MoveNext())
            {
                chara.Languages.Add(stats.Current.Value);
            }

            //Special features
            stats = node.Select("RulesElement[@type='Racial Trait']");
            // Racial traits, class features and feats are read the same way: the name attribute is
            // required, and Benefit is set only when a Short Description child exists.
            while (stats.MoveNext())
            {
                XPathNavigator n = stats.Current;
                Feat f = new Feat(n.SelectSingleNode("@name").Value);
                // Reassigning n to the child makes the null check test whether the description
                // exists.
                n = n.SelectSingleNode("specific[@name='Short Description']");
                if (n != null) f.Benefit = n.Value;
                chara.RaceFeatures.Add(f);
            }
            stats = node.Select("RulesElement[@type='Class Feature']");
            while (stats.MoveNext())
            {
                XPathNavigator n = stats.Current;
                Feat f = new Feat(n.SelectSingleNode("@name").Value);
                n = n.SelectSingleNode("specific[@name='Short Description']");
                if (n != null) f.Benefit = n.Value;
                chara.ClassFeatures.Add(f);
            }
            stats = node.Select("RulesElement[@type='Feat']");
            while (stats.MoveNext())
            {
                XPathNavigator n = stats.Current;
                Feat f = new Feat(n.SelectSingleNode("@name").Value);
                n = n.SelectSingleNode("specific[@name='Short Description']");
                if (n != null) f.Benefit = n.Value;
                chara.Feats.Add(f);
            }



            //Working on grabbing the Powers

            stats = node.Select("RulesElement[@type='Power']");
            // Each Power rules element yields one Power; the url attribute is optional.
            while (stats.MoveNext())
            {
                XPathNavigator curPow = stats.Current;

                //Create the new power
                Power p = new Power(curPow.SelectSingleNode("@name").Value);
                XPathNavigator val = curPow.SelectSingleNode("@url");
                if (val != null) p.Url = val.Value;


                // Full details come from a PowerStats entry with the same name. The name is put
                // inside double quotes, so a name holding a double quote breaks the query. A power
                // with no entry keeps only its name and url.
                curPow = nav.SelectSingleNode(String.Format("/D20Character/CharacterSheet/PowerStats/Power[@name=\"{0}\"]", p.Name));
                // No matching PowerStats entry: the power is added with just its name and url and
                // the loop moves to the next one.
                if (curPow == null)
                {
                    chara.Powers.Add(p);
                    continue;
                }

                //Getting Usage Type
                val = curPow.SelectSingleNode("specific[@name='Power Usage']");
                // The Power Usage child is required here and throws if missing. The match is exact
                // after trimming, "At-Will" maps to PowerType.Will, and any other text leaves Type
                // unchanged.
                switch (val.Value.Trim())
                {
                    case "Encounter":
                        p.Type = PowerType.Encounter;
                        break;
                    case "At-Will":
                        p.Type = PowerType.Will;
                        break;
                    case "Daily":
                        p.Type = PowerType.Daily;
                        break;
                }

                //Getting Action Type
                val = curPow.SelectSingleNode("specific[@name='Action Type']");
                // Case-sensitive after trimming: "Immediate Reaction" maps to Interrupt, and
                // unlisted texts leave Action unchanged.
                switch (val.Value.Trim())
                {
                    case "Standard action":
                        p.Action = ActionType.Standard;
                        break;
                    case "Immediate Reaction":
                        p.Action = ActionType.Interrupt;
                        break;
                    case "Free Action":
                        p.Action = ActionType.Free;
                        break;
                    case "Move Action":
                        p.Action = ActionType.Move;
                        break;
                    case "Minor Action":
                        p.Action = ActionType.Minor;
                        break;
                }

                // Each Weapon child becomes one entry in WeaponStats, in document order.
                XPathNodeIterator weaponStats = curPow.Select("Weapon");
                while (weaponStats.MoveNext())
                {
                    XPathNavigator curWeap = weaponStats.Current;
                    Power.Weapon w = new Power.Weapon();
                    w.Name = curWeap.SelectSingleNode("@name").Value;
                    // Full ability names map to the enum; anything else becomes NONE, which
                    // GetAttackBonus treats as no ability modifier.
                    switch (curWeap.SelectSingleNode("AttackStat").Value.Trim())
                    {
                        case "Strength":
                            w.AttackStat = Abilities.Str;
                            break;
                        case "Constitution":
                            w.AttackStat = Abilities.Con;
                            break;
                        case "Dexterity":
                            w.AttackStat = Abilities.Dex;
                            break;
                        case "Intelligence":
                            w.AttackStat = Abilities.Int;
                            break;
                        case "Wisdom":
                            w.AttackStat = Abilities.Wis;
                            break;
                        case "Charisma":
                            w.AttackStat = Abilities.Cha;
                            break;
                        default:
                            w.AttackStat = Abilities.NONE;
                            break;
                    }

                    // The Damage object is built from the trimmed damage text of the sheet.
                    w.Damage = new Damage(curWeap.SelectSingleNode("Damage").Value.Trim());
                    // Stored from the sheet as is; it is not recomputed with GetAttackBonus.
                    w.AttackBonus = curWeap.SelectSingleNode("AttackBonus").ValueAsInt;
                    // Unknown defense names become Defenses.NONE rather than throwing.
                    switch (curWeap.SelectSingleNode("Defense").Value.Trim())
                    {
                        case "AC":
                            w.Defense = Defenses.AC;
                            break;
                        case "Fortitude":
                            w.Defense = Defenses.Fort;
                            break;
                        case "Will":
                            w.Defense = Defenses.Will;
                            break;
                        case "Reflex":
                            w.Defense = Defenses.Reflex;
                            break;
                        default:
                            w.Defense = Defenses.NONE;
                            break;
                    }
                    // Hit and damage components are kept as raw text without trimming.
                    w.HitComponents = curWeap.SelectSingleNode("HitComponents").Value;
                    w.DamageComponents = curWeap.SelectSingleNode("DamageComponents").Value;

                    p.WeaponStats.Add(w);
                }


                // Added only after all of its weapon entries are attached.
                chara.Powers.Add(p);
            }
            #endregion

            return chara;
        }

        public static Character Load(Stream stream)
        {
            return null;
        }

        /// <summary>
        /// Created once for the type and shared through the static Characters property.
        /// </summary>
        private static List<Character> _characters = new List<Character>();
        #endregion
       
    }
}
