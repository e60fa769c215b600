/*
 * Carries installment ids in a list. The parameterless constructor starts it empty.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.Contracts.ContractLines.Installments
{
    public class ReleaseInstallmentRequest
    {
        public ReleaseInstallmentRequest()
        {
            InstallmentIds = new List<int>();
        }

        /// <summary>
        /// Stores the given list as is, so a null argument leaves InstallmentIds null.
        /// </summary>
        public ReleaseInstallmentRequest(List<int> installmentIds) : this()
        {
            InstallmentIds = installmentIds;
        }

        public List<int> InstallmentIds { get; set; }
    }
}
