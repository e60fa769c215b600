// The older business services read the repositories by other names (GetByKey for Get, ...);
// these hand those names on to the repository methods that do the same.
namespace ContractOne.Domain.Contracts.ContractLines
{
    /// <summary>
    /// These are extension methods on the repository interface, so older callers keep writing
    /// repository.GetByKey(id) and reach Get without any change.
    /// </summary>
    public static class ContractLineRepositoryOlderNames
    {
        public static ContractLine GetByKey(this IContractLineRepository repository, int id) => repository.Get(id);
    }
}

namespace ContractOne.Domain.Contracts.ContractLines.Installments
{
    public static class InstallmentRepositoryOlderNames
    {
        public static Installment GetByKey(this IInstallmentRepository repository, int id) => repository.Get(id);

        /// <summary>
        /// Passes the contract line id straight to GetInstalmentsByContractLine and returns its
        /// list as is, with no filter or copy here.
        /// </summary>
        public static List<Installment> GetAllInstallmentsByContractLineId(this IInstallmentRepository repository, int contractLineId)
            => repository.GetInstalmentsByContractLine(contractLineId);
    }
}

namespace ContractOne.Domain.Contracts
{
    public static class ContractRepositoryOlderNames
    {
        public static Contract GetByKey(this IContractRepository repository, int id) => repository.Get(id);

        /// <summary>
        /// Loads the whole contract through Get and only tests it for null; CountBy below uses the
        /// same lookup and test, so both answer alike for an id.
        /// </summary>
        public static bool ContractExistsInDb(this IContractRepository repository, int id) => repository.Get(id) != null;

        // As the other repositories' CountBy: the rows with this Id, so 0 or 1.
        public static int CountBy(this IContractRepository repository, int id) => repository.Get(id) != null ? 1 : 0;
    }
}

namespace ContractOne.Domain.Contracts.ContractDiscounts
{
    public static class ContractDiscountRepositoryOlderNames
    {
        public static ContractDiscount GetByKey(this IContractDiscountRepository repository, int id) => repository.Get(id);
    }
}

namespace ContractOne.Domain.Contracts.ContractLines.Apportionments
{
    public static class ApportionmentRepositoryOlderNames
    {
        /// <summary>
        /// Same pass-through as the installments list: the id goes to
        /// GetApportionmentsByContractLine unchanged.
        /// </summary>
        public static List<Apportionment> GetApportionmentsByContractLineId(this IApportionmentRepository repository, int contractLineId)
            => repository.GetApportionmentsByContractLine(contractLineId);
    }
}

namespace ContractOne.Domain.Measurements
{
    public static class MeasurementRepositoryOlderNames
    {
        /// <summary>
        /// Unlike the other GetByKey methods, this one reads GetMeasurementById, not Get, and keeps
        /// its nullable result, so callers must test for null.
        /// </summary>
        public static Measurement? GetByKey(this IMeasurementRepository repository, int id) => repository.GetMeasurementById(id);
    }
}
