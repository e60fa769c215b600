namespace ContractOne.UI.Contracts
{
    partial class ContractApprovalForm
    {
        private enum HideOrShow
        {
            Hide = 0,
            Show = 1,
        }

        public enum TabApprovals
        {
            Contract = 0,
            Additives = 1,
            DownPayment = 2,
            Measurement = 3,
            Disagreement = 4,
            Guarantees = 5,
            MeasurementDocument = 6,
            ContractModification = 7,
        }
    }
}
