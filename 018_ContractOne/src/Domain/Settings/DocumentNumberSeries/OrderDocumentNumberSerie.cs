/*
 * LinqToDB maps this row to IV_C1_OrderDocumentNumberSerie. For one company and usage it holds the
 * series used for sales orders. Validate checks the required fields before
 * OrderDocumentNumberSerieService writes the row.
 */
using ContractOne.Common.Verifications;
using ContractOne.Domain.Sbo.Usages;
using ContractOne.Domain.Settings.DocumentNumberSeries.Exceptions;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Settings.DocumentNumberSeries;

[Table("IV_C1_OrderDocumentNumberSerie")]
public class OrderDocumentNumberSerie
{
    /// <summary>
    /// Identity column, so the database assigns the value on insert.
    /// </summary>
    [Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }

    [Column]
    public int CompanyId { get; set; }

    [Column]
    public int UsageId { get; set; }

    [Column]
    public string UsageName { get; set; }

    [Column]
    public int Series { get; set; }

    [Column]
    public string SeriesName { get; set; }

    /// <summary>
    /// A value of zero means unset. UsageId is required only while Verify.IsBrCompany returns true,
    /// and Series is always required.
    /// </summary>
    public void Validate()
    {
        if (UsageId == 0 && Verify.IsBrCompany())
            throw new UsageNotFoundException();

        if (Series == 0)
            throw new OrderDocumentNumberSerieSeriesNotFoundException();
    }
}
