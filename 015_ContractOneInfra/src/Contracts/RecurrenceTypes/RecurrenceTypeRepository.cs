/*
 * Reads recurrence types, either the whole list through the base GetAll or the single record whose
 * ID equals the given id. The mapping override adds nothing.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts.RecurrenceTypes;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Collections.Generic;

namespace ContractOne.Infra.Contracts.RecurrenceTypes
{
	public class RecurrenceTypeRepository : BaseRepository<RecurrenceType>, IRecurrenceTypeRepository
	{
		public RecurrenceTypeRepository( IConnectionControl connectionControl ) : base( connectionControl )
		{
		}

		public IEnumerable<RecurrenceType> GetAll()
		{
			return base.GetAll();
		}

		/// <summary>
		/// Filters on ID, which is spelled in capitals on this entity.
		/// </summary>
		public RecurrenceType GetById( int id )
		{
			return GetRecordBy( x => x.ID == id );
		}

		protected override void DefineMappingScheme( FluentMappingBuilder fluentMappingBuilder )
		{
		}
	}
}
