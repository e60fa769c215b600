/*
 * Recurrence periods; the numbers don't follow period length, Yearly being 3 and Semester 6.
 */
namespace ContractOne.Domain.Enums
{

    public enum RecurrenceTypeEnum
    {
        None = 0,

        NoRecurrence = 1,

        Monthly = 2,

        Yearly = 3,

        Bimonthly = 4,

        Trimester = 5,

        Semester = 6,
    }
}
