/*
 * Runs a small tap-the-target game in one Windows Forms window. A 3x3 grid of images marks one
 * target, and a bar grows on each timer tick; tapping the target before the bar passes 240 pixels
 * scores points, while letting it pass costs a life. The constructor builds the controls,
 * registers each handler by name, sets starting values, reads the saved high score, then enters
 * the message loop. Game state lives in string fields that are parsed with a fixed en-US culture,
 * with an empty string read as zero. Clicks only set a flag; the timer tick scores, raises the
 * level, picks the next target and calls picbomb to repaint it.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Media;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Dbasic.EnhancedControls;
using Dbasic;
using Timer = System.Windows.Forms.Timer;
namespace Dbasic {
    /// <summary>
	/// Classname b4p
	/// </summary>
    public class b4p {
        /// <summary>
        /// Handler shapes for subs taking zero to three string arguments and returning a string;
        /// initialize stores every handler here as del0 because none of them takes arguments.
        /// </summary>
        public delegate string del0();
        public delegate string del1(string a);
        public delegate string del2(string a, string b);
        public delegate string del3(string a, string b, string c);
        /// <summary>
        /// Every number is parsed from and formatted to text with this culture, so the decimal
        /// separator is the same whatever the device's regional settings are.
        /// </summary>
        public static CultureInfo cul = new CultureInfo("en-US", false);
        public static double scaleX = 1.00;
        public static double scaleY = 1.00;
        public const double fixX = 1.00;
        public const double fixY = 1.00;
        public Color transColor = Color.Violet;
        public SolidBrush foreBrush = new SolidBrush(Color.Violet);
        public CEnhancedForm mainForm;
        public CEnhancedForm shownForm;
        public CEnhancedObject CEnhancedObject;
        /// <summary>
        /// Comparers exposed to other code; nothing in this class reads them.
        /// </summary>
        public CaseInsensitiveComparer caseNotCompare;
        public Comparer caseCompare;
        public CCompareNumbers numbersCompare;
        /// <summary>
        /// Maps each sub's name to its delegate; filled once by initialize, which would throw on a
        /// second run because Hashtable.Add rejects duplicate keys.
        /// </summary>
        public Hashtable htSubs = new Hashtable();
        /// <summary>
        /// Set once the user chooses to stop after an error or the program closes; ShowError then
        /// returns true at once without asking again.
        /// </summary>
        public bool quitFlag = false;
        public static bool autoScale = false;
        /// <summary>
        /// Every control built in initialize, keyed by its name; ShowError walks it to pause
        /// timers, and CloseProgram walks it to close and dispose everything.
        /// </summary>
        public CHtControls htControls = new CHtControls();
        /// <summary>
        /// One generator for the whole run, so the targets picked in menu1_click and the timer tick
        /// keep coming from the same sequence.
        /// </summary>
        Random rnd = new Random();
        public ASCIIEncoding ae = new ASCIIEncoding();
        public string sender = "";
        /// <summary>
        /// Open file streams keyed by a handle name such as "_main_c1"; each save or load adds the
        /// stream, uses it, then closes and removes it, so the key is free for the next Add.
        /// </summary>
        public Hashtable htStreams = new Hashtable();
        /// <summary>
        /// Helper that supplies the sound playback, bitmap loading and positioned double read and
        /// write used below.
        /// </summary>
        Other Other;
        object[] localVars;
        public string dateFormat;
        public string timeFormat;
        /// <summary>
        /// Directory of the running assembly; sound files and hs.dat are resolved against it.
        /// </summary>
        public string b4pdir;
        public static string cPPC;
        public Thread tdRunning;
        /// <summary>
        /// Holder for the last exception; nothing in this class assigns it.
        /// </summary>
        public System.Exception lastError;
        #region Variables[]
        /// <summary>
        /// Command-line arguments, kept as given to the constructor.
        /// </summary>
        private string[] var__main_args;
        /// <summary>
        /// Number 1 to 9 of the current target; picbomb maps 1 to image2 through 9 to image10.
        /// </summary>
        private string var__main_bomb = "";
        /// <summary>
        /// Selects the bitmap picbomb paints on the target: "1" is used to reset the old target,
        /// "2" for a newly picked one, "3" when the bar overflows.
        /// </summary>
        private string var__main_status = "";
        /// <summary>
        /// "true" when the current target has been tapped (or burned out with lives left) and the
        /// next tick should score it and pick a new one.
        /// </summary>
        private string var__main_defed = "";
        private string var__main_lives = "";
        private string var__main_score = "";
        /// <summary>
        /// Pixels the bar grows per tick; starts at 2 and rises by one per level only after the
        /// tick interval can no longer be halved.
        /// </summary>
        private string var__main_add = "";
        /// <summary>
        /// Timer interval in milliseconds, kept as text because it is halved per level and can hold
        /// fractions such as "12.5"; the timer gets its truncated integer value.
        /// </summary>
        private string var__main_tim = "";
        /// <summary>
        /// Targets cleared in the current level; at 10 it goes back to 0 and the level goes up.
        /// </summary>
        private string var__main_count = "";
        private string var__main_level = "";
        /// <summary>
        /// Best score, loaded from hs.dat at start and written back when a finished game beats it.
        /// </summary>
        private string var__main_hs = "";
        /// <summary>
        /// Tick counter for the warning sound, which plays on every 20th tick and then restarts
        /// from 0.
        /// </summary>
        private string var__main_beeps = "";
        #endregion
        #region Controls[]
        /// <summary>
        /// The only window; the bar, labels, grid images and background image are placed on it, and
        /// both menus attach to it.
        /// </summary>
        private CEnhancedForm __main_form1;
        /// <summary>
        /// Bar whose width grows by var__main_add each tick; passing 240 pixels makes the current
        /// target burn out.
        /// </summary>
        private CEnhancedImage __main_image11;
        /// <summary>
        /// Label3 shows the score, label2 the lives and label1 the level.
        /// </summary>
        private CEnhancedLabel __main_label3;
        private CEnhancedLabel __main_label2;
        private CEnhancedLabel __main_label1;
        /// <summary>
        /// Image2 to image10 form the 3x3 target grid; each has its own click handler for one
        /// target number.
        /// </summary>
        private CEnhancedImage __main_image10;
        private CEnhancedImage __main_image9;
        private CEnhancedImage __main_image8;
        private CEnhancedImage __main_image7;
        private CEnhancedImage __main_image6;
        private CEnhancedImage __main_image5;
        private CEnhancedImage __main_image4;
        private CEnhancedImage __main_image3;
        private CEnhancedImage __main_image2;
        /// <summary>
        /// Drives the game; it is disabled until a game starts and is disabled again on pause or
        /// game over.
        /// </summary>
        private CEnhancedTimer __main_timer1;
        /// <summary>
        /// Background image that fills the 240 by 400 window.
        /// </summary>
        private CEnhancedImage __main_image1;
        /// <summary>
        /// Its text is the game state: "start" when no game runs, "pause" while a game runs,
        /// "continue" while paused.
        /// </summary>
        private CEnhancedMenu __main_menu1;
        private CEnhancedMenu __main_menu2;
        #endregion
        /// <summary>
        /// Entry point; all the work, including the message loop, happens inside the constructor.
        /// </summary>
        static void Main(string[] args) {
            new b4p(args);
        }
        /// <summary>
        /// Builds the game and runs it. The order matters: initialize creates the controls and
        /// registers the handlers, _globals sets the starting values, and app_start needs both
        /// before it shows the form and loads the high score. Any exception during these steps ends
        /// the program with a message box.
        /// </summary>
        public b4p(string[] args) {
            try {
                this.CEnhancedObject = new CEnhancedObject(this);
                this.Other = new Other(this);
                dateFormat = "MM/dd/yyyy";
                timeFormat = "HH:mm";
                this.tdRunning = Thread.CurrentThread;
                // CodeBase is a file URI, so the directory name comes back with a "file:" prefix
                // that is stripped below.
                b4pdir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
                cPPC = "true";
                // For example, "file:\C:\Games" loses its five-character prefix and the leading
                // backslashes and becomes "C:\Games"; cPPC turns "false" only on that path and
                // only when the platform is not WinCE.
                if (b4pdir.StartsWith("file:" + Path.DirectorySeparatorChar)) {
                    b4pdir = b4pdir.Remove(0, 5).TrimStart('\\');
                    if (Environment.OSVersion.Platform != PlatformID.WinCE) {
                        cPPC = "false";
                    }
                }
                // Stores this instance and several flags in named slots of the starting thread, so
                // code running on that thread can fetch them by slot name.
                Thread.SetData(Thread.GetNamedDataSlot("cPPC"), bool.Parse(cPPC));
                Thread.SetData(Thread.GetNamedDataSlot("optimized"), true);
                Thread.SetData(Thread.GetNamedDataSlot("b4p"), this);
                Thread.SetData(Thread.GetNamedDataSlot("version"), 6.9);
                var__main_args = args;
                initialize();
                _globals();
                __main_app_start();
                // The message loop starts only if showing the form has set shownForm; otherwise
                // the constructor returns and the program ends.
                if (shownForm != null) {
                    Application.Run(shownForm);
                }
            } catch (Exception ex) {
                MessageBox.Show("Error loading program.\n" + ex.Message, "Basic4ppc", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }
		/// <summary>
		/// Hooks a handler by name at run time: controls that implement IEnhancedControl register
		/// it themselves, and any other object goes through CEnhancedObject.
		/// </summary>
		void AddRuntimeEvent(string name, string eventName, string subName) {
            if (htControls[name] is IEnhancedControl) {
                ((IEnhancedControl)htControls[name]).AddRunTimeEvent(eventName, subName);
            } else {
                CEnhancedObject.AddRunTimeEvent(htControls[name], name, eventName, subName);
            }
		}
		/// <summary>
		/// Equality that treats an empty string and "0" as the same in either order, so an unset
		/// value matches zero; for example ("", "0") and ("0", "") are both true, and other pairs
		/// need exact text.
		/// </summary>
		public bool CompareEqual(string lSide, string rSide) {
			if((lSide == "" && rSide == "0") || (lSide == "0" && rSide == "")) {
				return true;
			}
			return (lSide == rSide);
		}
		/// <summary>
		/// One-sided form: only an empty left side matches "0" on the right; ("", "0") is true,
		/// ("0", "") is false.
		/// </summary>
		public bool LCompareEqual(string lSide, string rSide) {
			if(lSide == "" && rSide == "0") {
				return true;
			}
			return (lSide == rSide);
		}
		/// <summary>
		/// Mirror of LCompareEqual: only "0" on the left matches an empty right side.
		/// </summary>
		public bool RCompareEqual(string lSide, string rSide) {
			if(lSide == "0" && rSide == "") {
				return true;
			}
			return (lSide == rSide);
		}
        /// <summary>
        /// Reports an exception from a sub and asks whether to go on. Enabled timers are stopped
        /// first so no tick runs behind the dialog. Answering No sets quitFlag, closes the main
        /// form and returns true. Answering Yes restarts only the timers stopped here and returns
        /// false. The handlers in this class ignore the result and return "" either way.
        /// </summary>
        public bool ShowError(Exception ex, string subName) {
            Cursor.Current = Cursors.Default;
            // After the user has chosen to quit, later errors are dropped without another dialog.
            if (quitFlag) {
                return true;
            }
            ArrayList startedTimers = new ArrayList();
            object ctrl;
            foreach (DictionaryEntry entry in htControls) {
                ctrl = entry.Value;
                if (ctrl is Timer && ((Timer)ctrl).Enabled) {
                    ((Timer)ctrl).Enabled = false;
                    startedTimers.Add(ctrl);
                }
            }
            if (MessageBox.Show("An error occurred on sub " + subName + ".\r\n\r\n" + ex.Message + "\r\nContinue?", "Basic4ppc", MessageBoxButtons.YesNo, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1) == DialogResult.No) {
                quitFlag = true;
                if (mainForm != null) {
                    mainForm.Close();
                }
                return true;
            } else {
                // Only timers that were running before the dialog are restarted; a timer that was
                // already off stays off.
                foreach (Timer ctrl2 in startedTimers) {
                    ctrl2.Enabled = true;
                }
            }
            return false;
        }
        /// <summary>
        /// Shuts everything down: it closes and forgets open streams, closes every form except the
        /// main form, stops timers, then disposes every disposable control, including the main
        /// form, and empties the control table.
        /// </summary>
        public void CloseProgram() {
            quitFlag = true;
            shownForm = null;
            if (CEnhancedObject.htShemotAzamim != null) {
                CEnhancedObject.htShemotAzamim.Clear();
            }
            foreach (DictionaryEntry entry in htStreams) {
                ((IStream)entry.Value).Close();
            }
            htStreams.Clear();
            object ctrl;
            foreach (DictionaryEntry entry2 in htControls) {
                ctrl = entry2.Value;
                if (ctrl is CEnhancedForm && (ctrl != mainForm)) {
                    ((CEnhancedForm)ctrl).Close();
                } else if (ctrl is Timer) {
                    ((Timer)ctrl).Enabled = false;
                }
                // Dispose errors are swallowed so that one failing control does not stop the
                // others from being released.
                try {
                    if (ctrl != null && ctrl is IDisposable) {
                        ((IDisposable)ctrl).Dispose();
                    }
                } catch {
                }
            }
            htControls.Clear();
            GC.Collect();
            Cursor.Current = Cursors.Default;
        }
        #region Code
        /// <summary>
        /// Sets each game variable to its starting value; the numbers are stored as text and parsed
        /// where used.
        /// </summary>
        string _globals() {
            #region Code
            var__main_bomb = "1";
            var__main_status = "1";
            var__main_defed = "false";
            var__main_lives = "3";
            var__main_score = "0";
            var__main_add = "2";
            // "200" matches the timer's initial Interval of 200 set in initialize.
            var__main_tim = "200";
            var__main_count = "0";
            var__main_level = "0";
            var__main_hs = "1000";
            var__main_beeps = "0";
            #endregion
            return "";
        }
        #endregion
        #region Program
        /// <summary>
        /// Shows the window and loads the saved high score. hs.dat in the program directory is
        /// opened, or created if missing, under the handle "_main_c1". The double at position 1
        /// becomes var__main_hs, then the stream is closed and its handle removed.
        /// </summary>
        string __main_app_start() {
            try {
                #region Code
                __main_form1.show();
                // The timer stays off until "start" is chosen.
                __main_timer1.Enabled = false;
                // Hashtable.Add throws if "_main_c1" is still registered, so each open must be
                // matched by the close-and-remove below.
                htStreams.Add("_main_c1", new CStreamRandom(Path.Combine(b4pdir, "hs.dat"), FileMode.OpenOrCreate, FileAccess.ReadWrite));
                var__main_hs = this.Other.GetDouble((FileStream)htStreams["_main_c1"], 1).ToString(cul);
                if (htStreams.Contains("_main_c1")) {
                    ((IStream)htStreams["_main_c1"]).Close();
                    htStreams.Remove("_main_c1");
                    GC.Collect();
                }
                #endregion
                return "";
            } catch (Exception ex) {
                ShowError(ex, "_main_app_start");
                return "";
            }
        }
        /// <summary>
        /// One game step per timer tick. It grows the bar, plays the warning sound on every 20th
        /// tick, and handles the bar passing 240 by costing a life or ending the game. It then
        /// scores the target if var__main_defed is set, raises the level every 10 targets, and
        /// picks a new target different from the last.
        /// </summary>
        string __main_timer1_tick() {
            string previousBomb;
            try {
                // A tick already queued when the timer was switched off still arrives here; this
                // check makes it do nothing.
                if (this.__main_timer1.Enabled) {
                    #region Code
                    // The bar's width is an int, so the added step is truncated; with add "2" the
                    // bar goes 10, 12, 14 and so on.
                    __main_image11.Width = (int)(__main_image11.Width + (var__main_add == "" ? 0d : double.Parse(var__main_add, b4p.cul)));
                    var__main_beeps = (((var__main_beeps == "" ? 0d : double.Parse(var__main_beeps, b4p.cul)) + 1)).ToString(cul);
                    if ((LCompareEqual(var__main_beeps, "20"))) {
                        this.Other.Sound(Path.Combine(b4pdir, "beep.wav"));
                        var__main_beeps = "0";
                    }
                    // A burned-out target is painted with the status-3 bitmap and costs one life.
                    if ((__main_image11.Width > 240)) {
                        var__main_status = "3";
                        __main_picbomb();
                        var__main_lives = (((var__main_lives == "" ? 0d : double.Parse(var__main_lives, b4p.cul)) - 1)).ToString(cul);
                        __main_label2.Text = ("Lives: " + var__main_lives);
                        // Game over: the timer stops and the menu returns to "start", so image
                        // clicks are ignored until a new game begins.
                        if ((LCompareEqual(var__main_lives, "0"))) {
                            var__main_defed = "false";
                            __main_timer1.Enabled = false;
                            __main_menu1.Text = "start";
                            this.Other.Sound(Path.Combine(b4pdir, "ex.wav"));
                            // The high score is replaced and saved only when strictly beaten; a
                            // tie keeps the old value. It is written as a double at position 1 of
                            // hs.dat, the same position app_start reads.
                            if (((var__main_score == "" ? 0d : double.Parse(var__main_score, b4p.cul)) > (var__main_hs == "" ? 0d : double.Parse(var__main_hs, b4p.cul)))) {
                                MessageBox.Show("New Highest Score: " + var__main_score + " Old: " + var__main_hs, "", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                var__main_hs = var__main_score;
                                htStreams.Add("_main_c1", new CStreamRandom(Path.Combine(b4pdir, "hs.dat"), FileMode.OpenOrCreate, FileAccess.ReadWrite));
                                this.Other.Put((FileStream)htStreams["_main_c1"], 1, (var__main_hs == "" ? 0d : double.Parse(var__main_hs, b4p.cul)));
                                if (htStreams.Contains("_main_c1")) {
                                    ((IStream)htStreams["_main_c1"]).Close();
                                    htStreams.Remove("_main_c1");
                                    GC.Collect();
                                }
                            }
                        } else {
                            // With lives left, the burned-out target goes through the same path as
                            // a tapped one, so play moves on to a new target.
                            var__main_defed = "true";
                        }
                    }
                    if ((LCompareEqual(var__main_defed, "true"))) {
                        var__main_status = "1";
                        __main_picbomb();
                        // Points = round((240 - bar width) / 12 * (level + 1)); a tap at width 120
                        // on level 1 gives 120 / 12 * 2 = 20. A burned-out target reaches here
                        // with a width over 240, so it adds zero or less; width 242 at level 0
                        // gives round(-0.17) = 0.
                        var__main_score = ((var__main_score == "" ? 0d : double.Parse(var__main_score, b4p.cul)) + Math.Round(((240 - (double)__main_image11.Width) / 12 * ((var__main_level == "" ? 0d : double.Parse(var__main_level, b4p.cul)) + 1)), 0)).ToString(cul);
                        this.Other.Sound(Path.Combine(b4pdir, "def.wav"));
                        var__main_count = (((var__main_count == "" ? 0d : double.Parse(var__main_count, b4p.cul)) + 1)).ToString(cul);
                        if ((LCompareEqual(var__main_count, "10"))) {
                            var__main_count = "0";
                            var__main_level = (((var__main_level == "" ? 0d : double.Parse(var__main_level, b4p.cul)) + 1)).ToString(cul);
                            __main_label1.Text = ("Level: " + var__main_level);
                            // Each level halves the interval while it is above 2: 200, 100, 50,
                            // 25, 12.5, 6.25, 3.125, 1.5625 over levels 1 to 7. After that, levels
                            // 8 and 9 raise the step from 2 to 4, and level 10 onward changes
                            // neither.
                            if (((var__main_tim == "" ? 0d : double.Parse(var__main_tim, b4p.cul)) > 2)) {
                                var__main_tim = ((var__main_tim == "" ? 0d : double.Parse(var__main_tim, b4p.cul)) / 2).ToString(cul);
                            } else if (((var__main_level == "" ? 0d : double.Parse(var__main_level, b4p.cul)) < 10)) {
                                var__main_add = ((var__main_add == "" ? 0d : double.Parse(var__main_add, b4p.cul)) + 1).ToString(cul);
                            }
                            // The cast truncates, so the interval runs 200, 100, 50, 25, 12, 6, 3
                            // and finally 1. It never drops below 1 because halving stops once the
                            // value is 2 or less.
                            __main_timer1.Interval = (int)((var__main_tim == "" ? 0d : double.Parse(var__main_tim, b4p.cul)));
                        }
                        var__main_defed = "false";
                        __main_image11.Width = 10;
                        // Random.Next(1, 10) returns 1 to 9, because the upper bound is exclusive.
                        // The loop repeats until the new target differs from the previous one, so
                        // the same cell never comes up twice in a row.
                        previousBomb = var__main_bomb;
                        while ((CompareEqual(var__main_bomb, previousBomb))) {
                            var__main_bomb = rnd.Next(1, 10).ToString(cul);
                        }
                        // The new target is painted only after var__main_bomb holds its number,
                        // because picbomb reads that field.
                        var__main_status = "2";
                        __main_picbomb();
                        __main_label3.Text = ("Score: " + var__main_score);
                    }
                    #endregion
                }
                return "";
            } catch (Exception ex) {
                ShowError(ex, "_main_timer1_tick");
                return "";
            }
        }
        #endregion
        #region __main_menu1
        /// <summary>
        /// Steps the menu through its three states. "start" resets every game value, repaints the
        /// targets and starts the timer. "pause" stops the timer. "continue" restarts it.
        /// </summary>
        string __main_menu1_click() {
            try {
                #region Code
                if ((__main_menu1.Text == ("start"))) {
                    // Status 1 repaints the previous game's target, still held in var__main_bomb,
                    // before a new one is picked.
                    var__main_status = "1";
                    __main_picbomb();
                    // The timer is enabled before the values below are reset. This is fine because
                    // a Windows Forms timer ticks on the UI thread, so no tick can run until this
                    // handler returns.
                    __main_timer1.Enabled = true;
                    var__main_bomb = rnd.Next(1, 10).ToString(cul);
                    var__main_status = "2";
                    __main_picbomb();
                    var__main_tim = "200";
                    __main_timer1.Interval = (int)((var__main_tim == "" ? 0d : double.Parse(var__main_tim, b4p.cul)));
                    var__main_level = "0";
                    __main_label1.Text = ("Level: " + var__main_level);
                    var__main_score = "0";
                    __main_label3.Text = ("Score: " + var__main_score);
                    var__main_count = "0";
                    var__main_lives = "3";
                    __main_label2.Text = ("Lives: " + var__main_lives);
                    __main_image11.Width = 10;
                    var__main_add = "2";
                    __main_menu1.Text = ("pause");
                } else if ((__main_menu1.Text == ("pause"))) {
                    __main_timer1.Enabled = false;
                    __main_menu1.Text = ("continue");
                } else if ((__main_menu1.Text == ("continue"))) {
                    __main_timer1.Enabled = true;
                    __main_menu1.Text = ("pause");
                }
                #endregion
                return "";
            } catch (Exception ex) {
                ShowError(ex, "_main_menu1_click");
                return "";
            }
        }
        #endregion
        #region __main_menu2
        /// <summary>
        /// Shows the high score held in memory: the value loaded at start or the last one saved
        /// after a game.
        /// </summary>
        string __main_menu2_click() {
            try {
                #region Code
                MessageBox.Show("Highest Score ever: " + var__main_hs, "", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                #endregion
                return "";
            } catch (Exception ex) {
                ShowError(ex, "_main_menu2_click");
                return "";
            }
        }
        #endregion
        #region __main_picbomb
        /// <summary>
        /// Paints the bitmap chosen by var__main_status onto the grid image for var__main_bomb.
        /// Target numbers 1 to 9 map to image2 to image10, and status 1, 2 and 3 pick g_b.jpg,
        /// r_b.jpg and b_b.jpg. A status or target outside those values leaves every image
        /// unchanged.
        /// </summary>
        string __main_picbomb() {
            try {
                #region Code
                if ((LCompareEqual(var__main_status, "1"))) {
                    if ((LCompareEqual(var__main_bomb, "1"))) {
                        __main_image2.MyBitmap = this.Other.GetBitmapFromString("g_b.jpg");
                    }
                    if ((LCompareEqual(var__main_bomb, "2"))) {
                        __main_image3.MyBitmap = this.Other.GetBitmapFromString("g_b.jpg");
                    }
                    if ((LCompareEqual(var__main_bomb, "3"))) {
                        __main_image4.MyBitmap = this.Other.GetBitmapFromString("g_b.jpg");
                    }
                    if ((LCompareEqual(var__main_bomb, "4"))) {
                        __main_image5.MyBitmap = this.Other.GetBitmapFromString("g_b.jpg");
                    }
                    if ((LCompareEqual(var__main_bomb, "5"))) {
                        __main_image6.MyBitmap = this.Other.GetBitmapFromString("g_b.jpg");
                    }
                    if ((LCompareEqual(var__main_bomb, "6"))) {
                        __main_image7.MyBitmap = this.Other.GetBitmapFromString("g_b.jpg");
                    }
                    if ((LCompareEqual(var__main_bomb, "7"))) {
                        __main_image8.MyBitmap = this.Other.GetBitmapFromString("g_b.jpg");
                    }
                    if ((LCompareEqual(var__main_bomb, "8"))) {
                        __main_image9.MyBitmap = this.Other.GetBitmapFromString("g_b.jpg");
                    }
                    if ((LCompareEqual(var__main_bomb, "9"))) {
                        __main_image10.MyBitmap = this.Other.GetBitmapFromString("g_b.jpg");
                    }
                }
                if ((LCompareEqual(var__main_status, "2"))) {
                    if ((LCompareEqual(var__main_bomb, "1"))) {
                        __main_image2.MyBitmap = this.Other.GetBitmapFromString("r_b.jpg");
                    }
                    if ((LCompareEqual(var__main_bomb, "2"))) {
                        __main_image3.MyBitmap = this.Other.GetBitmapFromString("r_b.jpg");
                    }
                    if ((LCompareEqual(var__main_bomb, "3"))) {
                        __main_image4.MyBitmap = this.Other.GetBitmapFromString("r_b.jpg");
                    }
                    if ((LCompareEqual(var__main_bomb, "4"))) {
                        __main_image5.MyBitmap = this.Other.GetBitmapFromString("r_b.jpg");
                    }
                    if ((LCompareEqual(var__main_bomb, "5"))) {
                        __main_image6.MyBitmap = this.Other.GetBitmapFromString("r_b.jpg");
                    }
                    if ((LCompareEqual(var__main_bomb, "6"))) {
                        __main_image7.MyBitmap = this.Other.GetBitmapFromString("r_b.jpg");
                    }
                    if ((LCompareEqual(var__main_bomb, "7"))) {
                        __main_image8.MyBitmap = this.Other.GetBitmapFromString("r_b.jpg");
                    }
                    if ((LCompareEqual(var__main_bomb, "8"))) {
                        __main_image9.MyBitmap = this.Other.GetBitmapFromString("r_b.jpg");
                    }
                    if ((LCompareEqual(var__main_bomb, "9"))) {
                        __main_image10.MyBitmap = this.Other.GetBitmapFromString("r_b.jpg");
                    }
                }
                if ((LCompareEqual(var__main_status, "3"))) {
                    if ((LCompareEqual(var__main_bomb, "1"))) {
                        __main_image2.MyBitmap = this.Other.GetBitmapFromString("b_b.jpg");
                    }
                    if ((LCompareEqual(var__main_bomb, "2"))) {
                        __main_image3.MyBitmap = this.Other.GetBitmapFromString("b_b.jpg");
                    }
                    if ((LCompareEqual(var__main_bomb, "3"))) {
                        __main_image4.MyBitmap = this.Other.GetBitmapFromString("b_b.jpg");
                    }
                    if ((LCompareEqual(var__main_bomb, "4"))) {
                        __main_image5.MyBitmap = this.Other.GetBitmapFromString("b_b.jpg");
                    }
                    if ((LCompareEqual(var__main_bomb, "5"))) {
                        __main_image6.MyBitmap = this.Other.GetBitmapFromString("b_b.jpg");
                    }
                    if ((LCompareEqual(var__main_bomb, "6"))) {
                        __main_image7.MyBitmap = this.Other.GetBitmapFromString("b_b.jpg");
                    }
                    if ((LCompareEqual(var__main_bomb, "7"))) {
                        __main_image8.MyBitmap = this.Other.GetBitmapFromString("b_b.jpg");
                    }
                    if ((LCompareEqual(var__main_bomb, "8"))) {
                        __main_image9.MyBitmap = this.Other.GetBitmapFromString("b_b.jpg");
                    }
                    if ((LCompareEqual(var__main_bomb, "9"))) {
                        __main_image10.MyBitmap = this.Other.GetBitmapFromString("b_b.jpg");
                    }
                }
                #endregion
                return "";
            } catch (Exception ex) {
                ShowError(ex, "_main_picbomb");
                return "";
            }
        }
        #endregion
        #region Click
        /// <summary>
        /// A tap counts only when this cell holds the current target and the menu reads "pause",
        /// which means a game is running. Scoring waits for the next tick, so extra taps before
        /// then change nothing. Image3 to image10 follow the same pattern for targets 2 to 9.
        /// </summary>
        string __main_image2_click() {
            try {
                if ((LCompareEqual(var__main_bomb, "1") && (__main_menu1.Text == ("pause")))) {
                    var__main_defed = "true";
                }
                return "";
            } catch (Exception ex) {
                ShowError(ex, "_main_image2_click");
                return "";
            }
        }
        #endregion
        #region Click
        string __main_image3_click() {
            try {
                if ((LCompareEqual(var__main_bomb, "2") && (__main_menu1.Text == ("pause")))) {
                    var__main_defed = "true";
                }
                return "";
            } catch (Exception ex) {
                ShowError(ex, "_main_image3_click");
                return "";
            }
        }
        #endregion
        #region Click
        string __main_image4_click() {
            try {
                if ((LCompareEqual(var__main_bomb, "3") && (__main_menu1.Text == ("pause")))) {
                    var__main_defed = "true";
                }
                return "";
            } catch (Exception ex) {
                ShowError(ex, "_main_image4_click");
                return "";
            }
        }
        #endregion
        #region Click
        string __main_image5_click() {
            try {
                if ((LCompareEqual(var__main_bomb, "4") && (__main_menu1.Text == ("pause")))) {
                    var__main_defed = "true";
                }
                return "";
            } catch (Exception ex) {
                ShowError(ex, "_main_image5_click");
                return "";
            }
        }
        #endregion
        #region Click
        string __main_image6_click() {
            try {
                if ((LCompareEqual(var__main_bomb, "5") && (__main_menu1.Text == ("pause")))) {
                    var__main_defed = "true";
                }
                return "";
            } catch (Exception ex) {
                ShowError(ex, "_main_image6_click");
                return "";
            }
        }
        #endregion
        #region Click
        string __main_image7_click() {
            try {
                if ((LCompareEqual(var__main_bomb, "6") && (__main_menu1.Text == ("pause")))) {
                    var__main_defed = "true";
                }
                return "";
            } catch (Exception ex) {
                ShowError(ex, "_main_image7_click");
                return "";
            }
        }
        #endregion
        #region Click
        string __main_image8_click() {
            try {
                if ((LCompareEqual(var__main_bomb, "7") && (__main_menu1.Text == ("pause")))) {
                    var__main_defed = "true";
                }
                return "";
            } catch (Exception ex) {
                ShowError(ex, "_main_image8_click");
                return "";
            }
        }
        #endregion
        #region Click
        string __main_image9_click() {
            try {
                if ((LCompareEqual(var__main_bomb, "8") && (__main_menu1.Text == ("pause")))) {
                    var__main_defed = "true";
                }
                return "";
            } catch (Exception ex) {
                ShowError(ex, "_main_image9_click");
                return "";
            }
        }
        #endregion
        #region Click
        string __main_image10_click() {
            try {
                if ((LCompareEqual(var__main_bomb, "9") && (__main_menu1.Text == ("pause")))) {
                    var__main_defed = "true";
                }
                return "";
            } catch (Exception ex) {
                ShowError(ex, "_main_image10_click");
                return "";
            }
        }
        #endregion
        /// <summary>
        /// Registers every handler by name and builds the window and its controls, adding each
        /// control to htControls under its name. Must run once, before _globals and app_start,
        /// because those use the controls created here.
        /// </summary>
        void initialize() {
			htSubs.Add("__main_image10_click", new del0(__main_image10_click));
			htSubs.Add("__main_image9_click", new del0(__main_image9_click));
			htSubs.Add("__main_image8_click", new del0(__main_image8_click));
			htSubs.Add("__main_image7_click", new del0(__main_image7_click));
			htSubs.Add("__main_image6_click", new del0(__main_image6_click));
			htSubs.Add("__main_image5_click", new del0(__main_image5_click));
			htSubs.Add("__main_image4_click", new del0(__main_image4_click));
			htSubs.Add("__main_image3_click", new del0(__main_image3_click));
			htSubs.Add("__main_image2_click", new del0(__main_image2_click));
			htSubs.Add("__main_picbomb", new del0(__main_picbomb));
			htSubs.Add("__main_menu2_click", new del0(__main_menu2_click));
			htSubs.Add("__main_menu1_click", new del0(__main_menu1_click));
			htSubs.Add("__main_timer1_tick", new del0(__main_timer1_tick));
			htSubs.Add("__main_app_start", new del0(__main_app_start));
			#region __main_form1 Init
			__main_form1 = new CEnhancedForm(this);
			__main_form1.name = "__main_form1";
			__main_form1.Text = ("gamesite.example SmsBomber");
			__main_form1.BackColor = Color.FromArgb(-16777216);
			// Paints the whole client area once in the back color through the form's own graphics
			// object.
			__main_form1.graphics.FillRectangle(new SolidBrush(__main_form1.BackColor), 0, 0, __main_form1.Width, __main_form1.Height);
			__main_form1.AddEvents();
			htControls.Add("__main_form1", __main_form1);
			#endregion
			#region __main_image11 Init
			// The bar starts 10 pixels wide at the bottom of the window; the timer tick grows it
			// and resets it to 10 after each target.
			__main_image11 = new CEnhancedImage(this);
			__main_image11.name = "__main_image11";
			__main_image11.Left = 0;
			__main_image11.Top = 321;
			__main_image11.Width = 10;
			__main_image11.Height = 12;
			__main_image11.BackColor = Color.FromArgb(-657956);
			__main_image11.Enabled = true;
			__main_image11.Visible = true;
			__main_image11.MyImageMode = "cStretchImage";
			__main_image11.MyBitmap = this.Other.GetBitmapFromResource("b4p.load.jpg");
			__main_image11.AddEvents();
			// In a Windows Forms control collection, controls added earlier sit in front. The bar,
			// labels and grid images are therefore added before the full-window background image1,
			// so they stay on top of it.
			__main_form1.Controls.Add(__main_image11);
			htControls.Add("__main_image11", __main_image11);
			#endregion
			#region __main_label3 Init
			__main_label3 = new CEnhancedLabel(this);
			__main_label3.name = "__main_label3";
			__main_label3.Left = 130;
			__main_label3.Top = 44;
			__main_label3.Width = 110;
			__main_label3.Height = 20;
			// Starting caption only; menu1_click and the timer replace it with "Score: " followed
			// by the score.
			__main_label3.Text = ("Scores: 0");
			__main_label3.BackColor = Color.FromArgb(-16777216);
			__main_label3.ForeColor = Color.FromArgb(-16744448);
			__main_label3.MyEnabled = true;
			__main_label3.Visible = true;
			__main_label3.Transparent = false;
			__main_label3.Font = new Font(__main_label3.Font.Name, 9, __main_label3.Font.Style);
			__main_form1.Controls.Add(__main_label3);
			htControls.Add("__main_label3", __main_label3);
			#endregion
			#region __main_label2 Init
			__main_label2 = new CEnhancedLabel(this);
			__main_label2.name = "__main_label2";
			__main_label2.Left = 65;
			__main_label2.Top = 44;
			__main_label2.Width = 50;
			__main_label2.Height = 20;
			__main_label2.Text = ("Lives: 3");
			__main_label2.BackColor = Color.FromArgb(-16777216);
			__main_label2.ForeColor = Color.FromArgb(-8355712);
			__main_label2.MyEnabled = true;
			__main_label2.Visible = true;
			__main_label2.Transparent = false;
			__main_label2.Font = new Font(__main_label2.Font.Name, 9, __main_label2.Font.Style);
			__main_form1.Controls.Add(__main_label2);
			htControls.Add("__main_label2", __main_label2);
			#endregion
			#region __main_label1 Init
			__main_label1 = new CEnhancedLabel(this);
			__main_label1.name = "__main_label1";
			__main_label1.Left = 5;
			__main_label1.Top = 44;
			__main_label1.Width = 65;
			__main_label1.Height = 20;
			// Starting caption only; a new game writes "Level: " followed by the level, which
			// starts at 0.
			__main_label1.Text = ("Level: 1");
			__main_label1.BackColor = Color.FromArgb(-16777216);
			__main_label1.ForeColor = Color.FromArgb(-8355712);
			__main_label1.MyEnabled = true;
			__main_label1.Visible = true;
			__main_label1.Transparent = false;
			__main_label1.Font = new Font(__main_label1.Font.Name, 9, __main_label1.Font.Style);
			__main_form1.Controls.Add(__main_label1);
			htControls.Add("__main_label1", __main_label1);
			#endregion
			#region __main_image10 Init
			// The grid holds nine 65 by 64 cells at Left 8, 88 and 168 and Top 73, 153 and 233.
			// Image2 to image4 form the top row and image8 to image10 the bottom row, so target
			// numbers 1 to 9 run left to right, top to bottom.
			__main_image10 = new CEnhancedImage(this);
			__main_image10.name = "__main_image10";
			__main_image10.Left = 168;
			__main_image10.Top = 233;
			__main_image10.Width = 65;
			__main_image10.Height = 64;
			__main_image10.BackColor = Color.FromArgb(-657956);
			__main_image10.Enabled = true;
			__main_image10.Visible = true;
			__main_image10.MyImageMode = "cNormalImage";
			__main_image10.MyBitmap = this.Other.GetBitmapFromResource("b4p.g_b.jpg");
			__main_image10.AddEvents();
			__main_form1.Controls.Add(__main_image10);
			htControls.Add("__main_image10", __main_image10);
			#endregion
			#region __main_image9 Init
			__main_image9 = new CEnhancedImage(this);
			__main_image9.name = "__main_image9";
			__main_image9.Left = 88;
			__main_image9.Top = 233;
			__main_image9.Width = 65;
			__main_image9.Height = 64;
			__main_image9.BackColor = Color.FromArgb(-657956);
			__main_image9.Enabled = true;
			__main_image9.Visible = true;
			__main_image9.MyImageMode = "cNormalImage";
			__main_image9.MyBitmap = this.Other.GetBitmapFromResource("b4p.g_b.jpg");
			__main_image9.AddEvents();
			__main_form1.Controls.Add(__main_image9);
			htControls.Add("__main_image9", __main_image9);
			#endregion
			#region __main_image8 Init
			__main_image8 = new CEnhancedImage(this);
			__main_image8.name = "__main_image8";
			__main_image8.Left = 8;
			__main_image8.Top = 233;
			__main_image8.Width = 65;
			__main_image8.Height = 64;
			__main_image8.BackColor = Color.FromArgb(-657956);
			__main_image8.Enabled = true;
			__main_image8.Visible = true;
			__main_image8.MyImageMode = "cNormalImage";
			__main_image8.MyBitmap = this.Other.GetBitmapFromResource("b4p.g_b.jpg");
			__main_image8.AddEvents();
			__main_form1.Controls.Add(__main_image8);
			htControls.Add("__main_image8", __main_image8);
			#endregion
			#region __main_image7 Init
			__main_image7 = new CEnhancedImage(this);
			__main_image7.name = "__main_image7";
			__main_image7.Left = 168;
			__main_image7.Top = 153;
			__main_image7.Width = 65;
			__main_image7.Height = 64;
			__main_image7.BackColor = Color.FromArgb(-657956);
			__main_image7.Enabled = true;
			__main_image7.Visible = true;
			__main_image7.MyImageMode = "cNormalImage";
			__main_image7.MyBitmap = this.Other.GetBitmapFromResource("b4p.g_b.jpg");
			__main_image7.AddEvents();
			__main_form1.Controls.Add(__main_image7);
			htControls.Add("__main_image7", __main_image7);
			#endregion
			#region __main_image6 Init
			__main_image6 = new CEnhancedImage(this);
			__main_image6.name = "__main_image6";
			__main_image6.Left = 88;
			__main_image6.Top = 153;
			__main_image6.Width = 65;
			__main_image6.Height = 64;
			__main_image6.BackColor = Color.FromArgb(-657956);
			__main_image6.Enabled = true;
			__main_image6.Visible = true;
			__main_image6.MyImageMode = "cNormalImage";
			__main_image6.MyBitmap = this.Other.GetBitmapFromResource("b4p.g_b.jpg");
			__main_image6.AddEvents();
			__main_form1.Controls.Add(__main_image6);
			htControls.Add("__main_image6", __main_image6);
			#endregion
			#region __main_image5 Init
			__main_image5 = new CEnhancedImage(this);
			__main_image5.name = "__main_image5";
			__main_image5.Left = 8;
			__main_image5.Top = 153;
			__main_image5.Width = 65;
			__main_image5.Height = 64;
			__main_image5.BackColor = Color.FromArgb(-657956);
			__main_image5.Enabled = true;
			__main_image5.Visible = true;
			__main_image5.MyImageMode = "cNormalImage";
			__main_image5.MyBitmap = this.Other.GetBitmapFromResource("b4p.g_b.jpg");
			__main_image5.AddEvents();
			__main_form1.Controls.Add(__main_image5);
			htControls.Add("__main_image5", __main_image5);
			#endregion
			#region __main_image4 Init
			__main_image4 = new CEnhancedImage(this);
			__main_image4.name = "__main_image4";
			__main_image4.Left = 168;
			__main_image4.Top = 73;
			__main_image4.Width = 65;
			__main_image4.Height = 64;
			__main_image4.BackColor = Color.FromArgb(-657956);
			__main_image4.Enabled = true;
			__main_image4.Visible = true;
			__main_image4.MyImageMode = "cNormalImage";
			__main_image4.MyBitmap = this.Other.GetBitmapFromResource("b4p.g_b.jpg");
			__main_image4.AddEvents();
			__main_form1.Controls.Add(__main_image4);
			htControls.Add("__main_image4", __main_image4);
			#endregion
			#region __main_image3 Init
			__main_image3 = new CEnhancedImage(this);
			__main_image3.name = "__main_image3";
			__main_image3.Left = 88;
			__main_image3.Top = 73;
			__main_image3.Width = 65;
			__main_image3.Height = 64;
			__main_image3.BackColor = Color.FromArgb(-657956);
			__main_image3.Enabled = true;
			__main_image3.Visible = true;
			__main_image3.MyImageMode = "cNormalImage";
			__main_image3.MyBitmap = this.Other.GetBitmapFromResource("b4p.g_b.jpg");
			__main_image3.AddEvents();
			__main_form1.Controls.Add(__main_image3);
			htControls.Add("__main_image3", __main_image3);
			#endregion
			#region __main_image2 Init
			__main_image2 = new CEnhancedImage(this);
			__main_image2.name = "__main_image2";
			__main_image2.Left = 8;
			__main_image2.Top = 73;
			__main_image2.Width = 65;
			__main_image2.Height = 64;
			__main_image2.BackColor = Color.FromArgb(-657956);
			__main_image2.Enabled = true;
			__main_image2.Visible = true;
			__main_image2.MyImageMode = "cNormalImage";
			__main_image2.MyBitmap = this.Other.GetBitmapFromResource("b4p.g_b.jpg");
			__main_image2.AddEvents();
			__main_form1.Controls.Add(__main_image2);
			htControls.Add("__main_image2", __main_image2);
			#endregion
			#region __main_timer1 Init
			__main_timer1 = new CEnhancedTimer(this);
			__main_timer1.name = "__main_timer1";
			// Starts disabled; only the "start" menu item turns it on.
			__main_timer1.Enabled = false;
			__main_timer1.Interval = 200;
			__main_timer1.AddEvents();
			htControls.Add("__main_timer1", __main_timer1);
			#endregion
			#region __main_image1 Init
			__main_image1 = new CEnhancedImage(this);
			__main_image1.name = "__main_image1";
			__main_image1.Left = 0;
			__main_image1.Top = 0;
			__main_image1.Width = 240;
			__main_image1.Height = 400;
			__main_image1.BackColor = Color.FromArgb(-657956);
			__main_image1.Enabled = true;
			__main_image1.Visible = true;
			__main_image1.MyImageMode = "cCenterImage";
			__main_image1.MyBitmap = this.Other.GetBitmapFromResource("b4p.bg.jpg");
			__main_image1.AddEvents();
			__main_form1.Controls.Add(__main_image1);
			htControls.Add("__main_image1", __main_image1);
			#endregion
			#region __main_menu1 Init
			__main_menu1 = new CEnhancedMenu(this);
			__main_menu1.name = "__main_menu1";
			// Initial text "start" is the state that menu1_click tests first.
			__main_menu1.Text = ("start");
			__main_menu1.Enabled = true;
			__main_menu1.Checked = false;
			__main_menu1.AddToObject("__main_form1");
			__main_menu1.AddEvents();
			htControls.Add("__main_menu1", __main_menu1);
			#endregion
			#region __main_menu2 Init
			__main_menu2 = new CEnhancedMenu(this);
			__main_menu2.name = "__main_menu2";
			__main_menu2.Text = ("highscores");
			__main_menu2.Enabled = true;
			__main_menu2.Checked = false;
			__main_menu2.AddToObject("__main_form1");
			__main_menu2.AddEvents();
			htControls.Add("__main_menu2", __main_menu2);
			#endregion
        }
    }
}
