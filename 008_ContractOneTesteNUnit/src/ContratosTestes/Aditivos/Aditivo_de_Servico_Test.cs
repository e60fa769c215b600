/*
 * Tests service additives, which add a new item line to a saved contract. The first
 * Criar_Aditivo_Tipo_Servico gets a contract from AddContractAndReleaseLine and builds an unsaved
 * additive with one line. That line is either copied from the contract's first line or created as
 * item "2" priced 10 with the requested quantity. Before Add, most tests run
 * Cria_Rateio_De_Aditivo over the lines to set apportionment data. After Add, the tests reload the
 * contract and check the results: the item is appended as line number 2, the quantities sum with
 * the original, and ContractLineBalance records exist for the lines.
 */
using NUnit.Framework;
using System.Linq;
using ContractOne.DI.Factory;
using System.Collections.Generic;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.UnitMeasures;
using ContractOne.DI.Contracts.Billings;

namespace ContractOneTesteNUnit.ContratosTestes.Aditivos
{
    [TestFixture]
    public class Aditivo_de_Servico_Test : ContractTestBase
    {
        [Test]
        public void Deve_realizar_um_aditivo_do_tipo_de_servico()
        {
            // Passing false creates the new item line with price 10 and quantity 2. The asserts
            // below check that both values survive the reload.
            var aditivo = Criar_Aditivo_Tipo_Servico(false, 2, ContractTypeEnum.Supplier);
            Cria_Rateio_De_Aditivo(aditivo.Lines);
           
            Assert.DoesNotThrow(()=>aditivo.Add());
            var aditivoBase = DBContractOne.GetByKey<ContractAdditive>(aditivo.Id, "Aditivo");
            Assert.AreEqual(1, aditivoBase.Lines.Count());
            var linha = aditivoBase.Lines.First();
            Assert.AreEqual(aditivo.Id, linha.ContractAdditiveId);
            Assert.AreEqual(10, linha.PriceUnit);
            Assert.AreEqual(2, linha.Quantity);
        }

        [Test]
        public void Todo_o_aditivo_de_servico_deve_ter_ao_menos_um_item()
        {
            // Quantity 10 for a supplier contract. Apportionment is never filled here.
            var aditivo = Criar_Aditivo_Tipo_Servico(false, 10, ContractTypeEnum.Supplier);

            // The line is copied into a fresh list so the additive carries exactly one line.
            // Despite the method name, the test expects Add not to throw, and the string is only
            // the failure text.
            var linha = new ContractAdditiveLine(aditivo.Lines.First());
            aditivo.Lines = new List<ContractAdditiveLine>();
            aditivo.Lines.Add(linha);
            
            Assert.DoesNotThrow(() => aditivo.Add(), "Deve ter ao menos uma linha de serviço.");
        }

        /// <summary>
        /// When existente is true, the line copies the contract's first line and only the quantity
        /// is overridden. Otherwise every field is set by hand. ContractId is assigned before
        /// FillByContract runs.
        /// </summary>
        private ContractAdditive Criar_Aditivo_Tipo_Servico(bool existente, decimal newQuantity, ContractTypeEnum tipoDeContrato) 
        {            
            var contrato = AddContractAndReleaseLine(tipoDeContrato);
            
            var aditivo = DBContractOne.CreateObject<ContractAdditive>();
            aditivo.ContractId = contrato.Id;            
            aditivo.TypeEnum = ContractAdditiveTypeEnum.Service;
            aditivo.FillByContract(contrato);

            var linha = DBContractOne.CreateObject<ContractAdditiveLine>();
            if (existente)
            {
                linha.FillByContractLine(contrato.Lines.First());
                linha.Quantity = newQuantity;
            }
            else 
            {                                
                linha.ItemCode = "2";
                linha.ItemName = "Qualquer Item";
                linha.Quantity = newQuantity;
                linha.PriceUnit = 10.0m;
                // The unit id takes the Symbol of the first entry in the inherited Units
                // collection.
                linha.MeasureUnitId = Units.First().Symbol;
                linha.OcrCode = "11";
                linha.OcrCode2 = "11";
                linha.OcrCode3 = "11";
                linha.OcrCode4 = "11";
                linha.OcrCode5 = "11";
                linha.UsageId = 1;
                // The new item borrows MeasurementById from the contract's first line. The other
                // codes here are fixed values.
                linha.MeasurementById = contrato.Lines[0].MeasurementById;
                linha.SourceEnum = LineSourceNum.Additive;
                linha.BillingTypeEnum = BillingTypeEnum.Measurement;
                linha.RecurrenceTypeEnum = RecurrenceTypeEnum.Monthly;
                linha.WhsCode = "1";
            }
                                    
            aditivo.Lines.Add(linha);            

            return aditivo;
        }
        
        /// <summary>
        /// Copies the given contract's first line as-is, with no quantity or price changes.
        /// </summary>
        private ContractAdditive Criar_Aditivo_Tipo_Servico(Contract contrato)
        {

            var aditivo = DBContractOne.CreateObject<ContractAdditive>();
            aditivo.ContractId = contrato.Id;            
            aditivo.TypeEnum = ContractAdditiveTypeEnum.Service;
            aditivo.FillByContract(contrato);

            var linha = DBContractOne.CreateObject<ContractAdditiveLine>();                       
            linha.FillByContractLine(contrato.Lines.First());            
            aditivo.Lines.Add(linha);

            return aditivo;

        }

        [Test]
        public void Deve_incluir_no_contrato_o_novo_servico_quando_NAO_houver_vinculo_com_o_contrato()
        {
            var aditivo = Criar_Aditivo_Tipo_Servico(false, 2, ContractTypeEnum.Customer);
            Cria_Rateio_De_Aditivo(aditivo.Lines);
            aditivo.Add();

            var contratoDoAditivo = DBContractOne.GetByKey<Contract>(aditivo.ContractId, "Contrato");
            // Calls GetByKey again on the contract just fetched, so Lines reflects the state after
            // Add.
            contratoDoAditivo.GetByKey();

            Assert.AreEqual(2, contratoDoAditivo.Lines.Count);

            aditivo.GetByKey();
            // The additive is reloaded and must still hold exactly one line. Single throws
            // otherwise.
            var servicoNoAditivo = aditivo.Lines.Single();
            var linhaDoContratoDoAditivo = contratoDoAditivo.Lines.FirstOrDefault(c => c.ItemCode == servicoNoAditivo.ItemCode);            

            Assert.IsNotNull(linhaDoContratoDoAditivo);
            Assert.AreEqual(servicoNoAditivo.ItemCode, linhaDoContratoDoAditivo.ItemCode);
            Assert.AreEqual(servicoNoAditivo.ItemName, linhaDoContratoDoAditivo.ItemName);
            Assert.AreEqual(servicoNoAditivo.PriceUnit, linhaDoContratoDoAditivo.PriceUnit);
            Assert.AreEqual(servicoNoAditivo.Quantity, linhaDoContratoDoAditivo.Quantity);
            // LineNum 2 means the item was appended after the contract's single original line
            // rather than merged into it.
            Assert.AreEqual(2, linhaDoContratoDoAditivo.LineNum);
        }

        [Test]
        public void Deve_adicionar_uma_nova_linha_no_saldo_no_contrato_informando_do_que_o_novo_item_é_proveniente_de_aditivo()
        {
            var aditivo = Criar_Aditivo_Tipo_Servico(false, 10, ContractTypeEnum.Customer);
            Cria_Rateio_De_Aditivo(aditivo.Lines);
            aditivo.Add();

            var contratoDoAditivo = DBContractOne.GetByKey<Contract>(aditivo.ContractId, "Contrato");
            contratoDoAditivo.GetByKey();
            var linhaDoContrato = contratoDoAditivo.Lines.First();          
            // Counts the balance records for the contract's first line only, and expects exactly
            // one.
            var listaDeSaldoDaLinhaDoContrato = 
                DBContractOne.GetAll<ContractLineBalance>(new KeyValuePair<string, object>(ContractLineBalance.FieldsName.ContractLineId, linhaDoContrato.Id));

            Assert.AreEqual(1, listaDeSaldoDaLinhaDoContrato.Count);
            // This BaseTypeId query is not limited to this contract. The count of 1 depends on no
            // other BaseTypeId 3 records existing in the store when the test runs.
            var listaDeTipoDeBaseDoSaldoDaLinhaDoContrato =
               DBContractOne.GetAll<ContractLineBalance>(new KeyValuePair<string, object>(ContractLineBalance.FieldsName.BaseTypeId, 3));
            Assert.AreEqual(1, listaDeTipoDeBaseDoSaldoDaLinhaDoContrato.Count);
        }


        [Test]
        public void Deve_atualizar_quantidade_no_contrato_quando_o_item_for_do_contrato()
        {
            var aditivo = Criar_Aditivo_Tipo_Servico(false, 10, ContractTypeEnum.Customer);
            Cria_Rateio_De_Aditivo(aditivo.Lines);
           
            aditivo.Add();

            var contratoDoAditivo = DBContractOne.GetByKey<Contract>(aditivo.ContractId, "Contrato");
            // The contract is read after Add without another GetByKey. With the additive quantity
            // of 10, a total of 12 means the original line holds 2.
            var quantidadeNoContrato = contratoDoAditivo.Lines.Sum(c => c.Quantity);

            Assert.AreEqual(12, quantidadeNoContrato);

        }

        [Test]
        public void Deve_atualizar_saldo_no_contrato_quando_o_item_for_do_contrato()
        {
            var aditivo = Criar_Aditivo_Tipo_Servico(false, 10, ContractTypeEnum.Customer);
            Cria_Rateio_De_Aditivo(aditivo.Lines);
            // The contract is loaded before Add, so the GetByKey below is what brings in the
            // appended line.
            var contratoDoAditivo = DBContractOne.GetByKey<Contract>(aditivo.ContractId, "Contrato");

            aditivo.Add();

            contratoDoAditivo.GetByKey();
            // Last picks the line appended by the additive, not the original one.
            var linhaNoContrato = contratoDoAditivo.Lines.Last();

            Assert.AreEqual(10, linhaNoContrato.QuantityBalance);
            Assert.AreEqual(10 * linhaNoContrato.PriceUnit, linhaNoContrato.LineTotalBalance);

        }
        [Test]
        public void Deve_adicionar_uma_nova_linha_no_saldo_no_contrato_informad()
        {
            var aditivo = Criar_Aditivo_Tipo_Servico(false, 10, ContractTypeEnum.Customer);
            Cria_Rateio_De_Aditivo(aditivo.Lines);
            aditivo.Add();

            var contratoDoAditivo = DBContractOne.GetByKey<Contract>(aditivo.ContractId, "Contrato");
            contratoDoAditivo.GetByKey();

            var listaDeTipoDeBaseDoSaldoDaLinhaDoContrato =
               DBContractOne.GetAll<ContractLineBalance>(new KeyValuePair<string, object>(ContractLineBalance.FieldsName.BaseTypeId, 3));
            Assert.AreEqual(1, listaDeTipoDeBaseDoSaldoDaLinhaDoContrato.Count);
        }

        [Test]
        public void Deve_adicionar_uma_nova_linha_no_contrato_ao_realizar_aditivo_de_servico()
        {
            var aditivo = Criar_Aditivo_Tipo_Servico(false, 1, ContractTypeEnum.Supplier);
            Cria_Rateio_De_Aditivo(aditivo.Lines);
            var contratoDoAditivo = DBContractOne.GetByKey<Contract>(aditivo.ContractId, "Contrato");

            // Captured before Add. The contract starts with one line, so 2 afterwards shows
            // exactly one line was appended for the quantity-1 item.
            var antesDoAditivo = contratoDoAditivo.Lines.Count;

            aditivo.Add();

            contratoDoAditivo.GetByKey();

            var depoisDoAditivo = contratoDoAditivo.Lines.Count;

            Assert.AreNotEqual(antesDoAditivo, depoisDoAditivo);
            Assert.AreEqual(2, depoisDoAditivo);
        }

        /// <summary>
        /// Mutates the lines in place. Each line is marked as default apportionment, and only the
        /// entries already in its Apportionments list get card code, card name and 10 percent. A
        /// line with an empty list gets the flag alone.
        /// </summary>
        public void Cria_Rateio_De_Aditivo(List<ContractAdditiveLine> linhasDoAditivo) 
        {
            linhasDoAditivo.ForEach(c => 
            {
                c.IsDefaultApportionment = true;
                c.Apportionments.ForEach(x => 
                {
                    x.CardCode = "Cliente";
                    x.CardName = "Cliente";
                    x.Percentage = 10;
                });                                
            });
        }
    }
}
