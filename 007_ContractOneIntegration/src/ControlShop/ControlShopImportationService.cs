/*
 * Imports daily mall sales from the sales service into sale-report documents and product sale
 * reports. ImportControlShopSales first checks the period and the XML directory of each source
 * that has a token. It then walks every day of the period and every source, fetching and
 * deserializing that day's XML and importing each store row in its own transaction. A row either
 * creates a document or refreshes the last unimported one; a product sale report is then added or
 * its value updated, and the document is marked Imported or Error. ReimportControlShopSales
 * repeats this for documents already in Error, matching rows by store id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.XmlHelpers;
using ContractOne.DI.Importations;
using ContractOne.DI.Settings;
using ContractOne.DI.Undertakings;
using ContractOne.DI.Undertakings.Products.ProductSaleReports;
using ContractOne.DI.Undertakings.Products.ProductSaleReports.Services;
using ContractOne.DI.Undertakings.Repositories;
using Obberel.DI;
using Obberel.Framework;
using ContractOne.Common.Verifications;

namespace ContractOne.Integration.ControlShop
{
    public class ControlShopImportationService : IControlShopImportationService
    {
        private IControlShopImportationRepository _controlShopImportationRepository;
        private IProductSaleReportService _saleReportServ;
        private ISaleService _saleServ;

        public ControlShopImportationService(IProductSaleReportService saleReportServ, ISaleService saleServ,
            IControlShopImportationRepository controlShopImportationRepository)
        {
            _saleReportServ = saleReportServ;
            _saleServ = saleServ;
            _controlShopImportationRepository = controlShopImportationRepository;
        }

        #region [ Importation ]

        /// <summary>
        /// Takes the contract Id from the first row of the repository's query for this store and
        /// company source; ImportSale uses the result to decide whether to import the row.
        /// </summary>
        private int GetContractIdByStoreId(int idLoja, int compSourceId)
        {
            var resp = _controlShopImportationRepository.GetContractIdQuery(idLoja, compSourceId);
            return ((decimal) 0).Equals(resp.Rows.Count) ? 0 : resp.Rows[0].Field<int>(Contract.FieldsName.Id);
        }

        public void ImportControlShopSales(List<CompanySource> compSources, DateTime periodInitial, DateTime periodFinal)
        {
            ValidPeriod(periodInitial, periodFinal);
            ValidCompanySourceDirectory(compSources);
            // The loop includes both ends and steps one day at a time, so a three-day period makes
            // three passes, each calling every source in list order.
            for (DateTime date = periodInitial; date <= periodFinal; date = date.AddDays(1))
            {
                foreach (CompanySource compSource in compSources)
                    CreateOrUpdateDocument(compSource, date);
            }
        }

        private void CreateOrUpdateDocument(CompanySource compSource, DateTime date)
        {
            // Sources without a token are skipped here, which matches ValidCompanySourceDirectory
            // checking only sources that have one.
            if (string.IsNullOrEmpty(compSource.ShopToken)) return;
            string xml = _saleServ.GetMallSalesByDay(compSource.ShopToken, date);
            NewDataSet vendaDiaControlShop = XmlFileHeper.GetObject<NewDataSet>(xml);
            if (vendaDiaControlShop.Report_Shopping_Venda_Dia == null) return;
            foreach (var saleByDay in vendaDiaControlShop.Report_Shopping_Venda_Dia)
                ImportSale(saleByDay, compSource);
            // The XML is saved only after every row of the day has been processed; a day whose
            // rows are null returns before this, so nothing is written.
            SaveFile(compSource.LogPath, xml);
        }

        private void ImportSale(NewDataSetReport_Shopping_Venda_Dia saleByDay, CompanySource compSource)
        {
            DateTime saleDate = saleByDay.Dia.To<DateTime>().FirstHour();
            int contractId = GetContractIdByStoreId(saleByDay.IDloja, compSource.Id);
            if (((decimal) 0).Equals(contractId)) return;
            // The document lookup, its creation or update, and the sale report work share one
            // transaction. Errors from the sale report step are caught inside
            // CreateOrUpdateSaleReports, so Complete is still reached and the Error status is
            // committed.
            using (TransManager tr = TransManager.GetTrans("default", true))
            {
                DocumentSaleReport lastDocument = _controlShopImportationRepository.GetLastDocument(contractId,
                    saleByDay.IDloja, saleDate, ProductSaleReportSourceEnum.ControlShop);
                // A new document is started when none exists or the last one was already imported;
                // otherwise the waiting or failed one is refreshed with the new values.
                var document = lastDocument == null || lastDocument.IsImported()
                    ? CreateDocument(saleByDay, compSource, contractId)
                    : UpdateDocument(lastDocument, saleByDay);
                CreateOrUpdateSaleReports(document);
                tr.Complete();
            }
        }

        private DocumentSaleReport CreateDocument(NewDataSetReport_Shopping_Venda_Dia saleByDay, CompanySource compSource, int contractId)
        {
            // The object is only built here; it is written later by SaveLines in
            // SetDocumentImported or SetDocumentError.
            var document = DBContractOne.CreateObject<DocumentSaleReport>();
            document.ContractId = contractId;
            document.CompanySourceId = compSource.Id;
            document.SourceEnum = ProductSaleReportSourceEnum.ControlShop;
            // Starting in the waiting status lets a later run of the same day update this document
            // instead of creating another.
            document.StatusEnum = ImportStatusEnum.WaintingImportation;
            document.ShopToken = compSource.ShopToken;
            document.StoreId = saleByDay.IDloja;
            document.FantasyName = saleByDay.NomeFantasia;
            document.CompanyName = saleByDay.RazaoSocial;
            document.Cnpj = saleByDay.cnpj;
            document.SaleDate = saleByDay.Dia.To<DateTime>();
            document.AuditedSale = saleByDay.VendaAuditada;
            document.InformedSale = saleByDay.VendaInformada;
            document.ReductionSale = saleByDay.VendaReducao;
            document.PosSale = saleByDay.VendaPos;
            document.SatSale = saleByDay.VendaSAT;
            return document;
        }

        private DocumentSaleReport UpdateDocument(DocumentSaleReport document, NewDataSetReport_Shopping_Venda_Dia saleByDay)
        {
            // Because && binds tighter than ||, the check reads as null, or neither waiting nor
            // error. Documents in any other status are returned untouched.
            if (document == null || !document.IsWaintingImportation() && !document.IsError()) return document;
            document.AuditedSale = saleByDay.VendaAuditada;
            document.InformedSale = saleByDay.VendaInformada;
            document.ReductionSale = saleByDay.VendaReducao;
            document.PosSale = saleByDay.VendaPos;
            document.SatSale = saleByDay.VendaSAT;
            document.SetModifyState();
            return document;
        }

        public void ReimportControlShopSales(List<DocumentSaleReport> documents)
        {
            // One non-error document rejects the whole list before any work is done. An empty list
            // passes this check and then has no groups to process.
            if (documents.Any(c => !c.IsError()))
                throw new Exception("É possível reimportar apenas documentos com erro");

            // Grouping by date gives the day to request from the service; grouping by source loads
            // each company source once.
            var docsByDate = documents.GroupBy(c => c.SaleDate);
            var docsByComSource = documents.GroupBy(c => c.CompanySourceId);

            List<CompanySource> compSources = docsByComSource.Select(c => DBContractOne.GetByKey<CompanySource>(c.Key)).ToList();
            ValidCompanySourceDirectory(compSources);

            foreach (var docGrouped in docsByDate)
                ReimportControlShopSales(docGrouped, compSources);
        }

        private void ReimportControlShopSales(IGrouping<DateTime, DocumentSaleReport> docGrouped, List<CompanySource> compSources)
        {
            var date = docGrouped.Key;

            foreach (var doc in docGrouped)
            {
                // A document whose source is not among the loaded ones throws and stops the rest
                // of the reimport, including later dates.
                CompanySource compSource = compSources.FirstOrDefault(c => doc.CompanySourceId.Equals(c.Id));
                if (compSource == null)
                    throw new Exception("Empresa não encontrada");
                // A document without a token, or a day with no sales rows, is skipped and the
                // remaining documents for that date are still processed.
                if (string.IsNullOrEmpty(doc.ShopToken)) continue;
                // The service is called once per document, even when documents share a date and
                // token.
                string xml = _saleServ.GetMallSalesByDay(doc.ShopToken, date);
                NewDataSet vendaDiaControlShop = XmlFileHeper.GetObject<NewDataSet>(xml);
                if (vendaDiaControlShop.Report_Shopping_Venda_Dia == null) continue;
                ReimportControlShopSales(vendaDiaControlShop, doc);
                SaveFile(compSource.LogPath, xml);
            }
        }

        private void ReimportControlShopSales(NewDataSet ds, DocumentSaleReport document)
        {
            // The first row with the document's store id is used; any other rows in the response
            // are ignored.
            var saleByDay = ds.Report_Shopping_Venda_Dia.FirstOrDefault(c => document.StoreId.Equals(c.IDloja));
            if (saleByDay == null)
            {
                // With no matching row, an error reason is added and the document is saved outside
                // any transaction. Its status stays Error.
                SetErrorReason(document, new Exception(
                        $"Não foi possível encontrar e reimportar venda referente a loja [{document.StoreId}]"));
                document.SetModifyState();
                document.Update();
                return;
            }

            using (TransManager tr = TransManager.GetTrans("default", true))
            {
                // The document is already in Error here, so UpdateDocument overwrites its values.
                UpdateDocument(document, saleByDay);
                CreateOrUpdateSaleReports(document);
                tr.Complete();
            }
        }

        private void CreateOrUpdateSaleReports(DocumentSaleReport document)
        {
            // The setting supplies the revenue type, which is used only when a new report is
            // created.
            Setting setting = Setting.GetSetting();
            ProductSaleReport saleReport =
                _saleReportServ.GetSaleReport(document.ContractId, document.StoreId, document.SaleDate,
                    document.SourceEnum);
            try
            {
                if (saleReport == null)
                    AddSaleReportByDoc(document, setting.RevenueTypeDefault);
                else
                    UpdateSaleReportByDoc(saleReport, document);
            }
            catch (Exception ex)
            {
                // The report's id is kept when one was found, and the exception becomes an error
                // reason instead of propagating.
                SetDocumentError(document, saleReport, ex);
            }
        }

        #endregion

        #region [ DocumentSaleReport ]

        private void SetDocumentImported(DocumentSaleReport document, ProductSaleReport saleReport)
        {
            document.SaleReportId = saleReport.Id;
            document.StatusEnum = ImportStatusEnum.Imported;
            SetSucessReason(document);
            document.SetModifyState();
            DBContractOne.SaveLines(new List<DocumentSaleReport>() {document});
        }

        private void SetDocumentError(DocumentSaleReport document, ProductSaleReport saleReport, Exception ex)
        {
            // With no report, the link is set to 0.
            document.SaleReportId = saleReport?.Id ?? 0;
            document.StatusEnum = ImportStatusEnum.Error;
            SetErrorReason(document, ex);
            document.SetModifyState();
            DBContractOne.SaveLines(new List<DocumentSaleReport>() {document});
        }

        #endregion

        #region [ Logs ]

        private void SetSucessReason(DocumentSaleReport docImport)
        {
            DocumentSaleReportHist reason = DBContractOne.CreateObject<DocumentSaleReportHist>();
            reason.LogTypeEnum = ReasonTypeEnum.Sucess;
            reason.Message = "Venda importada com sucesso";
            docImport.Reasons.Add(reason);
        }

        private void SetErrorReason(DocumentSaleReport docImport, Exception ex)
        {
            DocumentSaleReportHist reason = DBContractOne.CreateObject<DocumentSaleReportHist>();
            reason.LogTypeEnum = ReasonTypeEnum.Error;
            reason.Message = ex.Message;
            // Only one level of inner exception is recorded.
            if (ex.InnerException != null)
                reason.InnerMessageError = ex.InnerException.Message;
            docImport.Reasons.Add(reason);
        }

        #endregion

        #region [ Sale Report ]

        /// <summary>
        /// The report's value comes from SatSale alone, and DocEntryId holds the store id.
        /// </summary>
        private void AddSaleReportByDoc(DocumentSaleReport document, int revenueTypeDef)
        {
            var saleReportParm = DBContractOne.CreateObject<ProductSaleReport>();
            saleReportParm.ContractId = document.ContractId;
            saleReportParm.SourceEnum = document.SourceEnum;
            saleReportParm.DocEntryId = document.StoreId;
            saleReportParm.FantasyName = document.FantasyName;
            saleReportParm.SaleDate = document.SaleDate;
            saleReportParm.SaleValue = document.SatSale;
            saleReportParm.RevenueTypeId = revenueTypeDef;
            _saleReportServ.AddSaleReport(saleReportParm);
            SetDocumentImported(document, saleReportParm);
        }

        private void UpdateSaleReportByDoc(ProductSaleReport saleReport, DocumentSaleReport document)
        {
            // An inactive report, or one whose value already equals SatSale, leaves the document
            // unchanged and unsaved. For example, a report at 150.00 and a SatSale of 150.00
            // return here, and the document keeps its status.
            if (saleReport == null || !saleReport.IsActive() || saleReport.SaleValue.Equals(document.SatSale))
                return;
            saleReport.SaleValue = document.SatSale;
            _saleReportServ.UpdateSaleReport(saleReport);
            SetDocumentImported(document, saleReport);
        }

        #endregion

        #region [ File ]

        private void SaveFile(string path, string xmlString)
        {
            const string folder = "VendasControlShop";
            // Files go into a fixed subfolder under the source's log path, which is created on
            // first use.
            string fullPath = Path.Combine(path, folder);
            if (!Directory.Exists(fullPath))
                Directory.CreateDirectory(fullPath);
            // The file name has the server time and a unique suffix, so saves in the same second
            // to the same directory do not overwrite each other.
            string fileName = $"VendasShoppingDia_{DataBaseAdapter.GetServerDate().ToString("ddMMyy_HHmmss")}_{Guid.NewGuid():N}.xml";
            string filePath = Path.Combine(fullPath, fileName);
            File.WriteAllText(filePath, xmlString);
        }

        #endregion

        #region [ Validations ]

        private void ValidCompanySourceDirectory(List<CompanySource> compSources)
        {
            // Only sources with a token are checked, because only those are imported. The path
            // must be filled in and must already exist, or the run stops before any service call.
            foreach (var compSource in compSources.Where(c => !string.IsNullOrEmpty(c.ShopToken)))
            {
                if (string.IsNullOrEmpty(compSource.LogPath))
                    throw new Exception("Não foi informado diretório para armazenamento de arquivos Xml para a empresa " +
                                        compSource.CompanyName + ". Cadastre um diretório em Configurações->Cadastro de Empresa.");
                if (!Directory.Exists(compSource.LogPath))
                    throw new Exception("Não foi possível encontrar o diretório informado no cadastro da empresa " + compSource.CompanyName + ".");
            }
        }

        private void ValidPeriod(DateTime periodInitial, DateTime periodFinal)
        {
            // Equal dates are allowed and import a single day.
            if (!Verify.IsValidDate(periodInitial) || !Verify.IsValidDate(periodFinal))
                throw new Exception("Período não é válido.");
            if (periodInitial > periodFinal)
                throw new Exception("Período inicial não pode ser superior ao período final");
        }

        #endregion
    }
}
