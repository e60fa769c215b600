/*
 * Maps one line-level link row. It ties a destination measurement line to the source measurement
 * line it came from and keeps the source unit price from when the link was made.
 * MeasurementLinkedId points at the parent MeasurementLinked row. The service never sets it
 * directly: the parent's after-add handler fills it just before saving the lines, so a line saved
 * on its own would carry whatever value it already had. Values sit in TableAdapterField objects
 * behind typed properties, as in the parent class.
 */
using ContractOne.Common.Localizations;

using Obberel.DI;

using System;
using ContractOne.Common;

#pragma warning disable CS8618
namespace ContractOne.DI.Contracts.Measurements.MeasurementLinkeds
{
    public class MeasurementLinkedLine : TableAdapter
    {
        public struct Definition
        {
            /// <summary>
            /// Derived from the class name, so the table name follows any rename of the class.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName(nameof(MeasurementLinkedLine));
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string MeasurementLinkedId = "MeasurementLinkedId";
            public static readonly string DestMeasurementLineId = "DestMeasurementLineId";
            public static readonly string SourceMeasurementLineId = "SourceMeasurementLineId";
            public static readonly string SourceMeasurementLinePrice = "SourceMeasurementLinePrice";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Código";
            /// <summary>
            /// Unlike the other descriptions, this one repeats the field name rather than giving a
            /// display label.
            /// </summary>
            public static readonly string MeasurementLinkedId = "MeasurementLinkedId";
            public static readonly string DestMeasurementLineId = "Linha Med. de Destino";
            public static readonly string SourceMeasurementLineId = "Linha Med. de Origem";
            public static readonly string SourceMeasurementLinePrice = "Preço da Linha Medição de Origem";
        }

        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, 11, 0, true, true);
        /// <summary>
        /// Parent key. The service leaves it unset and relies on the parent's after-add handler to
        /// copy the parent Id here.
        /// </summary>
        private readonly TableAdapterField m_MeasurementLinkedId = new TableAdapterField(FieldsName.MeasurementLinkedId, FieldsDescription.MeasurementLinkedId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_DestMeasurementLineId = new TableAdapterField(FieldsName.DestMeasurementLineId, FieldsDescription.DestMeasurementLineId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_SourceMeasurementLineId = new TableAdapterField(FieldsName.SourceMeasurementLineId, FieldsDescription.SourceMeasurementLineId, System.Data.DbType.Int32);
        /// <summary>
        /// Declared as Decimal, so the price keeps its fractional part. The service fills it from
        /// the source line's PriceUnit.
        /// </summary>
        private readonly TableAdapterField m_SourceMeasurementLinePrice = new TableAdapterField(FieldsName.SourceMeasurementLinePrice, FieldsDescription.SourceMeasurementLinePrice, System.Data.DbType.Decimal);

        /// <summary>
        /// Passes the same false flag to the base constructor as the parent class does.
        /// </summary>
        public MeasurementLinkedLine() : base(Definition.TableName, false)
        {
        }
        /// <summary>
        /// Runs this() before CopyBy so the field objects exist when the values from the given line
        /// are copied in.
        /// </summary>
        public MeasurementLinkedLine(MeasurementLinkedLine measurementLinkedLine) : this()
        {
            CopyBy(measurementLinkedLine);
        }


        public Int32 Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }
        public Int32 MeasurementLinkedId
        {
            get { return m_MeasurementLinkedId.GetInt32(); }
            set { m_MeasurementLinkedId.Value = value; }
        }
        public Int32 DestMeasurementLineId
        {
            get { return m_DestMeasurementLineId.GetInt32(); }
            set { m_DestMeasurementLineId.Value = value; }
        }
        public Int32 SourceMeasurementLineId
        {
            get { return m_SourceMeasurementLineId.GetInt32(); }
            set { m_SourceMeasurementLineId.Value = value; }
        }
        /// <summary>
        /// Keeps the source line's price as it was when linked. Later changes to the source line do
        /// not touch it.
        /// </summary>
        public decimal SourceMeasurementLinePrice
        {
            get { return m_SourceMeasurementLinePrice.GetDecimal(); }
            set { m_SourceMeasurementLinePrice.Value = value; }
        }

    }
}
