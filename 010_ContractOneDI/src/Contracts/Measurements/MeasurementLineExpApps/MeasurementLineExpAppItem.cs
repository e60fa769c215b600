/*
 * Maps one row of the MeasurementLineExpAppItem table: an item code and name with a decimal
 * transfer total, linked to its parent MeasurementLineExpApp through MsrLineExpAppId. It repeats
 * the parent's pattern one level down. It owns a list of MeasurementLineExpAppItemLine rows, which
 * get this row's Id and are passed to SaveLines once OnAfterAdd fires, and FillLines reloads them
 * by that same key. The parent sets MsrLineExpAppId on each item before saving the list, so an
 * item saved through its parent carries the parent link.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using ContractOne.Common;

namespace ContractOne.DI.Contracts.Measurements.MeasurementLineExpApps
{
    public class MeasurementLineExpAppItem : TableAdapter
    {
        #region Definition
        public MeasurementLineExpAppItem() : base(Definition.TableName, AddFriendlyName: false)
        {
            // Wiring the handler here ties the saving of Lines to every add of this item, whoever
            // performs it.
            OnAfterAdd += MeasurementLineExpAppItem_OnAfterAdd;
            Lines = new List<MeasurementLineExpAppItemLine>();
        }

        public MeasurementLineExpAppItem(MeasurementLineExpAppItem msrLineExpAppItem) : this()
        {
            // this() runs first, so the handler and an empty Lines list exist before CopyBy fills
            // the fields from msrLineExpAppItem.
            base.CopyBy(msrLineExpAppItem);
        }

        private void MeasurementLineExpAppItem_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            // Id is read inside the handler, so each line receives this item's key as
            // MsrLineExpAppItemId before SaveLines runs. With an empty list, ForEach does nothing.
            Lines.ForEach(c => c.MsrLineExpAppItemId = Id);
            SaveLines(Lines);
        }

        /// <summary>
        /// Keep this non-null: the OnAfterAdd handler calls ForEach on it without a check.
        /// </summary>
        public List<MeasurementLineExpAppItemLine> Lines { get; set; }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("MeasurementLineExpAppItem");
        }

        #endregion Definition

        #region Fields

        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_MsrLineExpAppId = new TableAdapterField(FieldsName.MsrLineExpAppId, FieldsDescription.MsrLineExpAppId, DbType.Int32);
        private readonly TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 40);
        private readonly TableAdapterField m_ItemName = new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemName, 200);
        private readonly TableAdapterField m_TransferTotal = new TableAdapterField(FieldsName.TransferTotal, FieldsDescription.TransferTotal, DbType.Decimal, 18, 2);

        public int Id { get => m_Id.GetInt32(); set => m_Id.Value = value; }
        public int MsrLineExpAppId { get => m_MsrLineExpAppId.GetInt32(); set => m_MsrLineExpAppId.Value = value; }
        public string ItemCode { get => m_ItemCode.GetString(); set => m_ItemCode.Value = value; }
        public string ItemName { get => m_ItemName.GetString(); set => m_ItemName.Value = value; }
        public decimal TransferTotal { get => m_TransferTotal.GetDecimal(); set => m_TransferTotal.Value = value; }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string MsrLineExpAppId = "MsrLineExpAppId";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
            public static readonly string TransferTotal = "TransferTotal";

        }
        public struct FieldsDescription
        {
            public static readonly string Id = "Id";
            public static readonly string MsrLineExpAppId = "MsrLineExpAppId";
            public static readonly string ItemCode = LanguageExtension.i18n("Nº do Item");
            public static readonly string ItemName = LanguageExtension.i18n("Descrição");
            public static readonly string TransferTotal = LanguageExtension.i18n("Total p/ Repasse");

        }

        #endregion

        #region Functions

        public void FillLines()
        {
            // Overwrites Lines with all MeasurementLineExpAppItemLine rows whose
            // MsrLineExpAppItemId equals this Id, so unsaved entries in the old list are lost. Id
            // must already hold this item's key.
            this.Lines = DBContractOne.GetAll<MeasurementLineExpAppItemLine>(new KeyValuePair<string, object>(MeasurementLineExpAppItemLine.FieldsName.MsrLineExpAppItemId, Id));
        }

        #endregion
    }
}
