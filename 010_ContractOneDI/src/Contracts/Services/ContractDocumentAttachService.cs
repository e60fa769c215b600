/*
 * Sends a contract document attachment for digital signature and records the result.
 * SendToSignature loads the attachment and checks it with ValidDocAttachToSent. It then loads the
 * stored file and the sign provider linked to the attachment and passes them to the sign-provider
 * manager. After that call returns, the attachment is marked sent with the server date. An
 * integrator row is added holding the provider's envelope id and document key.
 */
using System;
using Obberel.DI;
using ContractOne.DI.Contracts.Repositories;
using ContractOne.DI.Settings.SignProviders.Repositories;
using ContractOne.DI.Archives.Repositories;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Sbo.ServiceLayer.B1Slayer;
using ContractOne.DI.Settings.SignProviders.Services;
using B1SLayer;

namespace ContractOne.DI.Contracts.Services
{
    public class ContractDocumentAttachService : IContractDocumentAttachService
    {
        private IContractDocumentAttachRepository _attachRepository;
        private ISignProviderRepository _signProviderRepository;
        private IArchiveRepository _archiveRepository;
        private IDataBaseHelperRepository _dataBaseHelperRepository;
        private IContractDocumentAttachIntegratorService _attachIntegratorService;
        private ISignProviderManagerService _signProviderManagerService;

        public ContractDocumentAttachService(IContractDocumentAttachRepository attachRepository,
                                ISignProviderRepository signProviderRepository,
                                IArchiveRepository archiveRepository,
                                IDataBaseHelperRepository dataBaseHelperRepository,
                                IContractDocumentAttachIntegratorService attachIntegratorService,
                                ISignProviderManagerService signProviderManagerService)
        {
            _attachRepository = attachRepository;
            _signProviderRepository = signProviderRepository;
            _archiveRepository = archiveRepository;
            _dataBaseHelperRepository = dataBaseHelperRepository;
            _attachIntegratorService = attachIntegratorService;
            _signProviderManagerService = signProviderManagerService;
        }

        public void SendToSignature(string companyDb, string cardCode, int documentAttachId)
        {
            // A missing attachment comes back as null here; the null check is done inside
            // ValidDocAttachToSent.
            var docAttach = _attachRepository.Get(documentAttachId);

            //regras
            ValidDocAttachToSent(docAttach);

            // Buscar arquivo binário atrelado ao anexo
            var archive = _archiveRepository.Get(docAttach.ArchiveId);
            if (archive == null)
                throw new Exception("Arquivo vinculado ao anexo não encontrado");

            //Provedor vinculado ao anexo do documento
            var signProvider = _signProviderRepository.Get(docAttach.SignProviderId);
            if (signProvider == null)
                throw new Exception("Provedor de assinatura vinculado ao anexo não encontrado");

            // The date comes from the database server, and the same value is used for the release
            // date and the integrator date.
            var currentDate = _dataBaseHelperRepository.GetServerDate();

            // Enviar para o provedor de assinatura e recebe o id do envelope criado
            var signProviderMap = _signProviderManagerService.SendToSignature(companyDb, cardCode, signProvider, archive, documentAttachId, docAttach);

            #region Atualizar Documento

            // Runs only after the provider call has returned, so if that call throws, the
            // attachment status and integrator rows stay unchanged.
            SetDocAttachSent(docAttach, currentDate);

            #endregion

            #region Criar integração com o documento

            // The envelope id and document key come from the map returned by the sign-provider
            // manager.
            _attachIntegratorService.Add(CreateDocAttachIntegrator(signProviderMap.EnvelopeId, documentAttachId, currentDate, signProviderMap.document));

            #endregion
        }

        public void SetDocAttachSent(ContractDocumentAttach docAttach, DateTime currentDate)
        {
            // The record is marked modified before Update so the repository writes it; afterwards
            // its state is reset to None so a later save does not write it again.
            docAttach.SetModifyState();
            docAttach.SetStatusSent();
            docAttach.ReleaseDate = currentDate;

            _attachRepository.Update(docAttach);
            docAttach.StateRecord = eState.None;
        }

        /// <summary>
        /// Criar integração do anexo com o provedor de assinatura
        /// </summary>
        /// <param name="envelopId">Id da integração do documento ao provedor de assinatura</param>
        /// <param name="docAttachId">Id do anexo do documento</param>
        /// <param name="currentDate">Data</param>
        /// <param name="documentkey">Chave do documento no provedor de assinatura</param>
        public ContractDocumentAttachIntegrator CreateDocAttachIntegrator(string envelopId, int docAttachId, DateTime currentDate, string documentkey = "")
        {
            // The integrator is only created and filled here, not saved; SendToSignature saves it
            // through the integrator service. documentkey is empty when the caller omits it.
            var docAttachInt = Factory.DBContractOne.CreateObject<ContractDocumentAttachIntegrator>();
            docAttachInt.DocumentIntegrationId = envelopId;
            docAttachInt.ContractDocumentAttachId = docAttachId;
            docAttachInt.DateAdd = currentDate;
            docAttachInt.DocumentKey = documentkey;

            return docAttachInt;
        }

        public void ValidDocAttachToSent(ContractDocumentAttach attach)
        {
            if (attach == null)
                throw new Exception("Anexo não encontrado");

            // Both "pdf" and ".pdf" are accepted; the comparison is case sensitive, so "PDF" is
            // rejected.
            if(attach.ExtensionFile != "pdf" && attach.ExtensionFile != ".pdf")
                throw new Exception("É possível enviar para assinatura apenas arquivos com extensão [pdf]");

            if (!attach.IsSourceDraftDocument())
                throw new Exception("É possível enviar para assinatura apenas anexos com origem minuta");

            // Only attachments with status none or open pass; an attachment already marked by
            // SetStatusSent is refused here.
            if(!attach.IsStatusNone() && !attach.IsStatusOpen())
                throw new Exception("É possível enviar para assinatura apenas anexos com status em aberto");
        }
    }
}
