/*
 * Immutable pair of a document entry and an item number, compared by value.
 */
namespace ContractOne.Infra.Approvals;

record NewRecord(int DocEntry, int Item);
