/*
 * Defines armor as an equippable item assigned to the armor slot, with bonus, penalty, type and a
 * light flag. It also supplies one shared Naked instance for when nothing is worn; apart from the
 * slot assignment and that lazy creation, every property is a plain stored value.
 */
using System;

namespace DNDVirtualTable
{
    public class Armor : EqipableItem
    {
        private int _bonus;
        private int _penalty;
        private ArmorType _type;
        private bool _light;

        /// <summary>
        /// Delegates with a level requirement of 1.
        /// </summary>
        public Armor(string name)
            : this(name, 1)
        {
        }

        public Armor(string name, int levelReq)
            :base(name, levelReq)
        {
            // Every armor is put in the armor slot here, after the base constructor has run,
            // whichever constructor built it.
            Location = ItemLocation.Armor;
        }

        public int Bonus
        {
            get { return this._bonus; }
            set { this._bonus = value; }
        }
        
        public int Penalty
        {
            get { return this._penalty; }
            set { this._penalty = value; }
        }
        
        public ArmorType Type
        {
            get { return this._type; }
            set { this._type = value; }
        }
        
        public bool Light
        {
            get { return this._light; }
            set { this._light = value; }
        }

        private static Armor _naked = null;
        public static Armor Naked
        {
            get
            {
                // Built on first read and reused afterwards, so every caller gets the same object
                // and a change made through one reference is seen by all.
                if (_naked == null)
                {
                    _naked = new Armor("Naked");
                    _naked.Bonus = 0;
                    _naked.Penalty = 0;
                    _naked.Type = ArmorType.Naked;
                    _naked.Light = true;
                    _naked.Weight = 0;
                }
                return _naked;
            }
        }
    }
}
