using LinqToDB.Mapping;

namespace ContractOne.Domain.BusinessOne.businessPartners
{
    /// <summary>
    /// Read-only mapping of the business partner table; CardCode is the key.
    /// </summary>
    [Table(Name = "OCRD")]
    public class BusinessPartner
    {
        [Column(IsPrimaryKey = true)]
        public string CardCode { get; set; }

        [Column]
        public string CardName { get; set; }

        /// <summary>
        /// Codes are single letters as listed.
        /// </summary>
        [Column]
        public string CardType { get; set; } //	"C" Customer	"S" Supplier	"L" Lead

        /// <summary>
        /// Only "Y" means the partner is active.
        /// </summary>
        [Column]
        public string validFor { get; set; } // N - Não usar | Y = Usar

        [Column]
        public string Address { get; set; } //Endereco

        [Column]
        public string ZipCode { get; set; } //CEP

        [Column]
        public string Phone1 { get; set; } //Telefone1

        [Column]
        public string Phone2 { get; set; } // Telefone2

        [Column]
        public string City { get; set; } //Cidade

        [Column]
        public string Country { get; set; } //BR

        [Column]
        public string E_Mail { get; set; }

        [Column]
        public string State1 { get; set; } //Estado endereco Endereco->State

        [Column]
        public string Block { get; set; } //Bairro End->Block

        [Column]
        public string Building { get; set; } //Apto/Sala End->Building

        [Column]
        public string AddrType { get; set; } //Tipo de End->Adrestyp

        [Column]
        public string StreetNo { get; set; } //Numero de End->StreetNo

        /// <summary>
        /// Individual or company marker.
        /// </summary>
        [Column]
        public string CmpPrivate { get; set; } //Pessoa Física (I) ou Jurídica (C)

        [Column]
        public string GroupCode { get; set; }

        [Column]
        public string Currency { get; set; } //Moeda
    }
}
