/*
 * When Connection.Instance.IsHana is true, turns every + in a SQL string into ||; otherwise
 * returns the string unchanged.
 */
using System;
using Obberel.DI;

namespace ContractOne.Common.Extentions
{
    public static partial class Helpers
    {
        public static string ReplacePlusSymbols(this string value)
        {
            if (Connection.Instance.IsHana)
                return value.Replace("+", "||");

            return value;
        }
    }
}
