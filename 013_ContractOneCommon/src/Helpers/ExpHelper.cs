/*
 * Throws ArgumentNullException named by pParamName when a reference argument is null; otherwise
 * does nothing.
 */
using System;

namespace ContractOne.Common.Helpers
{
    public static class ExpHelper
    {
        public static void CheckForArgumentNull<t>(this t pArgument, string pParamName) where t : class
        {
            if (pArgument == null) throw new ArgumentNullException(pParamName);
        }
    }
}
