/*
 * Declares a generic factory for DataObject subtypes that have a parameterless constructor.
 */
using Obberel.DI;
using System.Linq.Expressions;

namespace ContractOne.DI.Factory
{
    public interface IDBContractOneRepository 
    {
        TT CreateObject<TT>() where TT : DataObject, new();
    }
}
