/*
 * Models one die by its side count, rolls it from a single Random shared by all instances, and
 * compares dice by side count so that DiePool can group and sort them.
 */
using System;

namespace DNDVirtualTable
{
	public class Die : IComparable<Die>
	{
		private static Random _random = new Random();

		public static Die d4 = new Die(4);
		public static Die d6 = new Die(6);
		public static Die d8 = new Die(8);
		public static Die d10 = new Die(10);
		public static Die d12 = new Die(12);
		public static Die d20 = new Die(20);
		public static Die d100 = new Die(100);

		public Die(int sides)
		{
			this.Sides = sides;
		}

		public int Sides
		{
			get;
			set;
		}

		public int Roll()
		{
			// A d100 is a tens roll (0 to 90) plus a units roll (1 to 10), giving 1 to 100: tens 3
			// and units 7 give 37. Other dice return 1 to Sides, because Next excludes its upper
			// bound.
			if (this.Sides == 100)
				return (_random.Next(0, 10) * 10) + _random.Next(1, 11);
			else
				return _random.Next(1, this.Sides + 1);
		}

		public override string ToString()
		{
			return "d" + this.Sides;
		}

		#region IComparable<Die> Members
		public int CompareTo(Die other)
		{
			return this.Sides.CompareTo(other.Sides);
		}

		#endregion
	}
}
