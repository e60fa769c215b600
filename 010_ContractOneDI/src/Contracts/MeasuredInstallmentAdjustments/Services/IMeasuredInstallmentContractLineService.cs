/*
 * Adjusts measured installments on contract lines and reports progress through three events of one
 * delegate type. One overload needs only the lines and a parameter object. The other also takes
 * the contract's equipment list and the Contract itself.
 */
using ContractOne.DI.Contracts.Equipments;
using ContractOne.DI.Helpers.Events;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.MeasuredInstallmentAdjustments.Services
{
    public interface IMeasuredInstallmentContractLineService
    {
        event OnProcessDocumentsHandle OnProcessDoc;
        event OnProcessDocumentsHandle OnStartProcessDoc;
        event OnProcessDocumentsHandle OnEndProcessDoc;

        void AdjustmentMeasuredInstallment(List<MeasuredInstallmentContractLine> msrInstContractLines, MeasuredInstallmentContractLineParam param);
        /// <summary>
        /// The wider overload lets a caller pass equipment and contract it has already loaded.
        /// </summary>
        void AdjustmentMeasuredInstallment(
            List<MeasuredInstallmentContractLine> msrInstContractLines, 
            MeasuredInstallmentContractLineParam param,
            List<ContractEquipment> equipmentList,
            Contract contract
        );
    }
}
