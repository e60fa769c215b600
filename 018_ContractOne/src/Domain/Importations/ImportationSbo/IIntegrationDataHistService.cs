using System;
using System.Collections.Generic;

namespace ContractOne.Domain.Importations.ImportationSbo
{
    public interface IIntegrationDataHistService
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

        #region Validate

        /// <summary>
        /// Validates a range of the same shape GetIntegrationDataHistsByDateAdd takes. It returns
        /// nothing, so it can only signal a bad range by throwing or by a side effect.
        /// </summary>
        public void ValidateDates(DateTime startDate, DateTime endDate);
        #endregion
    }
}
