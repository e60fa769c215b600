using Obberel.DI.RepositoryPattern;
using System;
using System.Data;

using Obberel.Framework.Extensions;
using static SAPbobsCOM.BoDataServerTypes;
using ContractOne.DI.Sbo.Navigation;

namespace ContractOne.DI.Helpers
{
    /// <summary>
    /// Server date and raw queries; ExecuteQuery runs the text it is given as it stands.
    /// </summary>
    public interface IDataBaseHelperRepository
    {
        DateTime GetServerDate();
        DataTable ExecuteQuery(String query);
    }
}
