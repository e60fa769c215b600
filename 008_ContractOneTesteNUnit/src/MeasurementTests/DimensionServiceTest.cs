/*
 * Checks that DimensionService copies each measurement line's dimension codes onto a purchase
 * invoice line. The test builds a released contract and its measurement, and replaces the
 * measurement lines with two copies that carry fixed codes. It then builds an invoice header from
 * the contract and maps each measurement line onto a new document line. Finally it asserts that
 * the codes on every document line match.
 */
using Obberel.DI;
using Obberel.DI.B1.Documents;
using ContractOne.DI;
using ContractOne.DI.Contracts;
using ContractOne.DI.Measurements;
using ContractOne.DI.Sbo;
using NUnit.Framework;
using System.Linq;
using Document = Obberel.DI.B1.Documents.Document;

namespace ContractOneTesteNUnit.MeasurementTests
{
    [TestFixture]
    public class DimensionServiceTest : MeasurementTestBase
    {
        [Test]
        public void Deve_Preencher_As_Linhas_Do_Documento_Com_As_Linhas_Da_Medicao()
        {
            var contrato = AddContractAndReleaseLine(0);
            var medicao = GetSetupMeasurement(contrato);
            // Both lines get OcrCode "123" and OcrCode2 "456", so every line has the same expected
            // codes.
            AdicionarLinhasNaMedicaoComCentroDeCusto(2, medicao);
            var document = GetDocument(contrato);
            var servico = new DimensionService();

            foreach (MeasurementLine linhaMedicao in medicao.Lines)
            {
                var linha = new Line(document.DBName, document.ObjType)
                {
                    ItemCode = linhaMedicao.ItemCode,
                    Dscription = linhaMedicao.ItemName,
                    Quantity = linhaMedicao.GeMeasuredQuantity(),
                    LineTotal = linhaMedicao.MeasurementTotal - linhaMedicao.GuaranteeTotal,
                    Usage = linhaMedicao.UsageId,
                };

                servico.FillDimensionLineByMeasurement(linha, linhaMedicao);
                // The unit price is derived after the dimension fill from the net line total. For
                // example, a measured total of 120 less a guarantee of 20 gives 100, and over a
                // quantity of 2 that gives 50.
                linha.PriceBefDi = linha.LineTotal / linha.Quantity;
                document.Lines.Add(linha);
            }

            // Each document line is compared with every measurement line, which holds only because
            // all measurement lines carry identical codes.
            foreach (Line linha in document.Lines)
            {
                foreach (MeasurementLine linhaMedicao in medicao.Lines)
                {
                    Assert.AreEqual(linhaMedicao.OcrCode, linha.OcrCode);
                    Assert.AreEqual(linhaMedicao.OcrCode2, linha.OcrCode2);
                }
            }
        }

        private void AdicionarLinhasNaMedicaoComCentroDeCusto(int quantidadeLinhas, Measurement pMedicao)
        {
            // Single requires the setup measurement to hold exactly one line, which serves as the
            // template; clearing afterwards leaves only the copies built from it.
            MeasurementLine linhaModelo = pMedicao.Lines.Single();
            pMedicao.Lines.Clear();
            for (int i = 0; i < quantidadeLinhas; i++)
            {
                MeasurementLine linha = new MeasurementLine(linhaModelo);
                linha.OcrCode = "123";
                linha.OcrCode2 = "456";
                pMedicao.Lines.Add(linha);
            }
        }

        private Document GetDocument(Contract contrato)
        {
            var companySource = contrato.GetCompanySource();
            var document = new Document(companySource.CompanyDb, eDocumentObjectType.PurchaseInvoice)
            {
                CardCode = contrato.CardCode,
                CardName = contrato.CardName
            };
            // All three document dates take the database server date rather than the local clock.
            var serverDate = DataBaseAdapter.GetServerDate();
            document.DocDueDate = serverDate;
            document.DocDate = serverDate;
            document.TaxDate = serverDate;
            document.SeqCode = -2;
            return document;
        }
    }
}
