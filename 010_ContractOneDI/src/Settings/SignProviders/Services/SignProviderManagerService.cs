/*
 * Sends an archive to a sign provider after checking the business partner contacts who must sign
 * it. SendToSignature loads the contacts tied to the document and rejects the request through
 * ValidContacts if any contact lacks a first name, last name or e-mail. When the provider is
 * InventSign, it adds the document's sign users from IUserSboService as approver signers. It
 * returns the map produced by the integration repository's SendDocument.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Settings.SignProviders.Repositories;
using System.Linq;
using ContractOne.DI.Sbo.Repositories;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Archives;
using System.Collections.Generic;
using ContractOne.DI.Sbo.UsersSbo;
using ContractOne.DI.Contracts;

namespace ContractOne.DI.Settings.SignProviders.Services
{
    public class SignProviderManagerService : ISignProviderManagerService
    {
        private ISignProviderIntegrationRepository _signProviderIntegrationRepository;
        private IBusinessPartnerContactRepository _partnerContactRepository;
        private IUserSboService _userSboService;

        public SignProviderManagerService(ISignProviderIntegrationRepository signProviderIntegrationRepository, IBusinessPartnerContactRepository partnerContactRepository, IUserSboService userSboService)
        {
            _signProviderIntegrationRepository = signProviderIntegrationRepository;
            _partnerContactRepository = partnerContactRepository;
            _userSboService = userSboService;
        }

        public SignProviderMap SendToSignature(string companyDb, string cardCode, SignProvider signProvider, Archive archive, int docId, ContractDocumentAttach contractDocumentAttach = null)
        {
            var contacts = _partnerContactRepository.GetPartnerContactsByDocumentAttach(companyDb, cardCode, docId);

            // Validation runs before the InventSign users are appended. Those users carry only
            // name, e-mail, user code and type, so they are never checked for first or last name.
            ValidContacts(contacts);

            // Providers of any other type are sent the partner contacts alone.
            if(signProvider.ProviderTypeEnum == SignProviderTypeEnum.InventSign)
            {
                var userSbosList = _userSboService.GetSignUsers(docId);
                contacts.AddRange(FillSignProviderSignerByUserSbo(userSbosList));
            }

            return _signProviderIntegrationRepository.SendDocument(signProvider, contacts, archive, docId, contractDocumentAttach);
        }

        /// <summary>
        /// Maps each user to a signer with UserType Approver. It copies USER_CODE, U_NAME into Name
        /// and the e-mail; CntctCode and CardCode stay unset.
        /// </summary>
        private List<SignProviderSigner> FillSignProviderSignerByUserSbo(List<UserSbo> userSbosList)
        {
            return userSbosList.Select((UserSbo signer) => new SignProviderSigner()
            {
                USER_CODE = signer.USER_CODE,
                Name = signer.U_NAME,
                E_MailL = signer.E_Mail,
                UserType = (int)Settings.EmailManagers.EmailManagerSendUserTypeEnum.Approver
            }).ToList();
        }

        /// <summary>
        /// Collects all three kinds of gaps before throwing, so one exception message lists every
        /// problem. A contact missing several fields is listed by Name under each heading; for
        /// example, one with no last name and no e-mail appears twice. An empty list passes.
        /// </summary>
        public void ValidContacts(List<SignProviderSigner> contacts)
        {
            var missingFirstNameUsers = contacts.Where(c => string.IsNullOrEmpty(c.FirstName)).ToList();
            var missingLastNameUsers = contacts.Where(c => string.IsNullOrEmpty(c.LastName)).ToList();
            var missingEmailContacs = contacts.Where(c => string.IsNullOrEmpty(c.E_MailL)).ToList();

            var stringBuilder = new System.Text.StringBuilder();
            if (missingFirstNameUsers.Any())
            {
                stringBuilder.AppendLine("Deve ser informado primeiro nome para pessoas de contato:".i18n());
                foreach (var contact in missingFirstNameUsers)
                    stringBuilder.AppendLine($"{contact.Name}");
            }

            if (missingLastNameUsers.Any())
            {
                stringBuilder.AppendLine("Deve ser informado sobrenome para pessoas de contato:".i18n());
                foreach (var contact in missingLastNameUsers)
                    stringBuilder.AppendLine($"{contact.Name}");
            }

            if (missingEmailContacs.Any())
            {
                stringBuilder.AppendLine("As seguintes pessoas de contato não possuem e-mail:".i18n());
                foreach (var contact in missingEmailContacs)
                    stringBuilder.AppendLine($"{contact.Name}");
            }

            if (missingFirstNameUsers.Any() || missingLastNameUsers.Any() || missingEmailContacs.Any())
                throw new System.Exception(stringBuilder.ToString());
        }
    }
}
