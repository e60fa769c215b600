/*
 * Carries integration history records out of the repository query without the entity's Type and
 * DocRef columns, and with IntegrationSource typed as IntegrationSourceEnum instead of a raw int.
 */
using ContractOne.Domain.Importations.DocumentImports;
using System;

namespace ContractOne.Domain.Importations.ImportationSbo
{
    public class IntegrationDataHistDto
    {
        public int Id { get; set; }
        public DateTime DateAdd { get; set; }
        public decimal DocTotal { get; set; }
        public string Reason { get; set; }
        public string Comment { get; set; }
        public IntegrationSourceEnum IntegrationSource { get; set; }
        public string DocRefWebHook { get; set; }
    }
}
