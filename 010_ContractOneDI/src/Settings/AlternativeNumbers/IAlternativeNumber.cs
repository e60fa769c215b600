/*
 * Numbering entry for one document type. The type is held both as an int and as an
 * ObjectTypeDocumentEnum. It has a Prefix, an InitialNumber, and a NextNumber that
 * IncrementNextNumber acts on.
 */
using ContractOne.DI.Contracts;

namespace ContractOne.DI.Settings.AlternativeNumbers
{
    public interface IAlternativeNumber
    {
        int Id { get; set; }
        int TypeDocumentId { get; set; }
        ObjectTypeDocumentEnum TypeDocumentIdEnum { get; set; }
        int InitialNumber { get; set; }
        int NextNumber { get; set; }
        string Prefix { get; set; }
        void IncrementNextNumber();
    }
}
