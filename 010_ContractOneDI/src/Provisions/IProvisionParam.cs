using System;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.TaxModelUsers;

namespace ContractOne.DI.Provisions;

/// <summary>
/// Interface para a parametrização de filtros para Market.
/// </summary>
public interface IProvisionParam
{
    /// <summary>
    /// Indica se as datar devem ser atribuidas a medição pro itens de provisão.
    /// </summary>
    bool UseDatesFromProvision { get; set; }
    
    /// <summary>
    /// Data de documento
    /// </summary>
    DateTime ProvisionDocDate { get; set; }
    
    /// <summary>
    /// Data fiscal
    /// </summary>
    DateTime ProvisionTaxDate{ get; set; }
    
    /// <summary>
    /// Data do sistema
    /// </summary>
    DateTime ServerDate { get; set; }
    
    /// <summary>
    /// Data inicial de referência.
    /// </summary>
    DateTime StartDate { get; set; }
    
    /// <summary>
    /// Data final de referência.
    /// </summary>
    DateTime EndDate { get; set; }
    
    /// <summary>
    /// Base de dados do SBO com o prefixo da empresa.
    /// </summary>
    string CompanyDb { get; set; }

    /// <summary>
    /// When true, provisions are grouped instead of generated one by one.
    /// </summary>
    bool ProvisionGroup { get; set; }
    
    Setting Setting { get; set; }
    
    PurchaseTaxModelUser PurchaseTaxModelUser { get; set; }
    
    bool UseSequenceByTaxModel { get; set; }

    /// <summary>
    /// Setters return the same parameter, so calls can be chained.
    /// </summary>
    IProvisionParam SetProvisionGroup(bool provisionGroup);

    IProvisionParam SetSettings(Setting setting);

    /// <summary>
    /// Checks the provision dates and returns the parameter for chaining.
    /// </summary>
    IProvisionParam ValidateProvisionDates();
    
    IProvisionParam ValidateReferenceDates();
}
