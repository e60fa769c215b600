/*
 * Services the beneficiary rows of a provision. It passes queries and single updates straight to
 * the repository, and adds batch operations on top: linking the beneficiaries of an order to an
 * invoice and marking them provisioned, cancelling the beneficiaries of an order or an invoice,
 * and writing a history snapshot. Every write in this class follows the same order: change the
 * status, call SetModifyState, then call the repository Update.
 */
using System;
using System.Collections.Generic;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryProvisions;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.Repositories;

namespace ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.Services
{
    public class BeneficiaryProvisionBenefService : IBeneficiaryProvisionBenefService
    {
        private readonly IBeneficiaryProvisionBenefRepository _beneficiaryProvisionBenefRepository;
        private readonly ITableAdapterHelper _tableAdapterHelper;

        public BeneficiaryProvisionBenefService(IBeneficiaryProvisionBenefRepository beneficiaryProvisionBenefRepository,
                                                ITableAdapterHelper tableAdapterHelper)
        {
            _beneficiaryProvisionBenefRepository = beneficiaryProvisionBenefRepository;
            _tableAdapterHelper = tableAdapterHelper;
        }

        /// <summary>
        /// The three All... checks, the two lookups and Update add no logic of their own and return
        /// whatever the repository gives.
        /// </summary>
        public bool AllProvisionBeneficiariesAlloweds(int beneficiaryProvisionId) => _beneficiaryProvisionBenefRepository.AllProvisionBeneficiariesAlloweds(beneficiaryProvisionId);
        public bool AllProvisionBeneficiariesProvisioneds(int beneficiaryProvisionId) => _beneficiaryProvisionBenefRepository.AllProvisionBeneficiariesProvisioneds(beneficiaryProvisionId);
        public bool AllProvisionBeneficiariesCanceleds(int beneficiaryProvisionId) => _beneficiaryProvisionBenefRepository.AllProvisionBeneficiariesCanceleds(beneficiaryProvisionId);
        public List<BeneficiaryProvisionBenef> GetBeneficiariesByOrderId(int provisionOrderId) => _beneficiaryProvisionBenefRepository.GetBeneficiariesByOrderId(provisionOrderId);
        public List<BeneficiaryProvisionBenef> GetBeneficiariesByInvoiceId(int provisionInvoiceId) => _beneficiaryProvisionBenefRepository.GetBeneficiariesByInvoiceId(provisionInvoiceId);
        public void Update(BeneficiaryProvisionBenef beneficiary) => _beneficiaryProvisionBenefRepository.Update(beneficiary);

        /// <summary>
        /// Loads every beneficiary under the order. Each one gets the invoice id and provisioned
        /// status and is saved separately. An order with no beneficiaries changes nothing.
        /// </summary>
        public void SetProvisionBeneficiariesLinkedsAtOrderProvisioneds(int provisionOrderId, int provisionInvoiceId)
        {
            var beneficiaries = GetBeneficiariesByOrderId(provisionOrderId);

            foreach (var beneficiary in beneficiaries)
            {
                beneficiary.BeneficiaryProvisionInvoiceId = provisionInvoiceId;
                beneficiary.SetProvisioned();
                // The object is flagged as modified before Update is called, as in every write in
                // this class.
                beneficiary.SetModifyState();

                Update(beneficiary);
            }

        }

        /// <summary>
        /// Loads the beneficiaries by the order's Id and cancels each one in turn through
        /// CancelProvisionBeneficiary.
        /// </summary>
        public void CancelProvisionBeneficiariesByLinkedOrder(BeneficiaryProvisionOrder provisionOrder, DateTime serverDate)
        {
            var beneficiaries = GetBeneficiariesByOrderId(provisionOrder.Id);
            foreach (var beneficiary in beneficiaries) CancelProvisionBeneficiary(beneficiary, serverDate);
        }

        /// <summary>
        /// Works the same way as the order variant, but selects the beneficiaries by invoice id.
        /// </summary>
        public void CancelProvisionBeneficiariesByLinkedInvoice(BeneficiaryProvisionInvoice provisionInvoice, DateTime serverDate)
        {
            var beneficiaries = GetBeneficiariesByInvoiceId(provisionInvoice.Id);
            foreach (var beneficiary in beneficiaries) CancelProvisionBeneficiary(beneficiary, serverDate);
        }

        /// <summary>
        /// Marks the beneficiary canceled, flags it modified and saves it at once.
        /// </summary>
        public void CancelProvisionBeneficiary(BeneficiaryProvisionBenef beneficiary, DateTime serverDate)
        {
            beneficiary.SetCanceled();
            beneficiary.SetModifyState();
            Update(beneficiary);
        }

        /// <summary>
        /// Copies the beneficiary's current ids, amounts, status and links into a new history
        /// object built by the table adapter helper, and stamps it with serverDate as DateAdd. The
        /// beneficiary itself is not changed or saved here.
        /// </summary>
        public void AddProvisionBeneficiaryHist(BeneficiaryProvisionBenef beneficiary, DateTime serverDate)
        {
            var hist = _tableAdapterHelper.CreateObject<BeneficiaryProvisionBenefHist>();
            hist.BeneficiaryProvisionBenefId = beneficiary.Id;
            hist.BeneficiaryProvisionOwnerId = beneficiary.BeneficiaryProvisionOwnerId;
            hist.BeneficiaryId = beneficiary.BeneficiaryId;
            hist.CardCode = beneficiary.CardCode;
            hist.CardName = beneficiary.CardName;
            hist.PercentageParticipation = beneficiary.PercentageParticipation;
            hist.DocTotal = beneficiary.DocTotal;
            hist.StatusEnum = beneficiary.StatusEnum;
            hist.BeneficiaryProvisionOrderId = beneficiary.BeneficiaryProvisionOrderId;
            hist.BeneficiaryProvisionInvoiceId = beneficiary.BeneficiaryProvisionInvoiceId;
            hist.DateAdd = serverDate;

            _beneficiaryProvisionBenefRepository.AddHist(hist);
        }
    }
}
