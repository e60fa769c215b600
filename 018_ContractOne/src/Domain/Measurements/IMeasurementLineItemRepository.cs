using System.Collections.Generic;

namespace ContractOne.Domain.Measurements
{
    /// <summary>
    /// Items under a measurement line. Lookups go by line id, not by measurement id, and Add
    /// returns no id.
    /// </summary>
    public interface IMeasurementLineItemRepository
    {
        #region Métodos

        #region Métodos de Ação

        /// <summary>
        /// Invoca método de INSERT no Repositório
        /// </summary>
        /// <param name="measurementLineItem"></param>
        public void Add(MeasurementLineItem measurementLineItem);

        /// <summary>
        /// Invoca método de UPDATE no Repositório
        /// </summary>
        /// <param name="measurementLineItem"></param>
        public void Update(MeasurementLineItem measurementLineItem);

        /// <summary>
        /// Invoca método de REMOVE no Repositório
        /// </summary>
        /// <param name="measurementLineItem"></param>
        public void Remove(MeasurementLineItem measurementLineItem);

        #endregion

        #region Métodos Get

        /// <summary>
        /// Obtém a MeasurementLineItem pela chave de pesquisa
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public MeasurementLineItem GetByKey(int id);

        /// <summary>
        /// All items of one measurement line. The argument is a line id.
        /// </summary>
        public List<MeasurementLineItem> GetByMeasurementLineId(int measurementLineId);


        #endregion

        #endregion

    }
}
