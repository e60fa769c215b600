/*
 * Maps the table IV_C1_CompanySource with LinqToDB. Each property is a column of the same name,
 * and Id is an identity primary key, so the database assigns it on insert.
 */
using LinqToDB.Mapping;

namespace ContractOne.Domain.Settings.CompanySources
{
    [Table(Name = "IV_C1_CompanySource")]
    public class CompanySource()
    {
        [Column(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }

        [Column]
        public string CompanyDb { get; set; }

        [Column]
        public string CompanyName { get; set; }

        [Column]
        public string UserName { get; set; }

        [Column]
        public string Password { get; set; }

        /// <summary>
        /// A value of 0 is what the DTOs' ValidBplIfIsMultiBranch treats as a business place that
        /// is not defined.
        /// </summary>
        [Column]
        public int BusinessPlaceId { get; set; }

        [Column]
        public string BusinessPlaceName { get; set; }

        [Column]
        public int ServerType { get; set; }

        [Column]
        public string LicenseServer { get; set; }

        [Column]
        public bool Default { get; set; }

        [Column]
        public bool IsCcc { get; set; }

        [Column]
        public string ShopToken { get; set; }

        [Column]
        public string LogPath { get; set; }
    }
}
