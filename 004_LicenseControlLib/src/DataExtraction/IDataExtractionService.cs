/*
 * Contract for a source that returns fiscal identifiers as a list of strings.
 */
using System.Collections.Generic;

namespace LicenseControlLib.DataExtraction
{
    public interface IDataExtractionService
    {
        List<string> GetFiscalIds();
    }
}
