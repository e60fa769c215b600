/*
 * Describes a financial index (category, correction type and mode, decimal places, and the source
 * of its values) together with its list of quotations. Validate gathers every rule failure into
 * one Exceptions list. This includes a check that quotations do not repeat within the period the
 * correction type uses. SetDecimalPlacesInQuotations copies the index precision onto each
 * quotation.
 */
namespace ContractOne.Domain.Security.Settings.FinancialIndexes;
using Exceptions = ContractOne.Domain.Exeptions.Exceptions;

using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain.Enums.FinancialIndexes;
using ContractOne.Domain.Exeptions;

public class FinancialIndex
{
    /// <summary>
    /// Quotations starts empty, so the per-period checks count 0 and add no error for a new index.
    /// Date defaults to the local time at construction.
    /// </summary>
    public FinancialIndex()
    {
        this.Quotations = new List<FinancialIndexQuotation>();
        this.Date = DateTime.Now;
    }
    public int ID { get; set; }

    public DateTime Date { get; set; }

    public string Symbol { get; set; }

    public int IndexCategory { get; set; }

    public string CategoryName { get; set; }

    public string Name { get; set; }

    public int CorrectionType { get; set; }

    public string CorrectionName { get; set; }

    public int CorrectionMode { get; set; }

    public int DecimalPlacesIndex { get; set; }

    public bool DaysUseful { get; set; }

    public int SourceIndex { get; set; }

    public string SourceName { get; set; }

    public string SourceState { get; set; }

    public string StateName { get; set; }

    public string SourceCounty { get; set; }

    public int SourceCodeCounty { get; set; }

    public string CountyName { get; set; }

    public List<FinancialIndexQuotation> Quotations { get; set; }


    /// <summary>
    /// Zero means unset for IndexCategory, DecimalPlacesIndex and CorrectionType. The source rules
    /// depend on SourceIndex: a state source also needs SourceState, and a municipal source needs a
    /// non-zero SourceCodeCounty.
    /// </summary>
    public Exceptions Validate()
    {
        var exceptions = new Exceptions();

        if (string.IsNullOrEmpty(this.Name))
        {
            exceptions.Add(new ContractOneException(MessageSystem.InvalidIndex));
        }

        if (decimal.Zero.Equals(this.IndexCategory))
        {
            exceptions.Add(new ContractOneException(MessageSystem.InvalidCategory));
        }

        if (decimal.Zero.Equals(this.DecimalPlacesIndex))
        {
            exceptions.Add(new ContractOneException(MessageSystem.InvalidDecimalPlacesIndex));
        }

        if (SourceIndexEnum.eNone.Equals((SourceIndexEnum)this.SourceIndex))
        {
            exceptions.Add(new ContractOneException(MessageSystem.InvalidSourceIndex));
        }

        if (SourceIndexEnum.State.Equals((SourceIndexEnum)this.SourceIndex) && string.IsNullOrEmpty(this.SourceState))
        {
            exceptions.Add(new ContractOneException(MessageSystem.InvalidState));
        }

        if (SourceIndexEnum.Municipal.Equals((SourceIndexEnum)this.SourceIndex))
        {
            if (decimal.Zero.Equals(this.SourceCodeCounty))
            {
                exceptions.Add(new ContractOneException(MessageSystem.InvalidCounty));
            }
        }

        if (string.IsNullOrEmpty(this.Symbol))
        {
            exceptions.Add(new ContractOneException(MessageSystem.InvalidFinancialSymbol));
        }

        if (decimal.Zero.Equals(this.CorrectionType))
        {
            exceptions.Add(new ContractOneException(MessageSystem.InvalidCorrectionType));
        }

        // Monthly types get the per-month check and every other type gets the per-day check. The
        // per-day check only reports for Daily, so other correction types pass with any number of
        // quotations per day.
        if (CorrectionTypeEnum.Monthly.Equals((CorrectionTypeEnum)this.CorrectionType))
        {
            this.CheckQtdQuotationPerMonth(exceptions);
        }
        else
        {
            this.CheckQtdQuotationPerDay(exceptions);
        }

        return exceptions;
    }


    /// <summary>
    /// Valida se existe mais de uma cotação do índice no mesmo mês
    /// </summary>
    public void CheckQtdQuotationPerMonth(Exceptions exceptions)
    {
        var currentDate = DateTime.Now;

        // Quotations are counted per month; one with an unset date (DateTime.MinValue) counts in
        // the current month, so an undated new entry plus one for this month gives 2.
        var teste = this.Quotations.GroupBy(c => DateTime.MinValue.Equals(c.DateQotation)
                ? new DateTime(currentDate.Year, currentDate.Month, 1) : new DateTime(c.DateQotation.Year, c.DateQotation.Month, 1))
            .Select(g => g.Count()).DefaultIfEmpty(0).Max();

        // Two quotations on the 3rd and the 20th of one month form a single group of 2, so the
        // error is added. An empty list gives 0 through DefaultIfEmpty.
        if (CorrectionTypeEnum.Monthly.Equals((CorrectionTypeEnum)this.CorrectionType) && teste > 1)
        {
            exceptions.Add(new ContractOneException(MessageSystem.QuotationPerMonthMsg));
        }
    }


    /// <summary>
    /// Valida se existe mais de uma cotação do índice no mesmo dia
    /// </summary>
    public void CheckQtdQuotationPerDay(Exceptions exceptions)
    {
        var currentDate = DateTime.Now;

        // Quotations are counted per day; undated ones count on the current day, the same way as
        // in the monthly check.
        var qty = this.Quotations.GroupBy(c => DateTime.MinValue.Equals(c.DateQotation) ? currentDate.Date : c.DateQotation.Date)
            .Select(g => g.Count()).DefaultIfEmpty(0).Max();

        // Two quotations on the same day give qty 2 and the error. Because of the Daily test here,
        // a call for any other correction type adds nothing.
        if (CorrectionTypeEnum.Daily.Equals((CorrectionTypeEnum)this.CorrectionType) && qty > 1)
        {
            exceptions.Add(new ContractOneException(MessageSystem.QuotationPerDayMsg));
        }
    }

    /// <summary>
    /// Seta o número de casas decimais para as cotações.
    /// </summary>
    public void SetDecimalPlacesInQuotations()
    {
        // Overwrites each quotation's precision with the index's own. Quotations added later are
        // not updated until this runs again.
        this.Quotations.ForEach((q) =>
        {
            q.DecimalPlacesIndex = this.DecimalPlacesIndex;
        });
    }
}
