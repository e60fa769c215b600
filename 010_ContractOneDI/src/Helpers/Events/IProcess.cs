/*
 * Declares progress hooks for document processing: start, end and a percent update, each with a
 * showProgressBar flag that defaults to true. It also declares a handler delegate that takes a
 * sender and ProcessDocumentsArgs.
 */
using Microsoft.Extensions.Logging;
using System;

namespace ContractOne.DI.Helpers.Events
{
    public interface IProcess
    {
        void SetOnStartProcessDoc(string description = "", bool showProgressBar = true);

        void SetOnEndProcessDoc(string description = "", bool showProgressBar = true);

        void SetOnProcessDoc(int percent, bool showProgressBar = true, String textOnStatusBar = "");
    }

    public delegate void OnProcessDocumentsHandle(object sender, ProcessDocumentsArgs args);
}
