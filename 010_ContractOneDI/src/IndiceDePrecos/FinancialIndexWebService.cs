/*
 * Downloads financial price-index series as JSON from a REST service and stores each quotation
 * whose date is not yet recorded for that index. Each public Import method builds the endpoint for
 * its series number, GETs a list of date/value pairs, and passes that list with the index acronym
 * to SaveQuotationIndicesNotContainedInTheDatabaseBy. That method looks up the FinancialIndex by
 * symbol. If there is none, it builds one from the matching factory method and adds it. It then
 * compares dates against the quotations already stored and saves only the new ones in one batch.
 * Any failure is rethrown as a new exception naming the index.
 */
using RestSharp;
using ContractOne.DI.Contracts.FinancialIndexes;
using ContractOne.DI.Factory;
using ContractOne.DI.IndiceDePrecos.Responses;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace ContractOne.DI.IndiceDePrecos
{
    public class FinancialIndexWebService
    {
        private const int CasasDecimaisDoIndiceFinanceiro = 6;

        /// <summary>
        /// Series numbers are placed into the endpoint path by ObtainPriceIndexEndpointBy, and each
        /// one pairs with the acronym constant of the same index below.
        /// </summary>
        private const int IPCAIndexSeries = 433;
        private const int IGPMIndexSeries = 189;
        private const int INPCIndexSeries = 188;
        private const int IGPDIIndexSeries = 190;
        private const int INCCIndexSeries = 192;
        private const int INCCMIndexSeries = 7456;

        /// <summary>
        /// Acronyms are stored as FinancialIndex.Symbol and serve as the lookup key in
        /// ObtainFinancialIndexBy and as the switch labels in CreateFinancialIndex, so any change
        /// here must match the symbols already saved.
        /// </summary>
        private const string IPCAIndex = "IPCA";
        private const string IGPMIndex = "IGP-M";
        private const string INPCIndex = "INPC";
        private const string IGPDIIndex = "IGP-DI";
        private const string INCCIndex = "INCC";
        private const string INCCMIndex = "INCC-M";

        #region ImportPriceIndix

        /// <summary>
        /// Builds a client for the series, sends an empty GET request, and hands the deserialized
        /// list to the save step under the IPCA acronym.
        /// </summary>
        public void ImportIPCAPriceIndex()
        {
            try
            {
                // A new client is created on every call, pointed at the full series URL.
                RestClient client = new RestClient(ObtainPriceIndexEndpointBy(series: IPCAIndexSeries));

                RestRequest request = new RestRequest { };

                // RestSharp deserializes the JSON array into the response list, and the result can
                // be null, which the save step treats as nothing to import.
                List<IndiceDeCotacaoFinanceiroResponse>? dadosDeRetornoRest = client.Get<List<IndiceDeCotacaoFinanceiroResponse>>(request);

                SaveQuotationIndicesNotContainedInTheDatabaseBy(IPCAIndex, dadosDeRetornoRest);
            }
            catch (Exception exception)
            {
                // The new exception's message holds the index name and the caught message, and its
                // inner exception is the caught exception's own InnerException.
                throw new Exception($"Ocorreu um erro ao salvar os indices de preços financeiro [IPCA] - {exception.Message}", exception.InnerException);
            }
        }

        /// <summary>
        /// Same flow as ImportIPCAPriceIndex, using the IGP-M series and acronym.
        /// </summary>
        public void ImportIGPMPriceIndex()
        {
            try
            {
                RestClient client = new RestClient(ObtainPriceIndexEndpointBy(series: IGPMIndexSeries));

                RestRequest request = new RestRequest { };

                List<IndiceDeCotacaoFinanceiroResponse>? dadosDeRetornoRest = client.Get<List<IndiceDeCotacaoFinanceiroResponse>>(request);

                SaveQuotationIndicesNotContainedInTheDatabaseBy(IGPMIndex, dadosDeRetornoRest);
            }
            catch (Exception exception)
            {
                throw new Exception($"Ocorreu um erro ao salvar os indices de preços financeiro [IGPM] - {exception.Message}", exception.InnerException);
            }
        }

        /// <summary>
        /// Same flow as ImportIPCAPriceIndex, using the INPC series and acronym.
        /// </summary>
        public void ImportINPCPriceIndex()
        {
            try
            {
                RestClient client = new RestClient(ObtainPriceIndexEndpointBy(series: INPCIndexSeries));

                RestRequest request = new RestRequest { };

                List<IndiceDeCotacaoFinanceiroResponse>? dadosDeRetornoRest = client.Get<List<IndiceDeCotacaoFinanceiroResponse>>(request);

                SaveQuotationIndicesNotContainedInTheDatabaseBy(INPCIndex, dadosDeRetornoRest);
            }
            catch (Exception exception)
            {
                throw new Exception($"Ocorreu um erro ao salvar os indices de preços financeiro [INPC] - {exception.Message}", exception.InnerException);
            }
        }

        /// <summary>
        /// Same flow as ImportIPCAPriceIndex, using the IGP-DI series and acronym.
        /// </summary>
        public void ImportIGPDIPriceIndex()
        {
            try
            {
                RestClient client = new RestClient(ObtainPriceIndexEndpointBy(series: IGPDIIndexSeries));

                RestRequest request = new RestRequest { };

                List<IndiceDeCotacaoFinanceiroResponse>? dadosDeRetornoRest = client.Get<List<IndiceDeCotacaoFinanceiroResponse>>(request);

                SaveQuotationIndicesNotContainedInTheDatabaseBy(IGPDIIndex, dadosDeRetornoRest);
            }
            catch (Exception exception)
            {
                throw new Exception($"Ocorreu um erro ao salvar os indices de preços financeiro [IGP-DI] - {exception.Message}", exception.InnerException);
            }
        }

        /// <summary>
        /// Same flow as ImportIPCAPriceIndex, using the INCC series and acronym.
        /// </summary>
        public void ImportINCCPriceIndex()
        {
            try
            {
                RestClient client = new RestClient(ObtainPriceIndexEndpointBy(series: INCCIndexSeries));

                RestRequest request = new RestRequest { };

                List<IndiceDeCotacaoFinanceiroResponse>? dadosDeRetornoRest = client.Get<List<IndiceDeCotacaoFinanceiroResponse>>(request);

                SaveQuotationIndicesNotContainedInTheDatabaseBy(INCCIndex, dadosDeRetornoRest);
            }
            catch (Exception exception)
            {
                throw new Exception($"Ocorreu um erro ao salvar os indices de preços financeiro [INCC] - {exception.Message}", exception.InnerException);
            }
        }

        /// <summary>
        /// Same flow as ImportIPCAPriceIndex, using the INCC-M series and acronym.
        /// </summary>
        public void ImportINCCMPriceIndex()
        {
            try
            {
                RestClient client = new RestClient(ObtainPriceIndexEndpointBy(series: INCCMIndexSeries));

                RestRequest request = new RestRequest { };

                List<IndiceDeCotacaoFinanceiroResponse>? dadosDeRetornoRest = client.Get<List<IndiceDeCotacaoFinanceiroResponse>>(request);

                SaveQuotationIndicesNotContainedInTheDatabaseBy(INCCMIndex, dadosDeRetornoRest);
            }
            catch (Exception exception)
            {
                throw new Exception($"Ocorreu um erro ao salvar os indices de preços financeiro [INCC-M] - {exception.Message}", exception.InnerException);
            }
        }

        #endregion

        #region Create or Update Financial Quotation

        /// <summary>
        /// Inserts only the response entries whose calendar date has no stored quotation for this
        /// index, and creates the index first when its symbol is not found.
        /// </summary>
        private void SaveQuotationIndicesNotContainedInTheDatabaseBy(string financialIndexAcronym, List<IndiceDeCotacaoFinanceiroResponse> dadosDeRetornoRest)
        {
            // A null response returns without touching the database.
            if (dadosDeRetornoRest == null) return;

            // Only the first entry's date is checked, and a null there stops the method before any
            // index is created.
            if (dadosDeRetornoRest.FirstOrDefault().Data == null) throw new Exception($"Não foi possível obter o índice do Banco Central.");

            FinancialIndex financialIndex = ObtainFinancialIndexBy(financialIndexAcronym);

            // A missing index is built and added here, so later quotations can refer to its ID.
            if (financialIndex == null) financialIndex = CreateFinancialIndex(financialIndexAcronym);

            // This one instance both reads the existing quotations and saves the new batch.
            FinancialIndexQuotation financialIndexQuotation = DBContractOne.CreateObject<FinancialIndexQuotation>();

            // Existing quotations are loaded once and checked in memory for each response entry.
            List<FinancialIndexQuotation> quotations = financialIndexQuotation.GetByFinancialIndex(financialIndex.ID);

            List<FinancialIndexQuotation> quotationsToBeInserted = new List<FinancialIndexQuotation>();

            // pt-BR with user overrides disabled, so the dd/MM/yyyy parsing does not depend on
            // machine settings.
            CultureInfo culture = new CultureInfo("pt-BR", false);

            foreach (IndiceDeCotacaoFinanceiroResponse response in dadosDeRetornoRest)
            {
                // The response date in dd/MM/yyyy form becomes a yyyy-MM-dd key, so plain string
                // equality compares day, month and year.
                string quotationDate = DateTime.ParseExact(response.Data, "dd/MM/yyyy", culture).ToString("yyyy-MM-dd");

                // Each stored date is formatted and re-parsed to the same yyyy-MM-dd key, so the
                // time of day on DateQotation plays no part in the match.
                bool quotationAlreadyExist = quotations.Any(c =>
                {
                    var d = c.DateQotation.ToString("dd/MM/yyyy", culture);
                    string convertedDate = DateTime.ParseExact(d, "dd/MM/yyyy", culture).ToString("yyyy-MM-dd");
                    return convertedDate == quotationDate;
                });

                // Only stored quotations are consulted, not the pending list, so a date repeated
                // within the response is added once for each time it occurs.
                if (!quotationAlreadyExist)
                {
                    var newQuotation = ObtainNewQuotationIndex(response, financialIndex);
                    quotationsToBeInserted.Add(newQuotation);
                }
            }

            // SaveLines is reached only when at least one entry is new.
            if (quotationsToBeInserted.Any())
            {
                financialIndexQuotation.SaveLines(quotationsToBeInserted);
            }
        }

        #endregion

        /// <summary>
        /// Splitting dd/MM/yyyy on '/' gives day, month and year, and reversing and joining them
        /// with '-' gives yyyy-MM-dd, which is parsed exactly under en-US. The value is copied
        /// unchanged, the decimal places come from the index, and the quotation type is set to
        /// eNone.
        /// </summary>
        private FinancialIndexQuotation ObtainNewQuotationIndex(IndiceDeCotacaoFinanceiroResponse response, FinancialIndex financialIndex)
        {
            CultureInfo culture = new CultureInfo(name: "en-US", useUserOverride: false);
            string data = string.Join("-", Enumerable.Reverse(response.Data.Split('/')));
            DateTime date = DateTime.ParseExact(data, "yyyy-MM-dd", culture);

            var result = new FinancialIndexQuotation
            {
                AmountIndex = response.Valor,
                DateQotation = date,
                FinancialIndex = financialIndex.ID,
                DecimalPlacesIndex = financialIndex.DecimalPlacesIndex,
                QuotationTypeEnum = eFinancialIndexQuotationType.eNone
            };

            return result;
        }

        /// <summary>
        /// Picks the factory method that matches the acronym, calls Add on the new index, and
        /// returns it for the caller to use its ID. An acronym outside the six constants throws
        /// NotImplementedException before anything is added.
        /// </summary>
        private FinancialIndex CreateFinancialIndex(string financialIndexAcronym)
        {
            FinancialIndex fin = null;

            switch (financialIndexAcronym)
            {
                case IPCAIndex:
                    fin = ObtainNewIPCAFinancialIndex();
                    break;
                case IGPMIndex:
                    fin = ObtainNewIGPMFinancialIndex();
                    break;
                case INPCIndex:
                    fin = ObtainNewINPCFinancialIndex();
                    break;
                case IGPDIIndex:
                    fin = ObtainNewIGPDIFinancialIndex();
                    break;
                case INCCIndex:
                    fin = ObtainNewINCCFinancialIndex();
                    break;
                case INCCMIndex:
                    fin = ObtainNewINCCMFinancialIndex();
                    break;
                default:
                    throw new NotImplementedException($"A Sigla [{financialIndexAcronym}] ainda não foi implementado!");
            }

            fin.Add();

            return fin;
        }

        /// <summary>
        /// Each factory method fills a new, unsaved index with the same settings: the current time,
        /// DaysUseful true, market category, six decimal places, monthly correction, federal source
        /// and no correction mode. Only the name and the symbol change between them.
        /// </summary>
        private FinancialIndex ObtainNewIGPMFinancialIndex()
        {
            FinancialIndex financialIndex = DBContractOne.CreateObject<FinancialIndex>();

            financialIndex.Name = "Indice Geral de Preços do Mercado";
            financialIndex.Date = DateTime.Now;
            financialIndex.DaysUseful = true;
            financialIndex.IndexCategory = eIndexCategory.eMarket;
            financialIndex.DecimalPlacesIndex = 6;
            financialIndex.Symbol = IGPMIndex;
            financialIndex.CorrectionType = eCorrectionType.Monthly;
            financialIndex.SourceIndex = eSourceIndex.Federal;
            financialIndex.CorrectionMode = eCorrectionMode.eNone;

            return financialIndex;
        }

        /// <summary>
        /// IPCA name and symbol, with the shared settings.
        /// </summary>
        private FinancialIndex ObtainNewIPCAFinancialIndex()
        {
            FinancialIndex financialIndex = DBContractOne.CreateObject<FinancialIndex>();

            financialIndex.Name = "Indice Nacional de Preço a Consumidor Amplo";
            financialIndex.Date = DateTime.Now;
            financialIndex.DaysUseful = true;
            financialIndex.IndexCategory = eIndexCategory.eMarket;
            financialIndex.DecimalPlacesIndex = 6;
            financialIndex.Symbol = IPCAIndex;
            financialIndex.CorrectionType = eCorrectionType.Monthly;
            financialIndex.SourceIndex = eSourceIndex.Federal;
            financialIndex.CorrectionMode = eCorrectionMode.eNone;

            return financialIndex;
        }

        /// <summary>
        /// INPC name and symbol, with the shared settings.
        /// </summary>
        private FinancialIndex ObtainNewINPCFinancialIndex()
        {
            FinancialIndex financialIndex = DBContractOne.CreateObject<FinancialIndex>();

            financialIndex.Name = "Índice Nacional de Preços ao Consumidor";
            financialIndex.Date = DateTime.Now;
            financialIndex.DaysUseful = true;
            financialIndex.IndexCategory = eIndexCategory.eMarket;
            financialIndex.DecimalPlacesIndex = 6;
            financialIndex.Symbol = INPCIndex;
            financialIndex.CorrectionType = eCorrectionType.Monthly;
            financialIndex.SourceIndex = eSourceIndex.Federal;
            financialIndex.CorrectionMode = eCorrectionMode.eNone;

            return financialIndex;
        }

        /// <summary>
        /// IGP-DI name and symbol, with the shared settings.
        /// </summary>
        private FinancialIndex ObtainNewIGPDIFinancialIndex()
        {
            FinancialIndex financialIndex = DBContractOne.CreateObject<FinancialIndex>();

            financialIndex.Name = "Índice Geral de Preços – Disponibilidade Interna";
            financialIndex.Date = DateTime.Now;
            financialIndex.DaysUseful = true;
            financialIndex.IndexCategory = eIndexCategory.eMarket;
            financialIndex.DecimalPlacesIndex = 6;
            financialIndex.Symbol = IGPDIIndex;
            financialIndex.CorrectionType = eCorrectionType.Monthly;
            financialIndex.SourceIndex = eSourceIndex.Federal;
            financialIndex.CorrectionMode = eCorrectionMode.eNone;

            return financialIndex;
        }

        /// <summary>
        /// INCC name and symbol, with the shared settings.
        /// </summary>
        private FinancialIndex ObtainNewINCCFinancialIndex()
        {
            FinancialIndex financialIndex = DBContractOne.CreateObject<FinancialIndex>();

            financialIndex.Name = "Índice Nacional de Custo da Construção";
            financialIndex.Date = DateTime.Now;
            financialIndex.DaysUseful = true;
            financialIndex.IndexCategory = eIndexCategory.eMarket;
            financialIndex.DecimalPlacesIndex = 6;
            financialIndex.Symbol = INCCIndex;
            financialIndex.CorrectionType = eCorrectionType.Monthly;
            financialIndex.SourceIndex = eSourceIndex.Federal;
            financialIndex.CorrectionMode = eCorrectionMode.eNone;

            return financialIndex;
        }

        /// <summary>
        /// INCC-M name and symbol, with the shared settings.
        /// </summary>
        private FinancialIndex ObtainNewINCCMFinancialIndex()
        {
            FinancialIndex financialIndex = DBContractOne.CreateObject<FinancialIndex>();

            financialIndex.Name = "Índice Nacional de Custo da Construção - Mercado";
            financialIndex.Date = DateTime.Now;
            financialIndex.DaysUseful = true;
            financialIndex.IndexCategory = eIndexCategory.eMarket;
            financialIndex.DecimalPlacesIndex = 6;
            financialIndex.Symbol = INCCMIndex;
            financialIndex.CorrectionType = eCorrectionType.Monthly;
            financialIndex.SourceIndex = eSourceIndex.Federal;
            financialIndex.CorrectionMode = eCorrectionMode.eNone;

            return financialIndex;
        }

        /// <summary>
        /// Queries the index table under alias T0 with one condition, Symbol equal to the acronym.
        /// It returns the first match, or null when there is no match or the collection is null.
        /// </summary>
        private FinancialIndex ObtainFinancialIndexBy(string financialIndexAcronym)
        {
            FinancialIndex financialIndex = DBContractOne.CreateObject<FinancialIndex>();

            Obberel.DI.TableQuery tableQuery = new Obberel.DI.TableQuery(financialIndex, true, "T0");

            tableQuery.Where.Add(new Obberel.DI.QueryParam(financialIndex.Collumns[FinancialIndex.FieldsName.Symbol], financialIndexAcronym));

            List<FinancialIndex> financialIndexes = financialIndex.FillCollection<FinancialIndex>(tableQuery, null);

            return financialIndexes != null ? financialIndexes.FirstOrDefault() : null;
        }

        /// <summary>
        /// Builds the JSON endpoint for a series, e.g. series 433 gives
        /// ".../bcdata.sgs.433/dados?formato=json", on the server named by the PriceIndexServiceUrl
        /// app setting when there is one.
        /// </summary>
        private string ObtainPriceIndexEndpointBy(int series)
        {
            // Without the app setting, the default Central Bank host is used, and the trailing '/'
            // is trimmed so the path starts with a single slash.
            var server = System.Configuration.ConfigurationManager.AppSettings["PriceIndexServiceUrl"] ?? "https://api.bcb.gov.br";
            return string.Format(server.TrimEnd('/') + "/dados/serie/bcdata.sgs.{0}/dados?formato=json", series);
        }
    }
}
