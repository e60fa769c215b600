/*
 * Creates return billings from a list of billings, reporting progress through an integer callback,
 * and lists all return billings.
 */
using ContractOne.DI.Contracts.Billings.Domain;
using System;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Billings.Interfaces {
    public interface IReturnBillingService {
        void CreateReturnBilling(List<Billing> docentryList, Action<int> progressBarArgs);
        List<ReturnBilling> GetAll();
    }
}
