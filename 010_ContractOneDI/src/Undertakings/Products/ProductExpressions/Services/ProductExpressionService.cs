/*
 * Reads and saves ProductExpression records and builds the expression lines offered for billing
 * calculations. For the ProductCharge source, it builds one value line per product charge
 * (filtered by company in multi-branch setups) and then a line for the contract line unit price.
 * Save removes deleted records first and then adds or updates the rest by state. Add and Update
 * each run inside their own transaction: check for a duplicate by item code and company, save the
 * linked DocumentExpression, store its id on the record, then save the record. Only after the
 * transaction block ends are the states reset to Browse.
 */
using ContractOne.DI.Extentions;
using ContractOne.DI.Factory;
using ContractOne.DI.Contracts;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.DI.Undertakings.Products.ProductCharges;
using DocumentExpression = ContractOne.DI.Settings.DocumentExpressions.DocumentExpression;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.DocumentExpressions;
using ExpressionLine = ContractOne.DI.Settings.DocumentExpressions.ExpressionLine;

namespace ContractOne.DI.Undertakings.Products.ProductExpressions.Services
{
    public class ProductExpressionService : IProductExpressionService
    {
        /// <summary>
        /// Means "no id": a zero record id skips self-exclusion in the lookups, and a zero
        /// DocumentExpressionId means no linked document.
        /// </summary>
        const int ZERO = 0;
        #region IProductExpressionService Members
        /// <summary>
        /// Returns every expression whose SourceId equals the given source.
        /// </summary>
        public List<ProductExpression> GetProductExpressions(ProductExpressionSourceEnum source)
        {
            ProductExpression productExpression = DBContractOne.CreateObject<ProductExpression>();

            TableQuery where = new TableQuery(productExpression, false);
            where.Where.Add(new QueryParam(productExpression.Collumns[ProductExpression.FieldsName.SourceId], source));

            return productExpression.FillCollection<ProductExpression>(where);
        }

        /// <summary>
        /// Any source other than ProductCharge, including None, yields an empty list.
        /// </summary>
        public List<ExpressionLine> GetExpressionToBillCalcBySource(ProductExpressionSourceEnum place, ProductExpression productExpression)
        {
            switch (place)
            {
                case ProductExpressionSourceEnum.ProductCharge: return GetExpLinesToBillCalcValueCharge(productExpression);

                default: return new List<ExpressionLine>();
            }
        }

        private List<ExpressionLine> GetExpLinesToBillCalcValueCharge(ProductExpression productExpression)
        {
            List<ProductCharge> productCharges = GetProductChargesByCompanyId(productExpression);
            List<ExpressionLine> expressionLines = new List<ExpressionLine>();

            foreach (var productCharge in productCharges)
                expressionLines.Add(CreateExpressionLineByCharge(productCharge));

            // The unit price line is always appended last. With no charges, the list holds only
            // this line.
            expressionLines.Add(CreateExpressionLineByCntLinePriceUnit());

            return expressionLines;
        }

        /// <summary>
        /// Each charge becomes a value line pointing at that charge row's ChargeValue field. A
        /// charge described as X gives FieldDescription "[X]" and Description "Encargo - X".
        /// </summary>
        private ExpressionLine CreateExpressionLineByCharge(ProductCharge charge)
        {
            ExpressionLine expLine = new ExpressionLine();

            expLine.SourceEnum = DocumentExpressionLineSourceEnum.ProductCharge;
            expLine.TypeEnum = DocumentExpressionLineTypeEnum.Value;
            expLine.DocTableName = charge.TableName;
            expLine.DocId = charge.Id;
            expLine.FieldName = ProductCharge.FieldsName.ChargeValue;

            expLine.FieldDescription = "[" + charge.Description + "]";
            expLine.HasDocEntry = true;
            expLine.Description = "Encargo - " + charge.Description;

            return expLine;
        }

        /// <summary>
        /// This line is not tied to a single row: DocId is ZERO and HasDocEntry is false, so it
        /// refers to the PriceUnit field of contract lines generally.
        /// </summary>
        private ExpressionLine CreateExpressionLineByCntLinePriceUnit()
        {
            // The object is created only to read its TableName.
            ContractLine cntLine = DBContractOne.CreateObject<ContractLine>();
            ExpressionLine expLine = new ExpressionLine();

            expLine.SourceEnum = DocumentExpressionLineSourceEnum.ContractLine;
            expLine.TypeEnum = DocumentExpressionLineTypeEnum.Value;
            expLine.DocTableName = cntLine.TableName;
            expLine.DocId = ZERO;
            expLine.FieldName = ContractLineAbstract.FieldsName.PriceUnit;

            expLine.FieldDescription = "[" + ContractLineAbstract.FieldsDescription.PriceUnit + "]";
            expLine.HasDocEntry = false;
            expLine.Description = "Preço unitário do item cadastrado no contrato";

            return expLine;
        }

        /// <summary>
        /// Retorna uma lista de <see cref="ProductCharge" /> com base na empresa <see cref="CompanySource.BusinessPlaceId" />.
        /// </summary>
        private List<ProductCharge> GetProductChargesByCompanyId(ProductExpression productExpression)
        {
            int companyId = productExpression.CompanyId;
            bool isMultiBranch = Setting.IsMultiBranch();

            ProductCharge productCharge = DBContractOne.CreateObject<ProductCharge>();
            CompanySource companySource = DBContractOne.CreateObject<CompanySource>();

            TableQuery where = new TableQuery(productCharge, true, "T0");
            TableQuery companySourceQry = new TableQuery(companySource, false, "T1");

            // The join and the company filter apply only together. With companyId 0, or when
            // multi-branch is off, every charge is returned. With companyId 3 and multi-branch on,
            // only charges whose BPLId equals the BusinessPlaceId of CompanySource 3 are returned.
            bool usingCompanyThatIsMultiBranch = (!ZERO.Equals(companyId) && isMultiBranch);

            if (usingCompanyThatIsMultiBranch)
                where.Joins.Add(new Join(companySourceQry, new WhereCollection(
                    new QueryParam(productCharge.Collumns[ProductCharge.FieldsName.BPLId])
                    {
                        Value1Column = new QueryParam(companySource.Collumns[CompanySource.FieldsName.BusinessPlaceId])
                    })));

            if (usingCompanyThatIsMultiBranch)
                where.Where.Add(new QueryParam(companySource.Collumns[CompanySource.FieldsName.Id], companyId));

            return productCharge.FillCollection<ProductCharge>(where);
        }

        /// <summary>
        /// Finds another expression with the same item and company, or null. A non-zero id excludes
        /// that record, so an update does not collide with itself; a new record (id 0) is checked
        /// against all rows.
        /// </summary>
        public ProductExpression GetProdExpressionByItemCode(int companyId, string itemCode, int id)
        {
            ProductExpression prodExpression = DBContractOne.CreateObject<ProductExpression>();

            TableQuery where = new TableQuery(prodExpression, false);
            where.Where.Add(new QueryParam(prodExpression.Collumns[ProductExpression.FieldsName.ItemCode], itemCode));
            where.Where.Add(new QueryParam(prodExpression.Collumns[ProductExpression.FieldsName.CompanyId], companyId));

            if (!ZERO.Equals(id))
                where.Where.Add(new QueryParam(prodExpression.Collumns[ProductExpression.FieldsName.Id], eCondition.NotEqual, id));

            return prodExpression
              .FillCollection<ProductExpression>(where)
              .FirstOrDefault();
        }

        /// <summary>
        /// Same lookup as by item code but matching on company only; any expression of that company
        /// other than id counts.
        /// </summary>
        public ProductExpression GetProdExpressionByCompanyId(int companyId, int id)
        {
            ProductExpression prodExpression = DBContractOne.CreateObject<ProductExpression>();

            TableQuery where = new TableQuery(prodExpression, false);
            where.Where.Add(new QueryParam(prodExpression.Collumns[ProductExpression.FieldsName.CompanyId], companyId));

            if (!ZERO.Equals(id))
                where.Where.Add(new QueryParam(prodExpression.Collumns[ProductExpression.FieldsName.Id], eCondition.NotEqual, id));

            return prodExpression
              .FillCollection<ProductExpression>(where)
              .FirstOrDefault();
        }

        /// <summary>
        /// Removals run first, so in one batch a removed record and a new record with the same item
        /// code do not trip the duplicate check. Records whose state is neither Added nor Updated
        /// are skipped.
        /// </summary>
        public void Save(IList<ProductExpression> prodExpressions)
        {
            var removeds = prodExpressions.ToList().Removeds();
            var notDeleteds = prodExpressions.ToList().NotDeleteds();

            foreach (var prodExpression in removeds)
                Remove(prodExpression);

            foreach (var prodExpression in notDeleteds)
            {
                switch (prodExpression.StateRecord)
                {
                    case eState.Added:
                        Add(prodExpression);
                        break;
                    case eState.Updated:
                        Update(prodExpression);
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Complete is reached only when the duplicate check, the document save and the row save
        /// have all succeeded. SetStateDatabase runs after the block and is skipped if any step
        /// throws.
        /// </summary>
        public void Add(ProductExpression productExpression)
        {
            using (TransManager transMgr = TransManager.GetTrans("default", true))
            {
                ValidIfExistWithSameItemCode(productExpression);

                int docExpressionId = SaveDocumentExpression(productExpression.DocumentExpression);
                // The id returned by SaveDocumentExpression is written back before saving the row,
                // so the row references the just-saved document, or ZERO when there is none.
                productExpression.DocumentExpressionId = docExpressionId;

                DBContractOne.SaveLines(new List<ProductExpression>() { productExpression });
                transMgr.Complete();
            }

            SetStateDatabase(productExpression);
        }

        public void Update(ProductExpression productExpression)
        {
            using (TransManager transMgr = TransManager.GetTrans("default", true))
            {
                // Passing the record's own Id excludes it from the duplicate search, so only other
                // expressions for the same item and company conflict.
                ValidIfExistWithSameItemCode(productExpression);

                int docExpressionId = SaveDocumentExpression(productExpression.DocumentExpression);
                productExpression.DocumentExpressionId = docExpressionId;

                productExpression.Update();
                transMgr.Complete();
            }

            SetStateDatabase(productExpression);
        }

        /// <summary>
        /// No duplicate check is needed here; removing the linked DocumentExpression happens in
        /// ProductExpression's before-remove hook.
        /// </summary>
        public void Remove(ProductExpression productExpression)
        {
            using (TransManager transMgr = TransManager.GetTrans("default", true))
            {                
                productExpression.Remove();
                transMgr.Complete();
            }
        }

        private void ValidIfExistWithSameItemCode(ProductExpression prodExpression)
        {
            // Uses the record's Id, so a record is never reported as a duplicate of itself.
            ProductExpression existProductExpression = GetProdExpressionByItemCode(prodExpression.CompanyId, prodExpression.ItemCode, prodExpression.Id);

            if (existProductExpression != null)
            {
                DocumentExpressionLineSource expLineSource = DBContractOne.GetByKey<DocumentExpressionLineSource>(existProductExpression.SourceId);

                // The message names the conflicting item and company and the description found by
                // looking up the existing record's SourceId in DocumentExpressionLineSource.
                throw new Exception($"Já existe expressão cadastrada para o item [{prodExpression.ItemCode}]-[{prodExpression.ItemName}], empresa [{prodExpression.CompanyId}]-[{prodExpression.CompanyName}]. " +
                    $"\nProcesso: {expLineSource.Description}.");
            }
        }

        private void ValidIfExistWithSameCompanyId(ProductExpression prodExpression)
        {
            ProductExpression existProductExpression = GetProdExpressionByCompanyId(prodExpression.CompanyId, prodExpression.Id);

            if (existProductExpression != null)
            {
                DocumentExpressionLineSource expLineSource = DBContractOne.GetByKey<DocumentExpressionLineSource>(existProductExpression.SourceId);

                throw new Exception($"Já existe expressão cadastrada para a empresa [{prodExpression.CompanyId}]-[{prodExpression.CompanyName}]. Processo: {expLineSource.Description}.");
            }
        }

        /// <summary>
        /// Returns the id the caller should store: the document's Id after an add or update, ZERO
        /// after a removal or for null, and the current Id for any other state.
        /// </summary>
        private int SaveDocumentExpression(DocumentExpression docExpression)
        {
            if (docExpression == null)
                return ZERO;

            switch (docExpression.StateRecord)
            {
                case eState.Added:
                    docExpression.Add();
                    break;

                case eState.Updated:
                    docExpression.Update();
                    break;

                case eState.Removed:
                    docExpression.Remove();
                    break;

                default:
                    break;
            }

            return eState.Removed.Equals(docExpression.StateRecord) ? ZERO : docExpression.Id;
        }

        /// <summary>
        /// Marking the expression, its document and each document line as Browse after commit means
        /// a repeated Save finds no Added or Updated state and does nothing.
        /// </summary>
        private void SetStateDatabase(ProductExpression productExpression)
        {
            productExpression.StateRecord = eState.Browse;

            if (productExpression.DocumentExpression != null)
            {
                productExpression.DocumentExpression.StateRecord = eState.Browse;

                foreach (var expLine in productExpression.DocumentExpression.Lines)
                    expLine.StateRecord = eState.Browse;
            }
        }
        #endregion
    }
}
