/*
 * Registers a document numbering series, allowing at most one series per ObjType among the stored
 * ones. Add validates the entry, rejects a duplicate type with a ContractOneException and then
 * calls AddNext. Only after that does it create the record, so the stored entry already carries
 * whatever AddNext changed on it.
 */
using ContractOne.Domain;
using ContractOne.Domain.Company;
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Security.Settings.DocumentNumbers;
using ContractOne.Domain.Services.Settings;
using MessageSystem = ContractOne.Domain.MessageSystem;
using MessageService = ContractOne.Domain.MessageService;

namespace ContractOne.Business.Settings
{
    public class DocumentNumberService : IDocumentNumberService
    {
        private readonly ICompanySourceRepository _companyRepository;
        private readonly ISettingRepository _settingRepository;
        private IDocumentNumberRepository _documentNumberRepository;
        public DocumentNumberService(ISettingRepository settingRepository,
            ICompanySourceRepository companyRepository,
            IDocumentNumberRepository documentNumberRepository)
        {
            _settingRepository = settingRepository;
            _companyRepository = companyRepository;
            _documentNumberRepository = documentNumberRepository;
        }

        public void Add(DocumentNumber docNumber)
        {
            docNumber.Validate();

            if (DocumentNumberExists(docNumber))
            {
                throw new ContractOneException(MessageService.Message(MessageSystem.DocumentAlreadyExists));
            }

            docNumber.AddNext();

            _documentNumberRepository.Create(docNumber);
        }

        private bool DocumentNumberExists(DocumentNumber docNumber)
        {
            // Loads every stored numbering entry and compares only ObjType. Two entries with the
            // same type but different other fields still count as duplicates.
            return _documentNumberRepository.All().Exists(x => x.ObjType == docNumber.ObjType);
        }
    }
}
