/*
 * Maps the tax-extension row of an SAP Business One document, holding freight, tax id, weight and
 * two address groups as columns. The class carries no Table attribute; DefineMappingScheme names
 * the table at runtime from the document's object type, so the same type can be queried against
 * the extension table of any document kind once that mapping is built. Each Column attribute
 * without a Name maps its property to the column of the same name, so property names must keep
 * their exact spelling.
 */
using ContractOne.Common.Helpers;
using ContractOne.Common.Sbo.Documents;
using LinqToDB;
using LinqToDB.Mapping;
using SAPbobsCOM;

namespace ContractOne.Domain.Sbo.Documents
{
    public class DocumentTaxExtension
    {
        public DocumentTaxExtension() { }

        /// <summary>
        /// Not mapped; reads and writes ObjectType through an unchecked cast, so an object type
        /// code with no enum member still round-trips as its number.
        /// </summary>
        [NotColumn]
        public eDocObjectType DocObjectTypeEnum
        {
            get => (eDocObjectType)ObjectType;
            set => ObjectType = (int)value;
        }

        [Column]
        public int DocEntry { get; set; }

        [Column]
        public int ObjectType { get; set; }

        [Column]
        public string State { get; set; }

        [Column]
        public string County { get; set; }

        [Column]
        public int QoP { get; set; }

        [Column]
        public string Incoterms { get; set; }

        [Column]
        public string Vehicle { get; set; }

        [Column]
        public string VidState { get; set; }

        [Column]
        public string Carrier { get; set; }

        [Column]
        public string PackDesc { get; set; }

        [Column]
        public string TaxId0 { get; set; }

        [Column]
        public string TaxId1 { get; set; }

        [Column]
        public string TaxId3 { get; set; }

        [Column]
        public string TaxId4 { get; set; }

        /// <summary>
        /// The private setter lets other code read TaxId5 but not assign it.
        /// </summary>
        [Column]
        public string TaxId5 { get; private set; }

        [Column]
        public string TaxId8 { get; set; }

        [Column]
        public string Brand { get; set; }

        [Column]
        public int NoSU { get; set; }

        [Column]
        public decimal GrsWeight { get; set; }

        [Column]
        public decimal NetWeight { get; set; }

        [Column]
        public string NfRef { get; set; }

        /// <summary>
        /// The columns ending in S and those ending in B form two parallel sets of address fields
        /// with the same layout.
        /// </summary>
        [Column]
        public string AddrTypeS { get; set; }

        [Column]
        public string StreetS { get; set; }

        [Column]
        public string StreetNoS { get; set; }

        [Column]
        public string BlockS { get; set; }

        [Column]
        public string ZipCodeS { get; set; }

        [Column]
        public string CityS { get; set; }

        [Column]
        public string CountyS { get; set; }

        [Column]
        public string CountryS { get; set; }

        [Column]
        public string StateS { get; set; }

        [Column]
        public string BuildingS { get; set; }

        [Column]
        public string AddrTypeB { get; set; }

        [Column]
        public string StreetB { get; set; }

        [Column]
        public string StreetNoB { get; set; }

        [Column]
        public string BlockB { get; set; }

        [Column]
        public string ZipCodeB { get; set; }

        [Column]
        public string CityB { get; set; }

        [Column]
        public string CountyB { get; set; }

        [Column]
        public string CountryB { get; set; }

        [Column]
        public string StateB { get; set; }

        [Column]
        public string BuildingB { get; set; }

        [Column]
        public int MainUsage { get; set; }

        public static void DefineMappingScheme(LinqToDB.Mapping.FluentMappingBuilder fluentMappingBuilder, eDocObjectType eDocObjectType)
        {
            // The table name is the suffix DocObjectType returns for the object type with "12"
            // appended, and Build applies it; this must run on the schema before this type is
            // queried for that document kind.
            fluentMappingBuilder.Entity<DocumentTaxExtension>().HasTableName(DocObjectType.GetTableNameSufix(eDocObjectType) + "12");

            fluentMappingBuilder.Build();
        }
    }
}
