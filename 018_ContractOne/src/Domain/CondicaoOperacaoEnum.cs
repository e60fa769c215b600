/*
 * Comparison operators with Portuguese names, numbered from 1, so 0 names no member.
 */
namespace ContractOne.Domain
{
    public enum CondicaoOperacaoEnum
    {
        IgualA = 1,
        QueContenha = 2,
        MenorOuIgualA = 3,
        MaiorOuIgualA = 4,
        Entre = 5,
        NaoIgualA = 6,
        MenorQue = 7,
        MaiorQue = 8,
    }
}
