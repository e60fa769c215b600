/*
 * Wraps SAP Business One DI API calls for marketing documents, attachments and raw queries, and
 * also reads purchase documents and lines with LinqToDB. Each write method opens a transaction
 * from the connection control and then calls the DI object. Any nonzero return code counts as
 * failure and throws with the company's last error, so Complete is reached only after the call
 * succeeds. Document lookups go through CreateDocument and then GetByKey. Error text comes from
 * GetLastError or from the injected company's GetSboLastError.
 */
using ContractOne.Domain;
using ContractOne.Domain.DocumentsPurchase;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Sbo.UserDataDefinitions;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Mapping;
using SAPbobsCOM;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using DocumentSboTypeEnum = ContractOne.Domain.Sbo.DocumentSboTypeEnum;
using BoYesNoEnum = SAPbobsCOM.BoYesNoEnum;

namespace ContractOne.Infra.Sbo
{
    public class SboRepository : BaseRepository<dynamic>, ISboRepository
    {
        /// <summary>
        /// Company session that supplies error text and new keys to the methods that take no
        /// SboCompany argument.
        /// </summary>
        private SboCompany _sboCompany;

        public SboRepository(IConnectionControl connectionControl, SboCompany sboCompany) : base(connectionControl)
        {
            _sboCompany = sboCompany;
        }


        /// <summary>
        /// Maps a DI object type to a Portuguese label for lookup error messages. Any type not
        /// listed gives an empty string, so the message shows empty brackets.
        /// </summary>
        private string GetDocSboDescription(BoObjectTypes objectTypes)
        {
            var docSboDescription = objectTypes switch
            {
                BoObjectTypes.oQuotations => "Cotação de Venda",
                BoObjectTypes.oOrders => "Pedido de Venda",
                BoObjectTypes.oPurchaseQuotations => "Oferta de Compra",
                BoObjectTypes.oPurchaseOrders => "Pedido de Compra",
                BoObjectTypes.oPurchaseRequest => "Solicitação de Compra",
                BoObjectTypes.oDrafts => "Esboço",
                BoObjectTypes.oInvoices => "Nota Fiscal de Saída",
                BoObjectTypes.oPurchaseInvoices => "Nota Fiscal de Entrada",
                BoObjectTypes.oDeliveryNotes => "Entrega",
                _ => string.Empty
            };

            return docSboDescription;
        }

        public int Add(dynamic marketingDocument)
        {
            using (var transaction = _connectionControl.StartTrans())
            {
                // The DI Add returns 0 on success; any other value means the document was not
                // created.
                if ((marketingDocument as Documents).Add() != 0)
                {
                    throw new SapDIException(_sboCompany.GetSboLastError());
                }

                // The key is read right after the successful Add and before Complete, so it refers
                // to the document just created.
                int key = _sboCompany.GetKey().To<int>();
                transaction.Complete();

                return key;
            }
        }

        public DocumentPurchase GetByKey(int objectType, int docentry)
        {
            using (var transaction = _connectionControl.StartTrans())
            {
                var retorno = _sboCompany.GetBusinessObject((ObjectType)objectType) as DocumentPurchase;

                if (retorno == null)
                {
                    throw new SapDIException(_sboCompany.GetSboLastError());
                }

                transaction.Complete();

                return retorno;
            }
        }

        public Documents GetByKeyDocuments(BoObjectTypes boObjectTypes, int docEntry, SboCompany sboCompany)
        {
            var documentSap = CreateDocument(boObjectTypes, sboCompany);

            string nome = GetDocSboDescription(boObjectTypes);

            // GetByKey returns false when no record has that entry. For example, oPurchaseOrders
            // with entry 15 gives "Não foi possível localizar [Pedido de Compra] N°[15] no SAP."
            if (!documentSap.GetByKey(docEntry))
            {
                throw new System.Exception($"Não foi possível localizar [{nome}] N°[{docEntry}] no SAP.");
            }

            return documentSap;
        }

        public List<DocumentPurchase> GetAllDocuments(Expression<Func<DocumentPurchase, bool>>? filters)
        {
            return Get(db =>
            {
                var query = GetTable<DocumentPurchase>(db);

                // A null filter returns the whole table; otherwise LinqToDB turns the expression
                // into the query's WHERE clause. ToList runs the query inside Get.
                if (filters != null)
                {
                    return query.Where(filters).ToList();
                }

                return query.ToList();
            });
        }

        public List<DocumentPurchaseLine> GetLines(Expression<Func<DocumentPurchaseLine, bool>>? filters)
        {
            return Get(db =>
            {
                var query = GetTable<DocumentPurchaseLine>(db);

                if (filters != null)
                {
                    return query.Where(filters).ToList();
                }

                return query.ToList();
            });
        }

        public dynamic Update(dynamic marketingDocument)
        {
            using var transaction = _connectionControl.StartTrans();

            // The update must succeed before SaveDraftToDocument runs, so a draft becomes a
            // document only with its updated values. Either failure throws before Complete.
            if ((marketingDocument as Documents).Update() != 0)
            {
                throw new SapDIException(_sboCompany.GetSboLastError());
            }
            if ((marketingDocument as Documents).SaveDraftToDocument() != 0)
            {
                throw new SapDIException(_sboCompany.GetSboLastError());
            }

            transaction.Complete();
            return marketingDocument as Documents;
        }

        private void Cancel(Documents documentSbo, string msgError = "Erro ao cancelar documento no SAP.")
        {
            using (var transaction = _connectionControl.StartTrans())
            {
                if (documentSbo.Cancel() != 0)
                {
                    throw new Exception(GetLastError(_sboCompany, msgError));
                }

                transaction.Complete();
            }
        }

        public void Cancel(int boObjectTypes, int docEntry, string msgError = "Erro ao cancelar documento no SAP.")
        {
            using (var transaction = _connectionControl.StartTrans())
            {
                var doc = GetByKeyDocuments((BoObjectTypes)boObjectTypes, docEntry, _sboCompany);

                // An already cancelled document is left as is: the method returns before calling
                // Cancel and before Complete.
                if (doc.Cancelled == BoYesNoEnum.tYES)
                {
                    return;
                }

                // The private overload opens its own transaction inside this one and throws with
                // GetLastError text if the DI Cancel fails.
                Cancel(doc, msgError);

                transaction.Complete();
            }
        }

        public void SetType(DocumentPurchase document, DocumentSboTypeEnum docType)
        {
            // Only sets the integer value of the U_DocumentSboType user field on the DI object.
            // Nothing is saved until the document is later added or updated.
            document.To<SAPbobsCOM.Documents>().UserFields.Fields.Item("U_DocumentSboType").Value = (int)docType;
        }

        public int GetNewObjectKey(SboCompany sboCompany) => sboCompany.Company.GetNewObjectKey().To<int>();

        /// <summary>
        /// This is a hard cast, so asking for a TT that the returned business object does not
        /// implement throws InvalidCastException. The non-generic overload below uses as and yields
        /// null instead.
        /// </summary>
        public TT CreateDocument<TT>(BoObjectTypes boObjectTypes, SboCompany sboCompany)
        {
            return (TT)sboCompany.Company.GetBusinessObject(boObjectTypes);
        }

        public void Add(dynamic documentSbo, MessageSystem messageError = MessageSystem.OperacaoNaoRealizada)
        {
            using (var transaction = _connectionControl.StartTrans())
            {
                // documentSbo is dynamic, so Add is bound at run time. A nonzero result throws
                // with the localized message for messageError followed by the DI error.
                if (documentSbo!.Add() != 0)
                {
                    throw new System.Exception(GetLastError(_sboCompany, MessageService.Message(messageError)));
                }

                transaction.Complete();
            }
        }

        public void UpdateArchive(dynamic oAttachments, MessageSystem messageError = MessageSystem.OperacaoNaoRealizada)
        {
            using (var transaction = _connectionControl.StartTrans())
            {
                if (oAttachments!.Update() != 0)
                {
                    throw new System.Exception(GetLastError(_sboCompany, MessageService.Message(messageError)));
                }

                transaction.Complete();
            }
        }

        public Documents CreateDocument(BoObjectTypes boObjectTypes, SboCompany sboCompany)
        {
            return sboCompany.Company.GetBusinessObject(boObjectTypes) as Documents;
        }

        public string GetLastError(SboCompany sboCompany, string aditionalMessage = "")
        {
            // The extra message gets its own line only when it is non-empty. For example, "Falha"
            // gives "Falha\n[code]-[description]", while an empty message gives just
            // "[code]-[description]".
            string txtAditionalMessage = string.IsNullOrEmpty(aditionalMessage) ? string.Empty : aditionalMessage + "\n";

            return txtAditionalMessage +
                   $"[{sboCompany.Company.GetLastErrorCode()}]-[{sboCompany.Company.GetLastErrorDescription()}]";
        }

        public void UpdateDocSboUserField(string query, SboCompany sboCompany)
        {
            // A Recordset is obtained as a business object and runs the query text exactly as
            // given.
            var recordset = CreateDocument<Recordset>(BoObjectTypes.BoRecordset, sboCompany);

            try
            {
                recordset.DoQuery(query);
            }
            finally
            {
                // Releasing in finally frees the COM reference even when DoQuery throws.
                if (recordset != null)
                {
                    Marshal.ReleaseComObject(recordset);
                }
            }
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
