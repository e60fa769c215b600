/*
 * Maps an eCorrectionMode value to a Portuguese label for display.
 */
using ContractOne.Common.Localizations;
using System;

namespace ContractOne.DI.Contracts.FinancialIndexes
{
    public class CorrectionMode
    {
        /// <summary>
        /// The switch has no default and lItem starts as null, so any value other than eNone,
        /// eBefore or eAfter comes back as null rather than raising an error.
        /// </summary>
        public static string GetModeCorrection(eCorrectionMode pMode)
        {
            string lItem = null;
            try
            {
                switch (pMode)
                {
                    case eCorrectionMode.eNone:
                        lItem = "Nenhum";
                        break;
                    case eCorrectionMode.eBefore:
                        lItem = "Antes";
                        break;
                    case eCorrectionMode.eAfter:
                        lItem = "Depois";
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return lItem;
        }
    }
}
