/*
 * Reads object type documents, either all of them or those whose ID matches a given value. No
 * fluent mapping is added for the entity.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts.ObjectTypeDocuments;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Contracts.ObjectTypeDocuments
{
	public class ObjectTypeDocumentRepository : BaseRepository<ObjectTypeDocument>, IObjectTypeDocumentRepository
	{
		public ObjectTypeDocumentRepository( IConnectionControl connectionControl ) : base( connectionControl )
		{
		}

		public List<ObjectTypeDocument> GetAllObjectTypeDocuments()
		{
			return GetAll();
		}

		/// <summary>
		/// Returns a list, not one record: every row whose ID equals id, built inside Get from the
		/// table returned by GetTable. The list is empty when no row matches.
		/// </summary>
		public List<ObjectTypeDocument> GetObjectTypeDocumentById( int id )
		{
			return Get( db => GetTable<ObjectTypeDocument>( db ).Where( objectTypeDocument => objectTypeDocument.ID == id ).ToList() );
		}

		protected override void DefineMappingScheme( FluentMappingBuilder fluentMappingBuilder )
		{
		}
	}
}
