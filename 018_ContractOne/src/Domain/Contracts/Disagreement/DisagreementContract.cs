/*
 * Maps a disagreement record tied to a contract. It copies partner, company, total and document
 * fields and carries its own status, type, sequence number, creator and approver ids. It holds
 * data only: LinqToDB maps each Column property to a column of the same name, and the database
 * assigns Id.
 */
using System;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Contracts.Disagreement
{
    [Table(Name = @"IV_C1_DisagreementContract")]
    public class DisagreementContract
    {
        [Column(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }

        /// <summary>
        /// ContractStatusId and StatusId are separate columns, so a row keeps two status values
        /// side by side. ContractTypeId and TypeId work the same way, as do DateAdd and DateCreate.
        /// </summary>
        [Column] public int ContractStatusId { get; set; }
        [Column] public int ContractId { get; set; }
        [Column] public int CompanyId { get; set; }
        [Column] public string CardCode { get; set; }
        [Column] public string CardName { get; set; }
        [Column] public int SequenceNumber { get; set; }
        [Column] public int StatusId { get; set; }
        [Column] public DateTime DateAdd { get; set; }
        [Column] public DateTime DateCreate { get; set; }
        [Column] public string UserName { get; set; }
        [Column] public string Comments { get; set; }
        [Column] public int TypeId { get; set; }
        [Column] public decimal DocTotal { get; set; }
        [Column] public string AlternateNumber { get; set; }
        [Column] public int TypeDocumentId { get; set; }
        [Column] public int CreatedBy { get; set; }
        [Column] public int ApprovalBy { get; set; }
        [Column] public int DefaultReasonToCreate { get; set; }
        [Column] public bool CreatedByContractModification { get; set; }
        [Column] public int ContractTypeId { get; set; }
    }
}
