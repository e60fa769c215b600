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
		No = 2,
		// The same values by the other names the callers use.
		Y = Yes, tYES = Yes, eYesNo_Yes = Yes, tNO = No, eYesNo_No = No, Undefined = None
	}
}
