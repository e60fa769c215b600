
/*
 * Values are implicit: None is 0 and the names run through Semester at 6. Dated, Quarterly and
 * SemiAnnual alias 1, 5 and 6, so inserting a new member would shift every later value.
 */
namespace ContractOne.DI.Contracts.Billings {
    public enum RecurrenceTypeEnum {
        None,
        NoRecurrence,
        Monthly,
        Yearly,
        Bimonthly,
        Trimester,
        Semester,
        Dated = NoRecurrence,
        Quarterly = Trimester,
        SemiAnnual = Semester
    }
}
