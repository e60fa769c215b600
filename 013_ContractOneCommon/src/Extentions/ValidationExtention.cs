using Obberel.Framework;

namespace ContractOne.Common.Extentions
{
    /// <summary>
    /// Extenção para validação
    /// </summary>
    public static class ValidationExtention
    {
        /// <summary>
        /// Verifica se o número é um parcentual entre 0 e 100
        /// Caso não for lança uma NotValidPercentException()
        /// </summary>
        /// <param name="pValue">Valor decimal.</param>
        /// <param name="errorMsg">Mensagem exception</param>
        public static void ThowExceptionIfNotPercentValue(this decimal pValue, string errorMsg = "O valor não é um parcentual válido.")
        {
            // The bounds 0 and 100 are both valid.
            if (pValue < 0 || pValue > 100)
                throw new NotValidPercentException(errorMsg);
        }

        /// <summary>
        /// Verifica se o número é menor ou igual a zero
        /// Caso for lança uma LessOrEqualZeroException()
        /// </summary>
        /// <param name="pValue">Valor decimal.</param>
        /// <param name="errorMsg">Mensagem exception</param>
        public static void ThowExceptionIfLessOrEqualZero(this decimal pValue, string errorMsg = "Valor menor ou igual a zero não permitido.")
        {
            // Zero is rejected, not only negatives.
            if (pValue <= 0)
                throw new LessOrEqualZeroException(errorMsg);
        }
    }
}
