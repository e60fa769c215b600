namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments;

/// <summary>
/// What a document to release addresses by its id.
/// </summary>
public enum AddressTypeEnum
{
    None = 0,
    Installment = 1
}
