/*
 * Holds one applied version number with its description and the date it was applied.
 */
using System;

namespace ContractOne.DI.Migration.SBO
{
    public class VersionRow
    {
        public long Version { get; set; }
        public string Description { get; set; }
        public DateTime DateApplyOn { get; set; }
    }
}
