/*
 * Maps one row that links a destination measurement to a source measurement and keeps the source
 * total as it stood when the link was made, plus a list of line-level links in Lines. Each value
 * lives in a TableAdapterField, and the typed properties read and write through it. Lines are not
 * saved by callers. The after-add handler stamps the header's Id onto every line and saves them,
 * so the header has to be added before its lines can carry a parent key.
 */
using ContractOne.Common.Localizations;

using Obberel.DI;

using System;
using System.Collections.Generic;
using ContractOne.Common;

#pragma warning disable CS8618
namespace ContractOne.DI.Contracts.Measurements.MeasurementLinkeds
{
    public class MeasurementLinked : TableAdapter
    {
        public struct Definition
        {
            /// <summary>
            /// Built from the class name through Prefix.DefaultTableName, so renaming the class
            /// also changes the table this maps to.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName(nameof(MeasurementLinked));
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string DestMeasurementId = "DestMeasurementId";
            public static readonly string SourceMeasurementId = "SourceMeasurementId";
            public static readonly string SourceMeasurementTotal = "SourceMeasurementTotal";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = LanguageExtension.i18n("Código");
            public static readonly string DestMeasurementId = LanguageExtension.i18n("Med. de Destino");
            public static readonly string SourceMeasurementId = LanguageExtension.i18n("Med. de Origem");
            public static readonly string SourceMeasurementTotal = LanguageExtension.i18n("Total Medição de Origem");
        }

        /// <summary>
        /// Only Id uses the longer constructor overload. The other fields pass just name,
        /// description and DbType.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_DestMeasurementId = new TableAdapterField(FieldsName.DestMeasurementId, FieldsDescription.DestMeasurementId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_SourceMeasurementId = new TableAdapterField(FieldsName.SourceMeasurementId, FieldsDescription.SourceMeasurementId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_SourceMeasurementTotal = new TableAdapterField(FieldsName.SourceMeasurementTotal, FieldsDescription.SourceMeasurementTotal, System.Data.DbType.Decimal);

        /// <summary>
        /// Every instance attaches its own after-add handler and starts with an empty, non-null
        /// Lines list.
        /// </summary>
        public MeasurementLinked() : base(Definition.TableName, false)
        {
            OnAfterAdd += MeasurementLinked_OnAfterAdd;
            Lines = new List<MeasurementLinkedLine>();
        }

        /// <summary>
        /// Chains to this() first, so the handler is attached and Lines exists before CopyBy fills
        /// the fields from the given instance.
        /// </summary>
        public MeasurementLinked(MeasurementLinked measurementLinked) : this()
        {
            CopyBy(measurementLinked);
        }

        /// <summary>
        /// Reads Id after the add has run, so each line's MeasurementLinkedId takes whatever key
        /// the header holds at that moment. With an empty Lines the ForEach does nothing before
        /// SaveLines is called.
        /// </summary>
        private void MeasurementLinked_OnAfterAdd(object? sender, TableAdapterEventArgs e)
        {
            Lines.ForEach(c => c.MeasurementLinkedId = Id);
            SaveLines(Lines);
        }


        public List<MeasurementLinkedLine> Lines { get; set; }
        public Int32 Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }
        public Int32 DestMeasurementId
        {
            get { return m_DestMeasurementId.GetInt32(); }
            set { m_DestMeasurementId.Value = value; }
        }
        public Int32 SourceMeasurementId
        {
            get { return m_SourceMeasurementId.GetInt32(); }
            set { m_SourceMeasurementId.Value = value; }
        }
        public decimal SourceMeasurementTotal
        {
            get { return m_SourceMeasurementTotal.GetDecimal(); }
            set { m_SourceMeasurementTotal.Value = value; }
        }


    }
}
