/*
 * Manages the marketing document types that are allowed, adding existence and uniqueness checks
 * around a repository. Records store activity as an integer Active column, while callers work with
 * the boolean IsActive. Every read copies Active into IsActive and every write copies IsActive
 * into Active, both through the To extension. Lookups and the activate call throw an Exception
 * with the not-found message when the key has no stored record.
 */
using ContractOne.Domain;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Services.Settings;

namespace ContractOne.Business.Settings
{
    public class AllowedMarketingDocumentsService : IAllowedMarketingDocumentsService
    {
        private readonly IAllowedMarketingDocumentsRepository _allowedMarketingDocumentsRepository;
        public AllowedMarketingDocumentsService(IAllowedMarketingDocumentsRepository allowedMarketingDocumentsRepository)
        {
            _allowedMarketingDocumentsRepository = allowedMarketingDocumentsRepository;
        }

        /// <summary>
        /// Sets only the stored Active flag to 1. IsActive on the loaded object stays as it was
        /// read, so the entity handed to Update still carries its earlier boolean.
        /// </summary>
        public void Active(int id)
        {
            var allowedMarketingDocumentOnDataBase = _allowedMarketingDocumentsRepository.GetByKey(id);

            if (allowedMarketingDocumentOnDataBase is null)
            {
                throw new Exception(MessageService.Message(MessageSystem.DocumentNotFound));
            }

            allowedMarketingDocumentOnDataBase.Active = 1;

            _allowedMarketingDocumentsRepository.Update(allowedMarketingDocumentOnDataBase);
        }

        public void Add(AllowMarketingDocument document)
        {
            if (document == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.DocumentNotFound));
            }

            document.Validate();
            // Uniqueness is by ObjType across every stored record, all of which are loaded here.
            // Update does not repeat this check, so only Add enforces it.
            if (_allowedMarketingDocumentsRepository.GetAll().Exists(e => e.ObjType == document.ObjType))
            {
                throw new Exception(MessageService.Message(MessageSystem.DocumentAlreadyExists));
            }

            // Active is derived from IsActive because the repository persists Active. IsActive on
            // the incoming document decides the stored integer.
            document.Active = document.IsActive.To<int>();
            _allowedMarketingDocumentsRepository.Add(document);
        }

        public List<AllowMarketingDocument> GetAll()
        {
            List<AllowMarketingDocument> allowMarketingDocuments = _allowedMarketingDocumentsRepository.GetAll();

            // Fills the boolean IsActive on each loaded record in place, then returns that same
            // list.
            allowMarketingDocuments
                .ForEach(document =>
                        document.IsActive = document.Active.To<bool>());

            return allowMarketingDocuments;
        }

        public AllowMarketingDocument GetByKey(int id)
        {
            var allowedMarketingDocumentOnDataBase = _allowedMarketingDocumentsRepository.GetByKey(id);

            if (allowedMarketingDocumentOnDataBase == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.DocumentNotFound));
            }

            allowedMarketingDocumentOnDataBase.IsActive = allowedMarketingDocumentOnDataBase.Active.To<bool>();

            return allowedMarketingDocumentOnDataBase;
        }

        public void Remove(AllowMarketingDocument document)
        {
            _allowedMarketingDocumentsRepository.Remove(document);
        }

        public void Update(AllowMarketingDocument document)
        {
            document.Validate();
            document.Active = document.IsActive.To<int>();
            _allowedMarketingDocumentsRepository.Update(document);
        }

    }
}
