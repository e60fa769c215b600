/*
 * Stores draft documents through the base repository and adds two queries for drafts of the
 * contract type, one of them optionally narrowed by a name fragment. Update writes the record and
 * then reads it back. The name query reuses the contract-type query before it filters in memory.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.DraftDocuments;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System;
using System.Collections.Generic;
using System.Linq;
using DraftDocumentTypeEnum = ContractOne.DI.Contracts.Drafts.DraftDocumentTypeEnum;

namespace ContractOne.Infra.Contracts.Drafts
{
	/// <summary>
	/// Reads, creates, updates and deletes draft documents through the base repository.
	/// </summary>
	public class DraftDocumentRepository : BaseRepository<DraftDocument>, IDraftDocumentRepository
	{
		public DraftDocumentRepository(IConnectionControl connectionControl) : base(connectionControl)
    {
		}

    public List<DraftDocument> GetAll()
		{
			return base.GetAll();
		}

		public DraftDocument GetById(int id)
		{
			return GetById( id, "" );
		}

		public int Create(DraftDocument draftDocument)
		{
			return Add(draftDocument, null);
		}

		/// <summary>
		/// Rereads the record by Id after writing, so the caller gets the row as stored rather than
		/// the object it passed in.
		/// </summary>
		public DraftDocument Update(DraftDocument draftDocument)
    {
			Update(draftDocument, null);

			return GetById(draftDocument.Id);
    }

		public void Delete(DraftDocument draftDocument)
    {
			Remove(null, draftDocument);
    }

		public List<DraftDocument> GetDraftDocumentOfContractType()
		{
			// Compares Type with the integer value of DraftDocumentTypeEnum.Contract, because the
			// column holds the type as an int.
			return Get( db => GetTable<DraftDocument>( db ).Where( draftDocument => draftDocument.Type == (int)DraftDocumentTypeEnum.Contract ).ToList() );
		}
		public List<DraftDocument> GetDraftDocumentOfContractTypeByName(string name)
		{
			return Get( db =>
			{
				List<DraftDocument> draftDocuments = GetDraftDocumentOfContractType();
				// A null name skips filtering and returns every contract-type draft.
				if ( name == null )
					return draftDocuments;
				// Filters in memory on the list loaded above, keeping drafts whose lowercased Name
				// contains name; for example, name "rent" keeps "Office Rent" because that
				// lowercases to "office rent".
				return draftDocuments.Where( draftDocument => draftDocument.Name.ToLower().Contains( name ) ).ToList();
			} );
		}

		protected override void DefineMappingScheme( FluentMappingBuilder fluentMappingBuilder )
		{
		}
	}
}
