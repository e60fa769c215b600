using System;
using Obberel.DI;
using ContractOne.Common.Verifications;
using ContractOne.DI.Settings.SignProviders.Repositories;

namespace ContractOne.DI.Settings.SignProviders.Services
{
    /// <summary>
    /// Classe responsável por manipular os provedores de assinatura digital. CT_SignProvider
    /// </summary>
    public class SignProviderService : ISignProviderService
    {
        private ISignProviderRepository _repository;

        public SignProviderService(ISignProviderRepository repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// Verifica se existe solicitação vinculada ao provedor de assinatura
        /// </summary>
        /// <param name="signProvider">Provedor de assinatura</param>
        public bool ExistRequestLinked(SignProvider signProvider)
        {
            // A RequestId of zero means no request is linked, and the repository is not queried.
            int requestId = signProvider.RequestId;
            return !Decimal.Zero.Equals(requestId) && _repository.ExistRequestLinked(requestId);
        }
        
        /// <summary>
        /// Salva registro tabela CT_SignProvider
        /// </summary>
        /// <param name="signProvider">Provedor de assinatura digital</param>
        public void Save(SignProvider signProvider)
        {
            if (signProvider == null)
                return;
            
            // All three run in order; each acts only for its matching state, so one Save handles
            // add, modify or remove.
            Add(signProvider);
            Update(signProvider);
            Remove(signProvider);
        }

        /// <summary>
        /// Adiciona registro tabela CT_SignProvider
        /// </summary>
        /// <param name="signProvider">Parâmetros gerais do provedor.</param>
        public void Add(SignProvider signProvider)
        {
            if (!Verify.IsEqualStateRecord(signProvider, eState.New))
                return;

            // PlugSign providers use their own validation rules instead of the general Validate.
            if(signProvider.IsProviderTypePlugSign())
                signProvider.ValidatePlugSing();
            else
                signProvider.Validate();
            
            _repository.Add(signProvider);
            signProvider.StateRecord = eState.Consulted;
        }

        /// <summary>
        /// Atualiza registro tabela CT_SignProvider
        /// </summary>
        /// <param name="signProvider">Parâmetros gerais do provedor.</param>
        public void Update(SignProvider signProvider)
        {
            if (!Verify.IsEqualStateRecord(signProvider, eState.Modify))
                return;
            
            if(signProvider.IsProviderTypePlugSign())
                signProvider.ValidatePlugSing();
            else
                signProvider.Validate();
            
            _repository.Update(signProvider);
            signProvider.StateRecord = eState.Consulted;
        }

        /// <summary>
        /// Remove registro tabela CT_SignProvider
        /// </summary>
        /// <param name="signProvider">Parâmetros gerais do provedor.</param>
        public void Remove(SignProvider signProvider)
        {
            // Removal is refused while any contract attachment or draft still refers to this
            // provider.
            if (!Verify.IsEqualStateRecord(signProvider, eState.Removed))
                return;

            int id = signProvider.Id;
            
            if(_repository.ExistAttachLinked(id))
                throw new Exception("Não é possível remover provedor. Existe anexo do contrato vinculado.");

            if(_repository.ExistDraftLinked(id))
                throw new Exception("Não é possível remover provedor. Existe minuta vinculada.");
            
            _repository.Remove(signProvider);
        }

        /// <summary>
        /// Retorna registro tabela CT_SignProvider
        /// </summary>
        /// <param name="signProviderId">Id do provedor de assinatura</param>
        /// <returns> Registro tabela CT_SignProvider </returns>
        public SignProvider Get(int signProviderId)
        {
            return _repository.Get(signProviderId);
        }
    }
}
