/*
 * Checks the window that a fresh start shows before any game begins, and that starting creates
 * hs.dat when it is missing.
 */
using System.IO;
using System.Windows.Forms;
using Dbasic;
using Dbasic.EnhancedControls;
using Xunit;
namespace SmsBomber.Tests {
    public class StartTests {
        [Fact]
        public void StartShowsTheGameAndCreatesHsDat() {
            File.Delete(GameRun.HsDat);
            // The window is on the screen a few ticks after the loop starts.
            int waited = 0;
            // The first step returns false until its 31st call, so the checks wait for at least 31
            // driver ticks of 10 ms.
            GameRun.Play(game => ++waited > 30, game => {
                CEnhancedForm form = game.mainForm;
                Assert.Same(form, game.shownForm);
                Assert.True(form.Visible);
                Assert.Equal("gamesite.example SmsBomber", form.Text);
                Assert.Equal(new[] { "start", "highscores" }, new[] { form.Menu.MenuItems[0].Text, form.Menu.MenuItems[1].Text });
                // Before start the labels read Level: 1 and Scores: 0; once a game starts they
                // read Level: 0 and Score: 0.
                Assert.Equal("Level: 1", GameRun.Control<Label>(game, "__main_label1").Text);
                Assert.Equal("Lives: 3", GameRun.Control<Label>(game, "__main_label2").Text);
                Assert.Equal("Scores: 0", GameRun.Control<Label>(game, "__main_label3").Text);
                // Shown reads the screen, so the form is painted first. Each tile should then show
                // the middle colour of g_b.jpg.
                form.Refresh();
                for (int i = 2; i <= 10; i++) {
                    Assert.Equal(GameRun.Middle("g_b.jpg"), GameRun.Shown(GameRun.Control<PictureBox>(game, "__main_image" + i)));
                }
                PictureBox bar = GameRun.Control<PictureBox>(game, "__main_image11");
                Assert.NotNull(bar.Image);
                Assert.True(form.ClientRectangle.Contains(bar.Bounds));
                // A single open form means that no error box came up during the start.
                Assert.Single(Application.OpenForms);
                return true;
            });
            Assert.True(File.Exists(GameRun.HsDat));
        }
    }
}
