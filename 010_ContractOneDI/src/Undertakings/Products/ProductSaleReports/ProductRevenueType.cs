/*
 * Holds two adapters over the same six revenue-type columns. ProductRevenueType is the persisted
 * row, and before both add and update it runs Validate. Validate throws when Description is empty
 * or longer than the field size, and that exception propagates out of the handler.
 * ProductRevenueTypeViewModel repeats those columns without a table name, key settings or
 * handlers. It adds SaleReportValueSource, exposed both as an int and as
 * Contracts.SaleReportValueSourceEnum.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.Undertakings.Products.ProductSaleReports
{
    public class ProductRevenueType : TableAdapter
    {
        public struct Definition
        {
            /// <summary>
            /// Physical table name from Prefix.DefaultTableName, handed to the base constructor.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("ProductRevenueType");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string Description = "Description";
            public static readonly string FinancialReportAbsId = "FinancialReportAbsId";
            public static readonly string FinancialReportName = "FinancialReportName";
            public static readonly string FinancialReportCatId = "FinancialReportCatId";
            public static readonly string FinancialReportCatName = "FinancialReportCatName";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = LanguageExtension.i18n("Código");
            public static readonly string Description = LanguageExtension.i18n("Descrição");
            public static readonly string FinancialReportAbsId = LanguageExtension.i18n("Relatório Financeiro");
            public static readonly string FinancialReportName = LanguageExtension.i18n("Nome do Relatório Financeiro");
            public static readonly string FinancialReportCatId = LanguageExtension.i18n("Código da Conta Rel. Financeiro");
            public static readonly string FinancialReportCatName = LanguageExtension.i18n("Nome da Conta Rel. Financeiro");
        }
        

        /// <summary>
        /// Key column: a read-only primary key with initial value 0, declared the same way as in
        /// the two sale-report adapters.
        /// </summary>
        private readonly TableAdapterField m_Id = new(FieldsName.Id, FieldsDescription.Id, DbType.Int32, size: 11, value: 0, primaryKey: true, readOnly: true);
        private readonly TableAdapterField m_Description = new(FieldsName.Description, FieldsDescription.Description, 100);
        private readonly TableAdapterField m_FinancialReportAbsId = new(FieldsName.FinancialReportAbsId, FieldsDescription.FinancialReportAbsId, DbType.Int32);
        private readonly TableAdapterField m_FinancialReportName = new(FieldsName.FinancialReportName, FieldsDescription.FinancialReportName, 100);
        private readonly TableAdapterField m_FinancialReportCatId = new(FieldsName.FinancialReportCatId, FieldsDescription.FinancialReportCatId, DbType.Int32);
        /// <summary>
        /// The category name allows 254 characters, while the description and report name allow
        /// 100.
        /// </summary>
        private readonly TableAdapterField m_FinancialReportCatName = new(FieldsName.FinancialReportCatName, FieldsDescription.FinancialReportCatName, 254);

        /// <summary>
        /// UserField is true here, unlike the two sale-report adapters. Both handlers call the same
        /// Validate, so add and update enforce identical rules.
        /// </summary>
        public ProductRevenueType() : base(Definition.TableName, UserField: true)
        {
            OnBeforeAdd += ProductRevenueType_OnBeforeAdd;
            OnBeforeUpdate += ProductRevenueType_OnBeforeUpdate;
        }
        public ProductRevenueType(ProductRevenueType productRevenueType) : this()
         => CopyBy(productRevenueType);

        private void ProductRevenueType_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        private void ProductRevenueType_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        public int Id { get => m_Id.GetInt32(); set => m_Id.Value = value; }
        public string Description { get => m_Description.GetString(); set => m_Description.Value = value; }
        public int FinancialReportAbsId { get => m_FinancialReportAbsId.GetInt32(); set => m_FinancialReportAbsId.Value = value; }
        public string FinancialReportName { get => m_FinancialReportName.GetString(); set => m_FinancialReportName.Value = value; }
        public int FinancialReportCatId { get => m_FinancialReportCatId.GetInt32(); set => m_FinancialReportCatId.Value = value; }
        public string FinancialReportCatName { get => m_FinancialReportCatName.GetString(); set => m_FinancialReportCatName.Value = value; }

        /// <summary>
        /// Throws a plain Exception with a localized message. Null or empty is checked first, which
        /// also keeps the Length read below from failing on null; whitespace-only text passes. The
        /// limit is m_Description.Size, declared as 100, so a 120-character description fails with
        /// 100 and 120 filled into the message.
        /// </summary>
        public void Validate()
        {
            if (string.IsNullOrEmpty(Description))
                throw new Exception(LanguageExtension.i18n("Descrição não informada."));

            // i18n receives the concatenated text as one format string, with the size for {0} and
            // the current length for {1}.
            if (Description.Length > m_Description.Size)
                throw new Exception(LanguageExtension.i18n("Campo descrição não pode conter mais que {0} caracteres." +
                                                            " Tamanho atual: {1}", m_Description.Size, Description.Length));
        }
    }

    /// <summary>
    /// Read model with the revenue-type columns plus SaleReportValueSource. It uses the
    /// parameterless base constructor, so no table name is given, and it attaches no handlers or
    /// validation.
    /// </summary>
    public class ProductRevenueTypeViewModel : TableAdapter
    {
        public override void Create()
        {

        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string Description = "Description";
            public static readonly string FinancialReportAbsId = "FinancialReportAbsId";
            public static readonly string FinancialReportName = "FinancialReportName";
            public static readonly string FinancialReportCatId = "FinancialReportCatId";
            public static readonly string FinancialReportCatName = "FinancialReportCatName";
            public static readonly string SaleReportValueSource = "SaleReportValueSource";
        }

        /// <summary>
        /// These labels are plain strings, not passed through i18n as they are in
        /// ProductRevenueType.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Código";
            public static readonly string Description = "Descrição";
            public static readonly string FinancialReportAbsId = "Relatório Financeiro";
            public static readonly string FinancialReportName = "Nome do Relatório Financeiro";
            public static readonly string FinancialReportCatId = "Código da Conta Rel. Financeiro";
            public static readonly string FinancialReportCatName = "Nome da Conta Rel. Financeiro";
            public static readonly string SaleReportValueSource = "Origem do valor do inf. de venda";
        }

        /// <summary>
        /// Id here has no primary-key, read-only or initial-value settings, unlike the persisted
        /// adapter.
        /// </summary>
        private readonly TableAdapterField m_Id = new(FieldsName.Id, FieldsDescription.Id, DbType.Int32);
        private readonly TableAdapterField m_Description = new(FieldsName.Description, FieldsDescription.Description, 100);
        private readonly TableAdapterField m_FinancialReportAbsId = new(FieldsName.FinancialReportAbsId, FieldsDescription.FinancialReportAbsId, DbType.Int32);
        private readonly TableAdapterField m_FinancialReportName = new(FieldsName.FinancialReportName, FieldsDescription.FinancialReportName, 100);
        private readonly TableAdapterField m_FinancialReportCatId = new(FieldsName.FinancialReportCatId, FieldsDescription.FinancialReportCatId, DbType.Int32);
        private readonly TableAdapterField m_FinancialReportCatName = new(FieldsName.FinancialReportCatName, FieldsDescription.FinancialReportCatName, 254);
        private readonly TableAdapterField m_SaleReportValueSource = new(FieldsName.SaleReportValueSource, FieldsDescription.SaleReportValueSource, DbType.Int32);

        public int Id { get => m_Id.GetInt32(); set => m_Id.Value = value; }
        public string Description { get => m_Description.GetString(); set => m_Description.Value = value; }
        public int FinancialReportAbsId { get => m_FinancialReportAbsId.GetInt32(); set => m_FinancialReportAbsId.Value = value; }
        public string FinancialReportName { get => m_FinancialReportName.GetString(); set => m_FinancialReportName.Value = value; }
        public int FinancialReportCatId { get => m_FinancialReportCatId.GetInt32(); set => m_FinancialReportCatId.Value = value; }
        public string FinancialReportCatName { get => m_FinancialReportCatName.GetString(); set => m_FinancialReportCatName.Value = value; }
        public int SaleReportValueSource { get => m_SaleReportValueSource.GetInt32(); set => m_SaleReportValueSource.Value = value; }
        /// <summary>
        /// Casts the stored int to the enum; writing it stores the enum's underlying int back into
        /// SaleReportValueSource.
        /// </summary>
        public Contracts.SaleReportValueSourceEnum SaleReportValueSourceEnum { get => (Contracts.SaleReportValueSourceEnum)SaleReportValueSource; set => SaleReportValueSource = (int)value; }

        /// <summary>
        /// True only when SaleReportValueSourceEnum equals FixedValue; an int with no matching enum
        /// member gives false.
        /// </summary>
        public bool IsSaleRepValueSourceFixedValue() => Contracts.SaleReportValueSourceEnum.FixedValue.Equals(SaleReportValueSourceEnum);

    }
}
