/*
 * These tests check the timings, ranges and branches behind the jobs by scanning many short waits
 * for the first block where something appears. Block indexes turn into tenths of a second, so the
 * ranges allow a block or so of slack.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests
{
        [Fact]
        public void ZombiePosesAtThirtyUnitsAndClawsFiveHealthEveryFifthOfASecondWithinSix()
        {
                // One shot wakes Zombie 1, and 150 waits of 0.1 give 15 seconds for it to arrive,
                // claw and kill.
                string[] b = Play.InLevel(new[] { "shoot" }.Concat(Play.Waits(150)).ToArray());
                int pose = Array.FindIndex(b, s => s.Contains("Zombie 1: animation clawsAttackCombo"));
                int blood = Array.FindIndex(b, s => s.Contains("blood"));
                int dead = Array.FindIndex(b, s => s.Contains("failed-frame"));
                // Positions print to a tenth, so the bounds allow for that rounding.
                Assert.InRange(Play.Distance(b[pose], "Zombie 1"), 27, 30.1);
                Assert.InRange(Play.Distance(b[blood - 1], "Zombie 1"), 5, 8);
                Assert.True(Play.Distance(b[blood], "Zombie 1") < 6.1);
                Assert.All(b.Take(blood), s => Assert.Contains("h01", s));
                // The 46 to 56 blocks mean death comes 4.6 to 5.6 seconds after the first claw.
                Assert.InRange(dead - blood, 46, 56);
                // The regex picks the health image at a line's end, and empty matches are dropped.
                // Distinct keeps first-seen order, so the check below also proves h01 to h12
                // appear in sequence.
                string[] images = b.Take(dead + 1).Select(s => Regex.Match(s, @" (h\d\d)\n").Groups[1].Value).Where(h => h != "").Distinct().ToArray();
                Assert.Equal(Enumerable.Range(1, 12).Select(i => "h" + i.ToString("00")), images);
                foreach (string h in images.Skip(1).Take(10))
                        Assert.InRange(b.Count(s => s.Contains(" " + h + "\n")), 3, 5);
                Assert.InRange(b.Skip(blood).Count(s => s.Contains("Player: sound played")), 4, 6);
                // The Mover stays put for a second after death, so the level froze.
                Assert.Equal(Play.Where(b[dead], "Mover"), Play.Where(b[dead + 10], "Mover"));
        }

        [Fact]
        public void ClawSoundStaysOffWhenTheMenuSoundIsOff()
        {
                // Block 0 mutes the menu sound, so the 15-second wait in block 4 ends the level
                // without a claw sound.
                string[] b = Play.Run("click 40 40", "click 320 320", "click 220 190", "shoot", "wait 15");
                Assert.Contains("failed-frame", b[4]);
                Assert.DoesNotContain("Player: sound played", b[4]);
        }

        [Fact]
        public void TimeOverFreezesTheLevelAndRestartGivesAFreshOne()
        {
                // The 160-second wait outlasts the clock. The click at 400 170 on the end frame
                // restarts level 1.
                string[] b = Play.InLevel("wait 160", "wait 1", "click 400 170", "wait 0.1");
                Assert.Contains("failed-frame", b[1]);
                Assert.DoesNotContain("Time :", b[1]);
                Assert.Equal(Play.Where(b[1], "Mover"), Play.Where(b[2], "Mover"));
                Assert.Contains("scene 2 Level 1 loaded", b[3]);
                Assert.Contains("Time : 2:39", b[4]);
                Assert.Contains("Target : 0/5", b[4]);
                Assert.DoesNotContain("failed-frame", b[4]);
        }

        [Fact]
        public void HitsPastTheSecondScoreNothing()
        {
                string[] b = Play.InLevel("shoot", "shoot", "shoot", "wait 1");
                // All three bullets print, yet the score stays at 1, so the third hit does not
                // count.
                Assert.Equal(3, Regex.Matches(b[4], "print: bullet").Count);
                Assert.Contains("Target : 1/5", b[4]);
        }
}
