/*
 * Reads what automatic installment billing needs: its parameters, the server's date, the
 * installments due on a reference date, and the documents to bill for one installment in a
 * contract.
 */
using ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments;
using System;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Billings.AutomaticBillings {
    public interface IAutomaticInstallmentBillingQuery {
        AutomaticBillingParameters GetParameters();
        DateTime GetServerDate();
        List<AutomaticInstallmentToRelease> GetInstallmentsDueOn(DateTime referenceDate);
        List<DocumentToBillDto> GetDocumentsToBill(int installmentId, int contractId);
    }
}
