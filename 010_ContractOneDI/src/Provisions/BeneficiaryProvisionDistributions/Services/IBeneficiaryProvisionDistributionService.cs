/*
 * Declares the service contract for beneficiary provision distribution. It covers reading
 * installment provisions and distributions through filters, allowing them, and creating and
 * cancelling beneficiary provision orders and invoices. It also covers provisioning
 * marketing-document view models and validating classification, numbering and date inputs. Most
 * operations return void, so the three progress events and the notification members are the only
 * reporting outlets this contract itself declares.
 */
using ContractOne.Common.Notifications;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Provisions.ContractProvisions;
using ContractOne.DI.Provisions.ContractProvisions.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.Services
{
    public interface IBeneficiaryProvisionDistributionService
    {
        /// <summary>
        /// All three events share the OnProcessDocumentsHandle delegate type, so one handler method
        /// can be attached to the start, per-document and end events alike; the contract itself
        /// does not fix when each is raised.
        /// </summary>
        event OnProcessDocumentsHandle OnProcessDoc;
        event OnProcessDocumentsHandle OnStartProcessDoc;
        event OnProcessDocumentsHandle OnEndProcessDoc;

        /// <summary>
        /// NotificationsCtx is read-only to callers: AddNotificationCtx is the declared way to put
        /// a key and message into it, and ClearAllNotifications empties it. If messages accumulate,
        /// a caller reusing one instance across batches has to clear between them, or
        /// HasCtxNotifications can report an earlier batch.
        /// </summary>
        IReadOnlyCollection<Notification> NotificationsCtx { get; }
        bool HasCtxNotifications { get; }
        void ClearAllNotifications();
        void AddNotificationCtx(string key, string message);

        List<ContractOne.DI.Provisions.ContractProvisions.InstallmentProvision> GetInstallmentProvisions(IProvisionFilter filters);

        List<BeneficiaryDistributions.BeneficiaryProvisionDistribution> GetDistributions(BeneficiaryDistributions.IBeneficiaryProvisionDistributionFilter filter);

        ContractOne.DI.Settings.TaxModelUsers.PurchaseTaxModelUser GetPurchaseTaxModelUser(int companyId, int usageId);
        decimal GetDocTotalAfterDiscount(IEnumerable<Contracts.Billings.Interfaces.IDocumentTotalToAllow> listDocumentToCalcTotal);

        void ValidToAllowDocuments(List<ContractOne.DI.Provisions.ContractProvisions.InstallmentProvision> documents, IProvisionParam provisionParam);
        /// <summary>
        /// The shorter overload takes only the provisions, parameters and flag. The longer one also
        /// receives the Contract and Setting, letting the caller supply them directly.
        /// </summary>
        void AllowDistributions(List<ContractOne.DI.Provisions.ContractProvisions.InstallmentProvision> documents, IProvisionParam provisionParam, bool preventDefaultBusinessPartnerContactUsage);
        void AllowDistributions(List<ContractOne.DI.Provisions.ContractProvisions.InstallmentProvision> provisions, IProvisionParam provisionParam, Contract contract, ContractOne.DI.Settings.Setting setting, bool preventDefaultBusinessPartnerContactUsage);


        void CreateBeneficiaryProvisionOrder(BeneficiaryDistributions.BeneficiaryProvisionDistributionDocToAllow docToAllow, IProvisionParam provisionParam, bool preventDefaultBusinessPartnerContactUsage);

        /// <summary>
        /// GetProvisionBeneficiariesGroups yields groups keyed by object, the same key and element
        /// types that GetDistributionDocSboFromGroup accepts. Its
        /// BeneficiaryProvisionDistributionDocSbo result is in turn the first argument of
        /// CreateDocumentAndBeneficiaryProvisionOrder, so these three signatures chain into one
        /// another.
        /// </summary>
        IEnumerable<IGrouping<object, BeneficiaryProvisions.BeneficiaryProvisionBenef>> GetProvisionBeneficiariesGroups(BeneficiaryProvisions.BeneficiaryProvision beneficiaryProvision);
        void CreateDocumentAndBeneficiaryProvisionOrder(BeneficiaryDistributions.BeneficiaryProvisionDistributionDocSbo docSbo, BeneficiaryDistributions.BeneficiaryProvisionDistributionDocToAllow docToAllow, IProvisionParam provisionParam, bool preventDefaultBusinessPartnerContactUsage);

        void CancelBeneficiaryProvisionOrders(List<ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryDistributions.BeneficiaryProvisionDocMarketing> viewModels);

        void CancelProvisionOrders(List<ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions.BeneficiaryProvisionOrder> provisionOrders,
            ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryDistributions.BeneficiaryProvisionDocMarketing viewModel, DateTime serverDate);

        /// <summary>
        /// The Provision overloads narrow in scope: a whole list of view models, one group of them
        /// keyed by an int, and a single IMarketingDocument paired with its view model.
        /// </summary>
        void Provision(List<ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryDistributions.BeneficiaryProvisionDocMarketing> viewModels, IProvisionParam provisionParam);

        void Provision(IGrouping<int, ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryDistributions.BeneficiaryProvisionDocMarketing> viewModelGrouped, IProvisionParam provisionParam);

        void Provision(ContractOne.Common.Sbo.MarketingDocuments.IMarketingDocument document, ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryDistributions.BeneficiaryProvisionDocMarketing viewModel, IProvisionParam provisionParam);

        /// <summary>
        /// cancelOnDocDate is passed here and to CancelProvisionInvoices, while the
        /// order-cancelling methods take no such flag.
        /// </summary>
        void CancelBeneficiaryProvisionInvoices(List<ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryDistributions.BeneficiaryProvisionDocMarketing> viewModels, bool cancelOnDocDate);

        void CancelProvisionInvoices(List<ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions.BeneficiaryProvisionInvoice> provisionInvoices,
            ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryDistributions.BeneficiaryProvisionDocMarketing viewModel, DateTime serverDate, bool cancelOnDocDate);

        void CancelProvisionOrdersUnbilled(BeneficiaryDistributions.BeneficiaryProvisionDocMarketing viewModel, DateTime serverDate);

        void CancelProvisionOrderAndPurchaseOrder(BeneficiaryProvisions.BeneficiaryProvisionOrder provisionOrder);

        void CancelBeneficiaryProvisionAndMeasurementIfnecessary(BeneficiaryDistributions.BeneficiaryProvisionDocMarketing viewModel);

        /// <summary>
        /// Returns an expression tree rather than a delegate, so it can be handed to a LINQ
        /// provider or compiled. As a key selector typed to object, keys compare through object
        /// Equals, which for anonymous-type keys means member-by-member comparison.
        /// </summary>
        System.Linq.Expressions.Expression<Func<BeneficiaryProvisions.BeneficiaryProvisionBenef, object>> GetGroupedBeneficiariesToAllowOrderSprayed();
        BeneficiaryDistributions.BeneficiaryProvisionDistributionDocSbo GetDistributionDocSboFromGroup(IGrouping<object, BeneficiaryProvisions.BeneficiaryProvisionBenef> beneficiaryGroup);

        /// <summary>
        /// One overload reads from an InstallmentProvision; the other takes the classification type
        /// and contract id directly. Like ValidUseMarketingDocNumbering and ValidDates, both return
        /// void.
        /// </summary>
        void ValidClassificationProvision(InstallmentProvision installmentProvision);

        void ValidClassificationProvision(ClassificationProvisionTypeEnum classificationProvisionType, int contractId);
        void ValidUseMarketingDocNumbering(bool useMarketingDocNumbering, int contractId);

        void ValidDates(DateTime effDateInitial, DateTime effDateFinal);

    }
}
