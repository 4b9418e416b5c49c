/*
 * Describes mundane weapons and magical wrappers around them. Each BaseWeapon registers itself by
 * name in a static dictionary while it is being constructed. It also builds a proficiency feat
 * whose prerequisite, benefit and undo all act on a character's proficiency with that weapon.
 * MagicalWeapon holds a reference to a BaseWeapon and reads every weapon statistic from it,
 * copying only the weight when it is created.
 */
using System;
using System.Collections.Generic;

namespace DNDVirtualTable
{
    public class BaseWeapon : EqipableItem
    {
        /// <summary>
        /// Shared registry keyed by weapon name; only the BaseWeapon constructor adds to it.
        /// </summary>
        private static Dictionary<string, BaseWeapon> _weapons;
        private DiePool _damage;
        private bool _versatile;
        private bool _offhand;
        private bool _twoHanded;
        private int _proficincy;
        private int _range;
        private bool _freeLoad;
        private bool _minorLoad;
        private bool _lightThrown;
        private bool _heavyThrown;
        private bool _highCrit;
        private bool _reach;
        private bool _small;
        private WeaponCategory _category;
        private WeaponGroup _group;

        public BaseWeapon(string name, WeaponGroup group, WeaponCategory category)
            : base(name)
        {
            // Registration happens before Category and Group are assigned, but the dictionary
            // holds this same object, so those values show through it once construction finishes.
            // Dictionary.Add throws ArgumentException when the name is already present, so each
            // weapon name can be constructed only once.
            _weapons.Add(name, this);
            Category = category;
            Group = group;
            // The feat's lambdas capture this weapon. The prerequisite holds only while the
            // character is not yet proficient with it, the benefit adds it to the character's
            // per-weapon proficiencies, and the undo removes it again.
            Feat f = new Feat("Weapon Proficiency: " + name);
            f.Prerequisites = c => !c.ProficientWith(this);
            f.Benefit = "Gain proficieny with " + name;
            f.BenefitFunction = c => c.WeaponProficienciesByWeapon.Add(this);
            f.UndoBenefit = c => c.WeaponProficienciesByWeapon.Remove(this);
        }

        /// <summary>
        /// Returns the registry itself rather than a copy, so callers can look up, add or remove
        /// weapons in it directly.
        /// </summary>
        public static Dictionary<string, BaseWeapon> Weapons
        {
            get
            {
                return BaseWeapon._weapons;
            }
        }
        
        public DiePool Damage
        {
            get { return this._damage; }
            set { this._damage = value; }
        }
        
        public bool Versatile
        {
            get { return this._versatile; }
            set { this._versatile = value; }
        }
        
        public bool OffHand
        {
            get { return this._offhand; }
            set { this._offhand = value; }
        }
        
        public bool TwoHanded
        {
            get { return this._twoHanded; }
            set { this._twoHanded = value; }
        }
        
        public int Proficincy
        {
            get { return this._proficincy; }
            set { this._proficincy = value; }
        }
        
        public int Range
        {
            get { return this._range; }
            set { this._range = value; }
        }
        
        public bool FreeLoad
        {
            get { return this._freeLoad; }
            set { this._freeLoad = value; }
        }
        
        public bool MinorLoad
        {
            get { return this._minorLoad; }
            set { this._minorLoad = value; }
        }
        
        public bool LightThrown
        {
            get { return this._lightThrown; }
            set { this._lightThrown = value; }
        }
        
        public bool HeavyThrown
        {
            get { return this._heavyThrown; }
            set { this._heavyThrown = value; }
        }
        
        public bool HighCrit
        {
            get { return this._highCrit; }
            set { this._highCrit = value; }
        }
        
        public bool Reach
        {
            get { return this._reach; }
            set { this._reach = value; }
        }
        
        public bool Small
        {
            get { return this._small; }
            set { this._small = value; }
        }

        public WeaponCategory Category
        {
            get { return this._category; }
            set { this._category = value; }
        }

        public WeaponGroup Group
        {
            get { return this._group; }
            set { this._group = value; }
        }

        /// <summary>
        /// The static constructor runs before the first instance is created, so the registry exists
        /// before any constructor adds to it.
        /// </summary>
        static BaseWeapon()
        {
            _weapons = new Dictionary<string, BaseWeapon>();
        }
    }

    public class MagicalWeapon : Item
    {
        /// <summary>
        /// All statistic properties below read through this reference, so they throw
        /// NullReferenceException while it is null.
        /// </summary>
        private BaseWeapon _baseWeapon;

        public MagicalWeapon(string name, BaseWeapon baseWeapon)
            : base(name)
        {
            this.BaseWeapon = baseWeapon;
            // Weight is copied only here. Replacing BaseWeapon later, or changing the base
            // weapon's weight, does not update it, whereas the other statistics are read live.
            this.Weight = baseWeapon.Weight;
        }

        public BaseWeapon BaseWeapon
        {
            get { return this._baseWeapon; }
            set { this._baseWeapon = value; }
        }

        /// <summary>
        /// These getters have no setters; a statistic can only change on the base weapon, and that
        /// change affects every magical weapon sharing it.
        /// </summary>
        public WeaponCategory Category
        {
            get { return this.BaseWeapon.Category; }
        }

        public DiePool Damage
        {
            get { return this.BaseWeapon.Damage; }
        }

        public bool FreeLoad
        {
            get { return this.BaseWeapon.FreeLoad; }
        }

        public WeaponGroup Group
        {
            get { return this.BaseWeapon.Group; }
        }

        public bool HeavyThrown
        {
            get { return this.BaseWeapon.HeavyThrown; }
        }

        public bool HighCrit
        {
            get { return this.BaseWeapon.HighCrit; }
        }

        public bool LightThrown
        {
            get { return this.BaseWeapon.LightThrown; }
        }

        public bool MinorLoad
        {
            get { return this.BaseWeapon.MinorLoad; }
        }

        public bool OffHand
        {
            get { return this.BaseWeapon.OffHand; }
        }

        public int Proficincy
        {
            get { return this.BaseWeapon.Proficincy; }
        }

        public int Range
        {
            get { return this.BaseWeapon.Range; }
        }

        public bool Reach
        {
            get { return this.BaseWeapon.Reach; }
        }

        public bool Small
        {
            get { return this.BaseWeapon.Small; }
        }

        public bool TwoHanded
        {
            get { return this.BaseWeapon.TwoHanded; }
        }

        public bool Versatile
        {
            get { return this.BaseWeapon.Versatile; }
        }
    }
}
