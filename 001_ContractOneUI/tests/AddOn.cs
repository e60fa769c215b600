using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Obberel.UI;
using MenuItem = Obberel.UI.MenuItem;
using WinApplication = System.Windows.Forms.Application;
using WinForm = System.Windows.Forms.Form;

namespace ContractOne.UI.Tests
{
    /// <summary>
    /// The add-on started as the program is started (ContractOne.UI.exe run as the entry assembly: Program.Main with the
    /// client stand-in, Startup and its licence check, the menus), on a UI thread of its own whose message loop is
    /// Program.Main's. Tests hand work to that thread. A watcher on it
    /// records and closes every modal window (the error dialog of Program.ShowMessageError, message boxes, modal screens).
    /// </summary>
    internal sealed class AddOn
    {
        private static readonly Lazy<AddOn> Started = new Lazy<AddOn>(() => new AddOn());
        public static AddOn Instance => Started.Value;

        private readonly ManualResetEventSlim _ready = new ManualResetEventSlim();
        private readonly List<Shown> _modals = new List<Shown>();
        private WinForm _mainForm;
        private Exception _failure;

        /// <summary>The modal windows the start showed (the licence check's refusal among them).</summary>
        public IReadOnlyList<Shown> StartDialogs { get; }

        private AddOn()
        {
            var thread = new Thread(Run) { IsBackground = true, Name = "add-on UI" };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // a first start on an empty company database runs all the migrations
            if (!_ready.Wait(TimeSpan.FromMinutes(4))) throw new TimeoutException("The add-on did not start within 4 minutes");
            if (_failure != null) throw new InvalidOperationException($"The add-on did not start; it showed: {string.Join(" // ", TakeModals())}", _failure);
            StartDialogs = TakeModals();
        }

        private void Run()
        {
            try
            {
                var watcher = new System.Windows.Forms.Timer { Interval = 100 };
                watcher.Tick += (s, e) => CloseModals();
                watcher.Start();
                WinApplication.Idle += OnIdle;
                // run as the program is run: the add-on is the entry assembly (its screens key their saved layouts by it)
                AppDomain.CurrentDomain.ExecuteAssembly(typeof(Startup).Assembly.Location);
                _failure = new InvalidOperationException("Program.Main ended without running its message loop");
            }
            catch (Exception ex)
            {
                _failure = ex;
            }
            _ready.Set();
        }

        /// <summary>Program.Main's message loop runs once its main window is shown.</summary>
        private void OnIdle(object sender, EventArgs e)
        {
            var main = Obberel.UI.Application.GetInstance().MainForm();
            if (main == null || !main.Visible) return;
            WinApplication.Idle -= OnIdle;
            _mainForm = main;
            _ready.Set();
        }

        private void CloseModals()
        {
            foreach (var form in WinApplication.OpenForms.Cast<WinForm>().ToList())
            {
                if (!form.Modal || !form.Visible) continue;
                lock (_modals) _modals.Add(new Shown(form.GetType(), Describe(form)));
                form.Close();
            }
        }

        private List<Shown> TakeModals()
        {
            lock (_modals)
            {
                var taken = _modals.ToList();
                _modals.Clear();
                return taken;
            }
        }

        /// <summary>The caption and texts of a window (Mono's message box draws its text: read from its field).</summary>
        private static string Describe(WinForm form)
        {
            var texts = new List<string> { form.Text };
            var boxText = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) as string;
            if (boxText != null) texts.Add(boxText);
            void Add(Control parent)
            {
                foreach (Control c in parent.Controls)
                {
                    if (c is Label || c is TextBoxBase) texts.Add(c.Text.Length > 1500 ? c.Text.Substring(0, 1500) + "..." : c.Text);
                    Add(c);
                }
            }
            Add(form);
            return string.Join(" | ", texts.Where(t => !string.IsNullOrWhiteSpace(t)));
        }

        /// <summary>Runs the work on the add-on's UI thread and gives back its result (or throws its exception).</summary>
        public T OnUi<T>(Func<T> work, int timeoutSeconds = 120)
        {
            T result = default;
            Exception error = null;
            var done = _mainForm.BeginInvoke(new MethodInvoker(() =>
            {
                try { result = work(); }
                catch (Exception ex) { error = ex; }
            }));
            if (!done.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(timeoutSeconds)))
                throw new TimeoutException($"The add-on's UI thread did not answer within {timeoutSeconds} s");
            if (error != null) throw new InvalidOperationException(error.Message, error);
            return result;
        }

        /// <summary>The string entries under the add-on's root menu, each with its caption path and the screen its handler opens.</summary>
        public List<MenuEntry> MenuEntries() => OnUi(() =>
        {
            var menus = ApplicationSAP.GetInstance().Menus.ToList();
            var root = menus.Single(m => m.String == ContractMenuService.MnuContractOneDesc);
            var entries = new List<MenuEntry>();
            foreach (var item in menus.Where(m => m.Type == BoMenuType.mt_STRING))
            {
                var path = new List<string>();
                var parent = item;
                for (; parent != null && parent != root; parent = parent.Parent) path.Insert(0, parent.String);
                if (parent == root) entries.Add(new MenuEntry(item.UID, string.Join(" > ", path), ScreenOf(item)));
            }
            return entries;
        });

        /// <summary>The form type T of a ShowForm&lt;T&gt; click handler; null for other handlers.</summary>
        private static Type ScreenOf(MenuItem item)
        {
            var handler = typeof(MenuItem).GetField(nameof(MenuItem.OnAfterClick), BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(item) as Delegate;
            var method = handler?.GetInvocationList().Last().Method;
            return method != null && method.IsGenericMethod ? method.GetGenericArguments()[0] : null;
        }

        /// <summary>
        /// Clicks the menu entry in the client stand-in (its MenuEvent reaches the entry's own handler) and tells what
        /// opened: the new windows and the modal ones (closed by the watcher). The screens opened are closed afterwards.
        /// </summary>
        public ClickOutcome Click(string uid, Action<WinForm> withScreen = null)
        {
            return OnUi(() =>
            {
                var before = new HashSet<WinForm>(WinApplication.OpenForms.Cast<WinForm>());
                TakeModals();
                ApplicationSAP.GetInstance().SAPApp.ActivateMenuItem(uid);
                WinApplication.DoEvents();
                var opened = WinApplication.OpenForms.Cast<WinForm>().Where(f => !before.Contains(f)).ToList();
                try
                {
                    if (withScreen != null) foreach (var form in opened) withScreen(form);
                }
                finally
                {
                    foreach (var form in opened) form.Dispose();
                    WinApplication.DoEvents();
                }
                return new ClickOutcome(opened.Select(f => f.GetType()).ToList(), TakeModals());
            });
        }
    }

    internal sealed class Shown
    {
        public Shown(Type type, string text) { Type = type; Text = text; }
        public Type Type { get; }
        public string Text { get; }

        /// <summary>An error report: Program.ShowMessageError's dialog (MessageExceptionForm) or an unhandled-exception dialog.</summary>
        public bool IsError => IsErrorType(Type);
        public static bool IsErrorType(Type type) => type == typeof(Obberel.UI.Helpers.MessageExceptionForm) || type == typeof(ThreadExceptionDialog);
        public static bool IsMessageBoxType(Type type) => type.Name.Contains("MessageBox");
        public override string ToString() => $"{Type.Name}: {Text}";
    }

    internal sealed class MenuEntry
    {
        public MenuEntry(string uid, string path, Type screen) { Uid = uid; Path = path; Screen = screen; }
        public string Uid { get; }
        public string Path { get; }
        public Type Screen { get; }
    }

    internal sealed class ClickOutcome
    {
        public ClickOutcome(List<Type> opened, List<Shown> modals) { Opened = opened; Modals = modals; }
        public List<Type> Opened { get; }
        public List<Shown> Modals { get; }
        public List<Shown> Errors => Modals.Where(m => m.IsError).ToList();

        /// <summary>
        /// The screen opened and no error was shown: none at all with a modeless screen; none before a modal one (what
        /// follows it answers the watcher's closing it, as the licence screen's refusal when closed with no licence).
        /// Message boxes that are no error (notices) are told in the outcome and let pass.
        /// </summary>
        public bool Opens(Type screen)
        {
            bool Fits(Type t) => screen == null ? !Shown.IsErrorType(t) && !Shown.IsMessageBoxType(t) : screen.IsAssignableFrom(t);
            if (Opened.Any(Fits)) return Errors.Count == 0;
            var modal = Modals.FindIndex(m => Fits(m.Type));
            return modal >= 0 && !Modals.Take(modal).Any(m => m.IsError);
        }

        public override string ToString() =>
            $"opened [{string.Join(", ", Opened.Select(t => t.Name))}]; modal [{string.Join(" // ", Modals)}]";
    }
}
