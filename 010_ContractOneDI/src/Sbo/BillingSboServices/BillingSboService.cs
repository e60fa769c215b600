using ContractOne.Domain;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Settings;
using Obberel.Framework;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Linq;
using QueryHelpers = ContractOne.DI.Helpers.QueryHelpers;

namespace ContractOne.DI.Sbo.BillingSboServices
{
    /// <summary>
    /// Fills an invoice, through the DI API, from the sales orders it bills: dates, interest and
    /// fine fields, withholding taxes, serial and batch numbers and the down payments to draw.
    /// </summary>
    public class BillingSboService : IBillingSboService
    {
        private const string REF_BILLING_DATE = "{RefDataFaturamento}";
        private const string REF_DUE_DATE = "{RefDataVencimento}";

        private readonly ISboRepository _sboRepository;
        private readonly ContractQuery _contractQuery;

        public BillingSboService(ISboRepository sboRepository)
        {
            _sboRepository = sboRepository;
            _contractQuery = new ContractQuery();
        }

        /// <summary>
        /// Placeholders become month/year without zero padding; for example, March 2024 becomes
        /// "3/2024". The billing date is the server date and the due date is the order's. The order
        /// is saved only when a placeholder was replaced.
        /// </summary>
        public void SetOpeningRemarks(Documents order)
        {
            var currentDate = QueryHelpers.ServerDate.GetServerDate();
            var billingRef = currentDate.Month + "/" + currentDate.Year;
            var dueRef = order.DocDueDate.Month + "/" + order.DocDueDate.Year;

            var openingRemarks = (order.OpeningRemarks ?? "").Replace(REF_BILLING_DATE, billingRef).Replace(REF_DUE_DATE, dueRef);
            var closingRemarks = (order.ClosingRemarks ?? "").Replace(REF_BILLING_DATE, billingRef).Replace(REF_DUE_DATE, dueRef);

            if (openingRemarks == (order.OpeningRemarks ?? "") && closingRemarks == (order.ClosingRemarks ?? ""))
                return;

            order.OpeningRemarks = openingRemarks;
            order.ClosingRemarks = closingRemarks;
            _sboRepository.Update(order, "Erro ao atualizar pedido de venda no SAP.");
        }

        /// <summary>
        /// Dates from the billing calculation take priority. Otherwise DocDate is the server date
        /// and TaxDate the installment's billing date when the setting asks for it and there is an
        /// installment (id not 0), else the server date too.
        /// </summary>
        public void SetInvoiceDates(Documents invoice, Setting setting, int installmentId, BillingCalcParams billCalcParams)
        {
            if (billCalcParams != null && billCalcParams.UseDatesFromBillCalc)
            {
                invoice.DocDate = billCalcParams.CalculationDocDate;
                invoice.TaxDate = billCalcParams.CalculationTaxDate;
                return;
            }

            var currentDate = QueryHelpers.ServerDate.GetServerDate();
            var billingDate = setting.ConsiderBillingDateOnBilling && !0.Equals(installmentId)
                              ? _contractQuery.GetDateBilling(installmentId)
                              : currentDate;

            invoice.DocDate = currentDate;
            invoice.TaxDate = billingDate;
        }

        /// <summary>
        /// Interest and fine are written only when they are non-zero, and nothing is written when
        /// the contract has no such fields.
        /// </summary>
        public void SetMeldeVelFields(Documents invoice, int contractId)
        {
            var meldeVelFields = _contractQuery.GetContractMeldeVelField(contractId);
            if (meldeVelFields is null)
                return;

            if (!decimal.Zero.Equals(meldeVelFields.MeldeVelInterest))
                invoice.UserFields.Fields.Item(Prefix.UserFieldName(QueryUserService.UserFieldsName.MeldeVelInterest)).Value = meldeVelFields.MeldeVelInterest.To<double>();

            if (!decimal.Zero.Equals(meldeVelFields.MeldeVelFine))
                invoice.UserFields.Fields.Item(Prefix.UserFieldName(QueryUserService.UserFieldsName.MeldeVelFine)).Value = meldeVelFields.MeldeVelFine.To<double>();
        }

        /// <summary>
        /// The taxes come from the measurement line the order line names in its user field; a line
        /// without one gets none. The first tax fills the default row and marks the line liable;
        /// amounts are rounded to 2 decimals, and a TaxSum of 0 leaves WTAmount to the ERP.
        /// </summary>
        public void AddWithholdingTaxLine(Document_Lines invoiceLine, Document_Lines orderLine)
        {
            var measurementLineIdValue = orderLine.UserFields.Fields
                                              .Item(Prefix.UserFieldName(QueryUserService.UserFieldsName.MeasurementLineId))
                                              .Value;
            var measurementLineId = measurementLineIdValue == null ? 0 : measurementLineIdValue.To<int>();

            if (0.Equals(measurementLineId))
                return;

            var first = true;
            var taxes = DBContractOne.GetAll<MeasurementLineTax>(
                new KeyValuePair<string, object>(MeasurementLineTax.FieldsName.MeasurementLineId, measurementLineId));

            foreach (var measurementTax in taxes)
            {
                if (first)
                {
                    first = false;
                    invoiceLine.WTLiable = BoYesNoEnum.tYES;
                }
                else invoiceLine.WithholdingTaxLines.Add();

                invoiceLine.WithholdingTaxLines.WTCode = measurementTax.WtCode;
                invoiceLine.WithholdingTaxLines.TaxableAmount = Math.Round(measurementTax.TaxBase.To<double>(), 2);
                if (measurementTax.TaxSum != decimal.Zero)
                    invoiceLine.WithholdingTaxLines.WTAmount = Math.Round(measurementTax.TaxSum.To<double>(), 2);
            }
        }

        /// <summary>
        /// Copies the serial numbers of the order line to the invoice's current line. Rows whose
        /// SystemSerialNumber is 0 name no serial and are skipped.
        /// </summary>
        public void AssignSerialNumbers(Documents invoice, Document_Lines orderLine)
        {
            var first = true;
            for (int i = 0; i < orderLine.SerialNumbers.Count; i++)
            {
                orderLine.SerialNumbers.SetCurrentLine(i);
                if (orderLine.SerialNumbers.SystemSerialNumber == 0)
                    continue;

                if (!first)
                    invoice.Lines.SerialNumbers.Add();
                first = false;

                invoice.Lines.SerialNumbers.SystemSerialNumber = orderLine.SerialNumbers.SystemSerialNumber;
                invoice.Lines.SerialNumbers.InternalSerialNumber = orderLine.SerialNumbers.InternalSerialNumber;
            }
        }

        /// <summary>
        /// Copies the batches of the order line to the invoice's current line. Rows with an empty
        /// batch number are skipped.
        /// </summary>
        public void AssignBatchNumbers(Documents invoice, Document_Lines orderLine)
        {
            var first = true;
            for (int i = 0; i < orderLine.BatchNumbers.Count; i++)
            {
                orderLine.BatchNumbers.SetCurrentLine(i);
                if (string.IsNullOrEmpty(orderLine.BatchNumbers.BatchNumber))
                    continue;

                if (!first)
                    invoice.Lines.BatchNumbers.Add();
                first = false;

                invoice.Lines.BatchNumbers.BatchNumber = orderLine.BatchNumbers.BatchNumber;
                invoice.Lines.BatchNumbers.Quantity = orderLine.BatchNumbers.Quantity;
            }
        }

        /// <summary>
        /// Only the down payments of the measurement's current sequence number are drawn, each for
        /// its paid sum: foreign-currency ones through AmountToDrawFC, the rest in local currency.
        /// </summary>
        public void SetDownPaymentsToDraw(Documents invoice, int measurementId)
        {
            var sequenceNumber = new MeasurementQuerys().GetSequenceNumber(measurementId);
            var downPayments = DBContractOne.GetAll<MeasurementDownPayment>(
                new(MeasurementDownPayment.FieldsName.MeasurId, measurementId),
                new(MeasurementDownPayment.FieldsName.SequenceNumberMeasur, sequenceNumber));

            var foreignCurrencyDwpEntries = ContractDownPaymentQueryService.GetForeignCurrencyDownPaymentDocEntries(
                downPayments.Select(d => d.DocEntry), ContractTypeEnum.Customer);

            var first = true;
            foreach (var down in downPayments)
            {
                if (!first)
                    invoice.DownPaymentsToDraw.Add();
                first = false;

                invoice.DownPaymentsToDraw.DocEntry = down.DocEntry;

                if (foreignCurrencyDwpEntries.Contains(down.DocEntry))
                    invoice.DownPaymentsToDraw.AmountToDrawFC = down.PaidSum.To<double>();
                else
                    invoice.DownPaymentsToDraw.AmountToDraw = down.PaidSum.To<double>();
            }
        }
    }
}
