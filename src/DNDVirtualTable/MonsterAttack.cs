/*
 * Data holder for one monster attack. Only the name is set at construction; Bonus, Defense and
 * Attack keep their defaults (0, the enum's default value, null) until they are assigned.
 */
namespace DNDVirtualTable
{
    public class MonsterAttack
    {
        private string _name;
        private int _bonus;
        private Defenses _defense;
        private string _attack;

        public MonsterAttack(string name)
        {
            Name = name;
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public int Bonus
        {
            get { return _bonus; }
            set { _bonus = value; }
        }

        public Defenses Defense
        {
            get { return _defense; }
            set { _defense = value; }
        }

        public string Attack
        {
            get { return _attack; }
            set { _attack = value; }
        }
    }
}
