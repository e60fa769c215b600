/*
 * Stores an attachment row linked to a product sale report through ProductSaleReportId.
 * ProductSaleReport loads these rows with FillAttchments; after each save, it stamps its Id on
 * them and saves the changed ones. The class adds only that one integer column to what
 * AtachmentAbstract provides, and hooks one empty handler to both the before-add and before-update
 * events.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Archives;
using Obberel.DI;
using System;
using ContractOne.Common;

namespace ContractOne.DI.Undertakings.Products.ProductSaleReports
{
    public class ProductSaleReportAtach : AtachmentAbstract
    {
        #region table structure

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ProductSaleReportAtach");
        }

        public struct FieldsName
        {
            public static readonly string ProductSaleReportId = "ProductSaleReportId";
        }

        public struct FieldsDescription
        {
            /// <summary>
            /// Unlike the labels in ProductSaleReport, this description is not passed through i18n.
            /// </summary>
            public static readonly string ProductSaleReportId = "Informativo de venda";
        }

        #endregion table structure

        #region fields table

        private readonly TableAdapterField m_ProductSaleReportId = new TableAdapterField(FieldsName.ProductSaleReportId, FieldsDescription.ProductSaleReportId, System.Data.DbType.Int32);

        #endregion

        #region construct

        public ProductSaleReportAtach() : base(Definition.TableName)
        {
            base.OnBeforeAdd += RequestPurchase_OnBeforeSave;
            base.OnBeforeUpdate += RequestPurchase_OnBeforeSave;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the event hooks are attached before
        /// CopyBy fills the fields from the given instance.
        /// </summary>
        public ProductSaleReportAtach(ProductSaleReportAtach pProductSaleReportAtach) : this()
        {
            base.CopyBy<ProductSaleReportAtach>(pProductSaleReportAtach);
        }
        #endregion

        #region events

        /// <summary>
        /// Empty body, so adds and updates go through with no extra checks from this class.
        /// </summary>
        private void RequestPurchase_OnBeforeSave(object sender, TableAdapterEventArgs e)
        {
        }

        #endregion

        #region property

        public int ProductSaleReportId
        {
            get { return m_ProductSaleReportId.GetInt32(); }
            set { m_ProductSaleReportId.Value = value; }
        }

        #endregion
    }
}
