/*
 * Declares the measurement operations that callers depend on: creating, updating and removing
 * measurements, reading them by key with or without lines, filling and recalculating them from a
 * contract, and querying them in pages by contract, status or purchase status. Each paged query
 * takes an int skip, and a page-count method takes the same filter arguments without skip, so a
 * caller can size its pager before asking for pages. Several operations need both a Measurement
 * and a Contract instance from the caller.
 */
using ContractOne.Domain.BusinessOne.PurchaseInvoices;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.DocumentsPurchase;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Sbo.UserDataDefinitions;
using System;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Measurements
{
    public interface IMeasurementService
    {
        /// <summary>
        /// Takes the separate MeasurementAdd input type rather than a Measurement and returns an
        /// int, while Update and Remove return nothing.
        /// </summary>
        int Add(MeasurementAdd measurementAdd);
        void Remove(Measurement measurement);
        void Update(Measurement measurement);
        Measurement GetByKey(int id);
        Measurement GetMeasurementById(int id);
        Measurement GetByKeyWithoutlines(int id);
        List<MeasurementTax> GetTaxByKey(int id);
        List<MeasurementDiscount> GetDiscountByKey(int id);
        List<Measurement> GetAll();
        List<Measurement> GetAllWithPagination(int skip);
        void CorrectionRequest(Measurement measurement);

        void DeduceDoc(Measurement doc);

        void CheckIfNeedDocument(Measurement measurement, Contract contract);

        List<Measurement> GetByContractId(int contractId);

        List<Measurement> GetByContractIdWithPagination(int contractId, int skip);

        void AppendBalanceContractLineAndDiscount(Measurement measurement);
        void ActiveContractIfIsClosed(Measurement measurement);

        void ReopenInstallments(Measurement measurement);

        void FillByMsrLineAndContractLineItem(
             MeasurementLineItem measurementLineItem,
             MeasurementLine measurementLine,
             ContractLineItem item);

        void FillByContractLineItem(
             MeasurementLineItem measurementLineItem,
             ContractLineItem item);

        List<MeasurementStatus> GetMeasurementStatus();

        List<MeasurementStatusViewModel> GetGroupingStatusByContractId(int contractId);

        List<MeasurementStatusViewModel> GetGroupingStatus();

        List<MeasurementPurchaseStatusViewModel> GetGroupingPurchaseStatusByContractId(int contractId);

        List<MeasurementPurchaseStatusViewModel> GetGroupingPurchaseStatus();

        bool CheckThatMeasurementPendingApprovalOrCorrectionOrApproved(int contractId);

        bool HasMsrBillingAllowedWithAllowBillingByC1(int contractId);

        /// <summary>
        /// The second argument is a whole ResultDocument object, not an int id.
        /// </summary>
        void UpdateMeasurementPurchaseOrderId(int docId, ResultDocument purchaseOrderId);

        bool ChecaSeExisteRestricaoParaLancarNovaMedicaoDoContrato(int contractId);

        /// <summary>
        /// Takes an invoice plus the acting user's name and hands a PurchaseInvoice back to the
        /// caller rather than returning void.
        /// </summary>
        PurchaseInvoice PaymentMeasurementProvisioning(PurchaseInvoice purchaseInvoice, string userName);

        int GetAllPagesToPaginationByContractId(int contractId);
        int GetAllMeasurementsPages();
        List<Measurement> GetMeasurementWithSelectedContractByIdOrSequence(int contractId, int value, int skip);
        List<Measurement> GetByIdOrSequence(int value, int skip);
        /// <summary>
        /// The contractId filter is a nullable int?, so callers may pass null here, whereas
        /// GetByContractIdWithPagination requires a contract id.
        /// </summary>
        List<Measurement> GetByStatusWithPagination(List<int> status, int skip, int? contractId);
        List<Measurement> GetByPurchaseStatusWithPagination(List<int> status, int skip, int? contractId);
        List<Measurement> GetAllMeasurementsByStatusAndPurchaseStatus(List<int> status, List<int> purchaseStatus, int skip, int? contractId);
        int GetAllMeasurementPagesBySelectedStatus(List<int> status, int? contractId);
        int GetAllMeasurementPagesBySelectedPurchaseStatus(List<int> status, int? contractId);
        int GetAllMeasurementPagesBySelectedStatusAndPurchaseStatus(List<int> status, List<int> purchaseStatus, int? contractId);
        void RefreshTotal(Measurement measurement);

        void FillMeasurementByContractHeaderInfo(Measurement measurement, Contract contract);

        void SetReferenceInitialAndFinal(Measurement measurement, DateTime? referenceDateInitial, DateTime? referenceDateFinal);

        bool IsGuaranteedCalculation(int contractId);

        void AddMeasurementByAllowBilling(Measurement measurement, Contract contract);

        /// <summary>
        /// Takes the Setting along with the measurement and contract, so the caller supplies the
        /// configuration at the call.
        /// </summary>
        void CalculateAndValidateMeasurement(Measurement measurement, Setting setting, Contract contract);

        /// <summary>
        /// Both this method and the next take an eYesNo flag; this one works on a loaded
        /// Measurement, while the next reads by measurement id and returns UserFieldD entries.
        /// </summary>
        void FillUserFieldsWithValueTempInMeasurement(Measurement measurement, eYesNo existOnSap);

        List<UserFieldD> GetUserFieldsWithValueFromMeasurement(int measurementId, eYesNo existOnSap);

        /// <summary>
        /// Compares one measurement, given by id, against a single MeasurementStatusEnum value and
        /// returns a bool.
        /// </summary>
        bool IsMeasurementStatus(int measurementId, MeasurementStatusEnum status);
    }
}
