/*
 * Lists every disagreement contract type by handing the call straight to the base repository's
 * GetAll, with no filter.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts.Disagreements;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Collections.Generic;

namespace ContractOne.Infra.Contracts.Disagreements
{
	public class DisagreementContractTypeRepository : BaseRepository<DisagreementContractType>, IDisagreementContractTypeRepository
	{
		public DisagreementContractTypeRepository( IConnectionControl connectionControl ) : base( connectionControl )
		{
		}

		public IEnumerable<DisagreementContractType> GetAll()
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
