/*
 * Reads revenue types through a repository and decides whether one may be removed. ValidRemove
 * asks three injected services whether sale reports, contract line ranges or additive line ranges
 * use the type. It then compares the type with the default revenue type in the general settings,
 * throwing at the first use found.
 */
using ContractOne.DI.Contracts.Additivies.AdditiveLineSaleRepRanges;
using ContractOne.DI.Contracts.ContractLineSaleRepRanges;
using ContractOne.DI.Settings;
using ContractOne.DI.Undertakings.Products.ProductSaleReports.Repositories;
using System;

namespace ContractOne.DI.Undertakings.Products.ProductSaleReports.Services
{
    /// <summary>
    /// All four dependencies come in through the constructor and are stored unchanged.
    /// </summary>
    public class ProductRevenueTypeService : IProductRevenueTypeService
    {
        private IProductRevenueTypeRepository _productRevenueTypeRepository;
        private IProductSaleReportService _saleReportServ;
        private IContractLineSaleRepRangeService _cntLineSaleRepRangeServ;
        private IAdditiveLineSaleRepRangeService _additiveLineSaleRepRangeServ;

        public ProductRevenueTypeService(IProductRevenueTypeRepository productRevenueTypeRepository, IProductSaleReportService saleReportServ,
            IContractLineSaleRepRangeService cntLineSaleRepRangeServ, IAdditiveLineSaleRepRangeService additiveLineSaleRepRangeServ)
        {
            _productRevenueTypeRepository = productRevenueTypeRepository;
            _saleReportServ = saleReportServ;
            _cntLineSaleRepRangeServ = cntLineSaleRepRangeServ;
            _additiveLineSaleRepRangeServ = additiveLineSaleRepRangeServ;
        }

        /// <summary>
        /// Delegates straight to the repository, with no checks here.
        /// </summary>
        public ProductRevenueType Get(int id)
        {
            return _productRevenueTypeRepository.Get(id);
        }
        /// <summary>
        /// Returns normally only when no check finds the type in use. Otherwise it throws at the
        /// first one, in order: sale reports, contract line ranges, additive line ranges, default
        /// setting.
        /// </summary>
        public void ValidRemove(int revenueTypeId)
        {
            // The setting is read before any check, so it is loaded even when an earlier check
            // throws.
            Setting setting = Setting.GetSetting();

            if (_saleReportServ.ExistSaleReportByRevenueType(revenueTypeId))
                throw new Exception("O registro selecionado está sendo utilizado no cadastro informativos de venda.");

            if (_cntLineSaleRepRangeServ.ExistSaleRepRangeByRevenueType(revenueTypeId))
                throw new Exception("O registro selecionado está sendo utilizado em uma definição de intervalo de valores e percentuais.");

            if (_additiveLineSaleRepRangeServ.ExistSaleRepRangeByRevenueType(revenueTypeId))
                throw new Exception("O registro selecionado está sendo utilizado em uma definição de intervalo de valores e percentuais do aditivo.");

            // Integer comparison: if RevenueTypeDefault is 7, removing type 7 throws even when no
            // other record uses it.
            if (revenueTypeId.Equals(setting.RevenueTypeDefault))
                throw new Exception("O registro selecionado está sendo utilizado como tipo de receita padrão nas configurações gerais.");
        }
    }
}
