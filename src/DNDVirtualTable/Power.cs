/*
 * Models a power card with fixed fields such as type, range, level, action, ability and defense, a
 * keyword list, per-weapon attack figures and free text sections. The text properties (Target,
 * Hit, Miss, Effect and the rest) have no fields of their own. Each reads and writes one labelled
 * entry in the Lines dictionary through Get and Set helpers, which makes that dictionary the
 * single store for all card text. The nested Weapon class holds one weapon's attack bonus, damage
 * and defense for display.
 */
using System;
using System.Collections.Generic;

namespace DNDVirtualTable
{
    public class Power
    {
        private List<Power.Weapon> _weaponStats;
        private string _name;
        private PowerType _type;
        private DNDVirtualTable.Range _range;
        private int _level;
        private ActionType _action;
        private Abilities _ability;
        private Defenses _defense;
        private string _url;
        private bool _isAttack;
        /// <summary>
        /// Keys are the section labels used by the text properties, including spaced forms such as
        /// "Sustain Minor" and "Secondary Target"; other labels can be stored here directly.
        /// </summary>
        private Dictionary<string, string> _lines;

        /// <summary>
        /// Initialised at declaration rather than in the constructor.
        /// </summary>
        private List<string> _keyWords = new List<string>();

        public Power(string name)
        {
            Name = name;
            // A new power counts as an attack until IsAttack is set to false.
            IsAttack = true;
            // Created before any text property is used; every text property dereferences Lines, so
            // all of them fail while it is null.
            Lines = new Dictionary<string, string>();
            WeaponStats = new List<Weapon>();
        }

        public List<Power.Weapon> WeaponStats
        {
            get { return this._weaponStats; }
            private set { this._weaponStats = value; }
        }

        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }
        
        public PowerType Type
        {
            get { return this._type; }
            set { this._type = value; }
        }
        
        public DNDVirtualTable.Range Range
        {
            get { return this._range; }
            set { this._range = value; }
        }
        
        public string Target
        {
            // Reads and writes go to the "Target" entry of Lines; the sibling properties follow
            // the same pattern, each with its own label.
            get { return Lines.Get("Target"); }
            set { Lines.Set("Target", value); }
        }       

        public string Trigger
        {
            get { return Lines.Get("Trigger"); }
            set { Lines.Set("Trigger", value); }
        }

        public string Effect
        {
            get { return Lines.Get("Effect"); }
            set { Lines.Set("Effect", value); }
        }

        public string Special
        {
            get { return Lines.Get("Special"); }
            set { Lines.Set("Special", value); }
        }

        /// <summary>
        /// The label contains a space, unlike the property name, so code that reads Lines directly
        /// must use "Sustain Minor".
        /// </summary>
        public string SustainMinor
        {
            get { return Lines.Get("Sustain Minor"); }
            set { Lines.Set("Sustain Minor", value); }
        }

        public string Miss
        {
            get { return Lines.Get("Miss"); }
            set { Lines.Set("Miss", value); }
        }   

        public string SecondaryTarget
        {
            get { return Lines.Get("Secondary Target"); }
            set { Lines.Set("Secondary Target", value); }
        }

        public string SecondaryAttack
        {
            get { return Lines.Get("Secondary Attack"); }
            set { Lines.Set("Secondary Attack", value); }
        }

        public string SecondaryHit
        {
            get { return Lines.Get("Secondary Hit"); }
            set { Lines.Set("Secondary Hit", value); }
        }    
    
        public string TertiaryTarget
        {
            get { return Lines.Get("Tertiary Target"); }
            set { Lines.Set("Tertiary Target", value); }
        }

        public string TertiaryAttack
        {
            get { return Lines.Get("Tertiary Attack"); }
            set { Lines.Set("Tertiary Attack", value); }
        }

        public string TertiaryHit
        {
            get { return Lines.Get("Tertiary Hit"); }
            set { Lines.Set("Tertiary Hit", value); }
        } 
        
        public int Level
        {
            get { return this._level; }
            set { this._level = value; }
        }
        
        public string Hit
        {
            get { return Lines.Get("Hit"); }
            set { Lines.Set("Hit", value); }
        }  
      
        public ActionType Action
        {
            get { return this._action; }
            set { this._action = value; }
        }
        
        public Abilities Ability
        {
            get { return this._ability; }
            set { this._ability = value; }
        }
        
        public Defenses Defense
        {
            get { return this._defense; }
            set { this._defense = value; }
        }
        
        public string Url
        {
            get { return this._url; }
            set { this._url = value; }
        }
    
        public bool IsAttack
        {
            get { return this._isAttack; }
            set { this._isAttack = value; }
        }
        
        /// <summary>
        /// Assigning a new dictionary replaces all text sections at once, and every text property
        /// then reads from the new one.
        /// </summary>
        public Dictionary<string, string> Lines
        {
            get { return this._lines; }
            set { this._lines = value; }
        }
        
        /// <summary>
        /// Always returns the list created with the object, so callers add and remove keywords on
        /// it in place.
        /// </summary>
        public List<string> KeyWords
        {
            get { return _keyWords; }
            private set { }
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Attack figures for one weapon the power can be used with; instances are kept in
        /// WeaponStats.
        /// </summary>
        public class Weapon
        {
            private string _name;
            private int _attackBonus;
            private Damage _damage;
            private Abilities _attackStat;
            private Defenses _defense;
            private string _hitComponents;
            private string _damageComponents;

            public Weapon()
            {
            }

            public string Name
            {
                get { return this._name; }
                set { this._name = value; }
            }

            public int AttackBonus
            {
                get { return this._attackBonus; }
                set { this._attackBonus = value; }
            }

            public Damage Damage
            {
                get { return this._damage; }
                set { this._damage = value; }
            }

            public Abilities AttackStat
            {
                get { return this._attackStat; }
                set { this._attackStat = value; }
            }

            public Defenses Defense
            {
                get { return this._defense; }
                set { this._defense = value; }
            }

            public string HitComponents
            {
                get { return this._hitComponents; }
                set { this._hitComponents = value; }
            }

            public string DamageComponents
            {
                get { return this._damageComponents; }
                set { this._damageComponents = value; }
            }


            public override string ToString()
            {
                // Example: Name "Longsword" with AttackBonus 7 gives "Longsword: 7 vs ", then the
                // Defense value's text, a comma, the Damage object's ToString and " damage". A
                // null Name or Damage is formatted as empty text.
                return string.Format("{0}: {1} vs {2}, {3} damage", Name, AttackBonus, Defense, Damage);
            }
        }

    }
}
