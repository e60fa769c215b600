namespace ContractOne.Domain
{
    public class Consts
    {
        public const string DEFAULT_CURRENCY = "##";
        public const int ZERO = 0;
        /// <summary>
        /// Valor 1 default. Utilizado para o 'id' de transações que usam a tabela main padrao.
        /// </summary>
        public const int INT_ONE = 1;
        public const int SIX_DECIMAL_PLACES = 6;
        public const int TWO_DECIMAL_PLACES = 2;
        public const int ONE_HUNDRED = 100;
        public const int INT_MINUS_ONE = -1;
        public const string YES = "Y";
        public const string ERRO = "ERRO";
        /// <summary>
        /// The check column of the selection grids (the queries name it "Sel").
        /// </summary>
        public const string Field_Sel = "Sel";

    }
}
