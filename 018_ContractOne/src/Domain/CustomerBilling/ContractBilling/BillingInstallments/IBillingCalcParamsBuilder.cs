/*
 * Fluent builder for IBillingCalcParams. Each setter returns the builder so calls can chain, and
 * the setters match the properties one for one.
 */
using System;
using ContractOne.Domain.Security.Settings.TaxModelUsers;
using ContractOne.Domain.Settings.TaxModelUsers;
using TaxModelUser = ContractOne.Domain.Settings.TaxModelUsers.TaxModelUser;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments
{
    public interface IBillingCalcParamsBuilder
    {
        /// <summary>
        /// Call Build after the needed setters have run. The interface itself enforces no required
        /// fields and no call order.
        /// </summary>
        IBillingCalcParams Build();
        IBillingCalcParamsBuilder SetDatesFromBillCalc(bool useDatesFromBillCalc);
        IBillingCalcParamsBuilder SetCalculationDocDate(DateTime calculationDocDate);
        IBillingCalcParamsBuilder SetCalculationTaxDate(DateTime calculationTaxDate);
        IBillingCalcParamsBuilder SetServerDate(DateTime serverDate);
        IBillingCalcParamsBuilder SetPurchaseTaxModelUser(PurchaseTaxModelUser purchaseTaxModelUser);
        IBillingCalcParamsBuilder SetTaxModelUser(TaxModelUser taxModelUser);
        IBillingCalcParamsBuilder SetBplId(int bplId);
    }
}
