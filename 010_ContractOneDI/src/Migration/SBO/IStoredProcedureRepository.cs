/*
 * Creates a stored procedure from its info, or checks whether it exists.
 */
namespace ContractOne.DI.Migration.SBO;

public interface IStoredProcedureRepository
{
    void Create(StoredProcedureInfo spInfo);

    bool ExistProcedure(StoredProcedureInfo spInfo);
}
