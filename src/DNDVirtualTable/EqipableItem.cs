namespace DNDVirtualTable
{
    /// <summary>
    /// An item that is worn in one slot of the character's WornItems.
    /// </summary>
    public class EqipableItem : Item
    {
        private ItemLocation _location;

        public EqipableItem(string name)
            : base(name)
        {
        }

        public EqipableItem(string name, int levelReq)
            : base(name, levelReq)
        {
        }

        public ItemLocation Location
        {
            get { return this._location; }
            set { this._location = value; }
        }
    }
}
