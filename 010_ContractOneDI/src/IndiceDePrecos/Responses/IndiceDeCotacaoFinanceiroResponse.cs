/*
 * One entry of the service's JSON, holding a dd/MM/yyyy date string and a decimal value.
 */
namespace ContractOne.DI.IndiceDePrecos.Responses
{
    public class IndiceDeCotacaoFinanceiroResponse
    {
        public string Data { get; set; }
        public decimal Valor { get; set; }
    }
}
