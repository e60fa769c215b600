namespace ContractOne.Domain.Exeptions
{
    /// <summary>
    /// Enumerador para definir o tipo da exceção
    /// </summary>
    public enum ExceptionType
    {
        /// <summary>
        /// Success is 0, so default(ExceptionType) reads as Success, not Error.
        /// </summary>
        Success,
        Error,
        Warning,
        Information

    }
}
