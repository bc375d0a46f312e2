/*
 * Plays whole games through the menu, the tile images and the game timer, and checks the labels,
 * the bar width, the timer interval and the high score kept in hs.dat. Each step runs on the
 * message loop's thread, so the timer's own ticks cannot fall inside a step; there only the ticks
 * raised by Ticks count, which keeps the bar widths exact. The bar starts 10 wide and grows 2 a
 * tick, so after n ticks it is 10 + 2n.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Dbasic;
using Xunit;
using Timer = System.Windows.Forms.Timer;
namespace SmsBomber.Tests {
    public class GameTests {
        static MenuItem Menu1(b4p game) {
            return GameRun.Control<MenuItem>(game, "__main_menu1");
        }
        static Timer Timer1(b4p game) {
            return GameRun.Control<Timer>(game, "__main_timer1");
        }
        [Fact]
        public void StartBeginsANewGame() {
            GameRun.Play(game => {
                Menu1(game).PerformClick();
                Assert.Equal("pause", Menu1(game).Text);
                Assert.True(Timer1(game).Enabled);
                Assert.Equal(200, Timer1(game).Interval);
                Assert.Equal("Level: 0", GameRun.Text(game, "__main_label1"));
                Assert.Equal("Lives: 3", GameRun.Text(game, "__main_label2"));
                Assert.Equal("Score: 0", GameRun.Text(game, "__main_label3"));
                Assert.Equal(10, GameRun.BarWidth(game));
                GameRun.LitTile(game);
                return true;
            });
        }
        [Fact]
        public void PauseStopsTheGameAndContinueGoesOn() {
            GameRun.Play(game => {
                Menu1(game).PerformClick();
                Menu1(game).PerformClick();
                Assert.Equal("continue", Menu1(game).Text);
                // While paused, a click on the lit tile and a raised tick change nothing. Ticks
                // calls OnTick even on a disabled timer, yet the bar stays 10, and the first tick
                // after continue scores 0.
                Assert.False(Timer1(game).Enabled);
                GameRun.Click(game, GameRun.LitTile(game));
                GameRun.Ticks(game, 1);
                Assert.Equal(10, GameRun.BarWidth(game));
                Menu1(game).PerformClick();
                Assert.Equal("pause", Menu1(game).Text);
                Assert.True(Timer1(game).Enabled);
                GameRun.Ticks(game, 1);
                Assert.Equal("Score: 0", GameRun.Text(game, "__main_label3"));
                Assert.Equal(12, GameRun.BarWidth(game));
                return true;
            });
        }
        [Fact]
        public void EachTickGrowsTheBarAndTheTwentiethBeeps() {
            // Without beep.wav the beep is an error, shown on the tick that plays it; ShowError
            // stops the timer and, answered "Yes", starts it again.
            string beep = Path.Combine(GameRun.Dir, "beep.wav");
            // Moved away so that playing the beep is an error that opens a message box; the
            // finally puts it back for the other tests.
            File.Move(beep, beep + ".away");
            try {
                int ticks = 0;
                int messagesAt19 = -1;
                GameRun.Play(game => {
                    Menu1(game).PerformClick();
                    // Counts the timer's real ticks and, on the 19th, notes how many message boxes
                    // have been answered so far.
                    Timer1(game).Tick += delegate {
                        if (++ticks == 19) {
                            messagesAt19 = GameRun.Messages.Count;
                        }
                    };
                    return true;
                }, game => {
                    // Returning false keeps this step waiting over many driver ticks until the
                    // timer has ticked 21 times. Pausing then freezes the bar, and 21 ticks give
                    // 10 + 42 = 52.
                    if (ticks < 21) {
                        return false;
                    }
                    Menu1(game).PerformClick();
                    Assert.Equal(10 + 2 * ticks, GameRun.BarWidth(game));
                    return true;
                });
                Assert.Equal(0, messagesAt19);
                Assert.Contains("_main_timer1_tick", Assert.Single(GameRun.Messages));
                Assert.Contains("beep.wav", GameRun.Messages[0]);
            } finally {
                File.Move(beep + ".away", beep);
            }
        }
        [Fact]
        public void ClickOnTheLitTileScoresOnTheNextTick() {
            GameRun.Play(game => {
                Menu1(game).PerformClick();
                int lit = GameRun.LitTile(game);
                // Clicking tile 3 when 2 is lit, and 2 otherwise, makes sure the click misses.
                GameRun.Click(game, lit == 2 ? 3 : 2);
                GameRun.Ticks(game, 4);
                Assert.Equal("Score: 0", GameRun.Text(game, "__main_label3"));
                Assert.Equal(lit, GameRun.LitTile(game));
                GameRun.Click(game, lit);
                GameRun.Ticks(game, 1);
                // The bar was 20 wide on the scoring tick: (240 - 20) / 12 rounds to 18.
                Assert.Equal("Score: 18", GameRun.Text(game, "__main_label3"));
                Assert.Equal(10, GameRun.BarWidth(game));
                // The tile that was hit goes back to the green image, and another tile is lit.
                Assert.Contains(lit, GameRun.Tiles(game, "g_b.jpg"));
                Assert.NotEqual(lit, GameRun.LitTile(game));
                return true;
            });
        }
        [Fact]
        public void EveryTenthHitRaisesTheLevelAndHalvesTheInterval() {
            GameRun.Play(game => {
                Menu1(game).PerformClick();
                for (int hit = 1; hit <= 11; hit++) {
                    GameRun.Click(game, GameRun.LitTile(game));
                    GameRun.Ticks(game, 1);
                    Assert.Equal(hit < 10 ? "Level: 0" : "Level: 1", GameRun.Text(game, "__main_label1"));
                }
                Assert.Equal(100, Timer1(game).Interval);
                // Each hit came with the bar 12 wide: 19 points a hit, doubled at level 1.
                Assert.Equal("Score: " + (10 * 19 + 2 * 19), GameRun.Text(game, "__main_label3"));
                return true;
            });
        }
        [Fact]
        public void BarPastTheEndCostsALife() {
            GameRun.Play(game => {
                Menu1(game).PerformClick();
                int lit = GameRun.LitTile(game);
                // After 115 ticks the bar is 10 + 230 = 240, the form's client width, and no life
                // is lost. The 116th tick makes it 242, which costs a life, resets the bar and
                // lights another tile.
                GameRun.Ticks(game, 115);
                Assert.Equal("Lives: 3", GameRun.Text(game, "__main_label2"));
                GameRun.Ticks(game, 1);
                Assert.Equal("Lives: 2", GameRun.Text(game, "__main_label2"));
                Assert.NotEqual(lit, GameRun.LitTile(game));
                Assert.Equal(10, GameRun.BarWidth(game));
                return true;
            });
        }
        /// <summary>
        /// Shared by both high-score tests. The first tick scores one hit at bar width 12, worth 19
        /// points, and resets the bar to 10. Each later miss then takes 116 ticks, so three misses
        /// take the lives from 3 to 0.
        /// </summary>
        static Func<b4p, bool> OneHitThenThreeMisses = game => {
            Menu1(game).PerformClick();
            GameRun.Click(game, GameRun.LitTile(game));
            GameRun.Ticks(game, 1 + 3 * 116);
            Assert.Equal("Lives: 0", GameRun.Text(game, "__main_label2"));
            Assert.Equal("start", Menu1(game).Text);
            Assert.False(Timer1(game).Enabled);
            Assert.Single(GameRun.Tiles(game, "b_b.jpg"));
            return true;
        };
        [Fact]
        public void GameOverWithANewHighScoreKeepsIt() {
            // With no hs.dat the old high score reads as 0, and the game-over box reports 19
            // against it.
            File.Delete(GameRun.HsDat);
            GameRun.Play(OneHitThenThreeMisses);
            Assert.Equal(new[] { "New Highest Score: 19 Old: 0" }, GameRun.Messages);
            // The score is kept as record 1 of the random file, an 8-byte double at offset 0. The
            // second Play is a new run, which reads it back for the highscores menu.
            Assert.Equal(19, BitConverter.ToDouble(File.ReadAllBytes(GameRun.HsDat), 0));
            GameRun.Play(game => {
                GameRun.Control<MenuItem>(game, "__main_menu2").PerformClick();
                return true;
            });
            Assert.Equal(new[] { "Highest Score ever: 19" }, GameRun.Messages);
        }
        [Fact]
        public void GameOverBelowTheHighScoreLeavesIt() {
            // A stored 1000.5 is above 19, so the game opens no box at game over. The only message
            // is the highscores one, and the file's bytes stay the same.
            File.WriteAllBytes(GameRun.HsDat, BitConverter.GetBytes(1000.5));
            GameRun.Play(OneHitThenThreeMisses, game => {
                GameRun.Control<MenuItem>(game, "__main_menu2").PerformClick();
                return true;
            });
            Assert.Equal(new[] { "Highest Score ever: 1000.5" }, GameRun.Messages);
            Assert.Equal(BitConverter.GetBytes(1000.5), File.ReadAllBytes(GameRun.HsDat));
        }
    }
}
