using ContractOne.Common.Localizations;

namespace ContractOne.DI.UnitMeasures.Exceptions
{
    /// <summary>
    /// Exception disparada quando o campo Unitmeasure não está com um valor válido.
    /// </summary>
    public class ExistMeasurementUnitException : System.Exception
    {
        /// <summary>
        /// Always uses the fixed localized message; no custom text can be passed in.
        /// </summary>
        public ExistMeasurementUnitException() : base(DefaultMessage) { }

        private static readonly string DefaultMessage = "O campo MeasurementUnit(Unidade) não está com um valor válido.".i18n();
    }
}
