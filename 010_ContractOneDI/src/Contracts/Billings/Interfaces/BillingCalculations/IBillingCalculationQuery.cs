/*
 * Declares the read side of billing calculation: it inherits IBillCalcStructureQuery and adds
 * contract lookup, sale reports, lookup dictionaries and guaranteed filters. Most members take a
 * BillingFilters as their entry point. GetGuaranteedFilters turns one into the GuaranteedFilters
 * type that IBillingCalculationService's allow methods take. SetReferenceDates is the only member
 * that returns nothing and acts on caller-owned BillingCalculation objects.
 */
using ContractOne.Common.Notifications;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using Obberel.DI.B1.Documents;
using System.Collections.Generic;
using System.Data;

namespace ContractOne.DI.Contracts.Billings.Interfaces.BillingCalculations
{
    public interface IBillingCalculationQuery : IBillCalcStructureQuery
    {
        #region PROPERTIES
        /// <summary>
        /// Exposed as IReadOnlyCollection, so a caller holding this interface can read the
        /// collected notifications but cannot add or remove any through it.
        /// </summary>
        IReadOnlyCollection<Notification> NotificationsCtx { get; }
        bool HasCtxNotifications { get; }
        #endregion

        #region METHODS
        /// <summary>
        /// Returns an untyped DataTable, so callers read columns by name and get a runtime error,
        /// not a compile error, if the expected column is absent.
        /// </summary>
        DataTable GetContracts(BillingFilters filters, string pUserName, string companyDb, ContractTypeEnum contractType,
            ClassificationTypeEnum classificationType, Sbo.DimensionService dimensionService);
        List<MeasurementWaitingAllowSaleReport> GetMsrWaitingAllowSaleReports(BillingFilters filters);
        List<BillingCalculationSaleReport> GetSaleReportsToBilling(BillingCalculation billCalc);
        /// <summary>
        /// Overload of the method above that also takes a contractLineId, for narrowing sale
        /// reports to one contract line.
        /// </summary>
        List<BillingCalculationSaleReport> GetSaleReportsToBilling(BillingCalculation billCalc, int contractLineId);
        /// <summary>
        /// Keys are typed object, so lookups compare boxed values: a value stored as int 1 is not
        /// found by a key of long 1, because the two boxed values are not equal.
        /// </summary>
        Dictionary<object, string> GetBillTypeDic();
        Dictionary<object, string> GetCondMsrLineSource();
        GuaranteedFilters GetGuaranteedFilters(BillingFilters filters);
        /// <summary>
        /// Returns void, so any dates it sets end up in the BillingCalculation objects of the
        /// passed list; dateBase is the single base date shared by the whole list.
        /// </summary>
        void SetReferenceDates(List<BillingCalculation> billCalcs, System.DateTime dateBase);
        #endregion
    }
}
