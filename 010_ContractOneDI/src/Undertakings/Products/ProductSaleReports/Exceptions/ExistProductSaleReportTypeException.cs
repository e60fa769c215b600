/*
 * Raised with a fixed, localized message saying that the ProductSaleReportType field does not hold
 * a valid value. Only the parameterless constructor is provided.
 */
using ContractOne.Common.Localizations;
using System;

namespace ContractOne.DI.Undertakings.Products.ProductSaleReports.Exceptions
{
    public class ExistProductSaleReportTypeException : Exception
    {
        private static readonly string DefaultMessage = "O campo ProductSaleReportType(Informativo de venda padrão) não está com um valor válido.".i18n();

        public ExistProductSaleReportTypeException()
            : base(DefaultMessage)
        { }
    }
}
