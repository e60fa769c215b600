using System.Collections.Generic;
using ContractOne.DI.Provisions.Repositories;

namespace ContractOne.DI.Provisions.ContractProvisions.Services
{
    /// <summary>
    /// Each method hands its call straight to the repository, so lookups and writes behave exactly
    /// as the repository defines them.
    /// </summary>
    public class MeasurementProvisionGroupRegisterService : IMeasurementProvisionGroupRegisterService
    {
        private readonly IMeasurementProvisionGroupRegisterRepository _provisionGroupRegisterRepository;

        /// <summary>
        /// The repository comes in through the constructor and is stored without a null check, so a
        /// null one surfaces only on the first call.
        /// </summary>
        public MeasurementProvisionGroupRegisterService(IMeasurementProvisionGroupRegisterRepository provisionGroupRegisterRepository)
        {
            _provisionGroupRegisterRepository = provisionGroupRegisterRepository;
        }

        /// <summary>
        /// Adiciona um novo registro na tabela de provisão agrupada de medição.
        /// </summary>
        /// <param name="measurementProvisionGroupRegister">Registro</param>
        public void AddMeasurementProvisionGroupRegister(MeasurementProvisionGroupRegister measurementProvisionGroupRegister)
        {
            // No validation happens here; the record is passed through as the caller built it.
            _provisionGroupRegisterRepository.AddMeasurementProvisionGroupRegister(measurementProvisionGroupRegister);
        }

        /// <summary>
        /// Retorna um registro na tabela de provisão agrupada de medição pelo ID da medição.
        /// </summary>
        /// <param name="measurementId">ID da medição</param>
        /// <returns>Registro</returns>
        public MeasurementProvisionGroupRegister ExistMeasurementId(int measurementId)
        {
           // Despite the name, this returns the record itself, not a flag; what comes back when no
           // row matches is decided by the repository.
           return _provisionGroupRegisterRepository.ExistMeasurementId(measurementId);
        }

        /// <summary>
        /// Retorna uma lista de registros pelo número do documento.
        /// </summary>
        /// <param name="docEntry">Número do documento</param>
        /// <returns>Lista de registros</returns>
        public List<MeasurementProvisionGroupRegister> GetAllByDocEntry(int docEntry)
        {
           // Several rows can share one document number, so this yields a list, not a single
           // record.
           return _provisionGroupRegisterRepository.GetAllByDocEntry(docEntry);
        }

        /// <summary>
        /// Atualiza um registro na tabela de provisão agrupada de medição.
        /// </summary>
        /// <param name="measurementProvisionGroupRegister">Registro</param>
        public void Update(MeasurementProvisionGroupRegister measurementProvisionGroupRegister)
        {
            // The record is handed on unchanged; which row it changes is decided by the
            // repository.
            _provisionGroupRegisterRepository.Update(measurementProvisionGroupRegister);
        }
    }
}
