/*
 * Fills invoice dates and down payment draws from billing calculation parameters, installments and
 * measurement down payments. SetInvoiceDates tries the calculation dates first through
 * SetDocDateAndTaxDate. If those are not used, it falls back to the server date and, when
 * configured, to the installment's billing date. SetDownPayment appends one draw per down payment
 * recorded for a measurement.
 */
using System;
using System.Collections.Generic;
using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Contracts.ContractLines.Installments;
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;
using ContractOne.Domain.Measurements.MeasurementDownPayments;
using ContractOne.Domain.Settings;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments
{
    public class InvoiceProvisionHelper : IInvoiceProvisionHelper
    {
        private readonly IInstallmentService _installmentService;
        private readonly IMeasurementDownPaymentService _measurementDownPaymentService;

        public InvoiceProvisionHelper(IInstallmentService installmentService, IMeasurementDownPaymentService measurementDownPaymentService)
        {
            _installmentService = installmentService;
            _measurementDownPaymentService = measurementDownPaymentService;
        }
        
        /// <summary>
        /// Returns true when it wrote both dates, which lets SetInvoiceDates skip its fallback.
        /// Null parameters or UseDatesFromBillCalc set to false leave the document unchanged and
        /// return false.
        /// </summary>
        public bool SetDocDateAndTaxDate(IMarketingDocument marketingDocument, IBillingCalcParams billingCalcParams)
        {
            if (billingCalcParams is not null && billingCalcParams.UseDatesFromBillCalc)
            {
                marketingDocument.DocDate = billingCalcParams.CalculationDocDate;
                marketingDocument.TaxDate = billingCalcParams.CalculationTaxDate;
                return true;
            }
            return false;
        }
        public void SetInvoiceDates(IMarketingDocument document, Setting setting, int installmentId, IBillingCalcParams billCalcParams)
        {
            if (SetDocDateAndTaxDate(document, billCalcParams)) return;

            // The installment date is used only when the setting asks for it and installmentId is
            // non-zero. For example, installment 0 gives a DocDate and TaxDate that both equal the
            // server date.
            DateTime dateBilling = setting.ConsiderBillingDateOnBilling && installmentId != 0
                ? _installmentService.GetDateBillingFromInstallment(installmentId)
                : billCalcParams.ServerDate;
            document.DocDate = billCalcParams.ServerDate;
            document.TaxDate = dateBilling;
        }
        public void SetDownPayment(IMarketingDocument document, int measurementId)
        {
            List<MeasurementDownPayment> downPayments = _measurementDownPaymentService.GetMeasurementDownPaymentsByMeasurementId(measurementId);
            // Draws are appended without checking what the document already holds, and an empty
            // list adds nothing.
            foreach (MeasurementDownPayment item in downPayments)
            {
                IMarketingDocumentDownPayment msrDownPayment = new MarketingDocumentDownPayment();
                msrDownPayment.DocEntry = item.DocEntry;

                // PaidSum goes to the foreign-currency amount for foreign-currency down payments
                // and to the local amount otherwise; the other amount is left unset.
                if (item.IsForeignCurrencyDocument)
                    msrDownPayment.AmountToDrawFC = item.PaidSum;
                else
                    msrDownPayment.AmountToDraw = item.PaidSum;

                document.DownPayments.Add(msrDownPayment);
            }
        }
    }
}
