/*
 * Review states of a measurement document; MyPending takes value 4, after the three outcomes.
 */
namespace ContractOne.Domain.Enums
{
    public enum MeasurementDocumentStatusEnum
    {
        None = 0,
        Pending = 1,
        Approved = 2,
        Disapproved = 3,
        MyPending = 4
    }
}
