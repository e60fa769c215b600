/*
 * Pulls unread contract messages from a webhook relay over REST and turns each contract in them
 * into a DocumentImport in the waiting state. ImportWebHook GETs the unread list for the hook id
 * kept in settings. FillWebHoookHeader then walks each message: it skips ids already in
 * IntegrationDataHist, deserializes the body into Root, and hands its contracts to FillWebHoook.
 * FillWebHoook builds each document with its lines, apportionments, sale report ranges and
 * representatives before calling Add. A handled message is marked read by a PUT, and a failed
 * message is logged to IntegrationDataHist and marked read anyway.
 */
using ContractOne.DI.Factory;
using ContractOne.DI.Importations;
using ContractOne.DI.Importations.ImportationSbo;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.Services;
using ContractOne.DI.UserFieldsDoc;
using Obberel.Framework;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.DI.WebHook
{
    public class ContractWebHookService : IContractWebHookService
    {
        /// <summary>
        /// Supplies the configured hook id for the unread list and for the error path's
        /// mark-as-read.
        /// </summary>
        private readonly ISettingService _settingService;
        /// <summary>
        /// Fills header and line user fields from the JSON strings carried in the payload.
        /// </summary>
        private readonly IUserFieldHelper _userFieldHelper;
        // The relay's address comes from the WebHookRelayUrl app setting when there is one.
        private static readonly string _baseUrl = System.Configuration.ConfigurationManager.AppSettings["WebHookRelayUrl"] ?? "https://webhook-relay.example/api/receive/";
        public ContractWebHookService(
            ISettingService settingService,
            IUserFieldHelper userFieldHelper)
        {
            _settingService = settingService;
            _userFieldHelper = userFieldHelper;
        }

        /// <summary>
        /// Runs one pass: lists the unread messages and processes them in order. Any exception from
        /// the fetch or from the message loop is rethrown with a prefixed message.
        /// </summary>
        public void ImportWebHook()
        {
            try
            {
                // GetUrlWebHook throws when no hook id is configured, so no request is made in
                // that case.
                var restClient = new RestClient(
                      GetUrlWebHook());

                var request = new RestRequest
                {
                    RequestFormat = DataFormat.Json
                };

                // RestSharp sends a GET by default and deserializes the JSON array into headers.
                // If Data is null, the loop in FillWebHoookHeader throws into the catch below.
                var response = restClient.Execute<List<ContractImportWebHookHeader>>(request);

                var data = response.Data;

                FillWebHoookHeader(data);
            }
            catch (Exception ex)
            {
                // The new exception keeps the original's message text and its inner exception, but
                // not the original exception itself.
                throw new Exception("Ocorreu um erro ao salvar o WebHook [WebHook] - " + ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Builds the relay path for one message. For example, hook H1 and message M9 give
        /// H1/messages/nao_lidas/M9, which MarkAsRead appends to _baseUrl.
        /// </summary>
        private void SetUrlOnRead(string mensegeId, string idWebhook)
        {
            var complementoUrl = $"{idWebhook}/messages/nao_lidas/{mensegeId}";

            MarkAsRead(complementoUrl);
        }

        /// <summary>
        /// Sends a PUT with no body to _baseUrl plus the given path; with a null path the PUT goes
        /// to _baseUrl alone.
        /// </summary>
        private void MarkAsRead(string complementUrl = null)
        {
            try
            {
                var restClient = new RestClient(
                _baseUrl + complementUrl);

                var request = new RestRequest
                {
                    Method = Method.Put,
                    RequestFormat = DataFormat.Json
                };

                // A rejected PUT is raised so the caller records it in the history.
                var response = restClient.Execute(request);

                // Both non-success status codes and transport errors count as unsuccessful;
                // ErrorMessage carries the cause of a transport error.
                if (!response.IsSuccessful)
                    throw new Exception($"Falha ao marcar a mensagem como lida: {(int)response.StatusCode} {response.ErrorMessage}");
            }
            catch (Exception ex)
            {
                // The exception reaches FillWebHoookHeader's catch blocks, which decide whether
                // the loop goes on.
                throw new Exception("Ocorreu um erro ao salvar o WebHook [WebHook] - " + ex.Message, ex.InnerException);
            }
        }


        /// <summary>
        /// Processes messages one at a time in relay order. A failure inside one message is logged
        /// and the message is marked read, so the loop continues; only a failure in that error path
        /// itself ends the pass through the outer catch.
        /// </summary>
        private void FillWebHoookHeader(List<ContractImportWebHookHeader> response)
        {
            foreach (var linha in response)
            {
                try
                {
                    string alternateNumber = "";
                    // The message id is the header id minus its first 16 characters. An id shorter
                    // than 16 characters throws here and ends the pass through the outer catch.
                    var messageId = linha.id.Substring(16);

                    try
                    {
                        var parsedJson = JObject.Parse(linha.body);
                        // Read from the raw body before full deserialization, so the error history
                        // can carry the first contract's number. A body with a missing or empty
                        // contracts array throws here into the inner catch.
                        alternateNumber = parsedJson["contracts"][0]["alternateNumber"].ToString();

                        // A message already present in the history for the WebHook source is
                        // skipped, and no PUT is sent for it on this pass.
                        var verificaRegistro = CheckIntegrationDataHist(messageId, IntegrationSourceEnum.WebHook);

                        if (verificaRegistro)
                            continue;

                        // ISO dates are parsed and converted to local time before they are copied
                        // onto the import objects.
                        var bodyObj = JsonConvert.DeserializeObject<Root>(linha.body, new JsonSerializerSettings
                        {
                            DateFormatHandling = DateFormatHandling.IsoDateFormat,
                            DateTimeZoneHandling = DateTimeZoneHandling.Local
                        });

                        // Every contract of the message is added before the message is marked
                        // read. If one throws partway, the contracts already added stay, and the
                        // message takes the error path.
                        FillWebHoook(bodyObj.contracts, linha.serviceId, linha.dataRecebimento);

                        // The read mark uses the hook id from the body, not the configured one.
                        SetUrlOnRead(messageId, bodyObj.id);
                    }
                    catch (Exception ex)
                    {
                        // Settings are read here only for the configured hook id used to mark the
                        // failed message read.
                        var WebHookSetting = _settingService.Get();

                        // The error row stores messageId as its reference, so
                        // CheckIntegrationDataHist skips this message on later passes.
                        // alternateNumber stays empty if parsing failed before it was read.
                        IntegrationDataHist.SaveHist(0, IntegrationSourceEnum.WebHook,
                                                            IntegrationErrorTypeEnum.General, decimal.Zero, i18n("Leitura não concluída"),
                                                            ex.Message, messageId, alternateNumber);

                        // If this PUT fails too, the exception leaves the inner catch and the
                        // outer catch ends the whole pass.
                        SetUrlOnRead(messageId, WebHookSetting.ContractWebHookId);
                    }
                }
                catch (Exception)
                {

                    // The cause is not attached to this exception, so the caller sees only this
                    // text.
                    throw new Exception("Erro ao tentar obter código do registro webhook.");
                }
            }
        }

        /// <summary>
        /// Maps each contract to a new DocumentImport, fills its children, then calls Add, giving
        /// one document per contract. serviceId and receiptDate come from the message header and
        /// are shared by every contract in it.
        /// </summary>
        private void FillWebHoook(List<ContractImportWebHook> contractImportWebHook, string serviceId, DateTime receiptDate)
        {
            foreach (var linha in contractImportWebHook)
            {
                // Created through the DBContractOne factory; its UserFields, Lines and
                // Representatives collections are filled in place below.
                var documentImportCreated = DBContractOne.CreateObject<DocumentImport>();

                documentImportCreated.CompanyID = linha.companyId;
                documentImportCreated.CardCode = linha.cardCode;
                documentImportCreated.CardName = linha.cardName;
                documentImportCreated.DocDueDate = linha.dateConclusion;
                documentImportCreated.DocDate = linha.dateStart;
                documentImportCreated.CreateDate = DateTime.Now;
                documentImportCreated.Project = linha.projectId;
                documentImportCreated.SlpCode = linha.slpCode;
                documentImportCreated.GroupNum = linha.groupNum.To<short>();
                documentImportCreated.Classification = linha.classificationId;
                documentImportCreated.ContractTypeId = linha.contractTypeId;
                // The payload's alternateNumber becomes the origin id of the import.
                documentImportCreated.ContractOriginId = linha.alternateNumber;
                documentImportCreated.PayMethod = linha.paymentMethod;
                documentImportCreated.Comments = linha.comments;
                documentImportCreated.Header = linha.header;
                documentImportCreated.Footer = linha.footer;
                documentImportCreated.DocCur = linha.currency;
                // Each of the four booleans is stored as the flag Y or N.
                documentImportCreated.ProBonoRelationShip = linha.proBonoRelationShip ? "Y" : "N";
                documentImportCreated.ExpensesRefund = linha.expensesRefund ? "Y" : "N";
                documentImportCreated.ObjectOfTheContract = linha.objectOfTheContract;
                documentImportCreated.Fine = linha.fine;
                documentImportCreated.AllowAdvance = linha.allowAdvance ? "Y" : "N";
                documentImportCreated.Royalties = linha.royalties ? "Y" : "N";
                documentImportCreated.RoyaltiesDesc = linha.royaltiesDesc;
                documentImportCreated.DocRef = linha.docEntrySbo;
                documentImportCreated.ObjType = linha.objTypeSbo;
                documentImportCreated.ServiceId = serviceId;
                documentImportCreated.ReceiptDate = receiptDate;
                documentImportCreated.ProductSaleReportType = linha.productSaleReportType;
                // New documents start in the waiting-for-importation state, tagged with the
                // WebHook source.
                documentImportCreated.StatusImportEnum = ImportStatusEnum.WaintingImportation;
                documentImportCreated.IntegrationSourceEnum = IntegrationSourceEnum.WebHook;

                _userFieldHelper.FillUserFieldsByJson(linha.userFields, documentImportCreated.UserFields, documentImportCreated.UserFieldItems);

                // lines and representatives must be non-null lists; a null one throws and sends
                // the whole message down the error path.
                FillWebHoookLine(linha.lines, documentImportCreated.Lines);

                FillContractRepresentative(linha.representatives, documentImportCreated);

                // Called only after the children are attached, so the document is added with its
                // lines and representatives in place.
                documentImportCreated.Add();
            }
        }

        /// <summary>
        /// Appends one DocumentImportLine per payload line to linesDoc, in payload order, each with
        /// its apportionments and sale report ranges.
        /// </summary>
        private void FillWebHoookLine(List<ContractLineImportWebHook> lines, List<DocumentImportLine> linesDoc)
        {
            foreach (var line in lines)
            {
                var documentImportLineCreated = DBContractOne.CreateObject<DocumentImportLine>();

                documentImportLineCreated.TreeType = line.treeType;
                documentImportLineCreated.ItemCode = line.itemCode;
                documentImportLineCreated.Description = line.itemName;
                documentImportLineCreated.Quantity = line.quantity;
                documentImportLineCreated.PriceUnit = line.priceUnit;
                documentImportLineCreated.BillingType = line.billingType;
                documentImportLineCreated.RecurrenceType = line.recurrenceType;
                documentImportLineCreated.InstallmentsTotal = line.installmentsTotal;
                documentImportLineCreated.DueDateBase = line.dueDateBase;
                documentImportLineCreated.BirthdayDate = line.birthdayDate;
                documentImportLineCreated.InicialBalance = line.inicialBalance;

                documentImportLineCreated.Usage = line.usageId;
                // The one measureUnitId feeds both MeasureUnit and UnitMsr.
                documentImportLineCreated.MeasureUnit = line.measureUnitId;
                documentImportLineCreated.UnitMsr = line.measureUnitId;
                documentImportLineCreated.OcrCode = line.ocrCode;
                documentImportLineCreated.OcrCode2 = line.ocrCode2;
                documentImportLineCreated.OcrCode3 = line.ocrCode3;
                documentImportLineCreated.OcrCode4 = line.ocrCode4;
                documentImportLineCreated.OcrCode5 = line.ocrCode5;
                documentImportLineCreated.WhsCode = line.whsCode;
                // LineNum takes the quotation line number from the payload.
                documentImportLineCreated.LineNum = line.quotationLineNum;
                documentImportLineCreated.ProjectCode = line.prjCode;
                documentImportLineCreated.SlpCode = line.slpCode;

                documentImportLineCreated.FinancialIndexId = line.financialIndexId;
                documentImportLineCreated.ReadjustmentValueType = line.readjustmentValueType;

                documentImportLineCreated.BillingMonth = line.billingMonth;
                documentImportLineCreated.BillingDay = line.billingDay;
                documentImportLineCreated.MeasurementById = line.measurementById;
                documentImportLineCreated.EffectiveDate = line.effectiveDate;
                documentImportLineCreated.CalculationTypeId = line.calculationTypeId;
                documentImportLineCreated.ReferenceDate = line.referenceDate;
                
                documentImportLineCreated.SaleRepRangeType = line.saleRepRangeType;
                documentImportLineCreated.SaleReportValueSource = line.saleReportValueSource;
                documentImportLineCreated.SaleReportValueBase = line.saleReportValueBase;

                // A missing dateBillingBase deserializes to DateTime.MinValue, and this check then
                // leaves the line's own default. The other dates are copied even when they are
                // MinValue.
                if (line.DateBillingBase > DateTime.MinValue)
                    documentImportLineCreated.DateBillingBase = line.DateBillingBase;

                _userFieldHelper.FillUserFieldsByJson(line.userFields, documentImportLineCreated.UserFields, documentImportLineCreated.UserFieldItems);

                // apportionments and saleRepRanges must be non-null lists; an empty list adds
                // nothing.
                FillWebHookApportionment(line.apportionments, documentImportLineCreated);

                FillWebHookSaleReports(line.saleRepRanges, documentImportLineCreated);

                linesDoc.Add(documentImportLineCreated);
            }
        }

        /// <summary>
        /// Copies each apportionment onto a new DocumentImportApportionment and attaches it to the
        /// line.
        /// </summary>
        private void FillWebHookApportionment(List<ApportionmentImportWebHook> apportionmensWebHook, DocumentImportLine docImportLine)
        {
            foreach (var item in apportionmensWebHook)
            {
                var documentImportApportionmentCreated = DBContractOne.CreateObject<DocumentImportApportionment>();

                documentImportApportionmentCreated.ItemCode = item.itemCode;
                documentImportApportionmentCreated.ItemName = item.itemName;
                documentImportApportionmentCreated.CardCode = item.cardCode;
                documentImportApportionmentCreated.CardName = item.cardName;
                documentImportApportionmentCreated.Percentage = item.percentage;
                documentImportApportionmentCreated.CompanyId = item.companyId;
                documentImportApportionmentCreated.Usage = item.usage;
                documentImportApportionmentCreated.WhsCode = item.whsCode;
                documentImportApportionmentCreated.AlternativeItemName = item.alternativeItemName;

                docImportLine.Apportionments.Add(documentImportApportionmentCreated);
            }
        }

        /// <summary>
        /// Copies each sale report range, with its value band, percent and effective window, onto a
        /// new DocumentImportLineSaleRepRange attached to the line.
        /// </summary>
        private void FillWebHookSaleReports(List<ContractLineSaleRepRangeImportWebHook> saleRepsWebHook, DocumentImportLine docImportLine)
        {
            foreach (var item in saleRepsWebHook)
            {
                var documentImportApportionmentCreated = DBContractOne.CreateObject<DocumentImportLineSaleRepRange>();

                documentImportApportionmentCreated.InitialValue = item.initialValue;
                documentImportApportionmentCreated.EndValue = item.endValue;
                documentImportApportionmentCreated.Percent = item.percent;
                documentImportApportionmentCreated.RevenueTypeId = item.revenueTypeId;
                documentImportApportionmentCreated.EffectiveDateInitial = item.effectiveDateInitial;
                documentImportApportionmentCreated.EffectiveDateFinal = item.effectiveDateFinal;

                docImportLine.SaleRepRanges.Add(documentImportApportionmentCreated);
            }

        }
        /// <summary>
        /// Attaches each representative, with its main flag copied as given, to the document;
        /// nothing here limits how many are main.
        /// </summary>
        private void FillContractRepresentative(List<ContracRepresentativetImportWebHook> representatives, DocumentImport documentImport)
        {
            //preenche os representantes
            foreach (var item in representatives)
            {
                var contractRepresentativeCreated = DBContractOne.CreateObject<DocumentImportRepresentative>();

                contractRepresentativeCreated.CardName = item.cardName;
                contractRepresentativeCreated.CardCode = item.cardCode;
                contractRepresentativeCreated.Main = item.main;


                documentImport.Representatives.Add(contractRepresentativeCreated);
            }
        }

        /// <summary>
        /// Builds the unread-list URL from _baseUrl and the configured hook id; for example, hook
        /// H1 gives _baseUrl plus H1/messages/nao_lidas. A null or empty id throws a localized
        /// message first.
        /// </summary>
        private string GetUrlWebHook()
        {
            var WebHookSetting = _settingService.Get();

            if (WebHookSetting.ContractWebHookId == null || WebHookSetting.ContractWebHookId == "")
                throw new Exception(i18n("O HookId não foi informado na tela de parametros gerais"));

            // With no arguments, string.Format returns the concatenated text unchanged as long as
            // it contains no brace characters.
            return string.Format( _baseUrl + WebHookSetting.ContractWebHookId + "/messages/nao_lidas");
        }

        /// <summary>
        /// True when any history row matches both the message id and the source; used to skip
        /// messages already recorded.
        /// </summary>
        private bool CheckIntegrationDataHist(string docRefWebHook, IntegrationSourceEnum integrationSource)
        {
            // The two pairs filter on the DocRefWebHook and IntegrationSource fields.
            var integrationDataHist = DBContractOne.GetAll<IntegrationDataHist>(
                new KeyValuePair<string, object>(IntegrationDataHist.FieldsName.DocRefWebHook, docRefWebHook),
                new KeyValuePair<string, object>(IntegrationDataHist.FieldsName.IntegrationSource, integrationSource)).Any();

            return integrationDataHist;
        }
    }
}
