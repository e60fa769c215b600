/*
 * Declares the product expression service. It lists the expressions for a
 * ProductExpressionSourceEnum and gets the ExpressionLine list for billing calculation from a
 * source and an expression. It looks expressions up by company id, with or without an item code,
 * plus an id. It saves a list, or adds, updates and removes a single expression.
 */
using ContractOne.DI.Settings.DocumentExpressions;
using System.Collections.Generic;

namespace ContractOne.DI.Undertakings.Products.ProductExpressions.Services
{
    public interface IProductExpressionService
    {
        List<ProductExpression> GetProductExpressions(ProductExpressionSourceEnum place);
        List<ExpressionLine> GetExpressionToBillCalcBySource(ProductExpressionSourceEnum place, ProductExpression productExpression);
        ProductExpression GetProdExpressionByItemCode(int companyId, string itemCode, int id);
        ProductExpression GetProdExpressionByCompanyId(int companyId, int id);
        void Save(IList<ProductExpression> prodExpressions);
        void Add(ProductExpression productExpression);
        void Update(ProductExpression productExpression);
        void Remove(ProductExpression productExpression);
    }
}
