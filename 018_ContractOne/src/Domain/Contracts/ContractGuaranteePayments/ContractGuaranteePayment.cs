/*
 * Maps one row of the IV_C1_ContractGuaranteePayment table through LinqToDB attributes. The class
 * holds data only and runs no checks. Id is an identity column, so LinqToDB leaves it out of an
 * insert and the database assigns it. ApprovalByEnum is a typed view of the ApprovalBy column and
 * is not stored itself.
 */
namespace ContractOne.Domain.Contracts.ContractGuaranteePayments
{
    using System;
    using LinqToDB.Mapping;

    [Table(Name = "IV_C1_ContractGuaranteePayment")]
    public class ContractGuaranteePayment
    {
        #region Properties

        [Column(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }

        [Column] public int ContractId { get; set; }

        [Column] public string AlternativeNumber { get; set; }
        [Column] public decimal DocTotal { get; set; }
        [Column] public string Comments { get; set; }

        [Column] public int DocEntry { get; set; }

        [Column] public int StatusId { get; set; }

        [Column] public DateTime DateAdd { get; set; }

        [Column] public DateTime? DateUpdate { get; set; }

        [Column] public int GroupCode { get; set; }

        [Column] public string PayMethCod { get; set; }

        [Column] public string CardCode { get; set; }

        [Column] public string CardName { get; set; }

        [Column] public int SeqCode { get; set; }

        [Column] public int Serial { get; set; }

        [Column] public string SeriesStr { get; set; }

        [Column] public string Model { get; set; }

        [Column] public int InstNum { get; set; }

        [Column] public string UserName { get; set; }

        [Column] public int CreatedBy { get; set; }

        [Column] public int ApprovalBy { get; set; }

        /// <summary>
        /// Reads and writes the same int as ApprovalBy through plain casts, so any stored number
        /// converts, even one that no SourceApplicationEnum member names.
        /// </summary>
        [LinqToDB.Mapping.NotColumn]
        public SourceApplicationEnum ApprovalByEnum
        {
            get => (SourceApplicationEnum)ApprovalBy;
            set => ApprovalBy = (int)value;
        }

        [Column] public int TypeDocumentId { get; set; }

        #endregion
    }
}
