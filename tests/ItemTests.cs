/*
 * Tests Item's text parser and its score methods on single item blocks. Of wraps the given stat
 * lines between a fixed name line and the Class and Race lines, using CRLF, and constructs the
 * Item directly. Each test then checks the parsed public fields or the getXScore results for
 * different class lists.
 */
using Xunit;

namespace ItemValue.Tests
{
    public class ItemTests
    {
        /// <summary>
        /// Only the stat lines and the class list vary between tests, and the Class line always
        /// follows the stats.
        /// </summary>
        static Item Of(string lines, string classes)
        {
            return new Item("Test Item\r\n" + lines + "\r\nClass: " + classes + "\r\nRace: ALL\r\n");
        }

        [Fact]
        public void ReadsStatsWithOrWithoutSignAndMissingAsZero()
        {
            var item = Of("AC: 7\r\nSTR: +10 STA: 125 HP: +1050\r\n"
                + "SV FIRE: +20 SV COLD: 3 SV MAGIC: +4 SV POISON: +5 SV DISEASE: +6", "ALL");
            Assert.Equal("Test Item", item.name);
            // Values with or without a plus sign parse the same way, and stats absent from the
            // text read as 0.
            Assert.Equal(new[] { 7, 10, 125, 1050, 0, 0, 0 },
                new[] { item.ac, item.strength, item.stamina, item.hp, item.mana, item.intelligence, item.wisdom });
            Assert.Equal(new[] { 20, 3, 4, 5, 6 }, new[] { item.fr, item.cr, item.mr, item.pr, item.dr });
            Assert.Equal(1.9, item.getResistsScore(), 10);
            // A leading minus sign gives a negative stat.
            Assert.Equal(-5, Of("STR: -5 STA: +10", "ALL").strength);
        }

        [Fact]
        public void ScoresOnlyTheClassGroupsThatCanUseTheItem()
        {
            const string stats = "HP: +100\r\nINT: +20 WIS: +10";
            var melee = Of(stats, "WAR ROG");
            // With a list of only WAR and ROG, only the melee score is nonzero.
            Assert.Equal(new double[] { 10, 0, 0, 0 }, new[] { melee.getMeleeScore(), melee.getCasterScore(), melee.getHybridScore(), melee.getIntWisScore() });
            var wis = Of(stats, "CLR");
            // CLR alone earns the caster and Int/Wis scores but no melee or hybrid score.
            Assert.Equal(new double[] { 0, 10.5, 0, 0.5 }, new[] { wis.getMeleeScore(), wis.getCasterScore(), wis.getHybridScore(), wis.getIntWisScore() });
            Assert.Equal(1.0, Of(stats, "WIZ").getIntWisScore(), 10);
            // These expected values fix which stat counts for Int/Wis when the class list mixes
            // classes.
            Assert.Equal(1.0, Of(stats, "CLR WIZ").getIntWisScore(), 10);
            Assert.Equal(1.5, Of("INT: +10 WIS: +30", "SHD CLR").getIntWisScore(), 10);
            var all = Of(stats, "ALL");
            // ALL counts the item in every class group.
            Assert.Equal(new double[] { 10, 11, 11 }, new[] { all.getMeleeScore(), all.getCasterScore(), all.getHybridScore() });
        }

        [Fact]
        public void ReadsEffectRanksFromRomanNumerals()
        {
            string[] numerals = { "I", "II", "III", "IV", "V", "VI", "VII", "VIII", "IX", "X" };
            for (int i = 0; i < numerals.Length; i++)
                Assert.Equal(i + 1, Of("Effect: Flowing Thought " + numerals[i] + " (Worn)", "ALL").manaregen);
            // Vengeance at rank III yields an atk of 15.
            Assert.Equal(15, Of("Effect: Vengeance III (Worn)", "ALL").atk);
        }

        [Fact]
        public void ReadsSkillModsForTheClassesThatUseThem()
        {
            var cleric = Of("Skill Mod: Evocation: +5 %", "CLR");
            Assert.Equal(5, cleric.skillmod);
            Assert.Equal(0.5, cleric.getCasterScore(), 10);
            Assert.Equal(12, Of("Skill Mod: Alteration: 12 %", "ENC").skillmod);
            // The skill mod is kept only when the listed classes use that skill, so WAR reads 0.
            Assert.Equal(0, Of("Skill Mod: Evocation: +5 %", "WAR").skillmod);
            Assert.Equal(8, Of("Skill Mod: Conjuration: +8 %", "MAG").skillmod);
            Assert.Equal(6, Of("Skill Mod: Abjuration: +6 %", "SHM").skillmod);
        }

        [Fact]
        public void AppliesNamedSpecialCases()
        {
            var fury = Of("Effect: Fury of the Vah Shir (Worn)", "WAR");
            // This named worn effect sets fixed atk and haste values.
            Assert.Equal(new[] { 30, 40 }, new[] { fury.atk, fury.haste });
            Assert.Equal(8.5, fury.getMeleeScore(), 10);
            var xegony = Of("Focus: Preservation of Xegony", "CLR");
            Assert.Equal(15, xegony.manareduction);
            Assert.Equal(7, xegony.getCasterScore(), 10);
            // The item name alone sets haste to 40, with no effect line and no Race line needed.
            Assert.Equal(40, new Item("Clawed Coat of Tyro\r\nClass: BST\r\n").haste);
        }
    }
}
