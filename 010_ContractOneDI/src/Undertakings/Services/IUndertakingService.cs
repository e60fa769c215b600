/*
 * Declares the undertaking service. Lookups go by key, code or company, with business places
 * listed for an undertaking. TableQuery and QueryQuantity builders are tied to contracts and
 * products, and a contract-link test takes an undertaking id and a business place id. Changes
 * cover history entries, blocking or unblocking, a check before removing a business place, and
 * add, update and delete.
 */
using ContractOne.DI.Helpers.QueryHelpers;
using ContractOne.DI.Historics;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Undertakings.Services
{
    public interface IUndertakingService
    {
        List<Undertaking> GetAll();
        Undertaking GetByKey(int id);
        Undertaking GetByCode(string code);
        List<UndertakingBusinessPlace> GetUndBusinessPlaceListByUndertakingId(int undertakingId);
        List<Undertaking> GetProductsLinked(int companyId);
        TableQuery GetTableQryUndertakingByContractUndertakings(int contractId);
        QueryQuantity GetQueryQtdByProductAndContractProduct(Undertaking undertaking);
        QueryQuantity GetQueryQtdFromContractByUndertaking(int undertakingId);
        bool IsContractLinked(int undertakingId, int bplId);

        UndertakingHist CreateHist(Undertaking undertaking, HistSourceEnum source, string historic);
        void ValidIfRemoveUndertakingBusinessPlace(UndertakingBusinessPlace undBusPlace);
        void BlockOrUnlockUndertaking(Undertaking undertaking);
        /// <summary>
        /// useTransaction defaults to true, and only Add takes it here, while Update has no such
        /// parameter.
        /// </summary>
        void Add(Undertaking undertaking, bool useTransaction = true);
        void AddHist(Undertaking undertaking, string historic);

        void Update(Undertaking undertaking);

        void Delete(Undertaking undertaking);
    }
}
