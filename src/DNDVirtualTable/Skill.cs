/*
 * Defines the standard skills as static Skill instances, each tied to one ability, and exposes
 * them through read-only static properties. Every Skill constructed is added by its constructor to
 * a static dictionary keyed by name, so Skills holds all seventeen built-ins plus any created
 * later. The constructor also sets ArmorPenalty from the ability.
 */
using System.Collections.Generic;

namespace DNDVirtualTable
{
	public class Skill
	{
		/// <summary>
		/// This field must stay above the skill fields: static initializers run in textual order,
		/// and each Skill constructor adds itself here, so the dictionary has to exist first.
		/// </summary>
		private static Dictionary<string, Skill> _skills = new Dictionary<string, Skill>();

		public static Dictionary<string, Skill> Skills
		{
			get { return _skills; }
		}

		public static Skill Acrobatics
		{
			get { return _acrobatics; }
		}

		/// <summary>
		/// Keys come from these name strings rather than the field names, so Skills["Athletics"]
		/// returns _athelics.
		/// </summary>
		private static Skill _acrobatics = new Skill("Acrobatics", Abilities.Dex);
		private static Skill _arcana = new Skill("Arcana", Abilities.Int);
		private static Skill _athelics = new Skill("Athletics", Abilities.Str);
		private static Skill _bluff = new Skill("Bluff", Abilities.Cha);
		private static Skill _diplomacy = new Skill("Diplomacy", Abilities.Cha);
		private static Skill _dungeoneering = new Skill("Dungeoneering", Abilities.Wis);
		private static Skill _endurance = new Skill("Endurance", Abilities.Con);
		private static Skill _heal = new Skill("Heal", Abilities.Wis);
		private static Skill _history = new Skill("History", Abilities.Int);
		private static Skill _insight = new Skill("Insight", Abilities.Wis);
		private static Skill _intimidate = new Skill("Intimidate", Abilities.Cha);
		private static Skill _nature = new Skill("Nature", Abilities.Int);
		private static Skill _perception = new Skill("Perception", Abilities.Wis);
		private static Skill _religion = new Skill("Religion", Abilities.Int);
		private static Skill _stealth = new Skill("Stealth", Abilities.Dex);
		private static Skill _streetwise = new Skill("Streetwise", Abilities.Cha);
		private static Skill _thievery = new Skill("Thievery", Abilities.Dex);
			
		public static Skill Arcana
		{
			get { return _arcana; }
		}

		public static Skill Athelics
		{
			get { return _athelics; }
		}

		public static Skill Bluff
		{
			get { return _bluff; }
		}

		public static Skill Diplomacy
		{
			get { return _diplomacy; }
		}

		public static Skill Dungeoneering
		{
			get { return _dungeoneering; }
		}

		public static Skill Endurance
		{
			get { return _endurance; }
		}

		public static Skill Heal
		{
			get { return _heal; }
		}

		public static Skill History
		{
			get { return _history; }
		}

		public static Skill Insight
		{
			get { return _insight; }
		}

		public static Skill Intimidate
		{
			get { return _intimidate; }
		}

		public static Skill Nature
		{
			get { return _nature; }
		}

		public static Skill Perception
		{
			get { return _perception; }
		}

		public static Skill Religion
		{
			get { return _religion; }
		}

		public static Skill Stealth
		{
			get { return _stealth; }
		}

		public static Skill Streetwise
		{
			get { return _streetwise; }
		}

		public static Skill Thievery
		{
			get { return _thievery; }
		}

		public Skill(string name, Abilities ability)
		{
			this.Name = name;
			this.Ability = ability;
			// Str, Con and Dex skills set ArmorPenalty to true. Int, Wis, Cha and NONE set it to
			// false.
			switch (ability)
			{
				case Abilities.Str:
					this.ArmorPenalty = true;
					break;
				case Abilities.Con:
					this.ArmorPenalty = true;
					break;
				case Abilities.Dex:
					this.ArmorPenalty = true;
					break;
				case Abilities.Int:
					this.ArmorPenalty = false;
					break;
				case Abilities.Wis:
					this.ArmorPenalty = false;
					break;
				case Abilities.Cha:
					this.ArmorPenalty = false;
					break;
				default:
					this.ArmorPenalty = false;
					break;
			}
			// Dictionary.Add throws ArgumentException on a repeated key, so constructing another
			// Skill named "Heal" fails.
			_skills.Add(name, this);
		}

		
		public string Name
		{
			get;
			set;
		}

		public Abilities Ability
		{
			get;
			set;
		}

		public bool ArmorPenalty
		{
			get;
			set;
		}

		public override string ToString()
		{
			return this.Name;
		}
	}
}
