using Obberel.UI.Localization;

namespace ContractOne.Common.Localizations
{
    /// <summary>
    /// Reference of all messages in UI.
    /// </summary>
    public enum MessageEnum
    {
        /// <summary>The question you want execute process</summary>
        QuestionYouWantExecuteProcess,
        /// <summary>Message enter text to add to notes</summary>
        MessageEnterTextToAddToNotes,
        /// <summary>Performing database updates</summary>
        PerformingDatabaseUpdates,
        /// <summary>The in progress</summary>
        InProgress,
        /// <summary>The import selected records</summary>
        ImportSelectedRecords,
    }
}
