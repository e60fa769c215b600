// Replacement for DevExpress (commercial, not served), on plain WinForms: written from its callers, not from DevExpress' source.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraWaitForm
{
    /// <summary>Base of the wait forms: a small borderless form; Caption/Description/commands come from the splash manager.</summary>
    public class WaitForm : XtraEditors.XtraForm
    {
        public WaitForm()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }
        public string Caption { get; private set; } = "";
        public string Description { get; private set; } = "";
        public virtual void SetCaption(string caption) { Caption = caption; Text = caption; }
        public virtual void SetDescription(string description) { Description = description; }
        public virtual void ProcessCommand(Enum cmd, object arg) { }
    }
    /// <summary>A caption, a description and a marquee bar.</summary>
    public class ProgressPanel : Control
    {
        readonly Label caption = new Label { Dock = DockStyle.Top, Height = 22 };
        readonly Label description = new Label { Dock = DockStyle.Top, Height = 18 };
        readonly System.Windows.Forms.ProgressBar bar = new System.Windows.Forms.ProgressBar { Dock = DockStyle.Top, Height = 12, Style = ProgressBarStyle.Marquee };
        public ProgressPanel() { Controls.Add(bar); Controls.Add(description); Controls.Add(caption); Size = new Size(246, 66); }
        public string Caption { get => caption.Text; set => caption.Text = value; }
        public string Description { get => description.Text; set => description.Text = value; }
        public bool ShowCaption { get => caption.Visible; set => caption.Visible = value; }
        public bool ShowDescription { get => description.Visible; set => description.Visible = value; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDescription { get; } = new AppearanceObject();
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();
        public XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (AppearanceCaption.Options.UseFont && AppearanceCaption.Font != null) caption.Font = AppearanceCaption.Font;
            if (AppearanceDescription.Options.UseFont && AppearanceDescription.Font != null) description.Font = AppearanceDescription.Font;
        }
    }
}

namespace DevExpress.XtraSplashScreen
{
    public enum SplashFormStartPosition { Default, Manual }
    public enum ParentFormState { Locked, Unlocked }

    /// <summary>Shows a wait form (modeless, on the UI thread) and passes it caption, description and commands.</summary>
    public class SplashScreenManager : Component
    {
        static SplashScreenManager defaultManager;
        Form parent;
        Type formType;
        Form shown;
        public SplashScreenManager() { }
        public SplashScreenManager(IContainer container) { container?.Add(this); }
        /// <summary>
        /// useFadeIn and useFadeOut are ignored here, and the overload below also drops
        /// allowGlowEffect. In DevExpress the fade flags animate the form in and out.
        /// </summary>
        public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut) { parent = parentForm; formType = splashFormType; }
        public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut, bool allowGlowEffect) : this(parentForm, splashFormType, useFadeIn, useFadeOut) { }
        public static SplashScreenManager Default => defaultManager ?? (defaultManager = new SplashScreenManager());
        public bool IsSplashFormVisible => shown != null && !shown.IsDisposed && shown.Visible;
        /// <summary>
        /// ClosingDelay is stored but never read, so the form closes at once. DevExpress waits this
        /// many milliseconds before closing.
        /// </summary>
        public int ClosingDelay { get; set; }
        public SplashFormStartPosition SplashFormStartPosition { get; set; }
        public static void ShowForm(Type formType) => ShowForm(null, formType, true, true, true);
        public static void ShowForm(Type formType, bool useFadeIn, bool useFadeOut) => ShowForm(null, formType, useFadeIn, useFadeOut, true);
        public static void ShowForm(Form parentForm, Type formType) => ShowForm(parentForm, formType, true, true, true);
        public static void ShowForm(Form parentForm, Type formType, bool useFadeIn, bool useFadeOut) => ShowForm(parentForm, formType, useFadeIn, useFadeOut, true);
        /// <summary>
        /// DevExpress shows splash forms on a separate thread. Here the form lives on the calling
        /// thread and repaints only when Pump runs.
        /// </summary>
        public static void ShowForm(Form parentForm, Type formType, bool useFadeIn, bool useFadeOut, bool throwExceptionIfAlreadyOpened)
        {
            if (Default.IsSplashFormVisible)
            {
                if (throwExceptionIfAlreadyOpened) throw new InvalidOperationException("Splash Form has already been opened");
                return;
            }
            Default.parent = parentForm;
            Default.formType = formType;
            Default.Show();
        }
        /// <summary>
        /// parentFormState is ignored, so the parent form is never locked, unlike DevExpress with
        /// ParentFormState.Locked.
        /// </summary>
        public static void ShowForm(Form parentForm, Type formType, bool useFadeIn, bool useFadeOut, bool throwExceptionIfAlreadyOpened, ParentFormState parentFormState) => ShowForm(parentForm, formType, useFadeIn, useFadeOut, throwExceptionIfAlreadyOpened);
        /// <summary>
        /// startPos and location are ignored; Show centres the form on the parent, or on the screen
        /// when there is none.
        /// </summary>
        public static void ShowForm(Form parentForm, Type formType, bool useFadeIn, bool useFadeOut, SplashFormStartPosition startPos, Point location) => ShowForm(parentForm, formType, useFadeIn, useFadeOut, false);
        public static void CloseForm() => CloseForm(true);
        public static void CloseForm(bool throwExceptionIfAlreadyClosed)
        {
            if (!Default.IsSplashFormVisible) { if (throwExceptionIfAlreadyClosed) throw new InvalidOperationException("Splash Form is not opened"); return; }
            Default.Close();
        }
        /// <summary>
        /// closingDelay and parent are ignored, and the form closes at once.
        /// </summary>
        public static void CloseForm(bool throwExceptionIfAlreadyClosed, int closingDelay, Form parent) => CloseForm(throwExceptionIfAlreadyClosed);
        public static void ShowDefaultWaitForm() => ShowForm(null, typeof(DefaultWaitForm), true, true, false);
        public static void ShowDefaultWaitForm(string caption, string description) { ShowDefaultWaitForm(); Default.SetWaitFormCaption(caption); Default.SetWaitFormDescription(description); }
        public void ShowWaitForm()
        {
            if (IsSplashFormVisible) throw new InvalidOperationException("Splash Form has already been opened");
            defaultManager = this;
            Show();
        }
        public void CloseWaitForm() { if (IsSplashFormVisible) Close(); }
        void Show()
        {
            var t = formType ?? typeof(DefaultWaitForm);
            shown = (Form)Activator.CreateInstance(t);
            shown.ShowInTaskbar = false;
            shown.TopMost = true;
            if (parent != null && parent.IsHandleCreated && parent.Visible)
            {
                shown.StartPosition = FormStartPosition.Manual;
                shown.Location = new Point(parent.Left + (parent.Width - shown.Width) / 2, parent.Top + (parent.Height - shown.Height) / 2);
                shown.Show(parent);
            }
            else { shown.StartPosition = FormStartPosition.CenterScreen; shown.Show(); }
            Pump();
        }
        void Close()
        {
            var f = shown; shown = null;
            if (f != null && !f.IsDisposed) { f.Close(); f.Dispose(); }
            parent?.Activate();
        }
        void Pump() { try { shown?.Refresh(); Application.DoEvents(); } catch (InvalidOperationException) { } }
        public void SetWaitFormCaption(string caption) { if (shown is XtraWaitForm.WaitForm w) { w.SetCaption(caption); Pump(); } }
        public void SetWaitFormDescription(string description) { if (shown is XtraWaitForm.WaitForm w) { w.SetDescription(description); Pump(); } }
        /// <summary>
        /// Only a WaitForm receives commands. A shown SplashScreen gets none, unlike DevExpress,
        /// which passes them to splash screens as well.
        /// </summary>
        public void SendCommand(Enum cmd, object arg) { if (shown is XtraWaitForm.WaitForm w) { w.ProcessCommand(cmd, arg); Pump(); } }
        protected override void Dispose(bool disposing) { if (disposing) CloseWaitForm(); base.Dispose(disposing); }
    }
    /// <summary>The wait form shown when no type is given.</summary>
    public class DefaultWaitForm : XtraWaitForm.WaitForm
    {
        readonly XtraWaitForm.ProgressPanel panel = new XtraWaitForm.ProgressPanel { Dock = DockStyle.Fill, Caption = "Please Wait", Description = "Loading ..." };
        public DefaultWaitForm() { ClientSize = new Size(260, 72); Controls.Add(panel); }
        public override void SetCaption(string caption) { base.SetCaption(caption); panel.Caption = caption; }
        public override void SetDescription(string description) { base.SetDescription(description); panel.Description = description; }
    }
    /// <summary>A splash screen form.</summary>
    public class SplashScreen : XtraEditors.XtraForm
    {
        public SplashScreen() { FormBorderStyle = FormBorderStyle.None; ShowInTaskbar = false; StartPosition = FormStartPosition.CenterScreen; }
        public virtual void ProcessCommand(Enum cmd, object arg) { }
    }
}
