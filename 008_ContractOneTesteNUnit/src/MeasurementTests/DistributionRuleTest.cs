/*
 * Tests the setting that makes dimension codes mandatory on contracts. The flag
 * IsMandatoryDimensionContract is saved with Update and read back through GetSetting. When the
 * flag is on, adding a contract whose line lacks codes is expected to throw, and adding one with
 * all codes filled is not; when it is off, the uncoded contract is accepted. A line with only its
 * first code filled is also expected to fail. The helpers share one path:
 * Habilita_Obrigacao_Centro_De_Custo first runs the full company setup in
 * Criar_Uma_Configuracao_Valida, then stores the flag.
 */
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Settings;
using ContractOneTesteNUnit.ModelosDeAprovacoes;
using NUnit.Framework;
using System;
using System.Linq;

namespace ContractOneTesteNUnit.MeasurementTests
{
    [TestFixture]
    public class DistributionRuleTest : MeasurementTestBase
    {
        [Test]
        public void Permitir_Definir_Obrigacao_Centro_Custo_Na_Configuracao()
        {
            var config = Criar_Uma_Configuracao_Valida();

            config.IsMandatoryDimensionContract = false;
            // Each toggle is persisted with Update and then read back through a fresh GetSetting,
            // so the assertions check stored state, not the in-memory object.
            Assert.DoesNotThrow(() => config.Update());
            Assert.IsFalse(Setting.GetSetting().IsMandatoryDimensionContract);
            config.IsMandatoryDimensionContract = true;
            Assert.DoesNotThrow(() => config.Update());
            Assert.IsTrue(Setting.GetSetting().IsMandatoryDimensionContract);
        }

        [Test]
        public void Se_O_Centro_De_Custo_For_Obrigatorio_Contrato_Deve_Obrigar_Preencher()
        {
            // Registers an automatic approval model for the contract place before any contract is
            // added.
            var modeloDeAprovacao = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);
            modeloDeAprovacao.Add();

            Habilita_Obrigacao_Centro_De_Custo(true);

            var contrato = GetSetupContract(false, false, TypeValueEnum.Value);
            // Clearing the setup lines leaves only the line built by the helper, so the outcome
            // depends on that line's codes alone.
            contrato.Lines.Clear();
            Criar_Linha_Do_Contrato(false, contrato);

            // NUnit's Throws requires the exact type Exception, not a subclass; the string is only
            // the assertion's failure message and does not check the exception text.
            Assert.Throws<Exception>(() => contrato.Add(), "Centro de Lucro é obrigatório no contrato.");

            // The retry reuses the same contract object, now with header codes and a line whose
            // five codes are all filled.
            contrato.Lines.Clear();
            contrato.OcrCode = "10";
            contrato.OcrCode2 = "11";
            contrato.OcrCode3 = "11";
            contrato.OcrCode4 = "11";
            Criar_Linha_Do_Contrato(true, contrato);
            Assert.DoesNotThrow(() => contrato.Add());
        }

        [Test]
        public void Se_O_Centro_De_Custo_Nao_For_Obrigatorio_Contrato_Nao_Deve_Obrigar_Preencher()
        {
            var modeloDeAprovacao = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);
            modeloDeAprovacao.Add();

            Habilita_Obrigacao_Centro_De_Custo(false);

            var contrato = GetSetupContract(false, false, TypeValueEnum.Value);
            contrato.Lines.Clear();
            Criar_Linha_Do_Contrato(false, contrato);

            Assert.DoesNotThrow(() => contrato.Add());
        }

        [Test]
        public void Nao_Deve_Permitir_Deixar_De_Informar_O_Demais_Campos_De_Centro_De_Custos_Ativos_Se_Um_Deles_For_Preenchido()
        {
            Habilita_Obrigacao_Centro_De_Custo(true);

            var contrato = GetSetupContract(true, true, TypeValueEnum.Value);
            contrato.Lines.Clear();
            Criar_Linha_Do_Contrato(true, contrato);

            // Only the first of the five line codes is set, the other four are blanked to empty
            // strings, and Add is expected to throw.
            ContractLine linhaDoContrato = contrato.Lines.First();
            linhaDoContrato.OcrCode = "1234";
            linhaDoContrato.OcrCode2 = "";
            linhaDoContrato.OcrCode3 = "";
            linhaDoContrato.OcrCode4 = "";
            linhaDoContrato.OcrCode5 = "";

            Assert.Throws<Exception>(() => contrato.Add());
        }


        [Test]
        public void O_Adiantamento_de_Pagamento_Deve_Ter_Centro_De_Custo_Da_Linha_Do_Contrato()
        {
            // Marks the test inconclusive instead of letting it pass or fail.
            Assert.Inconclusive("Não é possível testar funcionalidades do SAP.");
        }

        [Test]
        public void O_Caucao_Deve_Ter_O_Centro_De_Custo_Do_Contrato()
        {
        }

        [Test]
        public void O_Provisionamento_Da_Medica_Deve_Ter_O_Centro_De_Custo_Do_Contrato()
        {
        }

        private Setting Criar_Uma_Configuracao_Valida()
        {
            Setting config = Setting.GetSetting();

            config.CompanyFromEnum = CompanyFromEnum.SboCompany;
            // The company with Id 4 is added only when it is missing, so repeated calls leave a
            // single entry, which the count assertion below relies on.
            if (!config.Companies.Exists(c => c.Id == 4))
                config.Companies.Add(new CompanySource
                {
                    Id = 4,
                    CompanyName = "EMPRESA DEMO",
                    CompanyDb = "SBO_DEMO",
                    UserName = "manager",
                    Password = "<password>"
                });

            Assert.DoesNotThrow(() => config.Update());

            Setting setting = Setting.GetSetting();
            Assert.AreEqual(1, setting.Companies.Count);
            Assert.AreEqual(4, setting.Companies.First().Id);
            Assert.AreEqual("EMPRESA DEMO", setting.Companies.First().CompanyName);
            Assert.AreEqual(TestBase.DatabaseName, setting.Companies.First().CompanyDb);
            Assert.AreEqual("manager", setting.Companies.First().UserName);
            Assert.AreEqual("<password>", setting.Companies.First().Password);

            // Returns a freshly read setting rather than the object that was just updated.
            return Setting.GetSetting();
        }

        /// <summary>
        /// With ComCentroDeLucro true, all five dimension codes get "1234"; otherwise they stay
        /// unset. The line measures by value in installments, 2 units at 10 each, and takes its
        /// unit from the first entry of Units, so at least one unit must exist.
        /// </summary>
        private void Criar_Linha_Do_Contrato(bool ComCentroDeLucro, Contract contrato)
        {
            var linhaDoContrato = new ContractLine
            {
                ItemCode = "1",
                ItemName = "Qualquer Item",
                LineNum = 0,
                Quantity = 2,
                PriceUnit = (decimal)10.0,
                MeasureUnitId = Units.First().Symbol,
                Guarantee = 0,
                Notes = "Teste de Obs",
                MeasurementByEnum = MeasurementByEnum.ByValue,
                UsageId = 1,
                BillingTypeEnum = BillingTypeEnum.Installment,
                RecurrenceTypeEnum = RecurrenceTypeEnum.NoRecurrence
            };

            if (ComCentroDeLucro)
            {
                linhaDoContrato.OcrCode = "1234";
                linhaDoContrato.OcrCode2 = "1234";
                linhaDoContrato.OcrCode3 = "1234";
                linhaDoContrato.OcrCode4 = "1234";
                linhaDoContrato.OcrCode5 = "1234";
            }

            contrato.Lines.Add(linhaDoContrato);
        }

        private void Habilita_Obrigacao_Centro_De_Custo(bool Habilitar)
        {
            // Runs the full company setup with its assertions, then stores the flag with a second
            // Update.
            var config = Criar_Uma_Configuracao_Valida();
            config.IsMandatoryDimensionContract = Habilitar;
            config.Update();
        }
    }
}
