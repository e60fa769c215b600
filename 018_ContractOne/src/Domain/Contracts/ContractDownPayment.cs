/*
 * Maps one down-payment row of a contract: due date, document entry, status, total, paid sum and
 * release date, with audit dates and the codes of the applications that created and approved it.
 * ContractId ties the row to a contract's Id, and Id is a database identity.
 */
using LinqToDB.Mapping;
using System;

namespace ContractOne.Domain.Contracts
{
    [Table(Name = "IV_C1_ContractDownPayment")]
    public class ContractDownPayment
    {
        [Column(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        [Column]
        public int ContractId { get; set; }
        [Column]
        public DateTime DueDate { get; set; }
        [Column]
        public int DocEntry { get; set; }
        /// <summary>
        /// StatusId and PreInvoiceStatusId are plain integers here; unlike Contract, this class
        /// defines no enum view over them.
        /// </summary>
        [Column]
        public int StatusId { get; set; }
        [Column]
        public decimal DocTotal { get; set; }
        [Column]
        public string? Comments { get; set; }
        [Column]
        public DateTime DateAdd { get; set; }
        [Column]
        public DateTime DateUpdate { get; set; }
        [Column]
        public int GroupCode { get; set; }
        [Column]
        public string? PayMethCod { get; set; }
        [Column]
        public bool IsToPay { get; set; }
        [Column]
        public int SequenceNumberMeasur { get; set; }
        [Column]
        public decimal PaidSum { get; set; }
        [Column]
        public DateTime ReleaseDate { get; set; }
        [Column]
        public int PreInvoiceStatusId { get; set; }
        [Column]
        public int TypeDocumentId { get; set; }
        [Column]
        public int CompanyId { get; set; }
        [Column]
        public int CreatedBy { get; set; }
        [Column]
        public int ApprovalBy { get; set; }
    }
}
