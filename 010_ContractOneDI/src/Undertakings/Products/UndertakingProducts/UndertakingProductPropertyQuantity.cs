/*
 * Maps a row giving how many of one property type a product unit holds, stored as the integer
 * columns Id, ProductUnitId, PropertyTypeId and Quantity. There are no hooks or checks, so any
 * integers, zero or negative quantities included, are accepted as set.
 */
using ContractOne.Common.Localizations;
using static ContractOne.Domain.Prefix;
using Obberel.DI;
using Obberel.Framework;
using System;
using System.ComponentModel;
using System.Data;
using PrefixApp = ContractOne.Domain.Prefix;

namespace ContractOne.DI.Undertakings.Products.UndertakingProducts
{
    [DescriptionAttribute("Quantidade da propriedade na unidade de um produto")]
    public class UndertakingProductPropertyQuantity : TableAdapter
    {
        #region Definição

        public struct Definition
        {
            public static readonly string TableName = PrefixApp.DefaultTableName("UndertakingProductPropertyQuantity");
        }

        #endregion

        #region Campos da tabela

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ProductUnitId = "ProductUnitId";
            public static readonly string PropertyTypeId = "PropertyTypeId";
            public static readonly string Quantity = "Quantity";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            /// <summary>
            /// Unlike the other descriptions, this one does not go through i18n, so the raw column
            /// name serves as the label.
            /// </summary>
            public static readonly string ProductUnitId = "ProductUnitId";
            public static readonly string PropertyTypeId = "Propriedade".i18n();
            public static readonly string Quantity = "Quantidade".i18n();
        }

        /// <summary>
        /// Only Id gets the extra arguments 11, 0, true, true; the other columns take name,
        /// description and DbType.Int32 only.
        /// </summary>
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_ProductUnitId = new TableAdapterField(FieldsName.ProductUnitId, FieldsDescription.ProductUnitId, DbType.Int32);
        private TableAdapterField m_PropertyTypeId = new TableAdapterField(FieldsName.PropertyTypeId, FieldsDescription.PropertyTypeId, DbType.Int32);
        private TableAdapterField m_Quantity = new TableAdapterField(FieldsName.Quantity, FieldsDescription.Quantity, DbType.Int32);

        #endregion

        #region Construtor

        /// <summary>
        /// Passes false to the base constructor, where the period table passes true.
        /// </summary>
        public UndertakingProductPropertyQuantity() : base(Definition.TableName, false)
        {
        }

        /// <summary>
        /// this() runs first, then CopyBy takes the values from the given instance.
        /// </summary>
        public UndertakingProductPropertyQuantity(UndertakingProductPropertyQuantity productProperty) : this()
        {
            this.CopyBy(productProperty);
        }

        #endregion

        #region Getters e Setters

        public int Id
        {
            get { return this.m_Id.GetInt32(); }
            set { this.m_Id.Value = value; }
        }

        public int ProductUnitId
        {
            get { return this.m_ProductUnitId.GetInt32(); }
            set { this.m_ProductUnitId.Value = value; }
        }

        public int PropertyTypeId
        {
            get { return this.m_PropertyTypeId.GetInt32(); }
            set { this.m_PropertyTypeId.Value = value; }
        }

        /// <summary>
        /// Quantity is stored as Int32, so fractional amounts cannot be kept.
        /// </summary>
        public int Quantity
        {
            get { return this.m_Quantity.GetInt32(); }
            set { this.m_Quantity.Value = value; }
        }

        #endregion
    }
}
