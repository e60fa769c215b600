/*
 * Maps purchase credit note lines in table RPC1, inheriting every column from Line.
 */
using ContractOne.Domain.Sbo.Documents;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Sbo.PurchaseCreditNotes;

[Table(Name = "RPC1")]
public class PurchaseCreditNoteLine : Line
{ }
