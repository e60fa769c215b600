/*
 * Holds one row of a settings comparison: a parameter's current and incoming values, its labels
 * and flags that decide whether it may be applied.
 */
namespace ContractOne.Domain.Settings
{
    public sealed class ParameterComparison
    {
        public string FieldName { get; set; }
        public object ValueToApply { get; set; }
        public string Tab { get; set; }
        public string Parameter { get; set; }
        public string CurrentValue { get; set; }
        public string IncomingValue { get; set; }
        public string Status { get; set; }
        public bool IsDifferent { get; set; }

        public bool HasWarning { get; set; }

        /// <summary>
        /// A row is applicable only when it differs and carries no warning, so a warned or
        /// unchanged row is never applied.
        /// </summary>
        public bool CanApply => IsDifferent && !HasWarning;
    }
}
