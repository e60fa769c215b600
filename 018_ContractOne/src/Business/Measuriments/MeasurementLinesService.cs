using ContractOne.Domain.Measurements;
using System;
using System.Collections.Generic;

namespace ContractOne.Business.Measuriments
{
    /// <summary>
    /// Serviço que busca linhas de medição
    /// </summary>
    public class MeasurementLinesService : Domain.Services.Measurements.IMeasurementLinesService
    {
        //Repository de MeasurementLine
        private readonly IMeasurementLineRepository _measurementLineRepository;

        /// <summary>
        /// Construtor da camada de serviço que busca linhas de medição
        /// </summary>
        /// <param name="measurementLineRepository">Repository de MeasurementLines</param>
        public MeasurementLinesService(IMeasurementLineRepository measurementLineRepository)
        {
            _measurementLineRepository = measurementLineRepository;
        }

        /// <summary>
        /// Busca as linhas pelo id da medição na Sql
        /// </summary>
        /// <param name="measurementId">Id da medição</param>
        /// <returns>Lista de linhas da medição</returns>
        public List<MeasurementLine> GetByMeasurementId(int measurementId)
        {
            // A null result is turned into MeasurementNotFound; an empty list is returned as is.
            var measurementLines = _measurementLineRepository.GetMeasurementLinesById(measurementId);
            if (measurementLines == null)
            {
                throw new Exception(Domain.MessageService.Message(Domain.MessageSystem.MeasurementNotFound));
            }

            return measurementLines;
        }
    }
}
