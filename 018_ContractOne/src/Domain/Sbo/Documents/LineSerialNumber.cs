/*
 * Pairs a numeric system serial number with its internal serial string for Line.SerialNumbers.
 */
namespace ContractOne.Domain.Sbo.Documents
{
    public class LineSerialNumber
    {
        public int SystemSerialNumber { get; set; }
        public string InternalSerialNumber { get; set; }
    }
}
