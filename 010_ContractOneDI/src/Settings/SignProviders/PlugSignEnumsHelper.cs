/*
 * Maps provider status strings to ePlugSignEnvelopeStatus in one direction only. The four
 * constants are capitalized.
 */
using System;

namespace ContractOne.DI.Settings.SignProviders;
public static class PlugSignEnumsHelper
{
    const string strSigned = "Signed";
    const string strCancelled = "Cancelled";
    const string strDeclined = "Declined";
    const string strPending = "Pending";

    /// <summary>
    /// The match is exact and case-sensitive. "Signed" maps to Signed, but "signed", any unknown
    /// text and null all throw.
    /// </summary>
    public static ePlugSignEnvelopeStatus ToDocStatusEnumPlugSign(this string pDocStatus)
    {
        return pDocStatus switch
        {
            strSigned => ePlugSignEnvelopeStatus.Signed,
            strCancelled => ePlugSignEnvelopeStatus.Cancelled,
            strDeclined => ePlugSignEnvelopeStatus.Declined,
            strPending => ePlugSignEnvelopeStatus.Pending,
            _ => throw new Exception("Status retornado não mapeado"),
        };
    }
}
