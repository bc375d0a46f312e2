using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dbasic;
using Dbasic.EnhancedControls;
using Xunit;
using Timer = System.Windows.Forms.Timer;
namespace SmsBomber.Tests {
    /// <summary>
    /// Starts the program as Main does and drives it from inside its message loop.
    /// </summary>
    public static class GameRun {
        public static string Dir = Path.GetDirectoryName(typeof(b4p).Assembly.Location);
        public static string HsDat = Path.Combine(Dir, "hs.dat");
        /// <summary>
        /// The texts of the message boxes that opened during the last Play; each was given Answer.
        /// </summary>
        public static List<string> Messages = new List<string>();
        public static DialogResult Answer = DialogResult.Yes;
        /// <summary>
        /// Mono's sound player spins a core for each sound where there is no sound card; ALSA's
        /// null device takes the sounds instead.
        /// </summary>
        static GameRun() {
            string config = Path.Combine(Path.GetTempPath(), "null-sound.conf");
            File.WriteAllText(config, "pcm.!default {\n    type null\n}\n");
            Environment.SetEnvironmentVariable("ALSA_CONFIG_PATH", config);
        }
        /// <summary>
        /// On every tick of a 10 ms timer the first step left runs, until it returns true; then the
        /// main form is closed. A step that throws closes it too, and Play throws that again. A
        /// second timer answers each message box, even one that a step opened: Mono does not tick
        /// a timer again while its last tick runs. No step runs while a message box is open.
        /// </summary>
        public static void Play(params Func<b4p, bool>[] steps) {
            int next = 0;
            Exception failure = null;
            Messages.Clear();
            Form answered = null;
            Timer answerer = new Timer();
            answerer.Interval = 10;
            answerer.Tick += delegate {
                foreach (Form open in Application.OpenForms) {
                    if (!(open is CEnhancedForm)) {
                        Messages.Add((string)open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(open));
                        open.DialogResult = Answer;
                        answered = open;
                        return;
                    }
                }
            };
            Timer driver = new Timer();
            driver.Interval = 10;
            driver.Tick += delegate {
                b4p game = Last();
                if (Application.OpenForms.Count > 1 || (answered != null && answered.Modal) || game.mainForm == null || game.mainForm.IsDisposed) {
                    return;
                }
                try {
                    if (next < steps.Length && steps[next](game)) {
                        next++;
                    }
                } catch (Exception ex) {
                    failure = ex;
                    next = steps.Length;
                }
                if (next == steps.Length) {
                    driver.Stop();
                    game.mainForm.Close();
                }
            };
            answerer.Start();
            driver.Start();
            new b4p(new string[0]);
            answerer.Dispose();
            driver.Dispose();
            if (failure != null) {
                throw new Exception("step " + next + " failed", failure);
            }
        }
        /// <summary>
        /// The b4p that the program set on this thread last.
        /// </summary>
        public static b4p Last() {
            return (b4p)Thread.GetData(Thread.GetNamedDataSlot("b4p"));
        }
        public static T Control<T>(b4p game, string name) {
            return (T)game.htControls[name];
        }
        public static string Text(b4p game, string name) {
            return Control<Control>(game, name).Text;
        }
        /// <summary>
        /// Raises a control's event as the control itself does, through its On method.
        /// </summary>
        public static void Raise(object control, string method) {
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }
        public static void Click(b4p game, int tile) {
            Raise(Control<PictureBox>(game, "__main_image" + tile), "OnClick");
        }
        public static void Ticks(b4p game, int count) {
            for (int i = 0; i < count; i++) {
                Raise(Control<Timer>(game, "__main_timer1"), "OnTick");
            }
        }
        public static int BarWidth(b4p game) {
            return Control<PictureBox>(game, "__main_image11").Width;
        }
        /// <summary>
        /// The tiles, image2 to image10, that show that image file.
        /// </summary>
        public static List<int> Tiles(b4p game, string fileName) {
            List<int> tiles = new List<int>();
            for (int i = 2; i <= 10; i++) {
                if (Middle((Bitmap)Control<PictureBox>(game, "__main_image" + i).Image) == Middle(fileName)) {
                    tiles.Add(i);
                }
            }
            return tiles;
        }
        public static int LitTile(b4p game) {
            return Assert.Single(Tiles(game, "r_b.jpg"));
        }
        /// <summary>
        /// The colour on the screen at the middle of a control.
        /// </summary>
        public static Color Shown(Control control) {
            Bitmap shot = new Bitmap(1, 1);
            Graphics.FromImage(shot).CopyFromScreen(control.PointToScreen(new Point(control.Width / 2, control.Height / 2)), Point.Empty, shot.Size);
            return shot.GetPixel(0, 0);
        }
        public static Color Middle(Bitmap image) {
            return image.GetPixel(image.Width / 2, image.Height / 2);
        }
        public static Color Middle(string fileName) {
            return Middle(new Bitmap(Path.Combine(Dir, fileName)));
        }
    }
}
