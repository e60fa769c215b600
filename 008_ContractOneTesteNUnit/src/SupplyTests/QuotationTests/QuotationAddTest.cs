/*
 * Tests purchase-quotation saving and validation on a quotation built by GetSetupQuotation, which
 * each test calls to get its own instance. Most tests break one field on the quotation, its
 * suppliers or their lines and then expect Add, Update or Lines.Add to fail.
 * Assert.Throws<Exception> in NUnit passes only when the thrown type is exactly Exception, not a
 * subclass. The string after each lambda is only the message NUnit shows when the assertion fails;
 * the exception's own text is never compared.
 */
using ContractOne.DI.Factory;
using ContractOne.DI.Supply.Quotations;

namespace ContractOneTesteNUnit.SupplyTests.QuotationTests
{
    [TestFixture(Category = "Cotação de conpra")]
    internal class QuotationAddTest : QuotationTestBase
    {
        [Test]
        public void Inserir_Cotacao_De_Compra()
        {
            var cotacao = GetSetupQuotation();

            Assert.DoesNotThrow(() => cotacao.Add());
        }

        [Test]
        public void Atualizar_Desconto_Cotacao_De_Compra()
        {
            var cotacao = GetSetupQuotation();

            // The test depends on the setup giving the first supplier a discount of 10, so the
            // later check for 5 proves the value changed.
            Assert.That(cotacao.Suppliers.FirstOrDefault().DiscountValue, Is.EqualTo(10));
            cotacao.Suppliers.ToList().ForEach(c =>
            {
                c.DiscountValue = 5;
            });

            Assert.DoesNotThrow(() => cotacao.Update());

            // Each supplier is read again by key, so the final check sees the values that Update
            // saved.
            cotacao.Suppliers.ToList().ForEach(c => c.GetByKey());

            Assert.That(cotacao.Suppliers.FirstOrDefault().DiscountValue, Is.EqualTo(5));
        }

        [Test]
        public void Os_Itens_De_Transportador_Deve_Conter_O_Numero_Da_Cotacao()
        {
            var cotacao = GetSetupQuotation();

            // These values are overwritten on each loop pass, so the failure message names the
            // first line of the last supplier.
            string itemCode = "";
            string itemName = "";
            cotacao.Suppliers.ToList().ForEach(c =>
            {
                // Only the first line of each supplier loses its quotation number; the later
                // Update runs over every line.
                c.Lines.FirstOrDefault().QuotationId = 0;
                itemCode = c.Lines.FirstOrDefault().ItemCode;
                itemName = c.Lines.FirstOrDefault().ItemName;
            });

            Assert.Throws<Exception>(() => cotacao.Suppliers.ToList().ForEach(c => c.Lines.ToList().ForEach(cc => cc.Update())),
                $"O número da cotação não foi informado, para o item [{itemCode}-{itemName}]");
        }

        [Test]
        public void A_Quantidade_Itens_Para_Fornecedor_Nao_Pode_Ser_Igual_A_Zero()
        {
            var cotacao = GetSetupQuotation();

            // The test expects the assignment itself to throw DivideByZeroException, before any
            // Update is called.
            Assert.Throws<DivideByZeroException>(() => cotacao.Suppliers.ToList().ForEach(c =>
            {
                c.Lines.FirstOrDefault().Quantity = 0;
            }), "Erro de divissão por Zero");

            // This Update runs on suppliers whose first-line quantity is whatever was stored
            // before the setter threw.
            Assert.Throws<Exception>(() => cotacao.Suppliers.ToList().ForEach(c => c.Update()),
                "Aquantida de item para fornecedor não pode ser igual a  zero");
        }

        [Test]
        public void O_Preco_Unitario_Do_Itens_Para_Fornecedor_Nao_Pode_Ser_Negativo()
        {
            var cotacao = GetSetupQuotation();

            cotacao.Suppliers.ToList().ForEach(c =>
            {
                // A price of -1 fails the rule; the failure message says zero is rejected as well,
                // but only a negative price is tested here.
                c.Lines.FirstOrDefault().PriceUnit = -1;
            });

            Assert.Throws<Exception>(() => cotacao.Suppliers.ToList().ForEach(c => c.Update()),
                "Preço unitário não pode ser menor ou igual a zero");
        }

        [Test]
        public void Toda_Linha_Deve_Conter_O_Numero_Do_Item_Ao_Atualizar_Dados_Transpotador()
        {
            var cotacao = GetSetupQuotation();

            cotacao.Suppliers.ToList().ForEach(c =>
            {
                c.Lines.ToList().ForEach(cc =>
                {
                    cc.ItemCode = string.Empty;
                });
            });

            // Only the first supplier is updated, and every one of its lines has an empty item
            // code.
            Assert.Throws<Exception>(() => cotacao.Suppliers.FirstOrDefault().Update(),
                "Toda linha deve conter o Nº do Item.");
        }

        [Test]
        public void Toda_Linha_Deve_Conter_O_Numero_Das_Linhas_Da_Cotacao_Ao_Atualizar_Dados_Fornecedor()
        {
            var cotacao = GetSetupQuotation();

            string itemCode = "";
            string itemName = "";
            cotacao.Suppliers.ToList().ForEach(c =>
            {
                c.Lines.ToList().ForEach(cc =>
                {
                    // Line ids are cleared and the lines are marked modified with SetModifyState,
                    // so the first supplier's Update has to deal with lines that have no quotation
                    // line number.
                    cc.QuotationLineId = 0;
                    cc.SetModifyState();
                    itemCode = cc.ItemCode;
                    itemName = cc.ItemName;
                });
            });

            Assert.Throws<Exception>(() => cotacao.Suppliers.FirstOrDefault().Update(),
                $"O número da linha da cotação não foi informado, para o item [{itemCode}-{itemName}]");
        }

        [Test]
        public void Nao_deve_Inserir_Item_Se_A_Cotacao_Nao_Estiver_Salva()
        {
            var cotacao = GetSetupQuotation();

            // With Id set to 0 the quotation counts as unsaved, and adding any line, even an empty
            // QuotationLine, must throw.
            cotacao.Id = 0;

            Assert.Throws<Exception>(() => cotacao.Lines.Add(new QuotationLine()),
                "Impossível adicionar item. Cotação não salva");
        }

        [Test]
        public void Deve_Ser_Informado_O_Codigo_Do_Item__Ao_Inserir_Uma_Cotacao()
        {
            var cotacao = GetSetupQuotation();

            cotacao.Lines.ToList().ForEach(c =>
            {
                c.ItemCode = string.Empty;
                c.SetModifyState();
            });

            // Every quotation line has an empty item code, so Add must reject the whole quotation.
            Assert.Throws<Exception>(()=> cotacao.Add(),"O campo[código do item] é obrigatório");
        }

        [Test]
        public void Deve_Ser_Informado_A_Quantidade_Para_Item__Ao_Inserir_Uma_Cotacao()
        {
            var cotacao = GetSetupQuotation();

            cotacao.Lines.ToList().ForEach(c =>
            {
                c.Quantity = 0;
                c.SetModifyState();
            });

            Assert.Throws<Exception>(() => cotacao.Add(), "O campo[Quantidade solicitada] não pode ser zero");
        }

        [Test]
        public void Deve_Ser_Informado_A_Condicao_De_Pagamento_Ao_Inserir_Uma_Cotacao()
        {
            var cotacao = GetSetupQuotation();

            cotacao.Suppliers.ToList().ForEach(c =>
            {
                // A payment condition of 0 counts as not given.
                c.ConditionPayment = 0;
                c.SetModifyState();
            });

            Assert.Throws<Exception>(() => cotacao.Add(), "O campo condição de pagamento é obrigatório");
        }

        [Test]
        public void A_Data_De_Entrega_Nao_Pode_Ser_Negativo_Ao_Inserir_Uma_Cotacao()
        {
            var cotacao = GetSetupQuotation();

            cotacao.Suppliers.ToList().ForEach(c =>
            {
                // A delivery time of -1 days on every supplier must make Add fail.
                c.DaysForDelivery = -1;
                c.SetModifyState();
            });

            // The expected message is built from the first supplier's name.
            Assert.Throws<Exception>(() => cotacao.Add(), $"Data de entrega não informada para fornecedor: [{cotacao.Suppliers.FirstOrDefault().SupplierName}]");
        }

        [Test]
        public void O_Total_Do_Documento_Nao_Pode_Ser_Negativo_Ao_Inserir_Uma_Cotacao()
        {
            var cotacao = GetSetupQuotation();

            cotacao.Suppliers.ToList().ForEach(c =>
            {
                c.DocTotal = -1;
                c.SetModifyState();
            });

            Assert.Throws<Exception>(() => cotacao.Add(), "Total não pode ser negativo");
        }

        [Test]
        public void Deve_Ser_Informado_O_Transportador_Ao_Informa_O_valor_Frete_Ao_Inserir_Uma_Cotacao()
        {
            var cotacao = GetSetupQuotation();

            cotacao.Suppliers.ToList().ForEach(c =>
            {
                c.Carrier = string.Empty;
                // A freight value of 10 with an empty carrier must fail, because any freight needs
                // a carrier.
                c.FreightValue = 10;
                c.SetModifyState();
            });

            Assert.Throws<Exception>(() => cotacao.Add(), $"Transportador não informado para fornecedor: [{cotacao.Suppliers.FirstOrDefault().SupplierName}]");
        }

    }
}
