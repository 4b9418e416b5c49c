/*
 * Holds a collection of dice plus a flat modifier and can roll the total or print it in dice
 * notation. A pool is built either by parsing text such as "2d6+1" or from Die objects passed in
 * directly. Roll starts from the modifier and adds one roll of each die. ToString counts dice by
 * side count, so the printed text always lists sizes in ascending order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Collections;

namespace DNDVirtualTable
{
	public class DiePool : IEnumerable<Die>
	{
		public static DiePool oneD6 = new DiePool("1d6");
		public static DiePool twoD6 = new DiePool("2d6");
		public static DiePool threeD6 = new DiePool("3d6");
		public static DiePool oneD8 = new DiePool("1d8");
		public static DiePool twoD8 = new DiePool("2d8");
		public static DiePool threeD8 = new DiePool("3d8");
		public static DiePool oneD10 = new DiePool("1d10");
		public static DiePool twoD10 = new DiePool("2d10");
		public static DiePool threeD10 = new DiePool("3d10");


		public DiePool(string s)
		{
			this.Dice = new List<Die>();
			// The list was just assigned above; the cast lets terms be appended, since Dice itself
			// is exposed only as IEnumerable.
			List<Die> d = (List<Die>)this.Dice;
			// Each "+" term is either "NdS" or a flat number; terms that fail to parse are skipped
			// silently. A "-" starts a negative term, so "2d6-1" gives a modifier of -1.
			foreach (string dice in s.Replace("-", "+-").Split('+'))
			{
				if (dice.Contains('d'))
				{
					string[] parts = dice.Split(new char[] { 'd' }, 2);
					int qty = 0, sides = 0;
					// Both halves must parse, so "d6" has an empty count and is skipped rather
					// than read as 1d6.
					if (int.TryParse(parts[0], out qty) && int.TryParse(parts[1], out sides))
					{
						Die die = new Die(sides);
						for (int i = 0; i < qty; i++)
						{
							d.Add(die);
						}
					}
				}
				else
				{
					int mod = 0;
					if (int.TryParse(dice, out mod))
					{
						this.Modifier += mod;
					}
				}
			}
		}

		public DiePool(params Die[] dice)
			: this(0, dice)
		{
		}

		public DiePool(int modifier, params Die[] dice)
		{
			this.Dice = dice;
			this.Modifier = modifier;
		}

		public DiePool(IEnumerable<Die> dice)
			: this(0, dice)
		{
		}

		public DiePool(int modifier, IEnumerable<Die> dice)
		{
			this.Dice = dice;
			this.Modifier = modifier;
		}

		public int Modifier
		{
			get;
			set;
		}

		public IEnumerable<Die> Dice
		{
			get;
			set;
		}

		#region IEnumerable<Die> Members

		public IEnumerator<Die> GetEnumerator()
		{
			return this.Dice.GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		#endregion

		public override string ToString()
		{
			// Keys compare by Sides, so separate d6 instances fall under one key: a d8 and two d6
			// print as "2d6 + 1d8".
			SortedList<Die, int> dieList = new SortedList<Die, int>();
			foreach (Die d in this.Dice)
			{
				if (!dieList.ContainsKey(d))
					dieList.Add(d, 0);
				dieList[d]++;
			}

			StringBuilder s = new StringBuilder();
			foreach (KeyValuePair<Die, int> d in dieList)
			{
				s.AppendFormat("{0}d{1} + ", d.Value, d.Key.Sides);
			}
			if (this.Modifier == 0)
			{
				// Drops the trailing " + "; an empty pool with no modifier prints as "0".
				return s.Length == 0 ? "0" : s.ToString(0, s.Length - 3);
			}
			else
			{
				// The modifier follows the last " + " as it is, so a negative one prints as "2d6 +
				// -1". A pool with no dice prints just the modifier, such as "3".
				return s.Append(this.Modifier).ToString();
			}
		}


		public int Roll()
		{
			int total = this.Modifier;
			foreach (Die d in this.Dice)
			{
				total += d.Roll();
			}
			return total;
		}
	}
}
