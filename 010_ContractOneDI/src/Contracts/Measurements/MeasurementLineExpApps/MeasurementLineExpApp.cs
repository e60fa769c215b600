/*
 * Maps one row of the MeasurementLineExpApp table, which ties a measurement line id to an expense
 * apportionment id over a start and end period, and owns a list of child MeasurementLineExpAppItem
 * rows. Each column is a TableAdapterField behind a typed property, named from FieldsName and
 * labelled from FieldsDescription. Children reach the database in two directions. When writing,
 * the OnAfterAdd handler stamps this row's Id on every item and hands the list to SaveLines. When
 * reading, FillItems reloads Items by that same foreign key, so Id must be set before it is
 * called.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using Obberel.DI;
using System.Collections.Generic;
using System.Data;
using ContractOne.Common;

namespace ContractOne.DI.Contracts.Measurements.MeasurementLineExpApps
{
    public class MeasurementLineExpApp : TableAdapter
    {
        #region Definition
        public MeasurementLineExpApp() : base(Definition.TableName, AddFriendlyName: false)
        {
            // The handler is subscribed in the constructor, so every instance saves its Items
            // whenever the base raises OnAfterAdd, including instances built by the copy
            // constructor.
            OnAfterAdd += MeasurementLineExpApp_OnAfterAdd;
            Items = new List<MeasurementLineExpAppItem>();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the handler and an empty Items list
        /// exist before the base CopyBy takes the values of msrLineApp.
        /// </summary>
        public MeasurementLineExpApp(MeasurementLineExpApp msrLineApp) : this()
        {
            base.CopyBy(msrLineApp);
        }

        private void MeasurementLineExpApp_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            // Items must carry this row's Id as MsrLineExpAppId before they are saved, or they
            // would be stored without a link to the parent. With an empty list, ForEach does
            // nothing.
            Items.ForEach(c => c.MsrLineExpAppId = Id);
            SaveLines(Items);
        }

        /// <summary>
        /// Starts as an empty list, so the OnAfterAdd handler can iterate it even when no items
        /// were added. The setter is public, and assigning null would make that ForEach throw.
        /// </summary>
        public List<MeasurementLineExpAppItem> Items { get; set; }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("MeasurementLineExpApp");
        }

        #endregion Definition

        #region Fields

        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_MeasurementLineId = new TableAdapterField(FieldsName.MeasurementLineId, FieldsDescription.MeasurementLineId, DbType.Int32);
        private readonly TableAdapterField m_ExpApportionmentId = new TableAdapterField(FieldsName.ExpApportionmentId, FieldsDescription.ExpApportionmentId, DbType.Int32);
        private readonly TableAdapterField m_PeriodInitial = new TableAdapterField(FieldsName.PeriodInitial, FieldsDescription.PeriodInitial, DbType.DateTime);
        private readonly TableAdapterField m_PeriodFinal = new TableAdapterField(FieldsName.PeriodFinal, FieldsDescription.PeriodFinal, DbType.DateTime);

        public int Id { get => m_Id.GetInt32(); set => m_Id.Value = value; }
        public int MeasurementLineId { get => m_MeasurementLineId.GetInt32(); set => m_MeasurementLineId.Value = value; }
        public int ExpApportionmentId { get => m_ExpApportionmentId.GetInt32(); set => m_ExpApportionmentId.Value = value; }
        public System.DateTime PeriodInitial { get => m_PeriodInitial.GetDateTime(); set => m_PeriodInitial.Value = value; }
        public System.DateTime PeriodFinal { get => m_PeriodFinal.GetDateTime(); set => m_PeriodFinal.Value = value; }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string MeasurementLineId = "MeasurementLineId";
            public static readonly string ExpApportionmentId = "ExpApportionmentId";
            public static readonly string PeriodInitial = "PeriodInitial";
            public static readonly string PeriodFinal = "PeriodFinal";

        }
        public struct FieldsDescription
        {
            public static readonly string Id = "Id";
            public static readonly string MeasurementLineId = LanguageExtension.i18n("Linha Med.");
            public static readonly string ExpApportionmentId = LanguageExtension.i18n("Rateio de Despesas");
            public static readonly string PeriodInitial = LanguageExtension.i18n("Período Inicial");
            public static readonly string PeriodFinal = LanguageExtension.i18n("Período Final");

        }

        #endregion

        #region Functions

        public void FillItems()
        {
            // Replaces Items with every MeasurementLineExpAppItem whose MsrLineExpAppId equals
            // this Id, so any unsaved entries in the old list are dropped. Call it only after Id
            // holds this row's key.
            this.Items = DBContractOne.GetAll<MeasurementLineExpAppItem>(new KeyValuePair<string, object>(MeasurementLineExpAppItem.FieldsName.MsrLineExpAppId, Id));
        }
        #endregion
    }
}
