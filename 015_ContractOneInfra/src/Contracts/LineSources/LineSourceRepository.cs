/*
 * Reads line sources, either the full list through the base GetAll or a single record whose ID
 * equals the given id. No fluent mapping is added here.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts.LineSources;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Collections.Generic;

namespace ContractOne.Infra.Contracts.LineSources
{
	public class LineSourceRepository : BaseRepository<LineSource>, ILineSourceRepository
	{
		public LineSourceRepository( IConnectionControl connectionControl ) : base( connectionControl )
		{
		}

		public IEnumerable<LineSource> GetAll()
		{
			return base.GetAll();
		}

		/// <summary>
		/// Looks the record up by the ID property, which is spelled in capitals on this entity.
		/// </summary>
		public LineSource GetById( int id )
		{
			return GetRecordBy( x => x.ID == id );
		}

		protected override void DefineMappingScheme( FluentMappingBuilder fluentMappingBuilder )
		{
		}
	}
}
