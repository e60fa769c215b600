/*
 * Holds one dated value of a financial index with its precision and type. DateCreate is set to the
 * local time on construction.
 */
namespace ContractOne.Domain.Security.Settings.FinancialIndexes;

using System;

public class FinancialIndexQuotation
{
    public FinancialIndexQuotation()
    {
        this.DateCreate = DateTime.Now;
    }

    public int ID { get; set; }

    public DateTime DateCreate { get; set; }

    public int FinancialIndex { get; set; }

    public DateTime DateQotation { get; set; }

    public decimal AmountIndex { get; set; }

    public int QuotationType { get; set; }

    public string QuotationTypeName { get; set; }

    public int DecimalPlacesIndex { get; set; }

    #region Methods

    /// <summary>
    /// Uses only its argument, not the quotation's own dates. It compares the DayOfWeek name, so it
    /// is true only for Saturday and Sunday.
    /// </summary>
    public bool IsWeekend(DateTime date)
    {
        return date.DayOfWeek.ToString().Equals("Saturday") || date.DayOfWeek.ToString().Equals("Sunday");
    }
    #endregion
}
