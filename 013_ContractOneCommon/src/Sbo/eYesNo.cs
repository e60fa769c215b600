using System.Diagnostics.CodeAnalysis;

namespace ContractOne.Common.Sbo
{
    /// <summary>
    /// Enum YesNo do Sap
    /// </summary>
    public enum eYesNo
	{
        /// <summary>
        /// None is the zero default, separate from No.
        /// </summary>
        None = 0,
        Yes = 1,
		No = 2
	}
}
