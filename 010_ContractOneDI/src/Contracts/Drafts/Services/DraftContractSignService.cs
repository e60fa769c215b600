/*
 * Builds the TableSnap data source, labelled "Assinatura Digital", that draft documents use for
 * digital signing. One overload works from a list of queries. It runs them with document id 0 and
 * leaves the DraftContractSign empty. The other takes a contract. It fills the signers from the
 * contract's business partner contacts and the installments from every contract line, then runs
 * the draft document's stored queries with the contract's Id. Both overloads register the same
 * three field description sets: the draft's two collection fields at header level, and the signer
 * and installment columns at line level one.
 */
using ContractOne.DI;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Drafts.Interfaces;
using ContractOne.DI.Settings.SignProviders;
using DraftDocuments.Documents;
using System.Collections.Generic;
using System.Data;
using System.Linq;


namespace ContractOne.DI.Contracts.Drafts.Services
{
    public class DraftContractSignService : IDraftContractSignService
    {
        /// <summary>
        /// Source of the business partner contacts that signers are chosen from.
        /// </summary>
        private readonly IDraftContractRepository _draftDocumentRepository;
        /// <summary>
        /// Runs the draft's SQL queries and returns their results as named DataTables.
        /// </summary>
        private readonly IDraftDocumentQueryService _draftDocumentQueryService;

        public DraftContractSignService(IDraftContractRepository draftDocumentRepository, IDraftDocumentQueryService draftDocumentQueryService)
        {
            _draftDocumentRepository = draftDocumentRepository;
            _draftDocumentQueryService = draftDocumentQueryService;
        }

        public TableSnap CreateTableSnap(List<DraftDocumentQuery> documentQueries)
        {
            var draftContractSign = new DraftContractSign();

            // Passing 0 as the document id means the queries' document placeholder is replaced
            // with 0, so the tables hold whatever the queries return for that id.
            var dataTables = _draftDocumentQueryService.GetDataTablesByQueries(0, documentQueries);

            var tableSnap = new TableSnap(draftContractSign, dataTables)
            {
                DataSourceDisplayName = "Assinatura Digital",
            };

            var DraftFields = GetFieldsDraftContract();
            var fieldsSigners = GetFieldsSigners();
            var fieldsInstallment = GetFieldsInstallment();

            // Keys are the field names and values are the labels, as built by the GetFields
            // methods below.
            tableSnap.SetDescriptionFields(DraftFields, DraftDocuments.Documents.Enums.LineLevelType.Header);
            tableSnap.SetDescriptionFields(fieldsSigners, DraftDocuments.Documents.Enums.LineLevelType.LineLevelOne);
            // Signers and installments are both registered at LineLevelOne, the two collections
            // under the header.
            tableSnap.SetDescriptionFields(fieldsInstallment, DraftDocuments.Documents.Enums.LineLevelType.LineLevelOne);
            return tableSnap;
        }
        public TableSnap CreateTableSnap(object document, int draftDocumentId)
        {
            var draftContractSign = new DraftContractSign();
            // document must be a Contract: for any other type, `as` gives null, and FillSigners
            // then fails as soon as it reads contract.CardCode.
            var contract = document as Contract;

            FillDraftContract(draftContractSign, contract);
            // Queries are looked up by draftDocumentId and run with the contract's Id in place of
            // the document placeholder.
            var dataTables = _draftDocumentQueryService.GetDataTablesByQueries(contract.Id, draftDocumentId);

            var tableSnap = new TableSnap(draftContractSign, dataTables)
            {
                DataSourceDisplayName = "Assinatura Digital",
            };

            var DraftFields = GetFieldsDraftContract();
            var fieldsSigners = GetFieldsSigners();
            var fieldsInstallment = GetFieldsInstallment();

            tableSnap.SetDescriptionFields(DraftFields, DraftDocuments.Documents.Enums.LineLevelType.Header);
            tableSnap.SetDescriptionFields(fieldsSigners, DraftDocuments.Documents.Enums.LineLevelType.LineLevelOne);
            tableSnap.SetDescriptionFields(fieldsInstallment, DraftDocuments.Documents.Enums.LineLevelType.LineLevelOne);
            return tableSnap;
        }

        public void FillDraftContract(DraftContractSign draft, Contract contract)
        {
            // Signers first, then installments; the two fills are independent of each other.
            FillSigners(draft, contract);
            FillInstallment(draft, contract);
        }
        public void FillSigners(DraftContractSign draft, Contract contract)
        {
            var contactList = _draftDocumentRepository.GetSigners(contract.CardCode);
            // Keeps only the contacts whose CntctCode appears in contract.ContactCodes: with
            // contacts 10, 11 and 12 and ContactCodes [12, 11], the signers are 11 and 12, in the
            // repository's order; a code listed twice still yields one signer.
            draft.Signers = contactList.Where(c => contract.ContactCodes.Any(code => c.CntctCode.Equals(code))).ToList();
        }
        public void FillInstallment(DraftContractSign draft, Contract contract)
        {
            // Installments from each line are appended in line order: lines with 3 and 2
            // installments give 5 entries; calling this twice on the same draft appends them
            // twice.
            foreach (var line in contract.Lines)
            {
                draft.InstallmentList.AddRange(line.InstallmentList);
            }
        }
        public List<KeyValuePair<string, string>> GetFieldsDraftContract()
        {
            // Header fields: the draft's two collections, the signers and the installment list.
            var fieldsDraft = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>(DraftContract.FieldsNameDraft.Signers, DraftContract.FieldsDescriptionDraft.Signers),
                new KeyValuePair<string, string>(DraftContract.FieldsNameDraft.InstallmentList, DraftContract.FieldsDescriptionDraft.InstallmentList),
            };
            return fieldsDraft;
        }
        public List<KeyValuePair<string, string>> GetFieldsSigners()
        {
            // Signer columns: the three name parts, the e-mail and the digital signature tag.
            var fieldsSigner = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>(SignProviderSigner.FieldsName.FirstName, SignProviderSigner.FieldsDescription.FirstName),
                new KeyValuePair<string, string>(SignProviderSigner.FieldsName.MiddleName, SignProviderSigner.FieldsDescription.MiddleName),
                new KeyValuePair<string, string>(SignProviderSigner.FieldsName.LastName, SignProviderSigner.FieldsDescription.LastName),
                new KeyValuePair<string, string>(SignProviderSigner.FieldsName.E_MailL, SignProviderSigner.FieldsDescription.E_MailL),
                new KeyValuePair<string, string>(SignProviderSigner.FieldsName.DigitalSignatureTag, SignProviderSigner.FieldsDescription.DigitalSignatureTag),
            };
            return fieldsSigner;
        }
        public List<KeyValuePair<string, string>> GetFieldsInstallment()
        {
            // A subset of Installment's columns: the dates, totals, discount and proration values,
            // without its contract or card identifiers.
            var fieldsInstallment = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string> (Installment.FieldsName.Sequence, Installment.FieldsDescription.Sequence),
                new KeyValuePair<string, string> (Installment.FieldsName.DueDate, Installment.FieldsDescription.DueDate),
                new KeyValuePair<string, string> (Installment.FieldsName.DateBilling, Installment.FieldsDescription.DateBilling),
                new KeyValuePair<string, string> (Installment.FieldsName.DocTotal, Installment.FieldsDescription.DocTotal),
                new KeyValuePair<string, string> (Installment.FieldsName.DocEntry, Installment.FieldsDescription.DocEntry),
                new KeyValuePair<string, string> (Installment.FieldsName.DiscPercent, Installment.FieldsDescription.DiscPercent),
                new KeyValuePair<string, string> (Installment.FieldsName.Discount, Installment.FieldsDescription.Discount),
                new KeyValuePair<string, string> (Installment.FieldsName.ReferenceDateInitial, Installment.FieldsDescription.ReferenceDateInitial),
                new KeyValuePair<string, string> (Installment.FieldsName.ReferenceDateFinal, Installment.FieldsDescription.ReferenceDateFinal),
                new KeyValuePair<string, string> (Installment.FieldsName.DaysForProrated, Installment.FieldsDescription.DaysForProrated),
            };
            return fieldsInstallment;
        }



    }
}
