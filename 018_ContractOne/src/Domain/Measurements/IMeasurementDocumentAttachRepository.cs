using System.Collections.Generic;

namespace ContractOne.Domain.Measurements
{
    /// <summary>
    /// Attachments of measurement documents. Writes return nothing, so no generated id comes back,
    /// and reads go by key or by measurement document.
    /// </summary>
    public interface IMeasurementDocumentAttachRepository
    {
        #region Validates

        /// <summary>
        /// Verifica se Existe algum anexo de documento com pensente de aprovação
        /// </summary>
        /// <param name="msrDocumentId">
        /// Identificador da medição a ser verificada
        /// </param>
        /// <returns></returns>
        bool ExistAttachPending(int msrDocumentId);

        #endregion

        #region Métodos

        #region Métodos de Ação

        /// <summary>
        /// Invoca método de INSERT no Repositório
        /// </summary>
        /// <param name="measurementDocumentAttach"></param>
        public void Add(MeasurementDocumentAttach measurementDocumentAttach);

        /// <summary>
        /// Invoca método de UPDATE no Repositório
        /// </summary>
        /// <param name="measurementDocumentAttach"></param>
        public void Update(MeasurementDocumentAttach measurementDocumentAttach);

        /// <summary>
        /// Invoca método de REMOVE no Repositório
        /// </summary>
        /// <param name="measurementDocumentAttach"></param>
        public void Remove(MeasurementDocumentAttach measurementDocumentAttach);

        #endregion

        #region Métodos Get

        /// <summary>
        /// Obtém a MeasurementDocumentAttach pela chave de pesquisa
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public MeasurementDocumentAttach GetByKey(int id);

        /// <summary>
        /// Keyed by measurement document id, the same kind of id ExistAttachPending takes as
        /// msrDocumentId.
        /// </summary>
        public List<MeasurementDocumentAttach> GetByMeasurementDocumentId(int measurementDocumentId);


        #endregion

        #endregion

    }
}
