using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Dbasic;
namespace Dbasic.EnhancedControls {
    /// <summary>
    /// A control that joins its own events to the program's subs.
    /// </summary>
    public interface IEnhancedControl {
        void AddRunTimeEvent(string eventName, string subName);
    }
    public class CEnhancedForm : Form {
        private b4p b4p;
        public string name;
        /// <summary>
        /// Draws on the form's background, which shows behind its controls.
        /// </summary>
        public Graphics graphics;
        public CEnhancedForm(b4p b4p) {
            this.b4p = b4p;
            this.ClientSize = new Size(240, 400);
            this.BackgroundImage = new Bitmap(this.ClientSize.Width, this.ClientSize.Height);
            this.graphics = Graphics.FromImage(this.BackgroundImage);
        }
        /// <summary>
        /// The first form shown becomes the main form; the shown form is the one the message loop
        /// runs. Mono takes the menu bar out of the client area when the form shows, so the size
        /// is set again.
        /// </summary>
        public void show() {
            if (this.b4p.mainForm == null) {
                this.b4p.mainForm = this;
            }
            this.b4p.shownForm = this;
            Size clientSize = this.ClientSize;
            this.Show();
            this.ClientSize = clientSize;
        }
        /// <summary>
        /// Closing the main form closes the program.
        /// </summary>
        public void AddEvents() {
            this.FormClosed += delegate {
                if (this == this.b4p.mainForm) {
                    this.b4p.CloseProgram();
                }
            };
        }
    }
    public class CEnhancedImage : PictureBox, IEnhancedControl {
        private b4p b4p;
        public string name;
        public CEnhancedImage(b4p b4p) {
            this.b4p = b4p;
        }
        public string MyImageMode {
            set {
                if (value == "cCenterImage") {
                    this.SizeMode = PictureBoxSizeMode.CenterImage;
                } else if (value == "cStretchImage") {
                    this.SizeMode = PictureBoxSizeMode.StretchImage;
                } else {
                    this.SizeMode = PictureBoxSizeMode.Normal;
                }
            }
        }
        /// <summary>
        /// A 32-bit copy is shown: Mono draws nothing for a 24-bit image as large as the box.
        /// </summary>
        public Bitmap MyBitmap {
            set {
                this.Image = new Bitmap(value);
            }
        }
        public void AddEvents() {
            this.AddRunTimeEvent("click", this.name + "_click");
        }
        public void AddRunTimeEvent(string eventName, string subName) {
            this.b4p.CEnhancedObject.AddRunTimeEvent(this, this.name, eventName, subName);
        }
    }
    public class CEnhancedLabel : Label {
        public string name;
        public CEnhancedLabel(b4p b4p) {
        }
        public bool MyEnabled {
            set {
                this.Enabled = value;
            }
        }
        public bool Transparent {
            set {
                if (value) {
                    this.BackColor = Color.Transparent;
                }
            }
        }
    }
    public class CEnhancedTimer : Timer, IEnhancedControl {
        private b4p b4p;
        public string name;
        public CEnhancedTimer(b4p b4p) {
            this.b4p = b4p;
        }
        public void AddEvents() {
            this.AddRunTimeEvent("tick", this.name + "_tick");
        }
        public void AddRunTimeEvent(string eventName, string subName) {
            this.b4p.CEnhancedObject.AddRunTimeEvent(this, this.name, eventName, subName);
        }
    }
    public class CEnhancedMenu : MenuItem, IEnhancedControl {
        private b4p b4p;
        public string name;
        public CEnhancedMenu(b4p b4p) {
            this.b4p = b4p;
        }
        /// <summary>
        /// Puts the item on the menu bar of the form with that name.
        /// </summary>
        public void AddToObject(string formName) {
            Form form = (Form)this.b4p.htControls[formName];
            if (form.Menu == null) {
                form.Menu = new MainMenu();
            }
            form.Menu.MenuItems.Add(this);
        }
        public void AddEvents() {
            this.AddRunTimeEvent("click", this.name + "_click");
        }
        public void AddRunTimeEvent(string eventName, string subName) {
            this.b4p.CEnhancedObject.AddRunTimeEvent(this, this.name, eventName, subName);
        }
    }
    public class CEnhancedObject {
        private b4p b4p;
        public Hashtable htShemotAzamim;
        public CEnhancedObject(b4p b4p) {
            this.b4p = b4p;
        }
        /// <summary>
        /// Joins the control's event of that name, in any case, to the sub of that name in
        /// htSubs. A sub that is not registered gets no handler.
        /// </summary>
        public void AddRunTimeEvent(object control, string name, string eventName, string subName) {
            b4p.del0 sub = (b4p.del0)this.b4p.htSubs[subName];
            if (sub == null) {
                return;
            }
            EventHandler handler = delegate {
                sub();
            };
            EventInfo info = control.GetType().GetEvent(eventName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            info.AddEventHandler(control, Delegate.CreateDelegate(info.EventHandlerType, handler.Target, handler.Method));
            if (this.htShemotAzamim == null) {
                this.htShemotAzamim = new Hashtable();
            }
            this.htShemotAzamim[name] = control;
        }
    }
}
