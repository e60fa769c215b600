/*
 * Carries the contract, contract line and settings a provisioning service needs and checks them
 * before use. ValidParams requires all three for a single billing; ValidParamsGroup requires only
 * contract and setting for a grouped order.
 */
using ContractOne.DI.Settings;

namespace ContractOne.DI.Contracts.Billings.Services.OrdersProvision.ServiceParams
{
    using System;

    public class OrderProvisionServiceParams : IOrderProvisionServiceParams
    {
        public Contract Contract { get; set; }
        
        public ContractLine ContractLine { get; set; }
        
        public Setting Setting { get; set; }
        
        public void ValidParams()
        {
            if (Contract is null || ContractLine is null || Setting is null)
                throw new Exception("Parâmetros para requisição não informados");
        }

        public void ValidParamsGroup()
        {
            if (Contract is null|| Setting is null)
                throw new Exception("Parâmetros para requisição não informados");
        }
    }
}
