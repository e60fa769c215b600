using System.Collections.Generic;

namespace ContractOne.Domain.Measurements
{
    /// <summary>
    /// Persistence for measurement documents. Add returns nothing, unlike
    /// IMeasurementDownPaymentRepository.Add, which returns the new id.
    /// </summary>
    public interface IMeasurementDocumentRepository
    {
        #region Métodos

        #region Métodos de Ação

        /// <summary>
        /// Invoca método de INSERT no Repositório
        /// </summary>
        /// <param name="measurementDocument"></param>
        public void Add(MeasurementDocument measurementDocument);

        /// <summary>
        /// Invoca método de UPDATE no Repositório
        /// </summary>
        /// <param name="measurementDocument"></param>
        public void Update(MeasurementDocument measurementDocument);

        /// <summary>
        /// Invoca método de REMOVE no Repositório
        /// </summary>
        /// <param name="measurementDocument"></param>
        public void Remove(MeasurementDocument measurementDocument);

        #endregion

        #region Métodos Get

        /// <summary>
        /// Obtém a MeasurementDocument pela chave de pesquisa
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public MeasurementDocument GetByKey(int id);

        /// <summary>
        /// All documents of one measurement. ThereMeasurementLinkedToTypeDocument answers from the
        /// other side, starting from a document type.
        /// </summary>
        public List<MeasurementDocument> GetByMeasurementId(int measurementId);

        /// <summary>
        /// Verifica se existe alguma medição amarrada ao tipo de documento indicado
        /// </summary>
        /// <param name="typeDocumentId"></param>
        /// <returns></returns>
        public bool ThereMeasurementLinkedToTypeDocument(int typeDocumentId);

        #endregion

        #endregion

    }
}
