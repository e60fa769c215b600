/*
 * Carries the parameters for a provision run and checks them through chained calls.
 * SetProvisionGroup and SetSettings store a value and return the same instance. The two Validate
 * methods either return that instance or throw an Exception whose message passes through
 * LanguageExtension.i18n. A caller can therefore write
 * param.SetSettings(s).ValidateReferenceDates() and stop at the first missing date.
 */
using System;

using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.TaxModelUsers;

namespace ContractOne.DI.Provisions
{

    public class ProvisionParam : IProvisionParam
    {
               
        /// <summary>
        /// When false, ValidateProvisionDates checks nothing, so ProvisionDocDate and
        /// ProvisionTaxDate may stay at default(DateTime).
        /// </summary>
        public bool UseDatesFromProvision { get; set; } = false;

        // Data Lançamento
        public DateTime ProvisionDocDate { get; set; }

        // Data Documento
        public DateTime ProvisionTaxDate { get; set; }

        // Data Servidor
        public DateTime ServerDate { get; set; }

        // De
        public DateTime StartDate { get; set; }

        // Até
        public DateTime EndDate { get; set; }

        public string CompanyDb { get; set; }
        public bool ProvisionGroup { get; set; }
        public Setting Setting { get; set; } = null;
        public PurchaseTaxModelUser PurchaseTaxModelUser { get; set; }
        public bool UseSequenceByTaxModel { get; set; } = false;

        public IProvisionParam SetProvisionGroup(bool provisionGroup)
        {
            ProvisionGroup = provisionGroup;
            return this;
        }

        public IProvisionParam SetSettings(Setting setting)
        {
            Setting = setting;
            return this;
        }
        public IProvisionParam ValidateProvisionDates()
        {
            if (!UseDatesFromProvision)
                return this;

            if (!Verify.IsValidDate(ProvisionDocDate))
                throw new Exception(LanguageExtension.i18n("Data de lançamento não informada"));

            if (!Verify.IsValidDate(ProvisionTaxDate))
                throw new Exception(LanguageExtension.i18n("Data do documento não informada"));
            return this;
        }

        /// <summary>
        /// Checks StartDate before EndDate, so when both fail the message names the initial
        /// reference; it does not check whether StartDate comes before EndDate.
        /// </summary>
        public IProvisionParam ValidateReferenceDates()
        {
            if (!Verify.IsValidDate(StartDate))
                throw new Exception(LanguageExtension.i18n("Referência inicial não informada"));

            if (!Verify.IsValidDate(EndDate))
                throw new Exception(LanguageExtension.i18n("Referência final não informada"));

            return this;
        }
    }
}
