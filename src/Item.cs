/*
 * Parses one pasted item description and turns its stats into weighted scores for melee, caster
 * and hybrid roles. The constructor reads the name from the first line and pulls stats, resists,
 * class flags, skill mods and effect ranks out of the text by searching for labels. It then adds
 * fixed bonuses for named effects. The score methods only read those fields, so all parsing
 * happens once. Each role score is 0 unless the item's class line allows that role.
 */
using System;

namespace ItemValue
{
    class Item
    {
        public string text;
        public string name;

        /// <summary>
        /// Parsed stats; each stays 0 when its label is missing from the text.
        /// </summary>
        public int hp = 0, mana = 0, ac = 0, strength = 0, stamina = 0, intelligence = 0, wisdom = 0;
        public int fr = 0, cr = 0, mr = 0, pr = 0, dr = 0;
        /// <summary>
        /// These bonus fields are filled from effect ranks and the named special cases in the
        /// constructor, not from labelled stats.
        /// </summary>
        public int atk = 0;
        public int manaregen = 0;
        public int haste = 0;
        public int hpregen = 0;
        public int skillmod = 0;
        public int manareduction = 0;
        
        /// <summary>
        /// Flags set from the class line; they decide which terms the score methods count.
        /// </summary>
        public bool casterUseable = false;
        public bool hybridUseable = false;
        public bool meleeUseable = false;
        public bool intCasterUseable = false;
        public bool wisUseable = false;
        public bool intUseable = false;

        public Item(string text)
        {
            text += "\r\n"; // a pasted block's last line has no line break of its own
            this.text = text;
            // The name is everything before the first line break, and the appended CRLF ensures
            // there is one.
            name = text.Substring(0, text.IndexOf("\r\n"));

            strength = getStat("STR");
            stamina = getStat("STA");
            wisdom = getStat("WIS");
            intelligence = getStat("INT");
            hp = getStat("HP");
            mana = getStat("MANA");
            ac = getStat("AC");

            fr = getStat("SV FIRE");
            cr = getStat("SV COLD");
            mr = getStat("SV MAGIC");
            pr = getStat("SV POISON");
            dr = getStat("SV DISEASE");

            // Class tests are substring searches on the class line, and an item listing ALL passes
            // every test.
            if (isOfClass(new string[] { "WAR", "PAL", "SHD", "RNG", "ROG", "BRD", "MNK", "BST" }))
                meleeUseable = true;
            if (isOfClass(new string[] { "CLR", "DRU", "SHM", "ENC", "MAG", "NEC", "WIZ" }))
            {
                casterUseable = true;
                if (isOfClass(new string[] { "ENC", "MAG", "NEC", "WIZ" })) intCasterUseable = true;
            }
            if (isOfClass(new string[] { "CLR", "DRU", "SHM", "PAL", "BST" })) wisUseable = true;
            if (isOfClass(new string[] { "SHD", "ENC", "MAG", "NEC", "WIZ" })) intUseable = true;
            if (isOfClass(new string[] { "PAL", "SHD", "RNG", "BST" })) hybridUseable = true;

            // skillmod keeps the largest mod among the schools the item's classes can use. A CLR
            // item with Alteration 5 and Evocation 10 gets 10.
            if (isOfClass(new string[] { "CLR", "DRU", "SHM", "ENC", "NEC", "PAL", "SHD", "BST", "RNG" }))
                skillmod = Math.Max(skillmod, getSkillMod("Alteration"));
            if (isOfClass(new string[] { "CLR", "DRU", "MAG", "NEC", "WIZ", "PAL", "SHD", "RNG" }))
                skillmod = Math.Max(skillmod, getSkillMod("Evocation"));
            if(isOfClass(new string[] { "DRU", "SHM", "ENC", "MAG", "NEC", "SHD", "BST", "RNG" })) 
                skillmod = Math.Max(skillmod, getSkillMod("Conjuration"));
            if(isOfClass(new string[] { "CLR", "DRU", "SHM"})) 
                skillmod = Math.Max(skillmod, getSkillMod("Abjuration"));
            
            // Each rank of Vengeance adds 5 attack, so rank III gives 15.
            atk += getEffect("Vengeance") * 5;
            manaregen += getEffect("Flowing Thought");

            //Special Cases
            if (text.IndexOf("Yttric Ventus") >= 0)
            {
                atk += 15;
                hpregen += 4;
            }
            if (text.IndexOf("Aura of Battle") >= 0) atk += 5;
            if (text.IndexOf("Koadic's Heightened Focus") >= 0) manaregen += 15;
            if (text.IndexOf("Fury of the Vah Shir") >= 0)
            {
                atk += 30;
                haste = 40;
            }
            // Text containing "Aura of Regeneration (Worn)" also matches this test, so such an
            // item gets 5 + 3 = 8 hpregen.
            if (text.IndexOf("Regeneration (Worn)") >= 0) hpregen += 5;
            // manareduction is assigned, not added, so when several of these effects appear, the
            // last matching test below sets the value.
            if (text.IndexOf("Preservation of Xegony") >= 0) manareduction = 15;
            if (text.IndexOf("Darkened Preservation") >= 0) manareduction = 5;
            if (text.IndexOf("Aura of Regeneration (Worn)") >= 0) hpregen += 3;
            if (text.IndexOf("Blessing of Vah Kerrath (Worn)") >= 0)
            {
                manaregen += 24;
                hpregen += 8;
                atk += 20;
            }
            if (text.IndexOf("Invigoration of Rytan") >= 0) { } //special case: strength is relevant for melee in pov
            if (text.IndexOf("Aura of Green Petals") >= 0) pr += 50;
            if (text.IndexOf("Aura of White Petals") >= 0) { } //ac is special case
            if (text.IndexOf("Shade Stone Focus") >= 0) { } //special nonstackable cast mod case
            if (text.IndexOf("Fury of Druzzil") >= 0) manareduction = 7;
            if (text.IndexOf("Mana Preservation IV") >= 0) manareduction = 10;
            if (name.Equals("Clawed Coat of Tyro")) haste = 40;
        }

        public string getClasses() {
            // With no class line this returns an empty string, and isOfClass is then false for
            // every list.
            if (text.IndexOf("Class: ") < 0) return "";
            // Skips the seven characters of "Class: " and keeps the rest of that line.
            string clses = text.Substring(text.IndexOf("Class: ") + 7);
            return clses.Substring(0, clses.IndexOf("\r\n"));
        }

        public bool isOfClass(string[] cls)
        {
            string clses = getClasses();
            if (clses.IndexOf("ALL") >= 0) return true;
            for (int i = 0; i < cls.Length; i++) 
                if (clses.IndexOf(cls[i].ToUpper()) >= 0) return true;
            
            return false;
        }

        private int getSkillMod(string name)
        {
            string str = "Skill Mod: " + name;
            int index = text.IndexOf(str);
            if (index >= 0)
            {
                // Skips the one character after the skill name, trims, drops a leading '+', and
                // parses up to the next space. The value is also written to the console.
                string str2 = text.Substring(index + str.Length + 1).Trim();
                if (str2[0] == '+') str2 = str2.Substring(1);
                Console.Out.WriteLine(this.name + " skill mod " + name + " = " + int.Parse(str2.Substring(0, str2.IndexOf(" "))));
                return int.Parse(str2.Substring(0, str2.IndexOf(" ")));
            }
            else return 0;

        }
        
        private int getEffect(string name)
        {
            string str = "Effect: " + name;
            int index = text.IndexOf(str);
            if (index >= 0)
            {
                string str2 = text.Substring(index + str.Length + 1);
                // Numerals are matched by prefix, so any numeral that starts with a shorter one is
                // tested first: VIII before VII before VI before V, III before II before I.
                if (str2.StartsWith("VIII")) return 8;
                if (str2.StartsWith("VII")) return 7;
                if (str2.StartsWith("III")) return 3;
                if (str2.StartsWith("II")) return 2;
                if (str2.StartsWith("IV")) return 4;
                if (str2.StartsWith("VI")) return 6;
                if (str2.StartsWith("IX")) return 9;
                if (str2.StartsWith("V")) return 5;
                if (str2.StartsWith("X")) return 10;
                if (str2.StartsWith("I")) return 1;
            }
            return 0;

        }

        private int getStat(string name)
        {
            // Uses the first occurrence of the label followed by ": ". For "STR: +12\r\n" the '+'
            // is dropped and the digits give 12.
            int index = text.IndexOf(name + ": ");
            if (index >= 0)
            {
                string str = text.Substring(index + name.Length + 2);
                if (str[0] == '+') str = str.Substring(1);
                int end = str[0] == '-' ? 1 : 0;
                // Reads digits after an optional '-'. The CRLF appended by the constructor puts a
                // non-digit after them, so the scan stops inside the string.
                for (; str[end] >= '0' && str[end] <= '9'; end++) ;
                str = str.Substring(0, end);
                return int.Parse(str);
            }
            else return 0;            
        }

        public double getManaScore()
        {
            // Grows exponentially: 100 mana gives (2 - 1) * 5 = 5, and 200 gives (4 - 1) * 5 = 15.
            return (Math.Pow(2d, mana/100d)-1)*100*0.05;
        }

        public double getHpScore()
        {
            // Same curve at twice the weight: 100 hp gives 10, and 200 gives 30.
            return (Math.Pow(2d, ((double)hp/100))-1)*100*0.1;
        }

        public double getAcScore()
        {
            return ac*0.05;
        }

        public double getFtScore()
        {
            return manaregen*0.5;
        }

        public double getAtkScore()
        {
            return atk*0.15;
        }

        public double getStaScore()
        {
            return stamina * 0.1;
        }

        public double getIntWisScore()
        {
            // Counts only the better of wisdom and intelligence among those the item's classes
            // use. With wis 20, int 30 and both flags set, the score is 1.5.
            double score = 0;
            if (wisUseable) score = wisdom * 0.05;
            if (intUseable && intelligence*0.05 > score) score = intelligence * 0.05;
            return score;
        }

        public double getResistsScore()
        {
            // Each of the five resists weighs 0.05, so 10 in every resist adds 2.5.
            double score = 0;
            score += fr * 0.05;
            score += cr * 0.05;
            score += mr * 0.05;
            score += pr * 0.05;
            score += dr * 0.05;
            return score;
        }

        public double getMeleeScore()
        {
            double score = 0;
            if (meleeUseable)
            {
                score += getHpScore();
                score += getStaScore();
                score += getAcScore();
                score += getResistsScore();
                score += getAtkScore();
                score += haste * 0.1;
                score += hpregen * 0.2;                
            }
            return score;

        }

        public double getCasterScore()
        {
            double score = 0;
            // Caster drops attack and haste but adds mana, int/wis, mana regen, mana reduction and
            // skill mods.
            if (casterUseable)
            {
                score += getHpScore();
                score += getStaScore();
                score += getAcScore();
                score += getResistsScore();
                score += hpregen * 0.2;
                score += getManaScore();
                score += getIntWisScore();
                score += getFtScore();
                score += manareduction / 2;
                score += skillmod * 0.1;
            }
            return score;
        }

        public double getHybridScore()
        {
            double score = 0;
            // Hybrid counts every term of both the melee and the caster sums.
            if (hybridUseable)
            {
                score += getHpScore();
                score += getStaScore();
                score += getAcScore();
                score += getResistsScore();
                score += getAtkScore();
                score += haste * 0.1;
                score += hpregen * 0.2;
                score += getManaScore();
                score += getIntWisScore();
                score += getFtScore();
                score += manareduction / 2;
                score += skillmod * 0.1;
            }
            return score;
        }
    }
}
