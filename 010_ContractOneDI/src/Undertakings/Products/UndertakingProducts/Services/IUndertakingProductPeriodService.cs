/*
 * Declares period rules for undertaking products. It offers an edit check and fetches the last
 * stored period of a product while naming the current period id. A void check on later effective
 * dates and setting the end date on the last period come next. A period can also be created from
 * another one, saved under a product, and activated.
 */
namespace ContractOne.DI.Undertakings.Products.UndertakingProducts.Services
{
    public interface IUndertakingProductPeriodService
    {
        bool CanEditPeriod(UndertakingProductPeriod period);
        UndertakingProductPeriod GetLastPeriodInAtabase(int currentPeriodId, int productId);
        void ValidIfExistEffectiveDateGreater(UndertakingProductPeriod period);
        void SetEffectiveDateEndInLastPeriod(UndertakingProductPeriod period);
        UndertakingProductPeriod CreateProductPeriodBy(UndertakingProductPeriod period);
        void SaveProductPeriod(UndertakingProduct product, UndertakingProductPeriod period);
        void Active(UndertakingProductPeriod period);
    }
}
