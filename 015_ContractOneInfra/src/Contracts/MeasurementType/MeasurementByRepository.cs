/*
 * Reads measurement-by entries, either the whole list through the base GetAll or the single record
 * whose ID matches the given id. No fluent mapping is added.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts.MeasurementType;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Collections.Generic;

namespace ContractOne.Infra.Contracts.MeasurementType
{
	public class MeasurementByRepository : BaseRepository<MeasurementBy>, IMeasurementByRepository
	{
		public MeasurementByRepository( IConnectionControl connectionControl ) : base( connectionControl )
		{
		}

		public IEnumerable<MeasurementBy> GetAll()
		{
			return base.GetAll();
		}

		/// <summary>
		/// Filters on ID, which is spelled in capitals on this entity, unlike the Id used by some
		/// other repositories.
		/// </summary>
		public MeasurementBy GetById( int id )
		{
			return GetRecordBy( x => x.ID == id );
		}

		protected override void DefineMappingScheme( FluentMappingBuilder fluentMappingBuilder )
		{
		}
	}
}
