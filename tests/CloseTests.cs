/*
 * Checks what ending a run leaves behind, both after a normal start and after a start that fails
 * because hs.dat cannot be opened, with the error answered either way.
 */
using System.IO;
using System.Windows.Forms;
using Dbasic;
using Xunit;
using Timer = System.Windows.Forms.Timer;
namespace SmsBomber.Tests {
    public class CloseTests {
        [Fact]
        public void ClosingTheWindowClosesTheProgram() {
            Timer timer = null;
            CStreamRandom stream = null;
            GameRun.Play(game => {
                GameRun.Control<MenuItem>(game, "__main_menu1").PerformClick();
                timer = GameRun.Control<Timer>(game, "__main_timer1");
                // Registering a stream in htStreams lets the asserts below see whether closing the
                // program closes the streams it holds and drops them.
                stream = new CStreamRandom(GameRun.HsDat, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                game.htStreams.Add("_main_c1", stream);
                return true;
            });
            // These run after Play has returned, which happens once its last step has made it
            // close the main form.
            Assert.False(timer.Enabled);
            Assert.False(stream.CanRead);
            Assert.Empty(GameRun.Last().htStreams);
            Assert.Empty(GameRun.Last().htControls);
            Assert.True(GameRun.Last().mainForm.IsDisposed);
        }
        /// <summary>
        /// A folder in the place of hs.dat makes the start fail.
        /// </summary>
        static void WithHsDatFolder(DialogResult answer, params System.Func<b4p, bool>[] steps) {
            // With a folder at that path, hs.dat cannot be opened as a file. Answer goes back to
            // Yes and the folder is removed even if Play throws, so later tests start normally.
            File.Delete(GameRun.HsDat);
            Directory.CreateDirectory(GameRun.HsDat);
            GameRun.Answer = answer;
            try {
                GameRun.Play(steps);
            } finally {
                GameRun.Answer = DialogResult.Yes;
                Directory.Delete(GameRun.HsDat);
            }
            Assert.Contains("An error occurred on sub _main_app_start", Assert.Single(GameRun.Messages));
        }
        [Fact]
        public void ErrorAnsweredYesLeavesTheGamePlayable() {
            WithHsDatFolder(DialogResult.Yes, game => {
                GameRun.Control<MenuItem>(game, "__main_menu1").PerformClick();
                Assert.True(GameRun.Control<Timer>(game, "__main_timer1").Enabled);
                GameRun.LitTile(game);
                return true;
            });
        }
        [Fact]
        public void ErrorAnsweredNoEndsTheRun() {
            bool stepRan = false;
            WithHsDatFolder(DialogResult.No, game => stepRan = true);
            // The driver skips its ticks while the box is modal or the main form is gone, so a
            // flag still false shows that the answer No ended the run before any step.
            Assert.False(stepRan);
            Assert.True(GameRun.Last().mainForm.IsDisposed);
            Assert.Empty(GameRun.Last().htControls);
        }
    }
}
