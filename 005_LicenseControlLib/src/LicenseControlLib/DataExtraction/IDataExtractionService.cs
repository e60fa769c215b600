/*
 * Contract for a service that returns a list of fiscal id strings.
 */
using System.Collections.Generic;

namespace LicenseControlLib.DataExtraction
{
    public interface IDataExtractionService
    {
        List<string> GetFiscalIds();
    }
}
