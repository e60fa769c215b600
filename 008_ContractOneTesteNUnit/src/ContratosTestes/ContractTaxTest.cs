/*
 * NUnit fixture that pins down how contract taxes are calculated, validated and saved. A
 * ContractLine's TaxBase is Quantity × PriceUnit × TaxRate%. A ContractTax turns its TaxBase into
 * TaxSum through a WithholdingTax: base × PrctBsAmnt% × Rate%, but only when EffecDate is not
 * after today. Once a ContractTax is added to Contract.Taxes, its TaxBase follows the sum of the
 * contract's line bases. Contract.TaxTotal is the sum of the TaxSum of its tax lines.
 * Contract-level tests use the base class's GetSetupContract, and the saving test first stores an
 * automatic approval pattern.
 */
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOneTesteNUnit.ModelosDeAprovacoes;
using Obberel.DI.B1.WithholdingTaxes;
using Obberel.Framework;
using NUnit.Framework;
using System;
using System.Linq;

namespace ContractOneTesteNUnit.ContratosTestes
{
    [TestFixture]
    public class ContractTaxTest : ContractTestBase
    {
        [Test]
        public void DeveSerPossivelDefinirImpostosNoContrato()
        {
            // Creating a tax object through the factory only has to give back an instance, with no
            // other fields set.
            var c = DBContractOne.CreateObject<ContractTax>();
            Assert.That(c, Is.Not.Null);

        }
        [Test]
        public void DeveExistirOCampoPercentualTributavelNoServicoContrato()
        {
            ContractLine x = DBContractOne.CreateObject<ContractLine>();
            // Collumns is searched by name; nameof ties each check to the property name, so
            // renaming TaxRate or TaxBase keeps the test in step.
            Assert.That(x.Collumns.Any(c => c.Name == nameof(x.TaxRate)));
            Assert.That(x.Collumns.Any(c => c.Name == nameof(x.TaxBase)));
        }
        [Test]
        public void OValorDoPercentualDeveSerUmValorEntre0E100Porcento()
        {
            var contractLine = DBContractOne.CreateObject<ContractLine>();
            // The TaxRate setter checks the range itself: -1 and 101 must each throw
            // NotValidPercentException when assigned, before any save.
            Assert.Throws<NotValidPercentException>((() =>
            {
                contractLine.TaxRate = -1;
            }));
            Assert.Throws<NotValidPercentException>((() =>
            {
                contractLine.TaxRate = 101;
            }));
        }

        [Test]
        [TestCase(10, 10, 100)]
        [TestCase(1, 10, 10)]
        [TestCase(2, 10, 20)]
        [TestCase(33.5, 10, 335)]
        public void ABaseDeCalculoDeveSerAtualizadaConformeAtualizaOTotalDoServico(decimal pQuantity, decimal pPrecoUnitario, decimal pTaxBase)
        {
            // TaxRate is left at its default of 100, so TaxBase is the full line total, e.g. 33.5
            // × 10 = 335.
            var c = DBContractOne.CreateObject<ContractLine>();
            c.Quantity = pQuantity;
            c.PriceUnit = pPrecoUnitario;
            Assert.AreEqual(pTaxBase,c.TaxBase);
        }
            
        [Test]
        [TestCase(10,10,100,100)]
        [TestCase(1, 10, 10, 1)]
        [TestCase(2, 10, 50, 10)]
        [TestCase(33.5, 10,99, 331.65)]
        public void AtualizarPercentualTributavelDeveAtualizarATotalTributavel(decimal pQuantity, decimal pPrecoUnitario, decimal pTaxRate, decimal pTaxBase)
        {
            var c = DBContractOne.CreateObject<ContractLine>();
            c.Quantity = pQuantity;
            c.PriceUnit = pPrecoUnitario;
            // TaxRate is set after quantity and price, so TaxBase must be recomputed when the rate
            // changes, e.g. 33.5 × 10 = 335, and 335 × 99% = 331.65; 2 × 10 = 20, and 20 × 50% =
            // 10.
            c.TaxRate = pTaxRate;
            Assert.AreEqual(pTaxBase, c.TaxBase);
        }
        [Test]
        public void OValorPadraoParaTotalTributavelDeveTeroPadrao100()
        {
            var c = DBContractOne.CreateObject<ContractLine>();
            // A new line starts at a taxable rate of 100, which is why the line tests without a
            // rate get the whole total as base.
            Assert.AreEqual(100, c.TaxRate);
        }
        [Test]
        public void DeveSempreObrigarIdDoContratoParaOImposto()
        {
            var contractTax = DBContractOne.CreateObject<ContractTax>();
            // With no ContractId, both Add and Update must fail. The string is NUnit's failure
            // message for the assertion, and Throws<Exception> matches only an exception of
            // exactly type Exception.
            Assert.Throws<Exception>(() => contractTax.Add(), "Contrato é obrigatório no imposto.");
            Assert.Throws<Exception>(() => contractTax.Update(), "Contrato é obrigatório no imposto.");
        }
        [Test]
        public void DeveSempreObrigarUmCodigoDeImposto()
        {
            var contractTax = DBContractOne.CreateObject<ContractTax>();
            // ContractId is set so that the only missing requirement left for Add and Update is
            // the tax code.
            contractTax.ContractId = 1;
            Assert.Throws<Exception>(() => contractTax.Add(), "O Código do imposto é obrigatório.");
            Assert.Throws<Exception>(() => contractTax.Update(), "O Código do imposto é obrigatório.");
        }
        [Test]
        [TestCase(200, (1.3))]
        [TestCase(0, (0))]
        public void ASomaDoImpostoDeveSerABaseDeCalculoPeloTotal(decimal baseSum, decimal expeted)
        {
            // Worked case: 200 × 100% × 0.65% = 1.3; a zero base gives zero tax.
            var c = DBContractOne.CreateObject<ContractTax>();
            c.ContractId = 2;
            WithholdingTax taxCode = new WithholdingTax()
            {
                WTCode = "F100",
                WTName = "Padrão de Código de Imp. Retido na Fonte p/ PIS",
                EffecDate = DateTime.Today.AddDays(-1),
                Rate = 0.65M,
                PrctBsAmnt = 100
            };
            // Here TaxBase is assigned before SetWithholdingTax, so applying the code must compute
            // TaxSum from the base already held.
            c.TaxBase = baseSum;
            c.SetWithholdingTax(taxCode);
            Assert.AreEqual(expeted, c.TaxSum);
        }
        [Test]
        [TestCase(1, 200, 0)]
        [TestCase(-1, 200, (1.3))]
        public void NaoDeveSerCalculadoImpostoQuandoADataDeVigenciaForInferiorADataAtual(int effetDateDays, decimal baseSum, decimal expeted)
        {
            // The effective date drives the result: tomorrow (+1) yields 0 tax, and yesterday (-1)
            // yields 200 × 0.65% = 1.3.
            var c = DBContractOne.CreateObject<ContractTax>();
            c.ContractId = 2;
            WithholdingTax taxCode = new WithholdingTax()
            {
                WTCode = "F100",
                WTName = "Padrão de Código de Imp. Retido na Fonte p/ PIS",
                EffecDate = DateTime.Today.AddDays(effetDateDays),
                Rate = 0.65M,
                PrctBsAmnt = 100
            };
            c.TaxBase = baseSum;
            c.SetWithholdingTax(taxCode);
            Assert.AreEqual(expeted, c.TaxSum);
        }
        [Test]
        [TestCase(200, 100, (1.3))]
        [TestCase(200, 90, (1.17))]
        public void NoCalculoDeImpostoDeveSerConsideradoABaseReduzida(decimal baseSum, decimal percentualBase, decimal expeted)
        {
            // PrctBsAmnt reduces the base before the rate applies: 200 × 90% = 180, and 180 ×
            // 0.65% = 1.17.
            var c = DBContractOne.CreateObject<ContractTax>();
            c.ContractId = 2;
            WithholdingTax taxCode = new WithholdingTax()
            {
                WTCode = "F100",
                WTName = "Padrão de Código de Imp. Retido na Fonte p/ PIS",
                EffecDate = DateTime.Today.AddDays(-1),
                Rate = 0.65M,
                PrctBsAmnt = percentualBase
            };
            c.TaxBase = baseSum;
            c.SetWithholdingTax(taxCode);
            Assert.AreEqual(expeted, c.TaxSum);
        }
        [Test]
        public void DeveHaverOCampoTaxBaseETaxSumNaLinhaDoImpostoParaArmazenarOsValoresCalculado()
        {
            ContractTax x = DBContractOne.CreateObject<ContractTax>();
            // Both calculated values must be stored columns of the tax record, not just in-memory
            // properties.
            Assert.That(x.Collumns.Any(c => c.Name == nameof(x.TaxBase)));
            Assert.That(x.Collumns.Any(c => c.Name == nameof(x.TaxSum)));
        }

        [Test]
        public void OImpostoDeveSerAtualizadoDeAcordoComAClasseDeImpostoRetidoNaFonte()
        {
            var c = DBContractOne.CreateObject<ContractTax>();
            c.ContractId = 2;
            WithholdingTax taxCode = new WithholdingTax()
            {
                WTCode = "F100",
                WTName = "Padrão de Código de Imp. Retido na Fonte p/ PIS",
                EffecDate = DateTime.Today.AddDays(-1),
                Rate = 0.65M,
                PrctBsAmnt = 100
            };
            // This is the reverse order: the code is applied first and the base set after, so
            // setting TaxBase must also recompute TaxSum (200 × 0.65% = 1.3), and WtCode must be
            // copied from WTCode.
            c.SetWithholdingTax(taxCode);
            c.TaxBase = 200;
            Assert.AreEqual(1.3M, c.TaxSum);
            Assert.AreEqual(200, c.TaxBase);
            Assert.AreEqual("F100", c.WtCode);
        }
        [Test]
        public void DeveHaverUmTotalDeImpostoNoContrato()
        {
            var x = GetSetupContract();
            Assert.That(x.Collumns.Any(c => c.Name == nameof(x.TaxTotal)));
        }
        [Test]
        public void DeveHaverUmaListaParaInserirImpostosNoContrato()
        {
            var c = DBContractOne.CreateObject<Contract>();
            // A freshly created Contract has a Taxes collection that is present and empty, so
            // Count can be read without a null check.
            Assert.That(c.Taxes.Count == 0);
        }
        [Test]
        public void ABaseDeCalculoDevSerASomaDasBaseTributavelDaLinha()
        {
            var contract = GetSetupContract();
            var contractTax = DBContractOne.CreateObject<ContractTax>();
            WithholdingTax taxCode = new WithholdingTax()
            {
                WTCode = "F100",
                WTName = "Padrão de Código de Imp. Retido na Fonte p/ PIS",
                EffecDate = DateTime.Today.AddDays(-1),
                Rate = 0.65M,
                PrctBsAmnt = 100
            };
            // No TaxBase is set by hand; adding the tax to contract.Taxes must fill it from the
            // sum of the contract's line bases.
            contractTax.SetWithholdingTax(taxCode);
            contract.Taxes.Add(contractTax);
            Assert.AreEqual(contract.Lines.Sum(c => c.TaxBase), contractTax.TaxBase);
        }
        [Test]
        public void AlterarOValorDaLinhaDoItemDeveRefletirNoImposto()
        {
            var contract = GetSetupContract();
            var contractTax = DBContractOne.CreateObject<ContractTax>();
            WithholdingTax taxCode = new WithholdingTax()
            {
                WTCode = "F100",
                WTName = "Padrão de Código de Imp. Retido na Fonte p/ PIS",
                EffecDate = DateTime.Today.AddDays(-1),
                Rate = 0.65M,
                PrctBsAmnt = 100
            };
            contractTax.SetWithholdingTax(taxCode);
            contract.Taxes.Add(contractTax);
            // The setup contract is expected to hold exactly one line; Single throws otherwise.
            var line = contract.Lines.Single();
            // Changing LineTotal on the line must push a new base to a tax already attached: 300
            // at the default 100% rate gives a TaxBase of 300.
            line.LineTotal = 300;
            Assert.AreEqual(300, contractTax.TaxBase);
        }
        [Test]
        [TestCase(1,100,90,90, 0.585)]
        public void AlterarOPercentualTributavelDaLinhaDoItemDeveRefletirNoImposto(decimal pQuantidade,
                                                                                   decimal pPrecoUnitario,
                                                                                   decimal pTributavel,
                                                                                   decimal pBaseDaLinha,
                                                                                   decimal pTotalImposto)
        {
            var contract = GetSetupContract();
            var contractTax = DBContractOne.CreateObject<ContractTax>();
            WithholdingTax taxCode = new WithholdingTax()
            {
                WTCode = "F100",
                WTName = "Padrão de Código de Imp. Retido na Fonte p/ PIS",
                EffecDate = DateTime.Today.AddDays(-1),
                Rate = 0.65M,
                PrctBsAmnt = 100
            };
            contractTax.SetWithholdingTax(taxCode);
            contract.Taxes.Add(contractTax);
            var line = contract.Lines.Single();
            // Trace: 1 × 100 = 100, 100 × 90% = 90 as the tax base, and 90 × 0.65% = 0.585 as the
            // tax sum. All three line setters must pass the change through to the attached tax.
            line.Quantity=pQuantidade;
            line.PriceUnit=pPrecoUnitario;
            line.TaxRate = pTributavel;
            Assert.AreEqual(pBaseDaLinha, contractTax.TaxBase);
            Assert.AreEqual(pTotalImposto, contractTax.TaxSum);
        }
        [Test]
        public void OCampoTotalDoImpostoDeveSerOTotalDasLinhasDosImpostos()
        {
            var contract = GetSetupContract();
            var contractTax = DBContractOne.CreateObject<ContractTax>();
            WithholdingTax taxCode = new WithholdingTax()
            {
                WTCode = "F100",
                WTName = "Padrão de Código de Imp. Retido na Fonte p/ PIS",
                EffecDate = DateTime.Today.AddDays(-1),
                Rate = 0.65M,
                PrctBsAmnt = 100
            };

            contractTax.SetWithholdingTax(taxCode);
            contract.Taxes.Add(contractTax);
            // TaxTotal is compared to a sum computed from the collection itself, so it holds
            // whatever the setup contract's base is.
            Assert.AreEqual(contract.Taxes.Sum(c => c.TaxSum), contract.TaxTotal);
        }

        [Test]
        public void SalvarOContratoDeveSalvarOsImpostos()
        {
            // An automatic approval pattern for contracts is stored first, so the contract's Add
            // in this test runs with that pattern in place.
            ApprovalPattern patern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);
            patern.Add();
            ContractOne.DI.Contracts.Contract contract = GetSetupContract();            
            ContractTax contractTax = DBContractOne.CreateObject<ContractTax>();
            WithholdingTax taxCode = new WithholdingTax()
            {
                WTCode = "F100",
                WTName = "Padrão de Código de Imp. Retido na Fonte p/ PIS",
                EffecDate = DateTime.Today.AddDays(-1),
                Rate = 0.65M,
                PrctBsAmnt = 100
            };

            contractTax.SetWithholdingTax(taxCode);
            contract.Taxes.Add(contractTax);
            // Add must save the contract together with its taxes in one call.
            Assert.DoesNotThrow(() => contract.Add());
            // The contract is read back by key, so the check covers what was stored, not the
            // in-memory collection.
            var contRet = DBContractOne.GetByKey<Contract>(contract.Id);
            Assert.AreEqual(1, contRet.Taxes.Count);
            Assert.That(contRet.Taxes.Any(c=>c.WtCode == taxCode.WTCode));
        }
        [Test]
        public void Ao_Remover_Um_Imposto_Deve_Atualizar_O_Total_dos_Impostos()
        {

            Contract contract = GetSetupContract();
            ContractTax contractTax = DBContractOne.CreateObject<ContractTax>();
            WithholdingTax taxCodeF100 = new WithholdingTax()
            {
                WTCode = "F100",
                WTName = "Padrão de Código de Imp. Retido na Fonte p/ PIS",
                EffecDate = DateTime.Today.AddDays(-1),
                Rate = 0.65M,
                PrctBsAmnt = 100
            };

            contractTax.SetWithholdingTax(taxCodeF100);
            contract.Taxes.Add(contractTax);
            // The variable is reused: the F100 tax stays in the collection, and from here on
            // contractTax refers to the F200 tax.
            contractTax = DBContractOne.CreateObject<ContractTax>();
            WithholdingTax taxCodeF200 = new WithholdingTax()
            {
                WTCode = "F200",
                WTName = "Padrão de Código de Imp. Retido na Fonte p/ PIS",
                EffecDate = DateTime.Today.AddDays(-1),
                Rate = 0.15M,
                PrctBsAmnt = 100
            };

            contractTax.SetWithholdingTax(taxCodeF200);
            contract.Taxes.Add(contractTax);
            // The asserted totals imply a combined line base of 20 from the setup contract: 20 ×
            // 0.65% = 0.13 and 20 × 0.15% = 0.03, giving 0.16.
            Assert.That(contract.TaxTotal, Is.EqualTo(0.16M));
            // Removing the F200 tax from the collection must lower TaxTotal straight away to the
            // F100 share of 0.13.
            contract.Taxes.Remove(contractTax);
            Assert.That(contract.TaxTotal, Is.EqualTo(0.13M));
            contract.Taxes.Add(contractTax);
            // Re-adding F200 and then marking it Deleted must leave the total at 0.13. Records in
            // the Deleted state are left out of TaxTotal even while they are still in the
            // collection.
            contractTax.StateRecord = Obberel.DI.eState.Deleted;
            Assert.That(contract.TaxTotal, Is.EqualTo(0.13M));
        }
        /// <summary>
        /// Turns on or off the global setting that makes cost dimensions mandatory on contracts.
        /// Update persists it, so the change reaches any test that reads the setting later.
        /// </summary>
        void Habilitar_Obricao_Centro_Custo(bool habilitar)
        {
            var setting = Setting.GetSetting();
            setting.IsMandatoryDimensionContract = habilitar;
            setting.Update();
        }

        /// <summary>
        /// Clears all five OcrCode header fields of the given contract by setting them to null;
        /// nothing is saved here.
        /// </summary>
        private void LimparCentroDeCustoDoCabecalho(Contract contracto)
        {
            contracto.OcrCode = null;
            contracto.OcrCode2=null;
            contracto.OcrCode3=null;
            contracto.OcrCode4=null;
            contracto.OcrCode5=null;
        }
    }
}
