/*
 * Maps one link between a classification and a product type, keeping the product type's id and
 * name beside the classification id. ClassificationProductTypeService validates and saves lists of
 * these rows. The class itself attaches no event handlers.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;
using System.Data;

namespace ContractOne.DI.Settings.ClassificationsProductTypes
{
    public class ClassificationProductType : TableAdapter
    {
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, length: 11, defaultValue: 0, isKey: true, autoIncrement: true);
        private TableAdapterField m_ClassificationId = new TableAdapterField(FieldsName.ClassificationId, FieldsDescription.ClassificationId, DbType.Int32);
        private TableAdapterField m_ProductTypeId = new TableAdapterField(FieldsName.ProductTypeId, FieldsDescription.ProductTypeId, DbType.Int32);
        private TableAdapterField m_ProductTypeName = new TableAdapterField(FieldsName.ProductTypeName, FieldsDescription.ProductTypeName, 200);
      

        /// <summary>
        /// Passes tableIncludes: true to the base, while the branch-group and cost-centre adapters
        /// pass false in that position.
        /// </summary>
        public ClassificationProductType() : base(Definition.TableName, tableIncludes: true)
        {
        }

        /// <summary>
        /// Chains to this() first, so the table name is set, and only then copies the source's
        /// values with CopyBy.
        /// </summary>
        public ClassificationProductType(ClassificationProductType pClassificationProductType) : this()
        {
            base.CopyBy(pClassificationProductType);
        }

        public int Id { get => m_Id.GetInt32(); set => m_Id.Value = value; }
        public int ClassificationId { get => m_ClassificationId.GetInt32(); set => m_ClassificationId.Value = value; }
        public int ProductTypeId { get => m_ProductTypeId.GetInt32(); set => m_ProductTypeId.Value = value; }
        /// <summary>
        /// The name is stored with the row and sized 200. The service refuses to save a row whose
        /// name is null or empty.
        /// </summary>
        public string ProductTypeName { get => m_ProductTypeName.GetString(); set => m_ProductTypeName.Value = value; }
   

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName(nameof(ClassificationProductType));
        }

        public struct FieldsName
        {
            public static readonly string Id = nameof(Id);
            public static readonly string ClassificationId = nameof(ClassificationId);
            public static readonly string ProductTypeId = nameof(ProductTypeId);
            public static readonly string ProductTypeName = nameof(ProductTypeName); 
        }

        /// <summary>
        /// Labels pass through LanguageExtension.i18n once, when the struct's static fields
        /// initialise. FieldsName keeps the raw column names.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = LanguageExtension.i18n("Código");
            public static readonly string ClassificationId = LanguageExtension.i18n("Classificação");
            public static readonly string ProductTypeId = LanguageExtension.i18n("Cod.Tipo de Produto");
            public static readonly string ProductTypeName = LanguageExtension.i18n("Tipo de Produto Nome");
        }
    }
}
