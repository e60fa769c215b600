using System.Collections.Generic;

namespace ContractOne.Domain.Measurements
{
    /// <summary>
    /// Taxes per measurement line. Lookups go by line id, and Add returns no id.
    /// </summary>
    public interface IMeasurementLineTaxRepository
    {
        #region Métodos

        #region Métodos de Ação

        /// <summary>
        /// Invoca método de INSERT no Repositório
        /// </summary>
        /// <param name="measurementLineTax"></param>
        public void Add(MeasurementLineTax measurementLineTax);

        /// <summary>
        /// Invoca método de UPDATE no Repositório
        /// </summary>
        /// <param name="measurementLineTax"></param>
        public void Update(MeasurementLineTax measurementLineTax);

        /// <summary>
        /// Invoca método de REMOVE no Repositório
        /// </summary>
        /// <param name="measurementLineTax"></param>
        public void Remove(MeasurementLineTax measurementLineTax);

        #endregion

        #region Métodos Get

        /// <summary>
        /// Obtém a MeasurementLineTax pela chave de pesquisa
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public MeasurementLineTax GetByKey(int id);

        /// <summary>
        /// All tax rows of one measurement line. The argument is a line id, not a measurement id.
        /// </summary>
        public List<MeasurementLineTax> GetByMeasurementLineId(int measurementLineId);


        #endregion

        #endregion

    }
}
