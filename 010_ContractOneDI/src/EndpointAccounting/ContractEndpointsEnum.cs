/*
 * Enumerates contract endpoints with implicit values, from ContractHeader at 0 up to
 * GuaranteeDocument at 17. With no None member, an unset value reads as ContractHeader, and
 * inserting a member renumbers every member after it.
 */
namespace ContractOne.DI.EndpointAccounting
{
    public enum ContractEndpointsEnum
    {
        ContractHeader,
        ContractLine,
        ContractApportimans,
        ContractIstallments,
        ContractRepresentative,
        ContractDocument,
        MeasurementHeader,
        MeasurementLine,
        MeasurementDocument,
        ContractAdditiveHeader,
        ContractAdditiveLine,
        ContractAdditiveDocument,
        ContractDownPayments,
        DisagreementContractHeader,
        DisagreementContractLine,
        DisagreementContractDocument,
        Guarantee,
        GuaranteeDocument
    }
}
