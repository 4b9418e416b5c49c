namespace DNDVirtualTable
{
    public class Range
    {
        /// <summary>
        /// Each preset is a single shared instance, so changing its properties changes it for every
        /// user.
        /// </summary>
        public static Range Personal = new Range(RangeType.Self);
        public static Range Melee = new Range(RangeType.Melee);
        public static Range RangedWeapon = new Range(RangeType.Range);
        public static Range Ranged10 = new Range(RangeType.Range, 10);
        public static Range Ranged5 = new Range(RangeType.Range, 5);
        public static Range Ranged20 = new Range(RangeType.Range, 20);
        public static Range CloseBurst1 = new Range(RangeType.Burst, 1, true);
        public static Range Burst1Range10 = new Range(RangeType.Burst, 1, 10);
        public static Range Special = new Range(RangeType.Special);

        private RangeType _type;
        private int _distance;
        private int _length;
        /// <summary>
        /// This is only ever set to true, by the four-argument constructor when its range argument
        /// is 0.
        /// </summary>
        private bool _close = false;

        /// <summary>
        /// All constructors lead to the four-argument one with a range of 0, so ranges built
        /// through them come out with Close true and Length 0.
        /// </summary>
        public Range(RangeType type)
            : this(type, 0, true)
        {
        }

        public Range(RangeType type, int distance)
            : this(type, distance, 0)
        {
        }

        /// <summary>
        /// The close argument is not read: Close is true here because the range passed on is 0.
        /// </summary>
        public Range(RangeType type, int distance, bool close)
            : this(type, distance, 0)
        {
        }

        /// <summary>
        /// Close depends only on range being 0. For example, Burst1Range10 gets Distance 1, Length
        /// 10 and Close false, so it prints "Burst 1 within 10", while CloseBurst1 prints "Close
        /// Burst 1".
        /// </summary>
        public Range(RangeType type, int distance, int range)
        {
            Type = type;
            Distance = distance;
            if (range == 0)
                Close = true;
            Length = range;
        }

        public RangeType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public int Distance
        {
            get { return _distance; }
            set { _distance = value; }
        }

        public int Length
        {
            get { return _length; }
            set { _length = value; }
        }

        public bool Close
        {
            get { return _close; }
            set { _close = value; }
        }

        public override string ToString()
        {
            switch (Type)
            {
                case RangeType.Melee: return "Melee Weapon";
                // A distance of 0 means the weapon's own range, so RangedWeapon prints "Ranged
                // Weapon" and Ranged10 prints "Ranged 10".
                case RangeType.Range:
                    if (Distance == 0) return "Ranged Weapon";
                    else return "Ranged " + Distance;
                case RangeType.Burst:
                    if (Close) return "Close Burst " + Distance;
                    else return "Burst " + Distance + " within " + Length;
                // Cone prints only Distance and ignores Close and Length.
                case RangeType.Cone: return "Cone " + Distance;
                case RangeType.Blast:
                    if (Close) return "Close Blast " + Distance;
                    else return "Blast " + Distance + " within " + Length;
                case RangeType.Self: return "Self";
                // Any type without its own case falls back to "Self".
                default: return "Self";
            }
        }
    }
}
