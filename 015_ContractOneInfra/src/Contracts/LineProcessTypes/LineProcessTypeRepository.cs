/*
 * Returns every line process type through the base repository's GetAll without filtering. The
 * mapping override adds nothing for this entity.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts.LineProcessTypes;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Collections.Generic;

namespace ContractOne.Infra.Contracts.LineProcessTypes
{
	public class LineProcessTypeRepository : BaseRepository<LineProcessType>, ILineProcessTypeRepository
	{
		public LineProcessTypeRepository( IConnectionControl connectionControl ) : base( connectionControl )
		{
		}

		public IEnumerable<LineProcessType> GetAll()
		{
			return base.GetAll();
		}

		protected override void DefineMappingScheme( FluentMappingBuilder fluentMappingBuilder )
		{
		}
	}
}
