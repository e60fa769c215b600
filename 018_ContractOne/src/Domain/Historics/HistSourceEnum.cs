/*
 * Lists the sources of history entries, with explicit values 0 to 10. None is 0, so it is the
 * default.
 */
namespace ContractOne.Domain.Historics;

public enum HistSourceEnum
{
    None = 0,
    RequestPurchase = 1,
    Approval = 2,
    Quotation = 3,
    Contract = 4,
    UserFieldD = 5,
    Classification = 6,
    MeasurementAdjustment = 7,
    Undertaking = 8,
    MeasurementImport = 9,
    MeasurementRelease = 10
}
