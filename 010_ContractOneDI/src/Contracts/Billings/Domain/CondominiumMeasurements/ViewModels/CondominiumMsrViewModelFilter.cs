using System;

namespace ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.ViewModels
{
    /// <summary>
    /// Search criteria for condominium measurement distributions. Every member is a value type or
    /// string, so an unset filter carries zero, null or DateTime.MinValue; what counts as "no
    /// filter" is decided by the caller.
    /// </summary>
    public class CondominiumMsrViewModelFilter
    {
        public int ContractId { get; set; }
        public int CompanyId { get; set; }
        public string CardCode { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public CondominiumMeasurementStatusEnum CondMsrStatusEnum { get; set; }
        public int ClassificationId { get; set; }
        public string UndertakingCode { get; set; }
        public string ProductCode { get; set; }
        public int CondominiumMeasurementId { get; set; }
    }

}
