/*
 * Each test drives the built program through Play with typed clicks, keys, shots and waits, then
 * checks the text block printed after each command. Blocks from Run start at the first command.
 * InLevel first enters level 1 and makes block 0 the level's opening screen, so block k follows
 * the k-th given command.
 */
using System.Linq;
using Xunit;

/// <summary>One test a job, through the program as a user runs it.</summary>
public class JobTests
{
        [Fact]
        public void MenuSoundButtonTogglesTheMusicAndPlayOpensTheLevelScreen()
        {
                string[] b = Play.Run("click 40 40", "click 40 40", "click 320 320");
                Assert.Contains("Menu: sound muted", b[0]);
                Assert.Contains("music_off", b[0]);
                Assert.DoesNotContain("music_on", b[0]);
                Assert.Contains("Menu: sound unmuted", b[1]);
                Assert.Contains("music_on", b[1]);
                Assert.Contains("level screen", b[2]);
        }

        [Fact]
        public void QuitDialogOpensWithEClosesWithEOrNoAndYesQuits()
        {
                // Block 5 follows the quitting click at 250 300. The trailing wait 1 prints no
                // block, so seven commands give six blocks.
                string[] b = Play.Run("key E", "key E", "key E", "click 500 300", "key E", "click 250 300", "wait 1");
                Assert.Contains("dialog_frame", b[0]);
                Assert.DoesNotContain("dialog_frame", b[1]);
                Assert.Contains("dialog_frame", b[2]);
                Assert.DoesNotContain("dialog_frame", b[3]);
                Assert.Contains("menu_Play_N", b[3]);
                Assert.Contains("quit", b[5]);
                Assert.Equal(6, b.Length);
        }

        [Fact]
        public void HelpButtonOpensTheHelpScreenAndBackOrAClosesIt()
        {
                // Clicking 470 320 shows the full-screen Help texture. Either 600 20 or key A must
                // remove it.
                string[] b = Play.Run("click 470 320", "click 600 20", "click 470 320", "key A");
                Assert.Contains("DrawTexture (0, 0, 800, 480) Help", b[0]);
                Assert.DoesNotContain("DrawTexture (0, 0, 800, 480) Help", b[1]);
                Assert.Contains("menu_Play_N", b[1]);
                Assert.Contains("DrawTexture (0, 0, 800, 480) Help", b[2]);
                Assert.DoesNotContain("DrawTexture (0, 0, 800, 480) Help", b[3]);
        }

        [Fact]
        public void LevelScreenLoadsLevelOneKeepsLockedLevelsAndGoesBack()
        {
                // The click at 385 195 lands inside level 2's lock button, so nothing loads. The
                // click at 600 380 returns to the menu before 220 190 picks level 1.
                string[] b = Play.Run("click 320 320", "click 385 195", "click 600 380", "click 320 320", "click 220 190");
                Assert.Contains("Button (370, 169, 28, 38) lock", b[0]);
                Assert.DoesNotContain("loaded", b[1]);
                Assert.Contains("menu_Play_N", b[2]);
                Assert.DoesNotContain("level screen", b[2]);
                Assert.Contains("busy indicator Large", b[4]);
                Assert.Contains("scene 2 Level 1 loaded", b[4]);
        }

        [Fact]
        public void HudShowsHealthCountdownAndKills()
        {
                // The waits total 4.4 seconds, so the clock runs from 2:39 in block 0 to 2:35 in
                // block 8.
                string[] b = Play.InLevel("shoot", "wait 1", "shoot", "wait 1", "shoot", "wait 1.2", "shoot", "wait 1.2");
                Assert.Contains("DrawTexture (10, 4, 280, 39) h01", b[0]);
                Assert.Contains("Time : 2:39", b[0]);
                Assert.Contains("Target : 0/5", b[0]);
                Assert.Contains("Time : 2:35", b[8]);
                // Four hits give two kills, since each zombie needs two hits.
                Assert.Contains("Target : 2/5", b[8]);
        }

        [Fact]
        public void FiveKillsEndTheLevelAndUnlockTheNextAndTheMenuButtonLoadsTheMenu()
        {
                // Ten shots, each followed by 1.2 seconds, give five kills. Block 20 follows the
                // last of these 20 commands.
                string[] kills = Enumerable.Range(0, 10).SelectMany(i => new[] { "shoot", "wait 1.2" }).ToArray();
                string[] b = Play.InLevel(kills.Concat(new[] { "wait 1", "click 350 270", "click 320 320", "click 385 195" }).ToArray());
                Assert.Contains("failed-frame", b[20]);
                // An unmoved Mover over the extra second shows the level froze when it ended.
                Assert.Equal(Play.Where(b[20], "Mover"), Play.Where(b[21], "Mover"));
                Assert.Contains("scene 0 Menu loaded", b[22]);
                Assert.DoesNotContain("Button (370, 169, 28, 38) lock", b[23]);
                Assert.Contains("scene 3 Level 2 loaded", b[24]);
        }

        [Fact]
        public void ZombieWakesAtTheBulletReelsFromTheFirstHitAndDiesAtTheSecond()
        {
                // The second shot is in block 4. The waits after it reach 4.2 seconds by block 6
                // and 4.6 by block 7.
                string[] b = Play.InLevel("shoot", "wait 0.6", "wait 0.3", "shoot", "wait 1", "wait 3.2", "wait 0.4");
                Assert.Contains("Zombie 1: animation getHit", b[2]);
                // Only the shot zombie moves: Zombie 1 closes in by over a unit in 0.3 seconds,
                // while Zombie 2 keeps its start.
                Assert.True(Play.Distance(b[3], "Zombie 1") < Play.Distance(b[2], "Zombie 1") - 1);
                Assert.Contains("Zombie 2 (-10.0, 0.0, 50.0)", b[3]);
                Assert.Contains("Zombie 1: animation death", b[5]);
                Assert.Contains("Target : 1/5", b[5]);
                Assert.NotNull(Play.Where(b[6], "Zombie 1"));
                Assert.Null(Play.Where(b[7], "Zombie 1"));
        }

        [Fact]
        public void MoverPatrolsBetweenItsTwoPoints()
        {
                float[] x = Play.InLevel(Play.Waits(90)).Select(s => Play.Where(s, "Mover")[0]).ToArray();
                int a = System.Array.FindIndex(x, v => v <= -16);
                // Each search starts where the last one matched, forcing the order left end, right
                // end, left again.
                int b = System.Array.FindIndex(x, a, v => v >= 16);
                int back = System.Array.FindIndex(x, b, v => v <= -16);
                Assert.True(a >= 0 && b > a && back > b);
        }
}
