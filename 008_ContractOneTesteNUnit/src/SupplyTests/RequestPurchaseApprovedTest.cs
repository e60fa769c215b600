/*
 * Tests approval of a purchase requisition through one approver model, "manager", which is created
 * for RequestPurchase before the requisition is added. A requisition added after that starts as
 * Pending and becomes Approved once that approver approves it. The second test first sets every
 * line to Approved and then to OnQuotation, and approval must fail both times because the lines
 * are no longer pending.
 */
using ContractOne.DI.Approvals;
using ContractOne.DI.Supply;
using ContractOneTesteNUnit.ModelosDeAprovacoes;

namespace ContractOneTesteNUnit.SupplyTests
{
    [TestFixture(Category = "Requisicao De Compra")]
    internal class RequestPurchaseApprovedTest : RequestPurchaseTestBase
    {

        [Test]
        public void Aprovar_Requisicao_De_Compra()
        {

            ModelosAprovacoes.Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(ApprovalPlaceEnum.RequestPurchase, ["manager"]);

            var requisicao = GetSetupRequestPurchase(false);

            // Add has to run after the approval model exists so that the new requisition enters
            // the approval flow.
            Assert.DoesNotThrow(() => requisicao.Add());


            // The requisition is reloaded so the status set during Add can be checked.
            requisicao.GetByKey();

            Assert.That(RequestStatusEnum.Pending,Is.EqualTo(requisicao.StatusEnum));

            Assert.DoesNotThrow(() => ModelosAprovacoes.Aprovar_Documento("manager", requisicao.Id, ApprovalPlaceEnum.RequestPurchase, 1));

            requisicao.GetByKey();

            Assert.That(RequestStatusEnum.Approved, Is.EqualTo(requisicao.StatusEnum));


        }

        [Test]
        public void Somente_Deve_Aprovar_Um_Item_Da_Requisicao_De_Compra_Com_Estato_Pedente_De_Aprovacao()
        {

            ModelosAprovacoes.Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(ApprovalPlaceEnum.RequestPurchase, ["manager"]);

            var requisicao = GetSetupRequestPurchase(false);

            Assert.DoesNotThrow(() => requisicao.Add());


            requisicao.GetByKey();

            Assert.That(RequestStatusEnum.Pending, Is.EqualTo(requisicao.StatusEnum));

            requisicao.Lines.ForEach(c =>
            {
                c.StatusEnum = RequestStatusEnum.Approved;
                c.SetModifyState();
            });

            requisicao.SetModifyState();
            // Both the lines and the header are marked modified before Update so that the changed
            // line statuses are saved.
            requisicao.Update();

            Assert.Throws<Exception>(() => ModelosAprovacoes.Aprovar_Documento("manager", requisicao.Id, ApprovalPlaceEnum.RequestPurchase, 1), "Item da requisição não está pendente de aprovação");

            // The requisition is reloaded before the second change so the lines are edited from
            // their saved state.
            requisicao.GetByKey();

            requisicao.Lines.ForEach(c =>
            {
                c.StatusEnum = RequestStatusEnum.OnQuotation;
                c.SetModifyState();
                
            });

            requisicao.SetModifyState();
            requisicao.Update();
            Assert.Throws<Exception>(() => ModelosAprovacoes.Aprovar_Documento("manager", requisicao.Id, ApprovalPlaceEnum.RequestPurchase, 1), "Item da requisição não está pendente de aprovação");


        }
    }
}
