/*
 * Converts between envelope status enum values and lowercase status strings in both directions.
 * Only Completed and Sent are mapped. Any other value throws a generic Exception.
 */
using System;

namespace ContractOne.DI.Settings.SignProviders;
public static class DocuSignEnumsHelper
{
    const string strCompleted = "completed";
    const string strSent = "sent";

    /// <summary>
    /// Completed becomes "completed" and Sent becomes "sent". Any other enum member reaches the
    /// discard arm and throws.
    /// </summary>
    public static string ToDocStatusString(this eDocuSignEnvelopeStatus pDocStatus)
    {
        return pDocStatus switch
        {
            eDocuSignEnvelopeStatus.Completed => strCompleted,
            eDocuSignEnvelopeStatus.Sent => strSent,
            _ => throw new Exception("Status retornado não mapeado"),
        };
    }

    /// <summary>
    /// The match is exact and case-sensitive, so "Completed" throws. A null string matches no
    /// constant and also throws.
    /// </summary>
    public static eDocuSignEnvelopeStatus ToDocStatusEnum(this string pDocStatus)
    {
        return pDocStatus switch
        {
            strCompleted => eDocuSignEnvelopeStatus.Completed,
            strSent => eDocuSignEnvelopeStatus.Sent,
            _ => throw new Exception("Status retornado não mapeado"),
        };
    }
}
