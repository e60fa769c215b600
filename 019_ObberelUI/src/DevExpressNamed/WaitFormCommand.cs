// The project's own wait-form command enum (not a DevExpress type): the add-on's screens name it in the
// DevExpress.DataAccess.UI.Native namespace and send its members through SplashScreenManager.SendCommand.
namespace DevExpress.DataAccess.UI.Native
{
    /// <summary>
    /// Commands sent to the add-on's wait form with a bool argument (the process' ShowPressBar setting).
    /// The screens name the same command several ways; the wait form (ProgressWaitForm.ProcessCommand)
    /// reads only the argument: every member shows the progress bar when it is true and hides it when false.
    /// </summary>
    public enum WaitFormCommand
    {
        ShowProgressBar,
        ShowPressBar,
        ShowPresBar,
        Pressbar,
        ShowInProgress,
        SetProgressBarVisible,
        SetProgressBarMaxValue,
        ProgressBarVisible,
        ProgressBarVisibility,
        ChangeToNamedProgress,
        ShowCancelButton,
        ShowPercent,
        BarSetResetPosition,
        SetPbarVisible,
    }
}
