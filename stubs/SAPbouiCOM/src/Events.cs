// Stand-in for the ERP client's UI API (SAPbouiCOM), written from its callers.
namespace SAPbouiCOM
{
    /// <summary>An event on a form or one of its items, raised before and after the action.</summary>
    public class ItemEvent
    {
        public string FormUID { get; set; }
        public int FormType { get; set; }
        public int FormTypeCount { get; set; }
        public string ItemUID { get; set; }
        public string ColUID { get; set; }
        public int Row { get; set; }
        public BoEventTypes EventType { get; set; }
        public bool BeforeAction { get; set; }
        public bool Before_Action => BeforeAction;
        public bool ActionSuccess { get; set; }
        public bool Action_Success => ActionSuccess;
    }

    public class MenuEvent
    {
        public string MenuUID { get; set; }
        public bool BeforeAction { get; set; }
    }

    public class ProgressBarEvent
    {
        public BoProgressBarEventTypes EventType { get; set; }
        public bool BeforeAction { get; set; }
    }

    public class SBOItemEventArg
    {
        public string FormUID { get; set; }
        public string ItemUID { get; set; }
        public BoEventTypes EventType { get; set; }
        public bool BeforeAction { get; set; }
        public bool ActionSuccess { get; set; }
    }
}
