/*
 * Checks line release on saved contracts under an automatic contract approval model. A contract is
 * added and reloaded. Releasing its first line succeeds and persists once the contract is
 * activated, and throws NotContractAtiveException while it is not active.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.Exceptions;
using Obberel.DI;
using ContractOne.DI.Settings;
using ContractOneTesteNUnit.ModelosDeAprovacoes;
using System.Linq;
using ContractOne.DI.Helpers;
using ContractOne.DI.Approvals;
using NUnit.Framework;

namespace ContractOneTesteNUnit.ContratosTestes;

[TestFixture]
public class ContractLineLibered : ContractTestBase
{
    [Test]
    public void AoLiberarUmLinhaDoContratoOStatusDeveSerAlterado()
    {
        var savedApproval = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);
        savedApproval.Add();

        var contract = GetSetupContract();

        contract.Add();

        // Reloaded by id so Active and ReleaseLine act on the stored contract.
        var savedCotract = DBContractOne.GetByKey<Contract>(contract.Id, "Contrato");

        savedCotract.Active();

        savedCotract.GetByKey();

        int[] linesReleaser = { savedCotract.Lines.First().Id };

        savedCotract.ReleaseLine(linesReleaser);

        // Reloaded again so Liberated is read from storage rather than from the in-memory line.
        savedCotract = DBContractOne.GetByKey<Contract>(contract.Id, "Contrato");

        var line = savedCotract.Lines.First();

        Assert.IsTrue(line.Liberated);
    }

    [Test]
    public void NaoDeveLiberarLinhaParaContratoNaoAtivo()
    {
        var savedApproval = ModelosAprovacoes.Cria_Modelo_de_Aprovacao_Automatico(ApprovalPlaceEnum.Contract);
        savedApproval.Add();

        var contract = GetSetupContract();

        contract.Add();

        var savedContract = DBContractOne.GetByKey<Contract>(contract.Id, "Contrato");

        // The array is built inside the lambda, so an empty Lines collection would throw a
        // different exception and fail this assertion.
        Assert.Throws<NotContractAtiveException>(() =>
        {
            int[] linesReleaser = { savedContract.Lines.First().Id };

            savedContract.ReleaseLine(linesReleaser);
        });
    }
}
