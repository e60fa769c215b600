/*
 * Options for license checks with these defaults: data extraction on, console-or-service mode and
 * fiscal-ID sending off, other flags false, and an empty fiscal-ID list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LicenseControlLib
{
    public class LicenseParameters
    {
        public bool AtConsoleOrService { get; set; } = false;
        public bool ValidateHour { get; set; }
        public bool CheckExpirationLocally { get; set; }

        public bool SendSearchedFiscalIds { get; set; } = false;

        public List<string> FiscalIds { get; set; } = new List<string>();

        public bool ExtractData { get; set; } = true;
    }
}
