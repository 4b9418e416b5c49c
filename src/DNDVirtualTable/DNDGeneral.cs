using System.Collections.Generic;
using System.Windows.Forms;
using System;

namespace DNDVirtualTable
{
	public interface IHaveChoices
	{
		List<Choice> Choices { get; }
	}

	public interface IHaveChoicesControl
	{
		Dictionary<string, ComboBox> Choices { get; }
	}

	public enum Abilities
	{
		NONE,
		Str,
		Con,
		Dex,
		Int,
		Wis,
		Cha
	}

	/// <summary>
	/// Values are single bits so a power can carry several types at once, e.g. Encounter | Utility
	/// is 10.
	/// </summary>
	[Flags]
	public enum PowerType
	{
		Will = 1,
		Encounter = 2,
		Daily = 4,
		Utility = 8,
		RacialFeature = 16,
		ClassFeature = 32,
		ItemPower = 64
	}

	public enum ActionType
	{
		Standard,
		Minor,
		Move,
		Interrupt,
		Free
	}

	public enum RangeType
	{
		Melee,
		Range,
		Burst,
		Cone,
		Blast,
		Self,
		Special
	}

	public enum Defenses
	{
		NONE,
		AC,
		Fort,
		Reflex,
		Will
	}

	public enum SizeCategory
	{
		Tiny,
		Small,
		Medium,
		Large,
		Huge,
		Gargantuan
	}

	public enum ArmorType
	{
		Naked,
		Cloth,
		Leather,
		Hide,
		Plate,
		Scale
	}

	public enum ShieldType
	{
		None,
		Small,
		Large
	}

	public enum WeaponGroup
	{
		Axe,
		Bow,
		Crossbow,
		Flail,
		Hammer,
		HeavyBlade,
		LightBlade,
		Mace,
		Pick,
		Polearm,
		Sling,
		Spear,
		Staff,
		Unarmed
	}

	public enum WeaponCategory
	{
		SimpleMelee,
		SimpleRanged,
		MilitaryMelee,
		MilitaryRanged,
		SuperiorMelee,
		SuperiorRanged,
		ImprovisedMelee,
		ImprovisedRanged
	}

	//Used for mostly making the assumption that all things are either a 2-handed, 1-handed, or have different
	// things in each hand.
	public enum ItemLocation
	{
		LeftRing,
		RightRing,
		Armor,
		Neck,
		Head,
		Arms,
		Hands,
		Waist,
		Feet,
		MainHand,
		OffHand
	}

	public enum DieType
	{
		/// <summary>
		/// Each value equals the side count, so a cast to int gives the number of faces.
		/// </summary>
		d4 = 4,
		d6 = 6,
		d8 = 8,
		d10 = 10,
		d12 = 12,
		d20 = 20
	}

	//This determines whether or not the DM has access to elements owned only by players, or
	//the player has access to elements owned only by the DM.
	public enum PlayingAs
	{
		Player,
		DM
	}

	public enum MiniSize
	{
		/// <summary>
		/// Starts at 1, unlike SizeCategory which starts at 0, so the two cannot be cast into each
		/// other without an offset.
		/// </summary>
		Tiny = 1,
		Small = 2,
		Medium = 3,
		Large = 4,
		Huge = 5,
		Gargantuan = 6
	}
}
