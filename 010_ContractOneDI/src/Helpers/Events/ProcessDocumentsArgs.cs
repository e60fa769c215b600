using System;

namespace ContractOne.DI.Helpers.Events
{
    /// <summary>
    /// Progress of a long document run, as the OnStartProcessDoc, OnProcessDoc and OnEndProcessDoc
    /// events send it: the percent done, the text to show and whether the progress bar shows.
    /// </summary>
    public class ProcessDocumentsArgs : EventArgs
    {
        public int Percent { get; set; }
        public string Description { get; set; }
        public bool ShowPressBar { get; set; }
        public string TextOnStatusBar { get; set; }

        public ProcessDocumentsArgs(int percentProcessed, string description = "", bool showProgressBar = true, string textOnStatusBar = "")
        {
            Percent = percentProcessed;
            Description = description;
            ShowPressBar = showProgressBar;
            TextOnStatusBar = textOnStatusBar;
        }
    }
}
