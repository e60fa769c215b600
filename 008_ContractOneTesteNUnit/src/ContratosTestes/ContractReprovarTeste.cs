/*
 * Covers contract rejection. The ModelosAprovacoes helpers create the approvers, sequence,
 * interval and approval model. AddContract adds a customer contract, which starts pending
 * approval. A rejection sent by the first approver must move it to Disapproved, and a rejection
 * after approval must throw.
 */
using NUnit.Framework;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOneTesteNUnit.ModelosDeAprovacoes;
using ContractOne.DI.Approvals;

namespace ContractOneTesteNUnit.ContratosTestes;

[TestFixture(Category = "Contrato")]
public class ContractReprovarTeste : ContractTestBase
{
    [Test]
    public void Reprovar_Contrato_Por_Sequencia_Usuario()
    {
        ModelosAprovacoes.Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(ApprovalPlaceEnum.Contract, new[] { "aprovador1", "manager" });
        var contract = AddContract(ContractTypeEnum.Customer);

        Assert.IsTrue(contract.IsPendingApproval());

        // The rejection comes from aprovador1, the first of the two approvers; the contract is
        // reloaded before its status is read.
        ModelosAprovacoes.Enviar_Documento_Para_Reprovacao("aprovador1", contract.Id, ApprovalPlaceEnum.Contract, 1);

        contract.GetByKey();

        Assert.AreEqual(contract.ContractStatusEnum, ContractStatusEnum.Disapproved);
    }

    [Test]
    public void Somente_Reprovar_Contratato_Pedente_De_Aprovação()
    {
        ModelosAprovacoes.Criar_Usuario_Aprovador_Sequencia_Intervalo_E_Modelo_De_Aprovacao(ApprovalPlaceEnum.Contract, new[] { "manager" });

        var contrato = AddContract(ContractTypeEnum.Customer);

        Assert.IsTrue(contrato.IsPendingApproval());

        ModelosAprovacoes.Aprova_Contrato("manager", contrato.Id, 1);

        contrato.GetByKey();

        Assert.IsTrue(contrato.IsApproved());

        // Throws<System.Exception> needs that exact type; the string is only the failure text
        // shown if nothing is thrown.
        Assert.Throws<System.Exception>(() => ModelosAprovacoes.Enviar_Documento_Para_Reprovacao("manager", contrato.Id, ApprovalPlaceEnum.Contract, 1), "Somente contrato pedente de aprovação pode ser reprovado");
    }

    /// <summary>
    /// Sets the contract type before Add and returns a fresh copy loaded by id, so callers see the
    /// stored status rather than the in-memory object.
    /// </summary>
    internal Contract AddContract(ContractTypeEnum tipoDeContrato)
    {
        var contract = GetSetupContract();
        contract.ContractTypeEnum = tipoDeContrato;

        contract.Add();

        var savedContract = DBContractOne.GetByKey<Contract>(contract.Id, "Contrato");
        return savedContract;
    }
}
