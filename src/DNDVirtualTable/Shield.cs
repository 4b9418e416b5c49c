namespace DNDVirtualTable
{
    /// <summary>
    /// Shields always equip into the off-hand slot; level requirement defaults to 1.
    /// </summary>
    public class Shield : EqipableItem
    {
        private int _penalty;
        private ShieldType _type;

        public Shield(string name)
            : this(name, 1)
        {
        }

        public Shield(string name, int levelReq)
            : base(name, levelReq)
        {
            Location = ItemLocation.OffHand;
        }

        public int Penalty
        {
            get { return this._penalty; }
            set { this._penalty = value; }
        }

        public ShieldType Type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        /// <summary>
        /// Shared "no shield" value, built the first time it is read and then reused.
        /// </summary>
        private static Shield _none = null;
        public static Shield None
        {
            get
            {
                if (_none == null)
                {
                    _none = new Shield("None");
                    _none.Penalty = 0;
                    _none.Type = ShieldType.None;
                }
                return _none;
            }
        }
    }
}
