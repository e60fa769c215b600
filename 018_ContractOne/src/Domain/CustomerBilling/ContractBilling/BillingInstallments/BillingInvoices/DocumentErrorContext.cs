using ContractOne.Domain.Billings;
using ContractOne.Domain.Settings.Dtos;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.BillingInvoices;

/// <summary>
/// What is kept when a billing's document fails to be created: where and whether the payload is
/// stored, the billing, and the payload file (extension, name and content).
/// </summary>
public sealed record DocumentErrorContext(
    PayloadStorageConfig PayloadStorageConfig,
    Billing Billing,
    string Extension,
    string FileName,
    string Payload);
