/*
 * Checks the validation done when a purchase request is added. Each test builds a request through
 * the base class's GetSetupRequestPurchase, breaks one header or line value, and expects Add to
 * throw. Only the last test, built with the flag set to true, expects Add to succeed. The string
 * passed to Assert.Throws is NUnit's failure message, not a check on the exception's own text.
 */
using ContractOne.DI.Supply;
using NUnit.Framework;
using System;
using System.Linq;

namespace ContractOneTesteNUnit.SupplyTests
{
    /// <summary>
    /// Category groups these tests so a run can select or exclude them by that name.
    /// </summary>
    [TestFixture(Category = "Requisicao De Compra")]
    class RequestPurchaseAddTest : RequestPurchaseTestBase
    {
        [Test]
        public void Toda_Linha_Da_Requisicao_Deve_Conter_O_Numero_Do_Item()
        {
            var requsicao = GetSetupRequestPurchase(false);
            requsicao.Lines.ForEach(c => c.ItemCode = string.Empty);

            // Assert.Throws<Exception> passes only when the thrown type is exactly Exception; a
            // subclass such as ArgumentException would fail the test.
            Assert.Throws<Exception>(() => requsicao.Add(), "Toda linha deve conter o Nº do Item");
        }

        [Test]
        public void Toda_Linha_Da_Requisicao_Deve_Conter_A_Descricao_Do_Item()
        {
            var requsicao = GetSetupRequestPurchase(false);
            requsicao.Lines.ForEach(c => c.ItemName = string.Empty);

            // The message is built before Add runs, so First() reads the line's ItemCode as it was
            // set up, with only ItemName blanked.
            Assert.Throws<Exception>(() => requsicao.Add(), "É Obrigatório informar uma descrição para o item " + requsicao.Lines.First().ItemCode );
        }

        [Test]
        public void Toda_Linha_Da_Requisicao_Deve_Ser_Imformada_A_Unidade_de_Medida_Para_Item()
        {
            var requsicao = GetSetupRequestPurchase(false);
            requsicao.Lines.ForEach(c => c.MeasureUnitId = string.Empty);

            Assert.Throws<Exception>(() => requsicao.Add(), "Deve ser especificado uma unidade de medida para o item " + requsicao.Lines.First().ItemCode + "-" + requsicao.Lines.First().ItemName);
        }

        [Test]
        public void A_Quantidade_Nao_pode_Ser_Menor_Ou_Igual_A_Zero()
        {
            var requsicao = GetSetupRequestPurchase(false);
            // Zero is the boundary case of the "less than or equal to zero" rule; negative
            // quantities are not exercised here.
            requsicao.Lines.ForEach(c => c.Quantity = 0);

            Assert.Throws<Exception>(() => requsicao.Add(), "Quantidade não pode ser menor ou igual zero, para o item " + requsicao.Lines.First().ItemCode + "-" + requsicao.Lines.First().ItemName);
        }


        [Test]
        public void A_Data_De_Necessidade_Do_Item_Nao_pode_Ser_Inferior_A_Data_Da_Requisicao()
        {
            var requsicao = GetSetupRequestPurchase(false);
            // DateTime.Now.AddDays(-1) gives the same time yesterday, which lies before the
            // current date and time, and it is set on every line.
            requsicao.Lines.ForEach(c => c.DateNeed = DateTime.Now.AddDays(-1));

            Assert.Throws<Exception>(() => requsicao.Add(), "Data de Necessidade do item [" + requsicao.Lines.First().ItemName + "] não pode ser inferor a data da Requisição.");
        }

        [Test]
        public void Toda_Requisicao_Deve_Conter_Ao_Menos_Um_Item()
        {
            var requsicao = GetSetupRequestPurchase(false);
            // With Lines empty the failure message must not call First(), which would throw
            // InvalidOperationException before Assert.Throws ran.
            requsicao.Lines.Clear();
            Assert.Throws<Exception>(() => requsicao.Add(), "Toda Requisição devem conter ao menos um item.");
        }


        [Test]
        public void Obrigatorio_Informa_A_Empresa_Ao_Inserir_Uma_Requisicao()
        {
            var requsicao = GetSetupRequestPurchase(false);
            requsicao.CompanyId = 0;
            Assert.Throws<Exception>(() => requsicao.Add(), "A empresa é obrigatória um uma Requisição de compra.");
        }

        [Test]
        public void Obrigatorio_Informa_O_Projeto_Ao_Inserir_Uma_Requisicao()
        {
            var requsicao = GetSetupRequestPurchase(false);
            requsicao.PrjCode = string.Empty;
            Assert.Throws<Exception>(() => requsicao.Add(), "O Projeto é obrigatório em uma Requisição de compra.");
        }




        [Test]
        public void A_Data_Da_Requisicao_Nao_pode_Ser_Inferior_A_Data_De_Necessidade_Do_Item()
        {
            var requsicao = GetSetupRequestPurchase(false);
            // Unlike the line-level date test above, this sets the header's own DateNeed to
            // yesterday.
            requsicao.DateNeed = DateTime.Now.AddDays(-1);
            Assert.Throws<Exception>(() => requsicao.Add(), "A data de necessidade não pode ser menor que a data de Requisição");
        }

        [Test]
        public void Adicinar_Uma_Requisicao_Com_Anexo()
        {
            // true is passed only here; every other test passes false.
            var requsicao = GetSetupRequestPurchase(true);
            Assert.DoesNotThrow(() => requsicao.Add());
        }
    }
}
