/*
 * Returns the document numbering series for an object type from the repository and appends one
 * extra entry whose SeriesName is the message text for MessageSystem.Manual.
 */
using System.Collections.Generic;
using ContractOne.Domain;
using ContractOne.Domain.DocumentsNumberings;
using ContractOne.Domain.Services.DocumentsNumberings;

namespace ContractOne.Business.DocumentsNumberings
{
    public class DocumentsNumberingService : IDocumentsNumberingService
    {
        private IDocumentsNumberingRepository _documentsNumberingRepository;

		public DocumentsNumberingService(IDocumentsNumberingRepository documentsNumberingRepository)
		{
			_documentsNumberingRepository = documentsNumberingRepository;
		}

		public List<DocumentsNumbering> GetAll(string objType)
		{
			var lstReturn = _documentsNumberingRepository.GetAll(objType);

			// The extra entry is added to the list the repository returned, so it always comes
			// last, and its other properties keep their defaults.
			lstReturn.Add(new DocumentsNumbering() { SeriesName = MessageService.Message(MessageSystem.Manual) });

			return lstReturn;
		}
	}
}
