using System.Collections.Generic;

namespace ContractOne.Domain.Measurements
{
    /// <summary>
    /// Taxes at measurement level, keyed by measurement id. Line-level taxes are in
    /// IMeasurementLineTaxRepository.
    /// </summary>
    public interface IMeasurementTaxRepository
    {
        #region Métodos

        #region Métodos de Ação

        /// <summary>
        /// Invoca método de INSERT no Repositório
        /// </summary>
        /// <param name="measurementTax"></param>
        public void Add(MeasurementTax measurementTax);

        /// <summary>
        /// Invoca método de UPDATE no Repositório
        /// </summary>
        /// <param name="measurementTax"></param>
        public void Update(MeasurementTax measurementTax);

        /// <summary>
        /// Invoca método de REMOVE no Repositório
        /// </summary>
        /// <param name="measurementTax"></param>
        public void Remove(MeasurementTax measurementTax);

        #endregion

        #region Métodos Get

        /// <summary>
        /// Obtém a MeasurementTax pela chave de pesquisa
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public MeasurementTax GetByKey(int id);

        /// <summary>
        /// All tax rows of one measurement. The argument is a measurement id.
        /// </summary>
        public List<MeasurementTax> GetByMeasurementId(int measurementId);

        #endregion

        #endregion

    }
}
