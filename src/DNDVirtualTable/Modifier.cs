namespace DNDVirtualTable
{
    /// <summary>
    /// A whole-number bonus that belongs to one character; it reads as 0 until set.
    /// </summary>
    public class Modifier
    {
        private Character _character;
        private int _value;

        public Modifier(Character character)
        {
            this._character = character;
        }

        public int Value
        {
            get { return this._value; }
            set { this._value = value; }
        }

        public static implicit operator int(Modifier modifier)
        {
            return modifier.Value;
        }
    }
}
