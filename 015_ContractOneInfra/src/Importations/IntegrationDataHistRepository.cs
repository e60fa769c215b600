using ContractOne.Domain;
using ContractOne.Domain.Importations.DocumentImports;
using ContractOne.Domain.Importations.ImportationSbo;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Importations
{
    /// <summary>
    /// Reads the integration history; the table is named by the entity's Table attribute.
    /// </summary>
    public class IntegrationDataHistRepository : BaseRepository<IntegrationDataHist>, IIntegrationDataHistRepository
    {
        public IntegrationDataHistRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        /// <summary>
        /// Both bounds are inclusive, so an end date at midnight leaves out the rest of that day.
        /// </summary>
        public List<IntegrationDataHistDto> GetIntegrationDataHistsByDateAdd(DateTime startDate, DateTime endDate)
        {
            return GetListBy(x => x.DateAdd >= startDate && x.DateAdd <= endDate)
                .Select(x => new IntegrationDataHistDto
                {
                    Id = x.Id,
                    DateAdd = x.DateAdd,
                    DocTotal = x.DocTotal,
                    Reason = x.Reason,
                    Comment = x.Comment,
                    IntegrationSource = (IntegrationSourceEnum)x.IntegrationSource,
                    DocRefWebHook = x.DocRefWebHook
                })
                .ToList();
        }

        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
