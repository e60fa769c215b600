/*
 * Tests that a purchase requisition can be disapproved and cancelled. In the disapproval tests, an
 * approver model for "manager" is created first, so the added requisition starts Pending.
 * Disapproving it without a reason must throw, while sending it for disapproval sets the status to
 * Disapproved. The cancel test uses no approval model: the first Cancel succeeds and a second
 * Cancel on a Canceled requisition must throw.
 */
using ContractOne.DI.Approvals;
using ContractOne.DI.Supply;
using ContractOneTesteNUnit.ModelosDeAprovacoes;

namespace ContractOneTesteNUnit.SupplyTests
{
    [TestFixture(Category = "Requisicao De Compra")]
    internal class RequestPurchaseDisapprovedTest : RequestPurchaseTestBase
    {
        [Test]
        public void Obrigatorio_Imforma_Motivo_Ao_Reprovar_Requisicao_de_Compra()
        {

            ModelosAprovacoes.Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(ApprovalPlaceEnum.RequestPurchase, ["manager"]);

            var requisicao = GetSetupRequestPurchase(false);

            Assert.DoesNotThrow(() => requisicao.Add());


            // The status is read through GetLineStatusBy with the requisition id, and StatusEnum
            // is then checked against Pending.
            requisicao.GetLineStatusBy(requisicao.Id);

            Assert.That(RequestStatusEnum.Pending, Is.EqualTo(requisicao.StatusEnum));
            // The empty reason string is what must make the call throw.
            Assert.Throws<Exception>(() => ModelosAprovacoes.Reprovar_Requisicao_De_Compra("manager", requisicao.Id, ApprovalPlaceEnum.RequestPurchase, "", 1), "Obrigatório informar um motivo para reprovar");



        }

        [Test]
        public void Reprovar_Requisicao_de_Compra()
        {

            ModelosAprovacoes.Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(ApprovalPlaceEnum.RequestPurchase, ["manager"]);

            var requisicao = GetSetupRequestPurchase(false);

            Assert.DoesNotThrow(() => requisicao.Add());

            requisicao.GetByKey();

            Assert.That(RequestStatusEnum.Pending, Is.EqualTo(requisicao.StatusEnum));

            // This call is not wrapped in an assertion; the reload and the Disapproved check that
            // follow show whether it worked.
            ModelosAprovacoes.Enviar_Documento_Para_Reprovacao("manager", requisicao.Id, ApprovalPlaceEnum.RequestPurchase, 1);

            requisicao.GetByKey();

            Assert.That(RequestStatusEnum.Disapproved, Is.EqualTo(requisicao.StatusEnum));

        }

        [Test]
        public void Nao_Deve_Cancelar_Requisicao_de_Compra_Ja_Cancelada()
        {
            var requisicao = GetSetupRequestPurchase(false);

            Assert.DoesNotThrow(() => requisicao.Add());

            Assert.DoesNotThrow(() => requisicao.Cancel());

            requisicao.GetByKey();

            Assert.That(RequestStatusEnum.Canceled, Is.EqualTo(requisicao.StatusEnum));
            // The message is built when the assertion runs, after the reload, so it shows the
            // requisition's id and its Canceled status.
            Assert.Throws<Exception>(() => requisicao.Cancel(), $"A requisição [{requisicao.Id}] não pode ser cancelado, pois eu status é [{requisicao.StatusEnum}]");


        }
    }
}
