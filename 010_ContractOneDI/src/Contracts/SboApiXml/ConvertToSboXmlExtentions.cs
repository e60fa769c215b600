using System;
using System.Globalization;
using SAPbobsCOM;
using Obberel.DI.B1.Documents;

namespace ContractOne.DI.Contracts.SboApiXml;

public static class ConvertToSboXmlExtentions
{
    /// <summary>
    /// Compact date form such as 20240105, with no separators.
    /// </summary>
    public static string FormatToDateXml(this DateTime date)
    {
        return date.ToString("yyyyMMdd");
    }

    /// <summary>
    /// Invariant culture keeps "." as the decimal separator, so 1.5 is not written as "1,5" under a
    /// pt-BR locale.
    /// </summary>
    public static string ConvertToDecimalXml(this double num)
    {
        return num.ToString(CultureInfo.InvariantCulture);
    }

    public static string ConvertToDecimalXml(this decimal num)
    {
        return num.ToString(CultureInfo.InvariantCulture);
    }

    public static string ConvertToIntXml(this int num)
    {
        return num.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Quotes are not escaped, so the result is only valid as element text and not inside
    /// attributes. A plain static method: the extension form, which the files import too, is
    /// ContractOne.Common.Extentions.StringExtentions.EncodeXml.
    /// </summary>
    public static string EncodeXml(string value)
    {
        return value
            .Replace("&", "&amp;")
            .Replace("<", "&lt;")
            .Replace(">", "&gt;");
    }

    /// <summary>
    /// Any status other than Open or Close throws instead of being mapped to a default.
    /// </summary>
    public static BoStatus ConvertToSboEnum(this eDocStatus xLineStatus)
    {
        switch (xLineStatus)
        {
            case eDocStatus.Open:
                return BoStatus.bost_Open;
            case eDocStatus.Close:
                return BoStatus.bost_Close;
            default:
                throw new ArgumentOutOfRangeException(nameof(xLineStatus), xLineStatus, null);
        }
    }
}
