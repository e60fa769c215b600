/*
 * Downloads the IPCA and IGP-M quotation series over REST and stores only the days not yet
 * recorded. Each public import method builds a GET request for its series endpoint, deserializes
 * the JSON into response items and passes them, with the index symbol, to the shared save routine.
 * That routine finds the FinancialIndex row by symbol, creating and adding it when it is missing,
 * and loads that index's existing quotations. It keeps the response items whose calendar day is
 * absent and writes them in a single SaveLines call. Any failure is rethrown as a new Exception
 * whose message names the index and repeats the original message.
 */
using ContractOne.DI.Contracts.FinancialIndexes;
using ContractOne.DI.Factory;
using ContractOne.DI.IndiceDePrecos.Responses;
using Obberel.DI;
using Obberel.Framework;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.IndiceDePrecos
{
    public class WebServiceIndiceFinanceiros
    {
        /// <summary>
        /// Number of decimal places given to a FinancialIndex created here; each new quotation
        /// copies this value from its index.
        /// </summary>
        private const int CasasDecimaisDoIndiceFinanceiro = 6;
        private const int SerieIpca = 433;
        private const int SerieIgpm = 189;
        /// <summary>
        /// These symbols are the switch keys in CriarIndiceFinanceiro and also the stored Symbol
        /// used for lookup, so changing one stops existing rows from matching.
        /// </summary>
        private const string IndiceIpca = "IPCA";
        private const string IndiceIgpm = "IGP-M";

        public void ImportarIndiceDePrecosIpca()
        {
            try
            {
                var restClient = new RestClient(ObterEndpointIndicePrecoPor(SerieIpca));
                // The resource path is empty because the full URL, query string included, is
                // already the client's base address.
                var restRequest = new RestRequest("", Method.Get);
                List<IndiceDeCotacaoFinanceiroResponse> dadosDeRetornoRest = restClient.Get<List<IndiceDeCotacaoFinanceiroResponse>>(restRequest);
                SalvarIndicesDeCotacaoQueNaoContemNoBancoPor(IndiceIpca, dadosDeRetornoRest);
            }
            catch (Exception ex)
            {
                throw new Exception($"Ocorreu um erro ao salvar os indices de preços financeiro [IPCA] - {ex.Message}", ex.InnerException);
            }
        }

        public void ImportarIndiceDePrecosIgpm()
        {
            try
            {
                var restClient = new RestClient(ObterEndpointIndicePrecoPor(SerieIgpm));
                var restRequest = new RestRequest("", Method.Get);
                List<IndiceDeCotacaoFinanceiroResponse> dadosDeRetornoRest = restClient.Get<List<IndiceDeCotacaoFinanceiroResponse>>(restRequest);
                SalvarIndicesDeCotacaoQueNaoContemNoBancoPor(IndiceIgpm, dadosDeRetornoRest);
            }
            catch (Exception ex)
            {
                throw new Exception($"Ocorreu um erro ao salvar os indices de preços financeiro [IGPM] - {ex.Message}", ex.InnerException);
            }
        }

        private void SalvarIndicesDeCotacaoQueNaoContemNoBancoPor(string siglaIndiceFinanceiro, List<IndiceDeCotacaoFinanceiroResponse> dadosDeRetornoRest)
        {
            // A null deserialization result ends the import without touching the database.
            if (dadosDeRetornoRest == null)
                return;

            var indiceFinanceiro = ObterIndiceFinanceiroPor(siglaIndiceFinanceiro);

            // The index is created and persisted first because its ID is needed below to load the
            // existing quotations and to tag the new ones.
            if (indiceFinanceiro == null)
                indiceFinanceiro = CriarIndiceFinanceiro(siglaIndiceFinanceiro);

            var financialIndexQuotation = DBContractOne.CreateObject<FinancialIndexQuotation>();
            List<FinancialIndexQuotation> listQuotationsExistente = financialIndexQuotation.GetByFinancialIndex(indiceFinanceiro.ID);
            var novaCotacoes = new List<FinancialIndexQuotation>();

            foreach (var item in dadosDeRetornoRest)
            {
                var quotationDate = Convert.ToDateTime(item.Data).ToString("yyyy-MM-dd");
                // Dates are compared as yyyy-MM-dd strings, so time of day is ignored: a response
                // item is skipped whenever any stored quotation for this index falls on the same
                // calendar day.
                if (!listQuotationsExistente.Any(c => c.DateQotation.ToString("yyyy-MM-dd") == quotationDate))
                {
                    var cotacaoDoIndiceFinanceiro = ObterNovoIndiceDeCotacao(item, indiceFinanceiro);
                    novaCotacoes.Add(cotacaoDoIndiceFinanceiro);
                }
            }

            // SaveLines is called only when at least one new quotation was found.
            if (novaCotacoes.Any())
                financialIndexQuotation.SaveLines(novaCotacoes);
        }

        private FinancialIndexQuotation ObterNovoIndiceDeCotacao(IndiceDeCotacaoFinanceiroResponse response, FinancialIndex indiceFinanceiro)
        {
            // The quotation type is left at eNone, and the amount and date come straight from the
            // response item.
            var indiceDeCotacaoFinanceira = new FinancialIndexQuotation()
            {
                AmountIndex = response.Valor,
                DateQotation = response.Data.To<DateTime>(),
                FinancialIndex = indiceFinanceiro.ID,
                DecimalPlacesIndex = indiceFinanceiro.DecimalPlacesIndex,
                QuotationTypeEnum = eFinancialIndexQuotationType.eNone
            };

            return indiceDeCotacaoFinanceira;
        }

        private FinancialIndex CriarIndiceFinanceiro(string siglaIndiceFinanceiro)
        {
            FinancialIndex financialIndex = null;
            switch (siglaIndiceFinanceiro)
            {
                case IndiceIpca:
                    financialIndex = ObterNovoIndiceFinanceiroIpca();
                    break;
                case IndiceIgpm:
                    financialIndex = ObterNovoIndiceFinanceiroIgpm();
                    break;
                default:
                    // Any symbol other than the two constants throws before anything is added.
                    throw new NotImplementedException($"A Sigla [{siglaIndiceFinanceiro}] ainda não foi implementado!");
            }

            // Add persists the new index before it is returned to the caller.
            financialIndex.Add();

            return financialIndex;
        }

        private FinancialIndex ObterNovoIndiceFinanceiroIgpm()
        {
            // Differs from the IPCA builder only in Name and Symbol; both use monthly correction,
            // federal source, market category and the six-decimal setting, dated at creation time.
            var indiceFinanceiro = DBContractOne.CreateObject<FinancialIndex>();
            indiceFinanceiro.Name = "Indice Geral de Preços do Mercado";
            indiceFinanceiro.Date = DateTime.Now;
            indiceFinanceiro.DaysUseful = true;
            indiceFinanceiro.IndexCategory = eIndexCategory.eMarket;
            indiceFinanceiro.DecimalPlacesIndex = CasasDecimaisDoIndiceFinanceiro;
            indiceFinanceiro.Symbol = IndiceIgpm;
            indiceFinanceiro.CorrectionType = eCorrectionType.Monthly;
            indiceFinanceiro.SourceIndex = eSourceIndex.Federal;
            indiceFinanceiro.CorrectionMode = eCorrectionMode.eNone;
            return indiceFinanceiro;
        }

        private FinancialIndex ObterNovoIndiceFinanceiroIpca()
        {
            var indiceFinanceiro = DBContractOne.CreateObject<FinancialIndex>();
            indiceFinanceiro.Name = "Indice Nacional de Preço a Consumidor Amplo";
            indiceFinanceiro.Date = DateTime.Now;
            indiceFinanceiro.DaysUseful = true;
            indiceFinanceiro.IndexCategory = eIndexCategory.eMarket;
            indiceFinanceiro.DecimalPlacesIndex = CasasDecimaisDoIndiceFinanceiro;
            indiceFinanceiro.Symbol = IndiceIpca;
            indiceFinanceiro.CorrectionType = eCorrectionType.Monthly;
            indiceFinanceiro.SourceIndex = eSourceIndex.Federal;
            indiceFinanceiro.CorrectionMode = eCorrectionMode.eNone;
            return indiceFinanceiro;
        }

        private FinancialIndex ObterIndiceFinanceiroPor(string siglaIndiceFinanceiro)
        {
            FinancialIndex financialIndex = DBContractOne.CreateObject<FinancialIndex>();
            // The query aliases the table as T0 and filters the Symbol column by the given symbol.
            var tableQuery = new TableQuery(financialIndex, true, "T0");
            tableQuery.Where.Add(new QueryParam(financialIndex.Collumns[FinancialIndex.FieldsName.Symbol], siglaIndiceFinanceiro));
            var listFinancialIndex = financialIndex.FillCollection<FinancialIndex>(tableQuery);

            // The null-conditional returns null both when the collection is null and when no row
            // matches; with several matches the first one is used.
            return listFinancialIndex?.FirstOrDefault();
        }

        /// <summary>
        /// Builds the JSON-format endpoint with the series number inserted into the path.
        /// </summary>
        private string ObterEndpointIndicePrecoPor(int serie) => $"https://api.bcb.gov.br/dados/serie/bcdata.sgs.{serie}/dados?formato=json";
    }
}
