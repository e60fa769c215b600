// Stand-in for the ERP client's UI API (SAPbouiCOM), written from its callers.
namespace SAPbouiCOM
{
    /// <summary>The client window's status bar: one message and at most one progress bar.</summary>
    public class StatusBar
    {
        private readonly Application _application;
        private ProgressBar _progressBar;

        internal StatusBar(Application application) => _application = application;

        public void SetText(string text, BoMessageTime seconds = BoMessageTime.bmt_Medium, BoStatusBarMessageType type = BoStatusBarMessageType.smt_Error)
        {
            _application.Window?.ShowMessage(text, seconds, type);
        }

        /// <summary>Only one progress bar runs at a time: a second one while the first runs fails.</summary>
        public ProgressBar CreateProgressBar(string text, int maximum, bool stoppable)
        {
            if (_progressBar != null && !_progressBar.Stopped)
                throw new System.InvalidOperationException("A progress bar is already running");
            _progressBar = new ProgressBar(_application, text, maximum, stoppable);
            return _progressBar;
        }
    }

    public class ProgressBar
    {
        private readonly Application _application;
        private string _text;
        private int _value;

        internal ProgressBar(Application application, string text, int maximum, bool stoppable)
        {
            _application = application;
            _text = text;
            Maximum = maximum;
            Stoppable = stoppable;
            _application.Window?.ShowProgress(this);
        }

        public int Maximum { get; set; }
        public bool Stoppable { get; }
        internal bool Stopped { get; private set; }

        public string Text
        {
            get => _text;
            set { _text = value; _application.Window?.ShowProgress(this); }
        }

        public int Value
        {
            get => _value;
            set { _value = value; _application.Window?.ShowProgress(this); }
        }

        public void Stop()
        {
            if (Stopped) return;
            Stopped = true;
            _application.Window?.ShowProgress(null);
        }

        /// <summary>The user asked to stop a stoppable bar: the add-on hears of it and stops the bar itself.</summary>
        internal void RequestStop()
        {
            var before = new ProgressBarEvent { EventType = BoProgressBarEventTypes.et_PROGRESS_BAR_STOP, BeforeAction = true };
            if (!_application.RaiseProgressBarEvent(before)) return;
            _application.RaiseProgressBarEvent(new ProgressBarEvent { EventType = BoProgressBarEventTypes.et_PROGRESS_BAR_STOP });
        }
    }
}
