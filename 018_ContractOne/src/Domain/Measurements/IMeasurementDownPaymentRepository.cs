using System.Collections.Generic;

namespace ContractOne.Domain.Measurements
{
    /// <summary>
    /// Unlike the other measurement repositories shown, Add here returns the id of the inserted
    /// record.
    /// </summary>
    public interface IMeasurementDownPaymentRepository
    {
        #region Métodos

        #region Métodos de Ação

        /// <summary>
        /// Invoca método de INSERT no Repositório
        /// </summary>
        /// <param name="measurementDownPayment"></param>
        /// <returns>Identificador do registro inserido</returns>
        public int Add(MeasurementDownPayment measurementDownPayment);

        /// <summary>
        /// Invoca método de UPDATE no Repositório
        /// </summary>
        /// <param name="measurementDownPayment"></param>
        public void Update(MeasurementDownPayment measurementDownPayment);

        /// <summary>
        /// Invoca método de REMOVE no Repositório
        /// </summary>
        /// <param name="measurementDownPayment"></param>
        public void Remove(MeasurementDownPayment measurementDownPayment);

        #endregion

        #region Métodos Get

        /// <summary>
        /// Obtém a MeasurementDownPayment pela chave de pesquisa
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public MeasurementDownPayment GetByKey(int id);

        public List<MeasurementDownPayment> GetByMeasurementId(int measurementId);
        /// <summary>
        /// Looks up by an SAP Business One DocEntry rather than by this system's own ids.
        /// </summary>
        public List<MeasurementDownPayment> GetMeasurementDownPaymentByDocEntry(int docEntry);

        #endregion

        #endregion

    }
}
