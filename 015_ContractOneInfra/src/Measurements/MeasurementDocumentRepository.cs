/*
 * Reads and writes measurement document records through the shared base repository, with each
 * public method forwarding to a base overload and passing null for its other argument. No fluent
 * mapping is added for this entity, since DefineMappingScheme is empty.
 */
using System.Collections.Generic;
using ContractOne.Domain;
using ContractOne.Domain.Measurements;
using ContractOne.Infra.BancoDeDados;
using System.Linq.Expressions;
using MeasurementDocument = ContractOne.Domain.Measurements.MeasurementDocuments.MeasurementDocument;

namespace ContractOne.Infra.Measurements
{
    public class MeasurementDocumentRepository : BaseRepository<MeasurementDocument>, IMeasurementDocumentRepository
    {
        #region CONSTRUTORES
        public MeasurementDocumentRepository(IConnectionControl connectionControl) : base(connectionControl)
        { }
        #endregion

        #region MÉTODOS EXECUÇÃO
        public void Add(MeasurementDocument measurementDocument)
        {
            Add(measurementDocument, null);
        }
        public MeasurementDocument GetByKey(int id)
        {
            return GetRecordBy(x => x.Id == id, null);
        }
        public List<MeasurementDocument> GetByMeasurementId(int measurementId)
        {
            return GetListBy(x => x.MeasurementId == measurementId, null);
        }
        /// <summary>
        /// Loads every record with GetAll and then tests the list in memory, so the whole table is
        /// read on each call; an empty table gives false.
        /// </summary>
        public bool ThereMeasurementLinkedToTypeDocument(int typeDocumentId)
        {
            return GetAll(null).Exists(m => m.TypeDocumentId == typeDocumentId);
        }
        /// <summary>
        /// The base Remove takes the null argument first and the entity second, the reverse of the
        /// Add and Update calls.
        /// </summary>
        public void Remove(MeasurementDocument measurementDocument)
        {
            Remove(null, measurementDocument);
        }
        public void Update(MeasurementDocument measurementDocument)
        {
            Update(measurementDocument, null);
        }
        #endregion

        #region MAPEAMENTO
        protected override void DefineMappingScheme(LinqToDB.Mapping.FluentMappingBuilder fluentMappingBuilder)
        {
        }
        #endregion

    }
}
