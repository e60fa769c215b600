/*
 * Maps the product type table to a record with a numeric Id and a text Description, and checks the
 * description whenever a row is added or updated. Both constructors attach one handler to
 * OnBeforeAdd and OnBeforeUpdate. That handler calls Validate, so a bad description stops the save
 * with an exception.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.Undertakings.Products
{
    public class ProductType : TableAdapter
    {
        #region Texto da tabela

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ProductType");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string Description = "Description";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = LanguageExtension.i18n("Código");
            public static readonly string Description = LanguageExtension.i18n("Descrição");
        }

        #endregion

        #region Campos

        // ReSharper disable PrivateFieldCanBeConvertedToLocalVariable

        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_Description = new TableAdapterField(FieldsName.Description, FieldsDescription.Description, 60);

        #endregion

        #region Construtores

        /// <summary>
        /// One handler serves both add and update, so new and edited records pass through the same
        /// checks.
        /// </summary>
        public ProductType() : base(Definition.TableName, false)
        {
            OnBeforeAdd += ActivityGroup_OnBeforeSave;
            OnBeforeUpdate += ActivityGroup_OnBeforeSave;
        }

        /// <summary>
        /// this() runs first, so the save hooks are attached before CopyBy brings in the source's
        /// values.
        /// </summary>
        public ProductType(ProductType productType) : this()
        {
            CopyBy(productType);
        }

        #endregion

        private void ActivityGroup_OnBeforeSave(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        #region Propriedades

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public string Description
        {
            get { return m_Description.GetString(); }
            set { m_Description.Value = value; }
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Checks run in order. An empty or null Description fails first, then one longer than
        /// m_Description.Size, whose message shows the Size and the current length.
        /// </summary>
        public void Validate()
        {
            if (String.IsNullOrEmpty(Description))
                throw new Exception(LanguageExtension.i18n("Descrição não informada."));

            if (Description.Length > m_Description.Size)
                throw new Exception(LanguageExtension.i18n("Campo descrição não pode conter mais que {0} caracteres. Tamanho atual: {1}", m_Description.Size, Description.Length));
        }

        #endregion
    }
}
