/*
 * Adds a contract under a single-approver setup for the user manager, links that user to project
 * 00001, then queries by pending status and approval flow and requires at least one row.
 */
#nullable disable warnings
using NUnit.Framework;
using ContractOne.DI.Contracts;
using System.Data;
using ContractOneTesteNUnit.ModelosDeAprovacoes;
using ContractOne.DI.Approvals;
using ContractOne.DI.Settings;

namespace ContractOneTesteNUnit.ContratosTestes;

[TestFixture]
public class ContractQueries : ContractTestBase
{
    [Test]
    public void DeveSerPossivelPesquisarContratoPorNiveisDeAprovacao()
    {
        ModelosAprovacoes.Cria_Usuario_Sequencia_Intervalo_e_Modelo_De_Aprovacao(new[] { "manager" });

        var contract = GetSetupContract();
        contract.Add();

        var undertakingUser = new UndertakingUser
        {
            PrjCode = "00001",
            UserName = "manager",
            Locked = false
        };

        undertakingUser.Add();

        // The project code and user name match the UndertakingUser added above.
        DataTable list =
            Contract.GetAllBy(ContractStatusEnum.PendingApproval, 4, "00001", "manager", "SBO_AREA", null, ApprovalFlowStatusEnum.Pending);

        Assert.IsTrue(list.Rows.Count > 0);
    }
}
