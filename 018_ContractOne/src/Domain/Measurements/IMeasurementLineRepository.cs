using System.Collections.Generic;

namespace ContractOne.Domain.Measurements
{
    /// <summary>
    /// Persistence for measurement lines. Add returns no id, and totals are read through
    /// GetTotalToNotDeduceFromMsrLines.
    /// </summary>
    public interface IMeasurementLineRepository
    {
        #region Métodos

        #region Métodos de Ação

        /// <summary>
        /// Invoca método de INSERT no Repositório
        /// </summary>
        /// <param name="measurementLine"></param>
        public void Add(MeasurementLine measurementLine);

        /// <summary>
        /// Invoca método de UPDATE no Repositório
        /// </summary>
        /// <param name="measurementLine"></param>
        public void Update(MeasurementLine measurementLine);

        /// <summary>
        /// Invoca método de REMOVE no Repositório
        /// </summary>
        /// <param name="measurementLine"></param>
        public void Remove(MeasurementLine measurementLine);

        #endregion

        #region Métodos Get

        /// <summary>
        /// Obtém a MeasurementLine pela chave de pesquisa
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public MeasurementLine GetByKey(int id);

        public List<MeasurementLine> GetByMeasurementId(int measurementId);
        /// <summary>
        /// Takes a measurement id too, like GetByMeasurementId, despite its name.
        /// </summary>
        public List<MeasurementLine> GetMeasurementLinesById(int measurementId);

        /// <summary>
        /// Obtém a soma do acumulado de measurementLines de acordo com os parâmetros informados
        /// </summary>
        public decimal GetTotalToNotDeduceFromMsrLines(int measurementId);

        #endregion

        #endregion

    }
}
