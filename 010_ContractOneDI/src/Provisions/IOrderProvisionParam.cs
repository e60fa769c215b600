using System.Collections.Generic;
using ContractOne.DI.Contracts;
using ContractOne.DI.Measurements;
using ContractOne.DI.UserFieldsDoc;

namespace ContractOne.DI.Provisions
{
    /// <summary>
    /// Interface para a parametrização de filtros para Market.
    /// </summary>
    public interface IOrderProvisionParam
    {
        /// <summary>
        /// Lista de valores dos campos de usuários do contrato
        /// </summary>
        public  List<UserFieldD> ContractUserFields { get; set; }
        
        /// <summary>
        /// Medição relacionada à provisão
        /// </summary>
        public Measurement Measurement { get; }
        
        /// <summary>
        /// Contrato relacionado à provisão
        /// </summary>
        public Contract Contract { get; set; }

        /// <summary>
        /// Id da Filial
        /// </summary>
        public int BplId { get; set; }

        /// <summary>
        /// Sets the measurement and returns the same parameter for chaining.
        /// </summary>
        IOrderProvisionParam SetMeasurement(Measurement measurement);
    }
}
