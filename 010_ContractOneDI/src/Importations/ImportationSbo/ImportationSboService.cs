/*
 * Finds open sales and purchase quotations and orders in the SAP Business One company database
 * that are ready for contract handling, and copies each one, header and lines, into a
 * DocumentImport record that waits for importation. ExecuteImportFromSbo runs ImportDocumentSbo
 * once per source. Each run queries candidate DocEntry values, skips documents already imported
 * or, in service runs, already logged in IntegrationDataHist, and fills a new record through
 * FillDocumentImport, which reads the document and its lines through the SBO adapters, validates
 * them and copies their fields. The company name in _companyDb is used by every query and adapter,
 * so it must be set before importing. In service runs a failed document is saved to
 * IntegrationDataHist and the run moves on to the next document.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Sbo;
using ContractOne.DI.Settings;
using ContractOne.DI.UserFieldsDoc;
using Obberel.DI;
using Obberel.DI.B1.Documents;
using SAPbobsCOM;
using Document = Obberel.DI.B1.Documents.Document;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ContractOne.DI.Factory;
using Obberel.Framework;
using ContractOne.Common;

namespace ContractOne.DI.Importations.ImportationSbo
{
    /// <summary>
    /// The only state kept between calls is the company name and the user field helper; each import
    /// call reads fresh data from the company database.
    /// </summary>
    public class ImportationSboService : IImportationSboService
    {
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(typeof(ImportationSboService).Name);

        /// <summary>
        /// Company database name passed to every document and line adapter. When it is null or
        /// empty, ExecuteImportFromSbo returns without importing, but ImportDocumentSbo and
        /// ReimportDocument do not check it themselves.
        /// </summary>
        private string _companyDb;
        /// <summary>
        /// Copies user-defined fields from SBO documents and lines into the user field collections
        /// of the import record and its lines.
        /// </summary>
        private readonly UserFieldHelper _fileldHelper;

        public ImportationSboService(string companySbo)
        {
            this._companyDb = companySbo;
            _fileldHelper = new UserFieldHelper();
        }

        /// <summary>
        /// Later queries and adapters use the new company; records that were already filled keep
        /// the values they read.
        /// </summary>
        public void SetCompanyDb(string companyDb)
        {
            _companyDb = companyDb;
        }

        /// <summary>
        /// Setting is read before the company check. Each guard logs its reason and stops the whole
        /// run. The four imports run in sequence as service runs without the measurement query, so
        /// a failing document is logged and does not stop the remaining sources.
        /// </summary>
        public void ExecuteImportFromSbo()
        {
            var generalSettings = Setting.GetSetting();

            if (string.IsNullOrEmpty(_companyDb))
            {
                Logger.Debug(LanguageExtension.i18n("Empresa não informada."));
                return;
            }

            if (!generalSettings.CreateContractAutomatic)
            {
                Logger.Debug(LanguageExtension.i18n("Parâmetro [Criar contrato ao criar documento de Marketing] não habilitado em parâmetros gerais."));
                return;
            }

            //Importação de cotações de vendas
            ImportDocumentSbo(IntegrationSourceEnum.SalesQuotation);

            //Importação de pedidos de vendas
            ImportDocumentSbo(IntegrationSourceEnum.SalesOrder);

            //Importação de ofertas de compra
            ImportDocumentSbo(IntegrationSourceEnum.PurchaseQuotation);

            //Importação de pedido de compra
            ImportDocumentSbo(IntegrationSourceEnum.PurchaseOrder);
        }

        /// <summary>
        /// Selects documents for new contracts: status open ('O'), a non-empty contract origin id,
        /// credit analysis 'Y', no contract id (NULL or 0, since the interpolated {0} inserts the
        /// literal 0), and no DocumentImport row with the same object type and DocRef. Example:
        /// open quotation 120 with ContractId 0, origin set and credit 'Y' is returned until an
        /// import row with the quotation object type and DocRef 120 exists.
        /// </summary>
        private DataTable GetDocumentFromSbo(string company, IntegrationSourceEnum integrationSource)
        {
            var docObjType = GetDocObjType(integrationSource);
            var documentAdapter = new Obberel.DI.B1.Documents.Document(company, docObjType);
            var objType = GetObjType(integrationSource);

            // The NOT EXISTS compares the import table's ObjType column with the numeric value of
            // the BoObjectTypes member. This is the same kind of value that FillDocumentImport
            // stores through ObjTypeEnum.
            var query = ($@"SELECT T0.[{Document.FieldsName.DocEntry}] 
                           FROM [{documentAdapter.TableName}] AS T0
                           WHERE T0.[{Prefix.UserFieldName(QueryUserService.UserFieldsName.ContractOriginId)}] != '' 
                           AND T0.[{Document.FieldsName.DocStatus}] = 'O'
                           AND T0.[{Prefix.UserFieldName(QueryUserService.UserFieldsName.CreditAnalysisIsOK)}] = 'Y'
                           AND (T0.[{Prefix.UserFieldName(QueryUserService.UserFieldsName.ContractId)}] IS NULL OR
                                T0.[{Prefix.UserFieldName(QueryUserService.UserFieldsName.ContractId)}] = {0})
                           AND NOT EXISTS 
								(SELECT T1.[{DocumentImport.FieldsName.DocRef}] 
								 FROM [{DocumentImport.Definition.TableName}] AS T1
								 WHERE T1.[{DocumentImport.FieldsName.ObjType}] = {(int)objType}
								 AND T1.[{DocumentImport.FieldsName.DocRef}] = T0.[{Document.FieldsName.DocEntry}])");

            var data = Connection.Instance.SqlServerQuery(query.FormatQuery());

            return data;
        }

        /// <summary>
        /// Same as GetDocumentFromSbo except that it has no contract origin filter and requires a
        /// contract id that is neither NULL nor 0. It therefore returns open, credit-approved
        /// documents that are already tied to a contract and have not yet been imported.
        /// </summary>
        private DataTable GetDocumentFromSboMeasurement(string company, IntegrationSourceEnum integrationSource)
        {
            var docObjType = GetDocObjType(integrationSource);
            var documentAdapter = new Obberel.DI.B1.Documents.Document(company, docObjType);
            var objType = GetObjType(integrationSource);

            var query = ($@"SELECT T0.[{Document.FieldsName.DocEntry}] 
                           FROM [{documentAdapter.TableName}] AS T0
                           WHERE T0.[{Document.FieldsName.DocStatus}] = 'O'
                           AND T0.[{Prefix.UserFieldName(QueryUserService.UserFieldsName.CreditAnalysisIsOK)}] = 'Y'
                           AND (T0.[{Prefix.UserFieldName(QueryUserService.UserFieldsName.ContractId)}] IS NOT NULL AND
                                T0.[{Prefix.UserFieldName(QueryUserService.UserFieldsName.ContractId)}] != {0})
                           AND NOT EXISTS 
								(SELECT T1.[{DocumentImport.FieldsName.DocRef}] 
								 FROM [{DocumentImport.Definition.TableName}] AS T1
								 WHERE T1.[{DocumentImport.FieldsName.ObjType}] = {(int)objType}
								 AND T1.[{DocumentImport.FieldsName.DocRef}] = T0.[{Document.FieldsName.DocEntry}])");

            var data = Connection.Instance.SqlServerQuery(query.FormatQuery());

            return data;
        }

        /// <summary>
        /// Refreshes a stored record from its SBO document, using the record's own DocRef and
        /// IntegrationSource, then marks it for update and saves it. The measurement flag is passed
        /// as false, so FilterDocRefTypeEnum keeps its stored value. Any failure is written to
        /// IntegrationDataHist and is not rethrown.
        /// </summary>
        public void ReimportDocument(DocumentImport docImport)
        {
            try
            {
                FillDocumentImport(docImport, docImport.DocRef, false);
                docImport.SetStateRecordUpdate();
                docImport.Update();
            }
            catch (Exception e)
            {
                IntegrationDataHist.SaveHist(
                    docImport.DocRef,
                    docImport.IntegrationSourceEnum,
                    IntegrationErrorTypeEnum.General,
                    0,
                    LanguageExtension.i18n("Leitura não concluída"),
                    e.Message, "", "");
            }
        }

        /// <summary>
        /// sourceService true (the default) skips documents that have history and keeps going after
        /// errors. With false, history is not checked, and the first failure is logged and then
        /// rethrown through ShowError, which ends the loop. isCreatorForMeasuremnt picks the
        /// measurement query and marks each record as Measurement.
        /// </summary>
        public void ImportDocumentSbo(IntegrationSourceEnum integrationSource, bool sourceService  = true, bool isCreatorForMeasuremnt = false)
        {
            var docDesc = GetDocDesc(integrationSource);
            Logger.Debug(LanguageExtension.i18n("Iniciando procura pelo documento [{0}] no SAP...", docDesc));
            var data = isCreatorForMeasuremnt
                ? GetDocumentFromSboMeasurement(_companyDb, integrationSource)
                : GetDocumentFromSbo(_companyDb, integrationSource);

            // Only logs; with zero rows the loop below does nothing.
            if (Verify.IsNullOrZero(data.Rows.Count)) Logger.Debug(LanguageExtension.i18n("Nenhum documento [{0}] encontrado", docDesc));

            for (var i = 0; i < data.Rows.Count; i++)
            {
                // Reads DocEntry, the only column both queries return, as an int.
                var id = data.Rows[i].Field<int>(Document.FieldsName.DocEntry);

                // Any stored history row for this document and source, such as one saved by the
                // catch below, makes service runs skip the document on later runs.
                if (sourceService && CheckIntegrationDataHist(id, integrationSource)) continue;

                var docImport = DBContractOne.CreateObject<DocumentImport>();

                // IntegrationSource must be set before FillDocumentImport, which derives the SBO
                // object type and the description from it.
                docImport.IntegrationSource = (int)integrationSource;

                try
                {
                    FillDocumentImport(docImport, id, isCreatorForMeasuremnt);

                    // This check has to follow the fill, because ObjType and DocRef are set there.
                    // A record whose pair already exists is filled but not added, and success is
                    // still logged.
                    if (!ExistDocumentImportWithDocRef(docImport)) docImport.Add();

                    Logger.DebugFormat(LanguageExtension.i18n("Documento [{0}] importado com sucesso!", docDesc));
                }
                catch (Exception e)
                {
                    IntegrationDataHist.SaveHist(
                        id,
                        integrationSource,
                        IntegrationErrorTypeEnum.General,
                        0,
                        LanguageExtension.i18n("Leitura não concluída"),
                        e.Message, "", "");

                    Logger.Error(e.Message);
                    // For non-service calls this throws, leaving the loop, so later rows are not
                    // processed in that call.
                    ShowError(!sourceService);
                }
            }
        }

        /// <summary>
        /// Requires IntegrationSource to be set on docImport. The document is read first and a
        /// missing one throws. Each SBO line is then matched to a stored or new import line,
        /// checked and copied, and the header is filled last. Branch and company checks in the
        /// header fill can therefore still throw after all lines have been copied.
        /// </summary>
        private void FillDocumentImport(DocumentImport docImport, int quotationId, bool isCreatorForMeasuremnt = false)
        {
            var docDesc = GetDocDesc(docImport.IntegrationSourceEnum);
            var documentObjectType = docImport.GetDocObjType();
            var document = GetDocument(quotationId, documentObjectType);

            if (Verify.IsNull(document)) throw new Exception(LanguageExtension.i18n("Não foi possível localizar {0} Nº[{1}] no SAP.", docDesc, quotationId));

            Logger.Debug(LanguageExtension.i18n("Importando documento [{0}] Nº {1}", docDesc, quotationId));

            docImport.StatusImportEnum = ImportStatusEnum.WaintingImportation;
            docImport.ObjTypeEnum = docImport.GetObjType();

            var lines = GetLines(quotationId, documentObjectType);

            foreach (var line in lines)
            {
                var documentImportLine = GetDocumentLine(docImport, line);
                // Marks stored lines whose LineNum no longer appears in the SBO line list. The
                // result depends only on the full list, not on the current line.
                RemoveOldLines(docImport, lines);
                // For sales documents, a contracted quantity at or below zero aborts the whole
                // fill. This happens before the current line is copied, and the record's Lines are
                // cleared first.
                ValidQtdHired(docImport, line, document.DocEntry, docDesc);
                FillDocumentImportLine(documentImportLine, line);
                // Lines not yet held by the record are appended. On an existing record
                // GetDocumentLine returns the stored line to update in place, or a new one when
                // none matches; that new line is filled and added.
                if (!docImport.Lines.Contains(documentImportLine)) docImport.Lines.Add(documentImportLine);
            }

            FillDocumentImport(docImport, document, isCreatorForMeasuremnt);
        }

        /// <summary>
        /// Follows the FillDocumentImport flow with three differences. There is no contracted
        /// quantity check. A line is appended only when the record has no Id, so on a stored record
        /// matched lines are updated in place but lines created by GetDocumentLine are not added.
        /// The header is filled without the measurement flag.
        /// </summary>
        private void CreateDocumentImportOfPurchase(DocumentImport docImport, int quotationId)
        {
            var docDesc = GetDocDesc(docImport.IntegrationSourceEnum);
            var documentObjectType = docImport.GetDocObjType();
            var document = GetDocument(quotationId, documentObjectType);

            if (Verify.IsNull(document)) throw new Exception(LanguageExtension.i18n("Não foi possível localizar documento [{0}] Nº[{1}] no SAP.", docDesc, quotationId));

            Logger.Debug(LanguageExtension.i18n("Importando documento [{0}] Nº {1}", docDesc, quotationId));

            docImport.StatusImportEnum = ImportStatusEnum.WaintingImportation;
            docImport.ObjTypeEnum = docImport.GetObjType();

            var lines = GetLines(quotationId, documentObjectType);

            foreach (var line in lines)
            {
                var documentImportLine = GetDocumentLine(docImport, line);
                RemoveOldLines(docImport, lines);
                FillDocumentImportLine(documentImportLine, line);
                if (Verify.IsNullOrZero(docImport.Id)) docImport.Lines.Add(documentImportLine);
            }

            FillDocumentImport(docImport, document);
        }

        private void RemoveOldLines(DocumentImport docImport, List<DocumentLineSbo> lines)
        {
            foreach (var docLine in docImport.Lines)
            {
                if (lines.All(c => c.DocEntry == docLine.DocEntry && !(c.LineNum == docLine.LineNum)))
                    docLine.StateRecord = eState.Remove;
            }
        }

        /// <summary>
        /// In multi-branch mode a missing BPLId throws. Otherwise the company source comes from the
        /// branch or the default, and an unknown branch throws in ValidCompanySource. CreateDate is
        /// reset to the server date on every fill, including reimports.
        /// </summary>
        public void FillDocumentImport(DocumentImport docImport, DocumentSbo documentSbo, bool isCreatorForMeasuremnt = false)
        {
            if (Setting.IsMultiBranch() && Verify.IsNullOrZero(documentSbo.BPLId)) throw new Exception(LanguageExtension.i18n("Filial não informada"));
            var companySource = GetCompanySource(documentSbo.BPLId);
            ValidCompanySource(companySource, documentSbo.BPLId);

            docImport.CreateDate = DataBaseAdapter.GetServerDate();
            docImport.CompanyID = companySource.Id;
            docImport.CardCode = documentSbo.CardCode;
            docImport.CardName = documentSbo.CardName;
            docImport.DocDate = documentSbo.DocDate;
            docImport.DocDueDate = documentSbo.DocDueDate;
            docImport.TaxDate = documentSbo.TaxDate;
            docImport.DocRef = documentSbo.DocEntry;
            docImport.DocNum = documentSbo.DocNum;
            docImport.Project = documentSbo.Project;
            docImport.SlpCode = documentSbo.SlpCode;
            // GroupNum is converted to short through the To<short> extension before it is stored.
            docImport.GroupNum = documentSbo.GroupNum.To<short>();
            docImport.Classification = documentSbo.Classification;
            docImport.ContractOriginId = documentSbo.ContractOriginId;
            docImport.ContractCode = documentSbo.ContractId;
            docImport.ProBonoRelationShip = documentSbo.ProBonoRelation;
            docImport.ExpensesRefund = documentSbo.ExpensesRefund;
            docImport.ObjectOfTheContract = documentSbo.ObjectContract;
            docImport.Fine = documentSbo.Fine;
            docImport.AllowAdvance = documentSbo.AllowAdvance;
            docImport.Royalties = documentSbo.Royalties;
            docImport.RoyaltiesDesc = documentSbo.RoyaltiesDesc;
            docImport.PayMethod = documentSbo.PeyMethod;
            docImport.Comments = documentSbo.Comments;
            docImport.Header = documentSbo.Header;
            docImport.Footer = documentSbo.Footer;
            docImport.DocCur = documentSbo.DocCur;

            // The flag only sets Measurement; it never resets a value already stored on the
            // record.
            if (isCreatorForMeasuremnt) docImport.FilterDocRefTypeEnum = FilterDocRefTypeEnum.Measurement;

            _fileldHelper.FillUserFieldsByDocument(documentSbo, docImport.UserFields, docImport.UserFieldItems, true, false);
        }

        /// <summary>
        /// Copies one SBO line into an import line. DocEntry, LineNum, quantities, prices, cost
        /// centers and billing settings are copied, and a few values are derived below.
        /// </summary>
        public void FillDocumentImportLine(DocumentImportLine documentImportLine, DocumentLineSbo line)
        {
            documentImportLine.DocEntry = line.DocEntry.To<int>();
            documentImportLine.TreeType = line.TreeType.To<int>();
            documentImportLine.ItemCode = line.ItemCode;
            documentImportLine.Description = line.Dscription;
            documentImportLine.Quantity = line.Quantity;
            documentImportLine.PriceUnit = line.Price;
            documentImportLine.PriceUnitBeforeDisc = line.PriceBefDi;
            documentImportLine.Usage = line.Usage;
            documentImportLine.UomCode = line.UomCode;
            documentImportLine.UnitMsr = line.unitMsr;
            documentImportLine.MeasureUnit = line.UnitMeasureHired;
            documentImportLine.OcrCode = line.OcrCode;
            documentImportLine.OcrCode2 = line.OcrCode2;
            documentImportLine.OcrCode3 = line.OcrCode3;
            documentImportLine.OcrCode4 = line.OcrCode4;
            documentImportLine.OcrCode5 = line.OcrCode5;
            documentImportLine.WhsCode = line.WhsCode;
            documentImportLine.LineNum = line.LineNum;
            documentImportLine.QtdHired = line.QtdHired;
            documentImportLine.ProjectCode = line.Project;
            documentImportLine.SlpCode = line.SlpCode;
            documentImportLine.Segment = line.SegRecDLO;
            documentImportLine.FinancialIndexId = line.FinancialIndexId;
            documentImportLine.MeasurementById = line.MeasurementById;
            documentImportLine.BillingType = line.BillingType;
            // Example: a line with BillingType Measurement gets NoRecurrence whatever
            // RecurrenceType the SBO line holds; any other billing type keeps the SBO value.
            documentImportLine.RecurrenceType = line.BillingType == (int)BillingTypeEnum.Measurement ? (int)RecurrenceTypeEnum.NoRecurrence : line.RecurrenceType;
            documentImportLine.InstallmentsTotal = line.InstallmentsTotal;
            // An invalid or empty due date base is replaced by the current server date.
            documentImportLine.DueDateBase = !Verify.IsValidDate(line.DueDateBase) ? DataBaseAdapter.GetServerDate() : line.DueDateBase;

            // An invalid birthday leaves the import line's current value, which on a reused stored
            // line is the value from the previous fill.
            if (Verify.IsValidDate(line.BirthdayDate)) documentImportLine.BirthdayDate = line.BirthdayDate;

            documentImportLine.InicialBalance = line.InicialBalance;

            // Casts the numeric value straight to the enum with no range check.
            documentImportLine.ReadjustmentValueTypeEnum = (Contracts.Readjustment.ReadjustmentValueTypeEnum)line.ReadjustmentValueType;

            documentImportLine.BillingDay = line.BillingDay;
            documentImportLine.BillingMonthEnum = line.BillingMonthEnum;

            _fileldHelper.FillUserFieldsByDocument(line, documentImportLine.UserFields, documentImportLine.UserFieldItems, true, false);
        }

        private DocumentSbo GetDocument(int quotationId, eDocumentObjectType documentObjectType)
        {
            var document = new DocumentSbo(_companyDb, documentObjectType);
            // When GetByKey finds no document, null is returned so the callers' null checks apply.
            if (!document.GetByKey(quotationId)) return null;
            return document;
        }

        /// <summary>
        /// First queries every line with the given DocEntry. Then each line is re-read by DocEntry
        /// and LineNum so that the list holds fully loaded adapters. A line whose GetByKey fails is
        /// left out of the result.
        /// </summary>
        private List<DocumentLineSbo> GetLines(int quotationId, eDocumentObjectType documentObjectType)
        {
            var line = new DocumentLineSbo(_companyDb, documentObjectType);
            var query = new TableQuery(line, false);
            query.Where.Add(new QueryParam(line.Collumns[Line.FieldsName.DocEntry], quotationId));
            var lines = line.FillCollection<DocumentLineSbo>(query);
            var lst = new List<DocumentLineSbo>();

            foreach (var documentLine in lines)
            {
                var lineGet = new DocumentLineSbo(_companyDb, documentObjectType);
                if (lineGet.GetByKey(documentLine.DocEntry, documentLine.LineNum)) lst.Add(lineGet);
            }

            return lst;
        }

        /// <summary>
        /// A record with no Id always gets a new line. A stored record reuses its line with the
        /// same DocEntry and LineNum, or gets a new one when none matches. The caller decides
        /// whether the line is appended.
        /// </summary>
        public DocumentImportLine GetDocumentLine(DocumentImport documentImport, DocumentLineSbo lineSbo)
        {
            if (Verify.IsNullOrZero(documentImport.Id)) return DBContractOne.CreateObject<DocumentImportLine>();

            var docLine = documentImport.Lines.FirstOrDefault(c => c.DocEntry == lineSbo.DocEntry && c.LineNum == lineSbo.LineNum);
            if (Verify.IsNull(docLine)) docLine = DBContractOne.CreateObject<DocumentImportLine>();

            return docLine;
        }

        /// <summary>
        /// Counts stored import records with the same ObjType and DocRef.
        /// </summary>
        private bool ExistDocumentImportWithDocRef(DocumentImport documentImport)
        {
            var docImport = DBContractOne.CreateObject<DocumentImport>();
            var query = new TableQuery(docImport, false, "T0");
            query.Fields.Add(docImport.Collumns[DocumentImport.FieldsName.Id]);
            query.Where.Add(new QueryParam(docImport.Collumns[DocumentImport.FieldsName.ObjType], documentImport.ObjType));
            query.Where.Add(new QueryParam(docImport.Collumns[DocumentImport.FieldsName.DocRef], documentImport.DocRef));
            // Aliasing the Id column to TableAdapterInt's IntColumn lets the result fill
            // TableAdapterInt objects; only whether any row exists is used.
            docImport.Collumns[DocumentImport.FieldsName.Id].Alias = TableAdapterInt.FieldsName.IntColumn;
            return docImport.FillCollection<TableAdapterInt>(query).Any();
        }

        /// <summary>
        /// Single-branch mode, or branch 0, uses the default company. In multi-branch mode a branch
        /// with no matching company returns null, and ValidCompanySource then rejects it.
        /// </summary>
        private CompanySource GetCompanySource(int bplId)
        {
            if (!Setting.IsMultiBranch() || bplId == 0) return GetCompanySourceDefault();

            var companySource = DBContractOne.CreateObject<CompanySource>();
            var query = new TableQuery(companySource, false);
            query.Where.Add(new QueryParam(companySource.Collumns[CompanySource.FieldsName.BusinessPlaceId], bplId));
            return companySource.FillCollection<CompanySource>(query).FirstOrDefault();
        }

        /// <summary>
        /// Returns the first company from GetAll and throws when none is registered.
        /// </summary>
        private CompanySource GetCompanySourceDefault()
        {
            var companySource = DBContractOne.GetAll<CompanySource>().FirstOrDefault();

            if (companySource == null) throw new Exception(LanguageExtension.i18n("Não existe empresa cadastrada. Cadastre uma em [Parâmetros Gerais -> Empresa]"));

            return companySource;
        }
        

        private bool HasContractOriginId(string contractOriginId)
        {
            return string.IsNullOrEmpty(contractOriginId);
        }

        /// <summary>
        /// True when any history row exists for the document and source; ImportDocumentSbo uses it
        /// to skip documents in service runs.
        /// </summary>
        private bool CheckIntegrationDataHist(int docRef, IntegrationSourceEnum integrationSource)
        {
            return DBContractOne.GetAll<IntegrationDataHist>(new KeyValuePair<string, object>(IntegrationDataHist.FieldsName.DocRef, docRef), 
                new KeyValuePair<string, object>(IntegrationDataHist.FieldsName.IntegrationSource, integrationSource)).Any();
        }

        /// <summary>
        /// Only multi-branch mode rejects a null company. In single-branch mode
        /// GetCompanySourceDefault has already thrown when there is none.
        /// </summary>
        private void ValidCompanySource(CompanySource companySource, int bplId)
        {
            if (Setting.IsMultiBranch() && companySource == null) throw new Exception(LanguageExtension.i18n("Não encontrada empresa cadastrada com filial Código [{0}]", bplId));
        }

        private void ValidQtdHired(DocumentImport docImport, DocumentLineSbo line, int docEntry, string docDesc)
        {
            // The check applies only when the column value is a decimal at or below zero. A null
            // value or any other type passes.
            if (docImport.IsDocumentSale() && line.Collumns[DocumentLineSbo.FieldName.QtdHired].Value is decimal qtdHired && qtdHired <= 0)
            {
                // The record's lines collected so far are discarded before the exception reaches
                // the caller's catch.
                docImport.Lines.Clear();
                throw new Exception(LanguageExtension.i18n("A [Quantidade Contratada] não foi preenchida corretamente no documento [{0}] [{1}], item [{2}] - [{3}], a mesma não pode ter o valor menor ou igual a zero, atualize o valor do campo e tente novamente.", docDesc, docEntry, line.ItemCode, line.Dscription));
            }
        }

        /// <summary>
        /// Callers pass !sourceService, so only interactive calls raise this error, after the
        /// details have been saved to the history.
        /// </summary>
        private void ShowError(bool showError)
        {
            if (showError) throw new Exception(LanguageExtension.i18n("Alguns documentos não foram importados. Visualize erros em: Importação => Log de Importação"));
        }

        /// <summary>
        /// Maps the four supported sources to the SBO document object type used by the adapters.
        /// Any other source yields the enum's default value.
        /// </summary>
        public eDocumentObjectType GetDocObjType(IntegrationSourceEnum integrationSource)
        {
            switch (integrationSource)
            {
                case IntegrationSourceEnum.SalesQuotation:
                    return eDocumentObjectType.Quotations;
                case IntegrationSourceEnum.PurchaseQuotation:
                    return eDocumentObjectType.PurchaseQuotations;
                case IntegrationSourceEnum.PurchaseOrder:
                    return eDocumentObjectType.PurchaseOrders;
                case IntegrationSourceEnum.SalesOrder:
                    return eDocumentObjectType.Orders;
                default:
                    return default(eDocumentObjectType);
            }
        }

        /// <summary>
        /// Maps the four sources to the DI API object type that is stored in ObjType and compared
        /// in the queries. Any other source falls back to oQuotations.
        /// </summary>
        public BoObjectTypes GetObjType(IntegrationSourceEnum integrationSource)
        {
            switch (integrationSource)
            {
                case IntegrationSourceEnum.SalesQuotation:
                    return BoObjectTypes.oQuotations;
                case IntegrationSourceEnum.PurchaseQuotation:
                    return BoObjectTypes.oPurchaseQuotations;
                case IntegrationSourceEnum.PurchaseOrder:
                    return BoObjectTypes.oPurchaseOrders;
                case IntegrationSourceEnum.SalesOrder:
                    return BoObjectTypes.oOrders;
                default:
                    return BoObjectTypes.oQuotations;
            }
        }

        /// <summary>
        /// Returns the localized description used in log and error messages, or an empty string for
        /// any other source.
        /// </summary>
        private string GetDocDesc(IntegrationSourceEnum integrationSource)
        {
            switch (integrationSource)
            {
                case IntegrationSourceEnum.SalesQuotation:
                    return LanguageExtension.i18n("Cotação de Venda");
                case IntegrationSourceEnum.PurchaseQuotation:
                    return LanguageExtension.i18n(" Oferta de Compra");
                case IntegrationSourceEnum.PurchaseOrder:
                    return LanguageExtension.i18n(" Pedido de Compra");
                case IntegrationSourceEnum.SalesOrder:
                    return LanguageExtension.i18n("Pedido de venda");
                default:
                    return string.Empty;
            }
        }
    }
}
