/*
 * Holds the item settings used to build a readjustment-difference addendum, separately for
 * customer and provider contracts. Callers fill each side through a setter that returns the same
 * instance, so calls can be chained. They then call the matching Valid method before use, because
 * the setters check nothing. Both setters write the shared NotCopyUserFieldsToNewItem flag, so
 * whichever runs last decides its value.
 */
using System;
using ContractOne.Common.Verifications;

namespace ContractOne.DI.Contracts.Readjustment;

public class ReadjustmentDiffParam : IReadjustmentDiffParam
{
    /// <summary>
    /// Goes in front of every validation message, so each failure reads as an addendum error
    /// followed by the specific missing value.
    /// </summary>
    private const string MSG_ERROR_PREFIX = "Erro ao gerar aditivo de diferença de reajuste.";

    /// <summary>
    /// Only the customer setup records the business partner source; the provider side has no such
    /// field.
    /// </summary>
    public IReadjustmentDiffParam SetCustomerParams(bool notCopyUserFieldsToNewItem, string itemCodeCustomer,
        string itemNameCustomer, string unitMsrCustomer, int usageCustomer, ReajustmentDiffBusinessPartnerSource reajustmentDiffBusinessPartnerSource)
    {
        NotCopyUserFieldsToNewItem = notCopyUserFieldsToNewItem;
        ItemCodeCustomer = itemCodeCustomer;
        ItemNameCustomer = itemNameCustomer;
        UnitMsrCustomer = unitMsrCustomer;
        UsageCustomer = usageCustomer;
        BusinessPartnerSourceForReadjustmentDiff = reajustmentDiffBusinessPartnerSource;
        
        // Returning this allows SetCustomerParams(...).SetProviderParams(...) to configure both
        // sides on one instance.
        return this;
    }
    
    public IReadjustmentDiffParam SetProviderParams(bool notCopyUserFieldsToNewItem, string itemCodeProvider,
        string itemNameProvider, string unitMsrProvider, int usageProvider)
    {
        // Replaces any value that SetCustomerParams set earlier on the same instance.
        NotCopyUserFieldsToNewItem = notCopyUserFieldsToNewItem;
        ItemCodeProvider = itemCodeProvider;
        ItemNameProvider = itemNameProvider;
        UnitMsrProvider = unitMsrProvider;
        UsageProvider = usageProvider;

        return this;
    }

    public bool NotCopyUserFieldsToNewItem { get; set; }

    public string ItemCodeCustomer { get; set; }
    public string ItemNameCustomer { get; set; }
    public string UnitMsrCustomer { get; set; }
    public int UsageCustomer { get; set; }
    public ReajustmentDiffBusinessPartnerSource BusinessPartnerSourceForReadjustmentDiff { get; set; }
    
    public string ItemCodeProvider { get; set; }
    public string ItemNameProvider { get; set; }
    public string UnitMsrProvider { get; set; }
    public int UsageProvider { get; set; }

    /// <summary>
    /// Checks run in the order code, name, unit, usage, and only the first failure is thrown, as a
    /// plain Exception. Null and empty strings both fail, while whitespace-only text passes.
    /// </summary>
    public void ValidCustomerParams()
    {
        if (string.IsNullOrEmpty(ItemCodeCustomer))
            throw new Exception($"{MSG_ERROR_PREFIX} Código do item para contratos de cliente não informado");

        if (string.IsNullOrEmpty(ItemNameCustomer))
            throw new Exception($"{MSG_ERROR_PREFIX} Nome do item para contratos de cliente não informado");

        if (string.IsNullOrEmpty(UnitMsrCustomer))
            throw new Exception($"{MSG_ERROR_PREFIX} Unidade de medida do item para contratos de cliente não informado");

        // Zero counts as no default usage configured, so any other value, even a negative one, is
        // accepted.
        if (UsageCustomer == 0)
            throw new Exception($"{MSG_ERROR_PREFIX} Não foi definida utilização padrão para cliente. Parâmetros Gerias -> Aba Cliente.");
    }

    /// <summary>
    /// Mirrors ValidCustomerParams for the provider fields and ignores the business partner source.
    /// </summary>
    public void ValidProviderParams()
    {
        if (string.IsNullOrEmpty(ItemCodeProvider))
            throw new Exception($"{MSG_ERROR_PREFIX} Código do item para contratos de fornecedor não informado");

        if (string.IsNullOrEmpty(ItemNameProvider))
            throw new Exception($"{MSG_ERROR_PREFIX} Nome do item para contratos de fornecedor não informado");

        if (string.IsNullOrEmpty(UnitMsrProvider))
            throw new Exception($"{MSG_ERROR_PREFIX} Unidade de medida do item para contratos de fornecedor não informado");
        
        if (UsageProvider == 0)
            throw new Exception($"{MSG_ERROR_PREFIX} Não foi definida utilização padrão para fornecedor. Parâmetros Gerias -> Aba Fornecedor.");
    }
}
