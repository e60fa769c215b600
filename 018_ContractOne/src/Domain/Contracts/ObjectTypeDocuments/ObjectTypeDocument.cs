/*
 * Lookup record pairing a document object type ID with its description.
 */
namespace ContractOne.Domain.Contracts.ObjectTypeDocuments
{
    public class ObjectTypeDocument
    {
        public int ID { get; set; }

        public string Description { get; set; }
    }
}
