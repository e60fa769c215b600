/*
 * Passes object creation for DataObject types straight through to DBContractOne.
 */
using ContractOne.DI.Factory;
using Obberel.DI;

namespace ContractOne.Infra.Factory;

public class DBContractOneRepository : IDBContractOneRepository
{
    public TT CreateObject<TT>() where TT : DataObject, new()
    {
        return DBContractOne.CreateObject<TT>();
    }
}
