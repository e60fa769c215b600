/*
 * Holds a unit group header together with its definition lines and checks the header's required
 * fields.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.MeasurementUnits
{
    public class MeasurementUnitGroup
    {
        public int UgpEntry { get; set; }
        public string UgpName { get; set; }
        public int LineNum { get; set; }
        public string UgpCode { get; set; }
        public int UdfFactor { get; set; }
        public int BaseUoM { get; set; }
        public string DataSource { get; set; }
        /// <summary>
        /// Initialised to an empty list, so Lines is non-null on a new group.
        /// </summary>
        public List<UomDefinitionGroup> Lines { get; set; } = new List<UomDefinitionGroup>();

        public void Validate()
        {
            // Lines are checked only as a collection. Each UomDefinitionGroup's own Validate is
            // not called here.
            Validation.AssertIsNotNullOrEmpty(UgpCode, MessageSystem.GroupCodeIsNotNull);
            Validation.AssertIsNotNullOrEmpty(UgpName, MessageSystem.GroupNameIsNotNull );
            Validation.AssertIfLinesIsNotEmpty(Lines, MessageSystem.LinesGroupIsNotNull);
        }
    }
}
