/*
 * Holds contract, line and setting, plus validations for single and grouped use.
 */
using ContractOne.DI.Settings;

namespace ContractOne.DI.Contracts.Billings.Services.OrdersProvision.ServiceParams
{
    public interface IOrderProvisionServiceParams
    {
        #region PROPERTIES
        Contract Contract { get; set; }
        ContractLine ContractLine { get; set; }
        Setting Setting { get; set; }
        #endregion

        #region METHODS
        void ValidParams();
        /// <summary>
        /// A separate check for the grouped path; call the one matching the path used.
        /// </summary>
        void ValidParamsGroup();
        #endregion
    }
}
