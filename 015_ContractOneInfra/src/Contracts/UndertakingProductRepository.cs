/*
 * Adds, removes, updates and reads undertaking products by passing each call to the matching base
 * repository method, and looks single records up by Id. No fluent mapping is added.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Collections.Generic;

namespace ContractOne.Infra.Contracts
{
	public class UndertakingProductRepository : BaseRepository<UndertakingProduct>, IUndertakingProductRepository
	{
		public UndertakingProductRepository(IConnectionControl connectionControl) : base( connectionControl )
		{
		}

		public void Add(UndertakingProduct undertakingProduct)
		{
			base.Add( undertakingProduct );
		}

		public void Remove(UndertakingProduct undertakingProduct)
		{
			// The base Remove takes a leading argument before the entity, and null is passed
			// there, as DraftDocumentRepository.Delete also does.
			base.Remove( null, undertakingProduct );
		}

		public void Update(UndertakingProduct undertakingProduct)
		{
			base.Update( undertakingProduct );
		}

		public List<UndertakingProduct> GetAll()
		{
			return base.GetAll();
		}

		/// <summary>
		/// Matches on Id, spelled in mixed case on this entity.
		/// </summary>
		public UndertakingProduct GetByKey(int id)
		{
			return GetRecordBy( x => x.Id == id );
		}

		protected override void DefineMappingScheme( FluentMappingBuilder fluentMappingBuilder )
		{
		}
	}
}
