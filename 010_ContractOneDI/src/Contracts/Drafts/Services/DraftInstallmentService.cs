/*
 * Builds the TableSnap data source labelled "Parcela" that draft documents use for a single
 * installment. The parameterless overload uses an empty DraftInstallment. The other copies an
 * Installment's values into one. Both register the same twelve installment fields at header level,
 * and they are the twelve values FillDraftInstallment copies. The class holds no state and has no
 * dependencies.
 */
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Drafts.Interfaces;
using DraftDocuments.Documents;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Drafts.Services
{
    public class DraftInstallmentService : IDraftInstallmentService
    {
        public TableSnap CreateTableSnap()
        {
            var installmentDraft = new DraftInstallment();
            // Unlike the signing source, this TableSnap is built from the draft object alone, with
            // no query DataTables.
            var tableSnap = new TableSnap(installmentDraft)
            {
                DataSourceDisplayName = "Parcela",
            };
            var fieldsInstallment = GetFieldsInstallment();
            tableSnap.SetDescriptionFields(fieldsInstallment, DraftDocuments.Documents.Enums.LineLevelType.Header);
            return tableSnap;
        }
        public TableSnap CreateTableSnap(object document)
        {
            var installmentDraft = new DraftInstallment();
            // document must be an Installment: for any other type, `as` gives null, and
            // FillDraftInstallment then fails on its first read.
            var installment = document as Installment;
            FillDraftInstallment(installmentDraft, installment);
            var tableSnap = new TableSnap(installmentDraft)
            {
                DataSourceDisplayName = "Parcela",
            };
            var fieldsInstallment = GetFieldsInstallment();
            tableSnap.SetDescriptionFields(fieldsInstallment, DraftDocuments.Documents.Enums.LineLevelType.Header);
            return tableSnap;

        }
        /// <summary>
        /// Copies the same twelve values that GetFieldsInstallment lists, so every registered field
        /// has data.
        /// </summary>
        public void FillDraftInstallment(DraftInstallment draft, Installment installment)
        {
            draft.Id = installment.Id;
            draft.Sequence = installment.Sequence;
            draft.ContractId = installment.ContractId;
            draft.ContractLineId = installment.ContractLineId;
            draft.CardCode = installment.CardCode;
            draft.CardName = installment.CardName;
            draft.DateAdd = installment.DateAdd;
            draft.DueDate = installment.DueDate;
            draft.DateBilling = installment.DateBilling;
            draft.DocTotal = installment.DocTotal;
            draft.MeasurementId = installment.MeasurementId;
            draft.Currency = installment.Currency;
        }
        public List<KeyValuePair<string, string>> GetFieldsInstallment()
        {
            // Field order here is the order in which the fields are registered on the snap; keys
            // are names and values are translated labels.
            var fieldsInstallment = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string> (Installment.FieldsName.Id, Installment.FieldsDescription.Id),
                new KeyValuePair<string, string> (Installment.FieldsName.Sequence, Installment.FieldsDescription.Sequence),
                new KeyValuePair<string, string> (Installment.FieldsName.ContractId, Installment.FieldsDescription.ContractId),
                new KeyValuePair<string, string> (Installment.FieldsName.ContractLineId, Installment.FieldsDescription.ContractLineId),
                new KeyValuePair<string, string> (Installment.FieldsName.CardCode, Installment.FieldsDescription.CardCode),
                new KeyValuePair<string, string> (Installment.FieldsName.CardName, Installment.FieldsDescription.CardName),
                new KeyValuePair<string, string> (Installment.FieldsName.DateAdd, Installment.FieldsDescription.DateAdd),
                new KeyValuePair<string, string> (Installment.FieldsName.DueDate, Installment.FieldsDescription.DueDate),
                new KeyValuePair<string, string> (Installment.FieldsName.DateBilling, Installment.FieldsDescription.DateBilling),
                new KeyValuePair<string, string> (Installment.FieldsName.DocTotal, Installment.FieldsDescription.DocTotal),
                new KeyValuePair<string, string> (Installment.FieldsName.MeasurementId, Installment.FieldsDescription.MeasurementId),
                new KeyValuePair<string, string> (Installment.FieldsName.Currency, Installment.FieldsDescription.Currency),
            };
            return fieldsInstallment;
        }
    }
}
