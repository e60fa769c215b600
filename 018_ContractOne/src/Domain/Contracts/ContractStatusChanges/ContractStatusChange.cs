/*
 * Maps one recorded status transition of a contract: the previous and new status ids, when the
 * change happened and the user name, under a database-generated identity key.
 */
using LinqToDB.Mapping;
using System;

namespace ContractOne.Domain.Contracts.ContractStatusChanges;

[Table(Name = @"IV_C1_ContractStatusChange")]
public class ContractStatusChange
{
    [Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }
    [Column] public int ContractId { get; set; }
    [Column] public int PreviousStatusId { get; set; }
    [Column] public int NewStatusId { get; set; }
    [Column] public DateTime ChangeDate { get; set; }
    [Column] public string UserName { get; set; }
}
