/*
 * A single add operation for DocumentNumber records.
 */
using model = ContractOne.Domain.Security.Settings.DocumentNumbers;

namespace ContractOne.Domain.Services.Settings
{
    public interface IDocumentNumberService
    {
        void Add(model.DocumentNumber docNumber);
    }
}
