/*
 * Reads and writes sign providers through the DBContractOne factory. It also answers whether
 * attachments, drafts or requests reference a given id. Writes are passed straight to the entity's
 * own Add, Update and Remove.
 */
using System.Collections.Generic;
using System.Linq;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Drafts;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings.SignProviders;
using ContractOne.DI.Settings.SignProviders.Repositories;

namespace ContractOne.Infra.Settings.SignProviders;

public class SignProviderRepository : ISignProviderRepository
{
    public List<SignProvider> GetAll() => DBContractOne.GetAll<SignProvider>();

    public SignProvider Get(int signProviderId) => DBContractOne.GetByKey<SignProvider>(signProviderId, "provedor de assinatura");

    /// <summary>
    /// Loads every attachment whose SignProviderId matches, then reports whether at least one came
    /// back.
    /// </summary>
    public bool ExistAttachLinked(int signProviderId)
    {
        return DBContractOne
            .GetAll<ContractDocumentAttach>(new KeyValuePair<string, object>(ContractDocumentAttach.FieldsName.SignProviderId, signProviderId))
            .Any()
        ;
    }

    /// <summary>
    /// Same check as ExistAttachLinked, made against draft documents.
    /// </summary>
    public bool ExistDraftLinked(int signProviderId)
    {
        return DBContractOne
            .GetAll<DraftDocument>(new KeyValuePair<string, object>(DraftDocument.FieldsName.SignProviderId, signProviderId))
            .Any()
        ;
    }

    /// <summary>
    /// Takes a request id, not a provider id. It returns the bool from GetByKey after setting that
    /// key on a new request entity.
    /// </summary>
    public bool ExistRequestLinked(int requestId)
    {
        SignProviderRequest request = DBContractOne.CreateObject<SignProviderRequest>();
        request.Id = requestId;
        return request.GetByKey();
    }

    /// <summary>
    /// Saving is left to the entity itself, and this method adds nothing to it.
    /// </summary>
    public void Add(SignProvider signProvider)
    {
        signProvider.Add();
    }

    public void Update(SignProvider signProvider)
    {
        signProvider.Update();
    }

    public void Remove(SignProvider signProvider)
    {
        signProvider.Remove();
    }
}
