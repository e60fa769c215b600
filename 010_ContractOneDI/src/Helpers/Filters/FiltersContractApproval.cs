using ContractOne.DI.Contracts.Services;

namespace ContractOne.DI.Helpers.Filters
{
    /// <summary>
    /// The contract approval list filter of ContractOne.Domain, with the add-on's classification service, whose
    /// AddJoinRestrictAccessByClassification the query services call on the contract adapter.
    /// </summary>
    public class FiltersContractApproval : ContractOne.Domain.Helper.FiltersContractApproval
    {
        public new IClassificationService ClassificationService { get; set; }
    }
}
