/*
 * Unit tests for the DocumentLine entity. They check four things: the parameterless constructor
 * leaves every collection empty and the sampled scalar properties null; values set through object
 * initializers come back unchanged from the public properties; the collections accept added items;
 * and System.Text.Json deserialization puts an unmapped JSON key into UserDefinedFields. Each test
 * builds its own instance, so tests share no state and can run in any order. Every test groups its
 * checks in Assert.Multiple, so one run reports all mismatching properties instead of stopping at
 * the first.
 */
using System.Text.Json;
using ContractOne.Domain.ServiceLayer.Documents.Entities;
using NUnit.Framework;

namespace ContractOne.Tests.Domain.ServiceLayer.Documents.Entities
{
    /// <summary>
    /// Dados:
    /// - Linha sem valores iniciais.
    /// - Linha com desconto, rateios, serial/lote e campos de usuario.
    /// - JSON com campo nao mapeado.
    ///
    /// Regras:
    /// - A entidade deve preservar o construtor inicializando as colecoes.
    /// - Os campos mapeados do Service Layer devem ser expostos por propriedades publicas.
    /// - Campos desconhecidos em JSON devem ir para UserDefinedFields.
    ///
    /// Condicoes de contorno:
    /// - Nao validar conversao DTO->entidade porque ela nao esta implementada em DocumentLine.
    /// </summary>
    [TestFixture]
    public class DocumentLineTests
    {
        #region Construtor

        /// <summary>
        /// Checks all five collections right after construction. A null collection would not
        /// satisfy Is.Empty, so this test also proves the constructor creates each collection
        /// rather than leaving it unset.
        /// </summary>
        [Test]
        public void Construtor_DeveInicializarColecoesVazias_QuandoNaoInicializado()
        {
            var sut = new DocumentLine();

            // Assert.Multiple gathers every failed check before reporting, so a single run shows
            // which of the five collections were left uninitialized.
            Assert.Multiple(() =>
            {
                Assert.That(sut.UserDefinedFields, Is.Empty);
                Assert.That(sut.WithholdingTaxLines, Is.Empty);
                Assert.That(sut.DocumentLineAdditionalExpenses, Is.Empty);
                Assert.That(sut.SerialNumbers, Is.Empty);
                Assert.That(sut.BatchNumbers, Is.Empty);
            });
        }

        /// <summary>
        /// Samples a few scalar properties across identity, quantity, total and user fields. It
        /// expects null, which holds only if these are nullable types and the constructor assigns
        /// them no defaults.
        /// </summary>
        [Test]
        public void Construtor_DeveManterPropriedadesNulas_QuandoNaoInicializado()
        {
            var sut = new DocumentLine();

            Assert.Multiple(() =>
            {
                Assert.That(sut.DocEntry, Is.Null);
                Assert.That(sut.LineNum, Is.Null);
                Assert.That(sut.ItemCode, Is.Null);
                Assert.That(sut.Quantity, Is.Null);
                Assert.That(sut.LineTotal, Is.Null);
                // Typed U_ user fields are ordinary properties, so they also start null; they are
                // not entries in UserDefinedFields.
                Assert.That(sut.U_ContractLineId, Is.Null);
                Assert.That(sut.U_LineItemDesc, Is.Null);
            });
        }

        #endregion

        #region Identificacao e valores

        [Test]
        public void Propriedades_DeveRetornarValoresAtribuidos_QuandoIdentificacaoEValoresForemInicializados()
        {
            // Sets identification, base-document link, pricing and tax-type fields together. Each
            // assertion below then proves the matching getter returns what its setter stored.
            var sut = new DocumentLine
            {
                DocEntry = 1,
                LineNum = 2,
                POTargetEntry = "PO",
                BaseType = 17,
                BaseEntry = 3,
                BaseLine = 4,
                LineStatus = "O",
                ItemCode = "I1",
                ItemDescription = "Item",
                Quantity = 2,
                Price = 10,
                Currency = "R$",
                Rate = 1,
                DiscountPercent = 5,
                LineTotal = 19,
                VendorNum = "V",
                WarehouseCode = "01",
                SalesPersonCode = 7,
                TreeType = "N",
                AccountCode = "1.1",
                TaxType = "tt_Yes",
                UnitPrice = 9.5,
                UseBaseUnits = "N",
                SupplierCatNum = "SC",
            };

            // Numeric fields are assigned integer literals but compared against values such as
            // 2.0. NUnit's equality compares numbers by value across types, so 2 and 2.0 match.
            Assert.Multiple(() =>
            {
                Assert.That(sut.DocEntry, Is.EqualTo(1));
                Assert.That(sut.LineNum, Is.EqualTo(2));
                Assert.That(sut.POTargetEntry, Is.EqualTo("PO"));
                Assert.That(sut.BaseType, Is.EqualTo(17));
                Assert.That(sut.BaseEntry, Is.EqualTo(3));
                Assert.That(sut.BaseLine, Is.EqualTo(4));
                Assert.That(sut.LineStatus, Is.EqualTo("O"));
                Assert.That(sut.ItemCode, Is.EqualTo("I1"));
                Assert.That(sut.ItemDescription, Is.EqualTo("Item"));
                Assert.That(sut.Quantity, Is.EqualTo(2.0));
                Assert.That(sut.Price, Is.EqualTo(10.0));
                Assert.That(sut.Currency, Is.EqualTo("R$"));
                Assert.That(sut.Rate, Is.EqualTo(1.0));
                Assert.That(sut.DiscountPercent, Is.EqualTo(5.0));
                // 19 fits the other inputs: Quantity 2 times Price 10 is 20, less DiscountPercent
                // 5 gives 20 × 0.95 = 19. This assertion only checks that the stored value is
                // returned, not that any total is computed.
                Assert.That(sut.LineTotal, Is.EqualTo(19.0));
                Assert.That(sut.VendorNum, Is.EqualTo("V"));
                Assert.That(sut.WarehouseCode, Is.EqualTo("01"));
                Assert.That(sut.SalesPersonCode, Is.EqualTo(7));
                Assert.That(sut.TreeType, Is.EqualTo("N"));
                Assert.That(sut.AccountCode, Is.EqualTo("1.1"));
                Assert.That(sut.TaxType, Is.EqualTo("tt_Yes"));
                // 9.5 likewise equals Price 10 less 5 percent, but it is checked only as a stored
                // value.
                Assert.That(sut.UnitPrice, Is.EqualTo(9.5));
                Assert.That(sut.UseBaseUnits, Is.EqualTo("N"));
                Assert.That(sut.SupplierCatNum, Is.EqualTo("SC"));
            });
        }

        #endregion

        #region Rateios, medidas e usuario

        [Test]
        public void Propriedades_DeveRetornarValoresAtribuidos_QuandoCentrosDeCustoEDimensoesForemInicializados()
        {
            // Covers the five costing codes plus the measurement fields. Each dimension value is
            // paired with a unit field; the values are compared as doubles and the unit codes as
            // integers.
            var sut = new DocumentLine
            {
                CostingCode = "C1",
                CostingCode2 = "C2",
                CostingCode3 = "C3",
                CostingCode4 = "C4",
                CostingCode5 = "C5",
                ProjectCode = "P",
                BarCode = "789",
                Height1 = 1,
                Hight1Unit = 2,
                Width1 = 3,
                Width1Unit = 4,
                Lengh1 = 5,
                Lengh1Unit = 6,
                Volume = 7,
                VolumeUnit = 8,
                Weight1 = 9,
                PackageQuantity = 10,
            };

            Assert.Multiple(() =>
            {
                Assert.That(sut.CostingCode, Is.EqualTo("C1"));
                Assert.That(sut.CostingCode2, Is.EqualTo("C2"));
                Assert.That(sut.CostingCode3, Is.EqualTo("C3"));
                Assert.That(sut.CostingCode4, Is.EqualTo("C4"));
                Assert.That(sut.CostingCode5, Is.EqualTo("C5"));
                Assert.That(sut.ProjectCode, Is.EqualTo("P"));
                Assert.That(sut.BarCode, Is.EqualTo("789"));
                Assert.That(sut.Height1, Is.EqualTo(1.0));
                // Property names such as Hight1Unit and Lengh1 are used exactly as the entity
                // declares them; the test compiles only against those spellings.
                Assert.That(sut.Hight1Unit, Is.EqualTo(2));
                Assert.That(sut.Width1, Is.EqualTo(3.0));
                Assert.That(sut.Width1Unit, Is.EqualTo(4));
                Assert.That(sut.Lengh1, Is.EqualTo(5.0));
                Assert.That(sut.Lengh1Unit, Is.EqualTo(6));
                Assert.That(sut.Volume, Is.EqualTo(7.0));
                Assert.That(sut.VolumeUnit, Is.EqualTo(8));
                Assert.That(sut.Weight1, Is.EqualTo(9.0));
                Assert.That(sut.PackageQuantity, Is.EqualTo(10.0));
            });
        }

        [Test]
        public void Propriedades_DeveRetornarValoresAtribuidos_QuandoTributacaoECamposDeUsuarioForemInicializados()
        {
            // Covers the line type, the tax settings such as CFOPCode and CSTCode, and the typed
            // U_ fields. These U_ values are reached through properties, not through the
            // UserDefinedFields dictionary.
            var sut = new DocumentLine
            {
                LineType = "dlt_Regular",
                VisualOrder = 1,
                TaxCode = "T1",
                BackOrder = "N",
                FreeText = "txt",
                WtLiable = "Y",
                MeasureUnit = "UN",
                DistributeExpense = "N",
                CFOPCode = "5102",
                CSTCode = "00",
                Usage = 9,
                TaxOnly = "N",
                U_ContractLineId = 10,
                U_MeasurementLineId = 11,
                U_MsrApportmntId = 12,
                U_LineItemDesc = "desc",
                U_SegRecDLO = "dlo",
            };

            Assert.Multiple(() =>
            {
                Assert.That(sut.LineType, Is.EqualTo("dlt_Regular"));
                Assert.That(sut.VisualOrder, Is.EqualTo(1));
                Assert.That(sut.TaxCode, Is.EqualTo("T1"));
                Assert.That(sut.BackOrder, Is.EqualTo("N"));
                Assert.That(sut.FreeText, Is.EqualTo("txt"));
                Assert.That(sut.WtLiable, Is.EqualTo("Y"));
                Assert.That(sut.MeasureUnit, Is.EqualTo("UN"));
                Assert.That(sut.DistributeExpense, Is.EqualTo("N"));
                Assert.That(sut.CFOPCode, Is.EqualTo("5102"));
                Assert.That(sut.CSTCode, Is.EqualTo("00"));
                Assert.That(sut.Usage, Is.EqualTo(9));
                Assert.That(sut.TaxOnly, Is.EqualTo("N"));
                Assert.That(sut.U_ContractLineId, Is.EqualTo(10));
                Assert.That(sut.U_MeasurementLineId, Is.EqualTo(11));
                Assert.That(sut.U_MsrApportmntId, Is.EqualTo(12));
                Assert.That(sut.U_LineItemDesc, Is.EqualTo("desc"));
                Assert.That(sut.U_SegRecDLO, Is.EqualTo("dlo"));
            });
        }

        /// <summary>
        /// Shows the collections made by the constructor are mutable after construction. Each one
        /// accepts Add, and the count afterward reflects the single item added.
        /// </summary>
        [Test]
        public void Colecoes_DeveRetornarItensAdicionados_QuandoPreenchidas()
        {
            var sut = new DocumentLine();

            sut.WithholdingTaxLines.Add(new WithholdingTaxData());
            sut.DocumentLineAdditionalExpenses.Add(new DocumentLineAdditionalExpense());
            sut.SerialNumbers.Add(new SerialNumber());
            sut.BatchNumbers.Add(new BatchNumbers());
            // UserDefinedFields takes a key and a value, so it behaves as a name-keyed map. The
            // indexer lookup below returns the value stored under that key.
            sut.UserDefinedFields.Add("U_Campo", "valor");

            Assert.Multiple(() =>
            {
                Assert.That(sut.WithholdingTaxLines, Has.Count.EqualTo(1));
                Assert.That(sut.DocumentLineAdditionalExpenses, Has.Count.EqualTo(1));
                Assert.That(sut.SerialNumbers, Has.Count.EqualTo(1));
                Assert.That(sut.BatchNumbers, Has.Count.EqualTo(1));
                Assert.That(sut.UserDefinedFields["U_Campo"], Is.EqualTo("valor"));
            });
        }

        #endregion

        #region Serializacao

        /// <summary>
        /// Deserializes JSON with one key that matches a property and one that has no property. The
        /// test expects the second key to be kept in UserDefinedFields rather than dropped.
        /// </summary>
        [Test]
        public void Deserializacao_DeveColocarCamposDesconhecidosEmUserDefinedFields_QuandoJsonTiverCampoNaoMapeado()
        {
            // ItemCode matches the property name exactly. With default System.Text.Json options,
            // name matching is case-sensitive, so a key spelled with different casing would not
            // bind to ItemCode.
            var json = "{\"ItemCode\":\"I1\",\"U_Customizado\":\"abc\"}";

            // Called with no options, so default serializer settings apply.
            var sut = JsonSerializer.Deserialize<DocumentLine>(json);

            Assert.Multiple(() =>
            {
                // Confirms the mapped key still binds to its property, so the unmapped key is
                // handled without disturbing normal binding.
                Assert.That(sut.ItemCode, Is.EqualTo("I1"));
                // Checks only that the key is present, not its value, so the type in which the
                // value is stored is not fixed by this test.
                Assert.That(sut.UserDefinedFields, Contains.Key("U_Customizado"));
            });
        }

        #endregion
    }
}
