/*
 * Describes a character class: its hit points, healing surges, bonus defenses, skills,
 * proficiencies, choices and powers. Every constructed instance adds itself to a shared static
 * list that Classes exposes, so building a Class is how it becomes known to the rest of the
 * program. The static constructor creates that list before any instance constructor can add to it.
 * GetPowers filters the Powers list either by level and required type bits, or by exact type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DNDVirtualTable
{
    #region 5e
    public class Class : IHaveChoices
    {
        /// <summary>
        /// Gets one entry per constructor call, so two classes built with the same name both
        /// appear.
        /// </summary>
        private static List<Class> _classes;

        public Class(string name)
        {
            Name = name;
            BonusDefenses = new Dictionary<Defenses, int>();
            TrainableSkills = new List<Skill>();
            DefaultSkills = new List<Skill>();
            Choices = new List<Choice>();
            DefaultArmorProficiencies = new List<ArmorType>();
            DefaultShieldProficiences = new List<ShieldType>();
            WeaponProficienciesByCategory = new List<WeaponCategory>();
            WeaponProficienciesByWeapon = new List<BaseWeapon>();
            Powers = new List<Power>();
            // Defaults to returning the character unchanged, so callers can run it without a null
            // check.
            Action = c => c;
            _classes.Add(this);
        }
        public string Name { get; set; }
        public Dictionary<Defenses, int> BonusDefenses { get; private set; }
        public int FirstLevelHitPoints { get; set; }
        public int HitPointsPerLevel { get; set; }
        public int HealingSurges { get; set; }
        public string Role { get; set; }
        public string Source { get; set; }

        public Abilities Default8Ability { get; set; }
        public List<Choice> Choices { get; private set; }

        public List<Skill> DefaultSkills { get; private set; }
        public List<Skill> TrainableSkills { get; private set; }
        public int NumberOfTrainedSkills { get; set; }
        public List<ArmorType> DefaultArmorProficiencies { get; set; }
        public List<ShieldType> DefaultShieldProficiences { get; set; }
        public List<WeaponCategory> WeaponProficienciesByCategory { get; private set; }
        public List<BaseWeapon> WeaponProficienciesByWeapon { get; private set; }
        public Func<Character, Character> Action { get; set; }

        public List<Power> Powers { get; private set; }

        /// <summary>
        /// Matches a power when its Level equals level and its Type holds every bit of type: with
        /// type 1, a power of Type 3 passes because 3 &amp; 1 == 1.
        /// </summary>
        public IEnumerable<Power> GetPowers(PowerType type, int level)
        {
            return
                from i in Powers
                where i.Level == level
                where (i.Type & type) == type
                select i;
        }
        public override string ToString()
        {
            return Name;
        }

        static Class()
        {
            _classes = new List<Class>();
        }
        public static List<Class> Classes
        {
            get
            {
                return _classes;
            }
            private set
            {
            }
        }

        /// <summary>
        /// Unlike the public overload, this one needs Type to equal powerType exactly, so a Type of
        /// 3 is left out when asking for 1.
        /// </summary>
        internal IEnumerable<Power> GetPowers(PowerType powerType)
        {
            return from i in Powers
                   where i.Type == powerType
                   select i;
        }
    }
    
    
    #endregion
}
