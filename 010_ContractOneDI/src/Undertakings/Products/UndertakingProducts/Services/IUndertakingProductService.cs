/*
 * Declares the undertaking product service. Lookups go by undertaking, code, parent code, unit
 * area, type or activity group, and level titles come as lists or as object-keyed dictionaries. It
 * checks links to contracts and creates and adds history entries. It blocks or unblocks products,
 * adds a default product for an undertaking, and adds, updates or deletes products.
 */
using ContractOne.DI.Helpers.QueryHelpers;
using ContractOne.DI.Historics;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Undertakings.Products.UndertakingProducts.Services
{
    public interface IUndertakingProductService
    {
        List<UndertakingProduct> GetAll();
        List<UndertakingProduct> GetByUndertaking(int id);
        TableQuery GetTableQueryByUndertaking(int undertakingId);
        List<UndertakingProduct> GetProductsLinked(int companyId, int undertakingId);
        bool IsProductLinkedAtContract(int productId);
        UndertakingProduct GetByUndertakingIdAndCode(int undertakingId, string code);
        List<UndertakingProduct> GetByParentCode(string code);
        List<UndertakingProduct> GetLevelTitles(int undertakingId);
        Dictionary<object, string> GetLevelTitlesDictionary(int undertakingId);
        Dictionary<object, string> GetStatusDic();
        List<UndertakingProduct> GetProductByUnitAreaId(int unitAreaId);
        List<UndertakingProduct> GetProductByProdUnitType(int prodTypeId);
        List<UndertakingProduct> GetProductByProdUnitActivityGroup(int prodActivityGroupId);
        List<UndertakingProductPropertyQuantity> GetPropertyQtdUnitByPropertyId(int propertyId);

        UndertakingProductHist CreateHist(UndertakingProduct product, HistSourceEnum source, string historic);
        void BlockOrUnlockProduct(UndertakingProduct product);
        void AddDefaultProduct(Undertaking undertaking);
        /// <summary>
        /// useTransaction defaults to true on both Add and Update, so callers that omit it pass
        /// true.
        /// </summary>
        void Add(UndertakingProduct productUnit, bool useTransaction = true);
        void AddHist(UndertakingProduct product, string historic);
        void Update(UndertakingProduct productUnit, bool useTransaction = true);

        void Delete(UndertakingProduct productUnit);
        /// <summary>
        /// SetAvailable and SetUnavailable take an undertaking id and a sequence of product ids, so
        /// many products change in one call.
        /// </summary>
        void SetAvailable(int undertakingId, IEnumerable<int> productsId);
        void SetUnavailable(int undertakingId, IEnumerable<int> productsId);

        void ValidIfLinkedAtContract(int productId, string productCode);
    }
}
