/*
 * Defines a fluent builder and the read-only parameter set it produces for billing one
 * installment. The set holds the billing calculation parameters from IBillingCalcParamsBuilder,
 * the billing and its contract, branch data, the measurement and its apportionment, the settings,
 * the target marketing document, a classification object and the user name. Each setter returns
 * the builder so calls can chain. Build yields an IBillingInstallmentParams whose properties match
 * the setters one for one, so a single object carries every input of an installment billing step.
 */
using ContractOne.Domain.Business_Sbo.MarketingDocuments;
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Classifications;
using ContractOne.Domain.Company;
using ContractOne.Domain.Contracts.Billings;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Security.Settings;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments
{
    public interface IBillingInstallmentParamBuilder
    {
        IBillingInstallmentParams Build();
        IBillingInstallmentParamBuilder SetBillingCalcParams(IBillingCalcParams billingCalcParams);
        IBillingInstallmentParamBuilder SetBilling(Billing billing);
        /// <summary>
        /// Written as Contracts.Contract because the Contracts namespace itself is not imported
        /// here, only its Billings child.
        /// </summary>
        IBillingInstallmentParamBuilder SetContract(Contracts.Contract contract);
        IBillingInstallmentParamBuilder SetCompanySourceBplIdDTO(CompanySourceBplIdDTO companySourceBplIdDTO);
        IBillingInstallmentParamBuilder SetMeasurementApportionment(MeasurementApportionment measurementApportionment);
        IBillingInstallmentParamBuilder SetMeasurement(Measurement measurement);
        IBillingInstallmentParamBuilder SetSetting(Setting setting);
        IBillingInstallmentParamBuilder SetMarketingDocument(IMarketingDocument marketingDocument);
        IBillingInstallmentParamBuilder SetClassificationAllowFutureDeliveyInvoiceDTO(ClassificationAllowFutureDeliveyInvoiceDTO classificationAllowFutureDeliveyInvoiceDTO);
        IBillingInstallmentParamBuilder SetUserName(string userName);
    }

    public interface IBillingInstallmentParams
    {
        IBillingCalcParams BillingCalcParams { get; }
        Billing Billing { get; }
        Contracts.Contract Contract { get; }
        CompanySourceBplIdDTO CompanySourceBplIdDTO { get; }
        MeasurementApportionment MeasurementApportionment { get; }
        Measurement Measurement { get; }
        Setting Setting { get; }
        IMarketingDocument MarketingDocument { get; }
        ClassificationAllowFutureDeliveyInvoiceDTO ClassificationAllowFutureDeliveyInvoiceDTO { get; }
        string UserName { get; }
    }

}
