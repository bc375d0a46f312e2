using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Dbasic;
namespace SmsBomber.Tests {
    /// <summary>
    /// Starts the program as Main does and drives it from inside its message loop.
    /// </summary>
    public static class GameRun {
        public static string Dir = Path.GetDirectoryName(typeof(b4p).Assembly.Location);
        /// <summary>
        /// On every tick of a 10 ms timer the first step left runs, until it returns true; then the
        /// main form is closed. A step that throws closes it too, and Play throws that again.
        /// </summary>
        public static void Play(params Func<b4p, bool>[] steps) {
            int next = 0;
            Exception failure = null;
            System.Windows.Forms.Timer driver = new System.Windows.Forms.Timer();
            driver.Interval = 10;
            driver.Tick += delegate {
                b4p game = (b4p)Thread.GetData(Thread.GetNamedDataSlot("b4p"));
                try {
                    if (next < steps.Length && steps[next](game)) {
                        next++;
                    }
                } catch (Exception ex) {
                    failure = ex;
                    next = steps.Length;
                }
                if (next == steps.Length && game.mainForm != null && !game.mainForm.IsDisposed) {
                    driver.Stop();
                    game.mainForm.Close();
                }
            };
            driver.Start();
            new b4p(new string[0]);
            driver.Dispose();
            if (failure != null) {
                throw new Exception("step " + next + " failed", failure);
            }
        }
        public static T Control<T>(b4p game, string name) {
            return (T)game.htControls[name];
        }
        /// <summary>
        /// The colour on the screen at the middle of a control, and at the middle of an image file
        /// beside the program.
        /// </summary>
        public static Color Shown(Control control) {
            Bitmap shot = new Bitmap(1, 1);
            Graphics.FromImage(shot).CopyFromScreen(control.PointToScreen(new Point(control.Width / 2, control.Height / 2)), Point.Empty, shot.Size);
            return shot.GetPixel(0, 0);
        }
        public static Color Middle(string fileName) {
            Bitmap image = new Bitmap(Path.Combine(Dir, fileName));
            return image.GetPixel(image.Width / 2, image.Height / 2);
        }
    }
}
