using ContractOne.DI.UserFieldsDoc;
using ContractOne.DI.Measurements;
using ContractOne.DI.Contracts;
using System.Collections.Generic;
using ContractOne.DI.Settings;

namespace ContractOne.DI.Provisions
{
    /// <summary>
    /// Parametros usados para criar o pedido de provisão.
    /// </summary>
    public class OrderProvisionParam : IOrderProvisionParam
    {
        /// <summary>
        /// The user field list starts empty rather than null so callers can add to it straight
        /// away.
        /// </summary>
        public OrderProvisionParam()
        {
            ContractUserFields = new List<UserFieldD>();
        }
        /// <summary>
        /// Usuário campos de contrato.
        /// </summary>
        public List<UserFieldD> ContractUserFields { get; set; }
        /// <summary>
        /// Medição.
        /// </summary>
        public Measurement Measurement { get; private set; }
        /// <summary>
        /// Contrato.
        /// </summary>
        public Contract Contract { get; set; }
        /// <summary>
        /// Id da Empresa filial do contrato.
        /// </summary>
        public int BplId { get; set; }
        /// <summary>
        /// Define a Medição.
        /// </summary>
        /// <param name="measurement"></param>
        /// <returns></returns>
        public IOrderProvisionParam SetMeasurement(Measurement measurement)
        {
            // Returns the same instance so the setter can be chained; Measurement can only be set
            // through this method.
            Measurement = measurement;
            return this;
        }
    }
}
