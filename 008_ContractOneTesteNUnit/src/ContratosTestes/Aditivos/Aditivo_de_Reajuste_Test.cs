/*
 * Tests readjustment additives against contracts built in a shared store reached through
 * DBContractOne and GetSetupContract, both inherited from ContractTestBase. The helpers register
 * automatic approval patterns, save a contract, and return an unsaved additive. Each test then
 * decides whether to call Add or UpdateContract itself. The tests check three things: the additive
 * and its line persist, Add rejects a zero contract or additive id, and UpdateContract raises the
 * contract line's total balance by the line's new total balance.
 */
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using NUnit.Framework;
using System.Linq;
using ContractOne.DI.Factory;
using ContractOneTesteNUnit.Clientes;
using ContractOneTesteNUnit.ModelosDeAprovacoes;
using Obberel.DI;

namespace ContractOneTesteNUnit.ContratosTestes.Aditivos
{
    [TestFixture]
    public class Aditivo_de_Reajuste_Test : ContractTestBase
    {
        [Test]
        public void Posso_Ter_Um_Aditivo_De_Reajuste()
        {
            var aditivo = Cria_Aditivo_Do_Tipo_Reajuste();
            // Add must succeed before the reload below. The reload by key with the "Aditivo" label
            // must return the saved line.
            Assert.DoesNotThrow(() => aditivo.Add());

            var aditivoBase = DBContractOne.GetByKey<ContractAdditive>(aditivo.Id, "Aditivo");
            Assert.AreEqual(1, aditivoBase.Lines.Count);
            var linha = aditivoBase.Lines.First();
            // The line never had ContractAdditiveId set, so this passes only if Add stamps the new
            // header id onto each line.
            Assert.AreEqual(aditivo.Id, linha.ContractAdditiveId);
            Assert.AreEqual(50, linha.AdditiveNewTotalBalance);
        }

        /// <summary>
        /// The contract is saved, reloaded with GetByKey and activated before its first line is
        /// read. Ids, usage, unit, measurement and price are then copied from that line, so the
        /// additive line points at a stored contract line.
        /// </summary>
        private ContractAdditive Cria_Aditivo_Do_Tipo_Reajuste() 
        {
            var approvalPattern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.ContractAdditive);
            approvalPattern.Add();

            var approvalPatternContrato = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);
            approvalPatternContrato.Add();

            var contrato = GetSetupContract();
            contrato.ContractTypeEnum = ContractTypeEnum.Supplier;
            contrato.Add();
            contrato.GetByKey();
            contrato.Active();

            var aditivo = DBContractOne.CreateObject<ContractAdditive>();            
            aditivo.FillByContract(contrato);
            aditivo.TypeEnum = ContractAdditiveTypeEnum.Readjust;

            var linhaAditivo = DBContractOne.CreateObject<ContractAdditiveLine>();
            linhaAditivo.ContractId = contrato.Id;
            linhaAditivo.ItemCode = "I00001";
            linhaAditivo.ContractLineId = contrato.Lines[0].Id;
            // The 50 here is the value the balance tests below add onto the contract line.
            linhaAditivo.AdditiveNewTotalBalance = 50;
            linhaAditivo.UsageId = contrato.Lines[0].UsageId;
            linhaAditivo.MeasureUnitId = contrato.Lines[0].MeasureUnitId;
            linhaAditivo.MeasurementById = contrato.Lines[0].MeasurementById;
            linhaAditivo.PriceUnit = contrato.Lines[0].PriceUnit;
            
            aditivo.Lines.Add(linhaAditivo);

            return aditivo;
        }        

        /// <summary>
        /// Builds a readjust entry instead of an additive line: a percentage with NewValue 100
        /// against the contract's first line. Only the additive approval pattern is registered, and
        /// the contract is saved but not activated.
        /// </summary>
        private ContractAdditive Criar_Aditivo_Tipo_Reajuste()
        {
            var approvalPattern = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.ContractAdditive);
            approvalPattern.Add();

            var contrato = GetSetupContract();
            contrato.Add();

            var aditivo = DBContractOne.CreateObject<ContractAdditive>();
            aditivo.ContractId = contrato.Id;            
            aditivo.TypeEnum = ContractAdditiveTypeEnum.Readjust;

            var reajuste = DBContractOne.CreateObject<ContractAdditiveReadjust>();
            reajuste.ContractLineId = contrato.Lines.First().Id;
            reajuste.TypeValueEnum = TypeValueEnum.Percentage;
            reajuste.NewValue = 100;
            aditivo.Readjusts.Add(reajuste);            

            return aditivo;
        }
        
        /// <summary>
        /// Returns a header-only additive for a customer contract, with no lines and no readjust
        /// entries.
        /// </summary>
        public ContractAdditive Cria_Aditivo_De_Contrato_De_Cliente() 
        {
            var template = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.ContractAdditive);
            template.Add();            

            var contrato = GetSetupContract();
            contrato.ContractTypeEnum = ContractTypeEnum.Customer;
            contrato.Add();

            var aditivo = DBContractOne.CreateObject<ContractAdditive>();            
            aditivo.ContractId = contrato.Id;            
            aditivo.TypeEnum = ContractAdditiveTypeEnum.Readjust;
            return aditivo;
        }        
               
        [Test]
        public void Toda_linha_de_reajuste_do_aditivo_Deve_Ter_O_Aditivo_Que_Faz_Parte()
        {
            var aditivo = Criar_Aditivo_Tipo_Reajuste();

            // The copy is taken before Clear, so it survives after the additive's own list is
            // emptied.
            var reajuste = new ContractAdditiveReadjust(aditivo.Readjusts.First());
            aditivo.Readjusts.Clear();         

            var aditivodeComErro = new ContractAdditiveReadjust(reajuste);
            aditivodeComErro.ContractAdditiveId = 0;            
            // Assert.Throws demands exactly System.Exception, not a subclass. The string is only
            // the assertion failure text, not the expected exception message.
            Assert.Throws<System.Exception>(() => aditivodeComErro.Add(),"A linha de reajuste deve ter o aditivo. Campo Id do Aditivo é obrigatório.");
        }
        
        [Test]
        public void Aditivo_De_Reajuste_Deve_Possuir_contrato() 
        {
            var aditivo = Cria_Aditivo_Do_Tipo_Reajuste();

            var contratoId = aditivo.ContractId;
            // The same object is reused after a failed Add. The second Add only passes if the
            // rejected call left the additive fit to save once ContractId is restored.
            aditivo.ContractId = 0;
            Assert.Throws<System.Exception>(() => aditivo.Add(), "Todo aditivo deve estar vínculado a um contrato. O campo Contrato é obrigatório");
            aditivo.ContractId = contratoId;
            Assert.DoesNotThrow(() => aditivo.Add());
        }                

        [Test]
        public void Deve_Atualizar_O_Saldo_Do_Contrato_Com_Novo_Valor() 
        {
            var aditivo = Cria_Aditivo_Do_Tipo_Reajuste();

            var contratoBase = DBContractOne.GetByKey<Contract>(aditivo.ContractId, "Contrato");
            var linhaAntesDoAditivo = contratoBase.Lines.First();
            // UpdateContract is called without a prior Add, so the contract change does not depend
            // on the additive being stored.
            aditivo.UpdateContract();
            contratoBase.GetByKey();
            var linhaDepoisDoAditivo = contratoBase.Lines.First();

            // The before value is held from the old Lines. The check only holds if GetByKey
            // replaces the line objects rather than updating the one already held.
            Assert.AreNotEqual(linhaAntesDoAditivo.LineTotalBalance, linhaDepoisDoAditivo.LineTotalBalance);
            Assert.AreEqual(linhaAntesDoAditivo.Quantity, linhaDepoisDoAditivo.QuantityBalance);
            // The next test expects before + 50, so a setup line starting at 20 gives 20 + 50 =
            // 70. The contract Balance follows because it has this single line.
            Assert.AreEqual(70, linhaDepoisDoAditivo.LineTotalBalance);
            Assert.AreEqual(70, contratoBase.Balance);
        }
        
        [Test]
        public void Deve_Atualizar_O_Saldo_Da_Linha_Do_Contrato_Com_Aditivo_De_Rejuste()
        {
            var aditivo = Cria_Aditivo_Do_Tipo_Reajuste();
            aditivo.Add();

            var contratoBase = DBContractOne.GetByKey<Contract>(aditivo.ContractId, "Contrato");
            var linhaAntesDoAditivo = contratoBase.Lines.First();
            aditivo.UpdateContract();
            contratoBase.GetByKey();
            var linhaDepoisDoAditivo = contratoBase.Lines.First();
            var valorDoReajusteFeitoNoAditivo = aditivo.Lines.First();

            Assert.AreNotEqual(linhaAntesDoAditivo.LineTotalBalance, linhaDepoisDoAditivo.LineTotalBalance);
            // The expected value is the old line total plus the additive line's
            // AdditiveNewTotalBalance of 50.
            Assert.AreEqual(linhaAntesDoAditivo.LineTotalBalance + valorDoReajusteFeitoNoAditivo.AdditiveNewTotalBalance, linhaDepoisDoAditivo.LineTotalBalance);
        }
    }
}
