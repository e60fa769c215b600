using System.Collections.Generic;

namespace ContractOne.Domain.Measurements
{
    /// <summary>
    /// Measurement history store. Reads are only GetByKey and GetAll, with no lookup by
    /// measurement.
    /// </summary>
    public interface IMeasurementHistRepository
    {
        /// <summary>
        /// Invoca método de INSERT no Repositório
        /// </summary>
        /// <param name="measurementHist"></param>
        void Add(MeasurementHist measurementHist);

        /// <summary>
        /// Invoca método de REMOVE no Repositório
        /// </summary>
        /// <param name="measurementHist"></param>
        void Remove(MeasurementHist measurementHist);

        /// <summary>
        /// Invoca método de UPDATE no Repositório
        /// </summary>
        /// <param name="measurementHist"></param>
        void Update(MeasurementHist measurementHist);

        /// <summary>
        /// Invoca método de GET no Repositório passando o ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns>Retorna MeasurementHist</returns>
        MeasurementHist GetByKey(int id);

        /// <summary>
        /// Invoca método de GET no Repositório
        /// </summary>
        /// <returns>Retorna List<MeasurementHist></returns>
        List<MeasurementHist> GetAll();
    }
}
