/*
 * Describes one flat row that carries three groups of columns, prefixed ExpApp, AppItem and
 * ItemLine, each with its own Id and status, alongside item codes, a period range and transfer
 * amounts and percents. Every property reads and writes a TableAdapterField declared at the top.
 * Those fields take their column names and captions from the nested FieldsName and
 * FieldsDescription structs, so adding a column needs an entry in both structs, a field and a
 * property. The three enum properties are views over the integer status properties and keep no
 * state of their own.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Undertakings.Products.ExpenseApportionments;
using Obberel.DI;
using System;
using System.Data;
using System.Text;

namespace ContractOne.DI.Contracts.Billings.Domain.BillingCalculations
{
    public class BillingCalculationExpApp : TableAdapter
    {
        #region Fields

        /// <summary>
        /// Each field is an instance field, so every row object owns its own set. The name and
        /// caption arguments are read from the static structs below, which are initialised on first
        /// use, before the first row's fields are built.
        /// </summary>
        private readonly TableAdapterField m_ExpAppId = new TableAdapterField(FieldsName.ExpAppId, FieldsDescription.ExpAppId, DbType.Int32);
        private readonly TableAdapterField m_ExpAppCompanyId = new TableAdapterField(FieldsName.ExpAppCompanyId, FieldsDescription.ExpAppCompanyId, DbType.Int32);
        /// <summary>
        /// Code and name fields use the overload that takes an integer in place of a DbType. The
        /// code columns pass 40 and the name columns pass 200, in both the ExpApp and AppItem
        /// groups.
        /// </summary>
        private readonly TableAdapterField m_ExpAppItemCode = new TableAdapterField(FieldsName.ExpAppItemCode, FieldsDescription.ExpAppItemCode, 40);
        private readonly TableAdapterField m_ExpAppItemName = new TableAdapterField(FieldsName.ExpAppItemName, FieldsDescription.ExpAppItemName, 200);
        private readonly TableAdapterField m_ExpAppPeriodInitial = new TableAdapterField(FieldsName.ExpAppPeriodInitial, FieldsDescription.ExpAppPeriodInitial, DbType.DateTime);
        private readonly TableAdapterField m_ExpAppPeriodFinal = new TableAdapterField(FieldsName.ExpAppPeriodFinal, FieldsDescription.ExpAppPeriodFinal, DbType.DateTime);
        private readonly TableAdapterField m_ExpAppStatus = new TableAdapterField(FieldsName.ExpAppStatus, FieldsDescription.ExpAppStatus, DbType.Int32);

        /// <summary>
        /// The AppItem group has an Id and a status that are separate from the ExpApp ones, so a
        /// single row carries the values of both levels side by side.
        /// </summary>
        private readonly TableAdapterField m_AppItemId = new TableAdapterField(FieldsName.AppItemId, FieldsDescription.AppItemId, DbType.Int32);
        private readonly TableAdapterField m_AppItemCode = new TableAdapterField(FieldsName.AppItemCode, FieldsDescription.AppItemCode, 40);
        private readonly TableAdapterField m_AppItemName = new TableAdapterField(FieldsName.AppItemName, FieldsDescription.AppItemName, 200);
        /// <summary>
        /// Only this field passes 18 and 6. The AppItem percent and total fields and the ItemLine
        /// amount fields pass 18 and 2, and AppItemTransferPercentApplied passes no numbers, so the
        /// decimal columns are not declared alike.
        /// </summary>
        private readonly TableAdapterField m_AppItemValueToTransfer = new TableAdapterField(FieldsName.AppItemValueToTransfer, FieldsDescription.AppItemValueToTransfer, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_AppItemTransferPercent = new TableAdapterField(FieldsName.AppItemTransferPercent, FieldsDescription.AppItemTransferPercent, DbType.Decimal, 18, 2);
        private readonly TableAdapterField m_AppItemTransferTotal = new TableAdapterField(FieldsName.AppItemTransferTotal, FieldsDescription.AppItemTransferTotal, DbType.Decimal, 18, 2);
        private readonly TableAdapterField m_AppItemTransferPercentApplied = new TableAdapterField(FieldsName.AppItemTransferPercentApplied, FieldsDescription.AppItemTransferPercentApplied, DbType.Decimal);

        private readonly TableAdapterField m_AppItemStatus = new TableAdapterField(FieldsName.AppItemStatus, FieldsDescription.AppItemStatus, DbType.Int32);

        /// <summary>
        /// The ItemLine group ties the row to a contract and a contract line through
        /// ItemLineContractId and ItemLineContractLineId. It also has its own transfer percent,
        /// transfer value and status.
        /// </summary>
        private readonly TableAdapterField m_ItemLineId = new TableAdapterField(FieldsName.ItemLineId, FieldsDescription.ItemLineId, DbType.Int32);
        private readonly TableAdapterField m_ItemLineContractId = new TableAdapterField(FieldsName.ItemLineContractId, FieldsDescription.ItemLineContractId, DbType.Int32);
        private readonly TableAdapterField m_ItemLineContractLineId = new TableAdapterField(FieldsName.ItemLineContractLineId, FieldsDescription.ItemLineContractLineId, DbType.Int32);
        private readonly TableAdapterField m_ItemLineTransferPercent = new TableAdapterField(FieldsName.ItemLineTransferPercent, FieldsDescription.ItemLineTransferPercent, DbType.Decimal, 18, 2);
        private readonly TableAdapterField m_ItemLineTransferValue = new TableAdapterField(FieldsName.ItemLineTransferValue, FieldsDescription.ItemLineTransferValue, DbType.Decimal, 18, 2);
        private readonly TableAdapterField m_ItemLineStatus = new TableAdapterField(FieldsName.ItemLineStatus, FieldsDescription.ItemLineStatus, DbType.Int32);

        #endregion

        /// <summary>
        /// Create does nothing here. All set-up happens in the field initializers above.
        /// </summary>
        public override void Create() { }

        #region Properties 

        public Int32 ExpAppId { get => m_ExpAppId.GetInt32(); set => m_ExpAppId.Value = value; }
        public Int32 ExpAppCompanyId { get => m_ExpAppCompanyId.GetInt32(); set => m_ExpAppCompanyId.Value = value; }
        public String ExpAppItemCode { get => m_ExpAppItemCode.GetString(); set => m_ExpAppItemCode.Value = value; }
        public String ExpAppItemName { get => m_ExpAppItemName.GetString(); set => m_ExpAppItemName.Value = value; }
        public DateTime ExpAppPeriodInitial { get => m_ExpAppPeriodInitial.GetDateTime(); set => m_ExpAppPeriodInitial.Value = value; }
        public DateTime ExpAppPeriodFinal { get => m_ExpAppPeriodFinal.GetDateTime(); set => m_ExpAppPeriodFinal.Value = value; }
        public Int32 ExpAppStatus { get => m_ExpAppStatus.GetInt32(); set => m_ExpAppStatus.Value = value; }
        /// <summary>
        /// The getter casts the stored Int32 without checking it, so a status number with no
        /// matching ExpenseApportionmentStatusEnum member comes back as an unnamed enum value. The
        /// setter writes through ExpAppStatus, so the two properties always share one field.
        /// </summary>
        public ExpenseApportionmentStatusEnum ExpAppStatusEnum { get => (ExpenseApportionmentStatusEnum)ExpAppStatus; set => ExpAppStatus = (Int32)value; }
        public Int32 AppItemId { get => m_AppItemId.GetInt32(); set => m_AppItemId.Value = value; }
        public String AppItemCode { get => m_AppItemCode.GetString(); set => m_AppItemCode.Value = value; }
        public String AppItemName { get => m_AppItemName.GetString(); set => m_AppItemName.Value = value; }
        public Decimal AppItemValueToTransfer { get => m_AppItemValueToTransfer.GetDecimal(); set => m_AppItemValueToTransfer.Value = value; }
        public Decimal AppItemTransferPercent { get => m_AppItemTransferPercent.GetDecimal(); set => m_AppItemTransferPercent.Value = value; }
        public Decimal AppItemTransferTotal { get => m_AppItemTransferTotal.GetDecimal(); set => m_AppItemTransferTotal.Value = value; }
        public Decimal AppItemTransferPercentApplied { get => m_AppItemTransferPercentApplied.GetDecimal(); set => m_AppItemTransferPercentApplied.Value = value; }
        public Int32 AppItemStatus { get => m_AppItemStatus.GetInt32(); set => m_AppItemStatus.Value = value; }
        /// <summary>
        /// All three status views use the same ExpenseApportionmentStatusEnum type, so the ExpApp,
        /// AppItem and ItemLine statuses are read against one set of values.
        /// </summary>
        public ExpenseApportionmentStatusEnum AppItemStatusEnum { get => (ExpenseApportionmentStatusEnum)AppItemStatus; set => AppItemStatus = (Int32)value; }
        public Int32 ItemLineId { get => m_ItemLineId.GetInt32(); set => m_ItemLineId.Value = value; }
        public Int32 ItemLineContractId { get => m_ItemLineContractId.GetInt32(); set => m_ItemLineContractId.Value = value; }
        public Int32 ItemLineContractLineId { get => m_ItemLineContractLineId.GetInt32(); set => m_ItemLineContractLineId.Value = value; }
        public Decimal ItemLineTransferPercent { get => m_ItemLineTransferPercent.GetDecimal(); set => m_ItemLineTransferPercent.Value = value; }
        public Decimal ItemLineTransferValue { get => m_ItemLineTransferValue.GetDecimal(); set => m_ItemLineTransferValue.Value = value; }
        public Int32 ItemLineStatus { get => m_ItemLineStatus.GetInt32(); set => m_ItemLineStatus.Value = value; }
        public ExpenseApportionmentStatusEnum ItemLineStatusEnum { get => (ExpenseApportionmentStatusEnum)ItemLineStatus; set => ItemLineStatus = (Int32)value; }

        #endregion
        /// <summary>
        /// Holds the column names used as the first argument of every field above. Each name is the
        /// same text as its property name, so a column can be matched to its property by name.
        /// Changing one of these breaks that match.
        /// </summary>
        public struct FieldsName
        {
            public static readonly String ExpAppId = "ExpAppId";
            public static readonly String ExpAppCompanyId = "ExpAppCompanyId";
            public static readonly String ExpAppItemCode = "ExpAppItemCode";
            public static readonly String ExpAppItemName = "ExpAppItemName";
            public static readonly String ExpAppPeriodInitial = "ExpAppPeriodInitial";
            public static readonly String ExpAppPeriodFinal = "ExpAppPeriodFinal";
            public static readonly String ExpAppStatus = "ExpAppStatus";
            public static readonly String AppItemId = "AppItemId";
            public static readonly String AppItemCode = "AppItemCode";
            public static readonly String AppItemName = "AppItemName";
            public static readonly String AppItemValueToTransfer = "AppItemValueToTransfer";
            public static readonly String AppItemTransferPercent = "AppItemTransferPercent";
            public static readonly String AppItemTransferTotal = "AppItemTransferTotal";
            public static readonly String AppItemTransferPercentApplied = "AppItemTransferPercentApplied";
            public static readonly String AppItemStatus = "AppItemStatus";
            public static readonly String ItemLineId = "ItemLineId";
            public static readonly String ItemLineContractId = "ItemLineContractId";
            public static readonly String ItemLineContractLineId = "ItemLineContractLineId";
            public static readonly String ItemLineTransferPercent = "ItemLineTransferPercent";
            public static readonly String ItemLineTransferValue = "ItemLineTransferValue";
            public static readonly String ItemLineStatus = "ItemLineStatus";
        }

        /// <summary>
        /// Each caption goes through i18n() once, when this struct's static fields are first
        /// initialised. The result is kept as static readonly for the life of the process, so every
        /// row built afterwards reuses the same caption strings.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly String ExpAppId = "Código Rateio de Despesas".i18n();
            public static readonly String ExpAppCompanyId = "Empresa".i18n();
            public static readonly String ExpAppItemCode = "Nº do item principal".i18n();
            public static readonly String ExpAppItemName = "Desc. item principal".i18n();
            public static readonly String ExpAppPeriodInitial = "Período Inicial".i18n();
            public static readonly String ExpAppPeriodFinal = "Período Final".i18n();
            public static readonly String ExpAppStatus = "Status Rateio de Despesas".i18n();
            public static readonly String AppItemId = "Id".i18n();
            public static readonly String AppItemCode = "Nº Subitem".i18n();
            public static readonly String AppItemName = "Desc. Subitem".i18n();
            public static readonly String AppItemValueToTransfer = "Valor a Repassar".i18n();
            /// <summary>
            /// This caption is the same text as ItemLineTransferPercent, so captions are not unique
            /// and cannot tell these two columns apart.
            /// </summary>
            public static readonly String AppItemTransferPercent = "% Repasse".i18n();
            public static readonly String AppItemTransferTotal = "Total p/ Repasse".i18n();
            public static readonly String AppItemTransferPercentApplied = "% Repasse Aplicado".i18n();
            public static readonly String AppItemStatus = "Status item rateio de desp.".i18n();
            public static readonly String ItemLineId = "Cód. Linha do Item".i18n();
            public static readonly String ItemLineContractId = "Contrato".i18n();
            public static readonly String ItemLineContractLineId = "Linha do Contrato".i18n();
            public static readonly String ItemLineTransferPercent = "% Repasse".i18n();
            public static readonly String ItemLineTransferValue = "Valor do Repasse".i18n();
            public static readonly String ItemLineStatus = "Status Linha do Item".i18n();
        }
    }
}
