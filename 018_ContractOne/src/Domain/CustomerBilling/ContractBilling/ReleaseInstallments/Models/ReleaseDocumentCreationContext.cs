using ContractOne.Common.Sbo.MarketingDocuments;
using ContractOne.Domain.Billings.MeasurementApportionments;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Models;

/// <summary>
/// Pairs one measurement apportionment with the marketing document created for it, if any. The
/// apportionment is always set and the document is optional, so callers check HasMarketingDocument
/// before using the document.
/// </summary>
public sealed record ReleaseDocumentCreationContext
{
    public IMarketingDocument? MarketingDocument { get; }
    public MeasurementApportionment MeasurementApportionment { get; }

    /// <summary>
    /// False for contexts built with the apportionment-only constructor, and also when null is
    /// passed as the document to the two-argument constructor.
    /// </summary>
    public bool HasMarketingDocument => MarketingDocument is not null;

    /// <summary>
    /// Constructor for the Real Flow, where a Marketing Document may or may not exist.
    /// </summary>
    /// <param name="marketingDocument">The generated document (if it exists).</param>
    /// <param name="measurementApportionment">The apportionment record.</param>
    public ReleaseDocumentCreationContext(IMarketingDocument marketingDocument, MeasurementApportionment measurementApportionment)
        : this(measurementApportionment) => MarketingDocument = marketingDocument;

    /// <summary>
    /// Constructor for "DueNoDocument" Flow, where no Marketing Document exists.
    /// </summary>
    /// <param name="measurementApportionment">The apportionment record.</param>
    public ReleaseDocumentCreationContext(MeasurementApportionment measurementApportionment)
    {
        // The two-argument constructor chains here first, so the apportionment is set the same way
        // on both paths before the document is assigned.
        MeasurementApportionment = measurementApportionment;
    }
}
