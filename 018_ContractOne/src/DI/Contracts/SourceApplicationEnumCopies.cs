// SourceApplicationEnum stands twice in this part (src/DI/Contracts and src/Domain/Contracts, same
// members and values); the fuller ContractOne.Domain.Contracts copy is built and the callers that
// import this namespace reach it by the global alias in src/Domain/Enums/EnumCopies.cs.
namespace ContractOne.DI.Contracts
{
}
