/*
 * Checks the rule types against fixed numbers and against the sample character file: dice pools
 * and damage expressions are parsed and printed back, skills, ability modifiers and attack bonuses
 * are computed from a loaded or hand-built character, and item use is gated by level and
 * proficiency. Tests that load the sample share no state beyond reading the same file.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace DNDVirtualTable.Tests
{
    public class RulesTests
    {
        [Fact]
        public void DiePoolRollsWithinWhatTheExpressionCanGive()
        {
            var pool = new DiePool("2d6+3");
            Assert.Equal(2, pool.Count());
            Assert.Equal(3, pool.Modifier);
            // With two d6 and +3 the total runs from 2 + 3 = 5 to 12 + 3 = 15, so many rolls must
            // all land in that range.
            for (int i = 0; i < 200; i++)
                Assert.InRange(pool.Roll(), 5, 15);

            // Separate flat terms are summed into one modifier: 2 + 3 = 5.
            Assert.Equal(5, new DiePool("1d6+2+3").Modifier);
            // Dice of the same size are merged, 2d6 and 1d6 giving 3d6, before printing.
            Assert.Equal("3d6 + 2", new DiePool("2d6+1d6+2").ToString());
            // An empty expression has no dice and no modifier and prints as "0".
            Assert.Equal("0", new DiePool("").ToString());
        }

        [Fact]
        public void DamageReadsDiceAbilityAndFlatDamage()
        {
            var damage = new Damage("1d8+Strength+3");
            Assert.Equal("1d8", damage.Die.ToString());
            Assert.Equal(Abilities.Str, damage.KeyAbility);
            Assert.Equal(3, damage.FlatDamage);
            Assert.Equal("1d8 + Str + 3", damage.ToString());

            Assert.Equal("Wis + 2", new Damage("wis+2").ToString());
        }

        [Fact]
        public void SkillValuesComeFromTheSheetForEveryRegisteredSkill()
        {
            var c = Character.Load(TestUi.CharacterFile);

            Assert.Equal(8, c.GetSkillValue("Perception"));
            Assert.Equal(9, c.GetSkillValue("Athletics"));
            // Every registered skill except Linguistics must have a Character property of the same
            // name, read by reflection, that matches the computed value.
            foreach (string name in Skill.Skills.Keys.Where(n => n != "Linguistics"))
                Assert.Equal(typeof(Character).GetProperty(name).GetValue(c), c.GetSkillValue(name));
            // A skill name that is not registered gives 0 rather than throwing.
            Assert.Equal(0, c.GetSkillValue("Juggling"));
        }

        [Fact]
        public void APowerWithoutStatsLoadsWithItsNameAlone()
        {
            string file = Path.Combine(TestUi.Scratch, "nostats.dnd4e");
            // Only the element carrying Brute Strike's stats is renamed, so the power still listed
            // under that name finds no stats.
            File.WriteAllText(file, File.ReadAllText(TestUi.CharacterFile).Replace("<Power name=\"Brute Strike\">", "<Power name=\"Other\">"));
            var c = Character.Load(file);

            Assert.Equal(new[] { "Cleave", "Brute Strike" }, c.Powers.Select(p => p.Name));
            Assert.Empty(c.Powers[1].WeaponStats);
        }

        [Fact]
        public void ComputedSkillsAddTrainingLevelAbilityAndTakeArmorPenalties()
        {
            var c = Character.Load(TestUi.CharacterFile);
            // Falls back to a Dex-based skill if none is registered, so the test does not depend
            // on the registry.
            Skill linguistics = Skill.Skills.ContainsKey("Linguistics") ? Skill.Skills["Linguistics"] : new Skill("Linguistics", Abilities.Dex);

            // Level 4 and Dex 12: 2 + 1.
            Assert.Equal(3, c.GetSkillValue("Linguistics"));
            c.TrainedSkills.Add(linguistics);
            // Training adds 5: 3 + 5 = 8.
            Assert.Equal(8, c.GetSkillValue("Linguistics"));
            c.WornArmor = new Armor("Scale") { Penalty = 1 };
            c.WornShield = new Shield("Heavy Shield") { Penalty = 2 };
            // Armor and shield penalties are subtracted together: 8 - (1 + 2) = 5.
            Assert.Equal(5, c.GetSkillValue("Linguistics"));
        }

        [Fact]
        public void AbilityModifiersRoundDown()
        {
            var c = new Character("Test") { Str = 9, Con = 8, Dex = 7, Int = 10, Wis = 11, Cha = 18 };
            // Each modifier is (score - 10) / 2 rounded down: 9 and 8 give -1, 7 gives -2, 11
            // gives 0, 18 gives 4.
            Assert.Equal(new[] { -1, -1, -2, 0, 0, 4 }, new[] { c.StrMod, c.ConMod, c.DexMod, c.IntMod, c.WisMod, c.ChaMod });
        }

        [Fact]
        public void AttackBonusIsTenHalfLevelModifierAndAbility()
        {
            var c = Character.Load(TestUi.CharacterFile);
            c.AttackBonusMod.Value = 1;

            // Level 4 gives 2, the set modifier adds 1, and the sample's Str 17 adds 3.
            Assert.Equal(10 + 2 + 1 + 3, c.GetAttackBonus(Abilities.Str));
            // With no key ability only the flat parts remain.
            Assert.Equal(10 + 2 + 1, c.GetAttackBonus(Abilities.NONE));
        }

        [Fact]
        public void ItemsAboveTheCharactersLevelOrWithoutProficiencyCannotBeUsed()
        {
            var c = new Character("Test") { Level = 2 };
            var shield = new Shield("Heavy Shield", 1) { Type = ShieldType.Large };

            // An item one level above the character is refused, while one at its level is allowed.
            Assert.False(c.CanUse(new Item("Ring", 3)));
            Assert.True(c.CanUse(new Item("Ring", 2)));
            Assert.False(c.CanUse(shield));
            c.ShieldProficiencies.Add(ShieldType.Large);
            Assert.True(c.CanUse(shield));
            // Checking use never equips the shield.
            Assert.Same(Shield.None, c.WornShield);
        }
    }
}
