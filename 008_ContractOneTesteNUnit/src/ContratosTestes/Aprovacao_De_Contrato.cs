/*
 * Gives contract approval tests every member of ModelosAprovacoes and adds none of its own.
 */
using ContractOneTesteNUnit.ModelosDeAprovacoes;
using ContractOne.DI.Approvals;

namespace ContractOneTesteNUnit.ContratosTestes
{
    public class Aprovacao_De_Contrato : ModelosAprovacoes
    {
    }
}
