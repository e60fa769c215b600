namespace ContractOne.DI.Contracts
{
}
