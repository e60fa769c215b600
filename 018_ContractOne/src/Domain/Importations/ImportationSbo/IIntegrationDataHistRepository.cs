using System;
using System.Collections.Generic;

namespace ContractOne.Domain.Importations.ImportationSbo
{
    /// <summary>
    /// Read side for integration history. The only query filters by a DateAdd range given as
    /// startDate and endDate.
    /// </summary>
    public interface IIntegrationDataHistRepository
    {
        #region Get

        /// <summary>
        /// Obtém as integrationDataHist referente a uma determinada DateAdd
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public List<IntegrationDataHistDto> GetIntegrationDataHistsByDateAdd(DateTime startDate, DateTime endDate);

        #endregion
    }
}
