/*
 * Lists every readjustment value type by passing straight through to the base repository's GetAll,
 * unfiltered. No fluent mapping is added.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts.Readjustments;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Collections.Generic;

namespace ContractOne.Infra.Contracts.Readjustments
{
	public class ReadjustmentValueTypeRepository : BaseRepository<ReadjustmentValueType>, IReadjustmentValueTypeRepository
	{
		public ReadjustmentValueTypeRepository( IConnectionControl connectionControl ) : base( connectionControl )
		{
		}

		public IEnumerable<ReadjustmentValueType> GetAll()
		{
			return base.GetAll();
		}

		/// <summary>
		/// Leaves the mapping builder untouched for this entity.
		/// </summary>
		protected override void DefineMappingScheme( FluentMappingBuilder fluentMappingBuilder )
		{
		}
	}
}
