/*
 * Holds an item's name, level requirement and weight as plain settable properties. The
 * one-argument constructor chains to the two-argument one with a level requirement of 1.
 */
namespace DNDVirtualTable
{
    /// <summary>
    /// Anything a character can carry; level requirement defaults to 1.
    /// </summary>
    public class Item
    {
        private string _name;
        private int _levelReq;
        /// <summary>
        /// No constructor sets the weight, so it stays 0 until assigned.
        /// </summary>
        private int _weight;

        public Item(string name)
            : this(name, 1)
        {
        }

        public Item(string name, int levelReq)
        {
            Name = name;
            LevelReq = levelReq;
        }

        public string Name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        public int LevelReq
        {
            get { return this._levelReq; }
            set { this._levelReq = value; }
        }

        public int Weight
        {
            get { return this._weight; }
            set { this._weight = value; }
        }
    }
}
