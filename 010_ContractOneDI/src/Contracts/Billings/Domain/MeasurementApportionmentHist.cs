/*
 * Maps one row of the MeasurementApportionmentHist table onto typed properties by subclassing
 * TableAdapter. Each column is a TableAdapterField built from a FieldsName entry and the
 * FieldsDescription entry of the same member name. Each public property only converts to or from
 * that field's Value. The table name is built once in Definition and handed to the base
 * constructor, so every instance addresses the same table. A row points at an apportionment
 * through MeasurementApportionmentId and holds a document number, a CreatedAt time, the Hist text
 * and the name, path and extension of a payload.
 */
using System;
using System.Data;
using System.Text;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Measurements;
using ContractOne.DI.Settings;
using Obberel.DI;

namespace ContractOne.DI.Contracts.Billings.Domain
{
    public class MeasurementApportionmentHist : TableAdapter
    {
        public MeasurementApportionmentHist() : base(Definition.TableName, false)
        {
        }

        #region Definition
        public struct Definition
        {
            /// <summary>
            /// Evaluated once, when the struct is first used. The result is shared by every
            /// instance through the base constructor call above.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("MeasurementApportionmentHist");
        }
        #endregion

        #region Fields Description
        public struct FieldsDescription
        {
            /// <summary>
            /// Id is the only label here not passed through i18n(), so it is used exactly as
            /// written.
            /// </summary>
            public static readonly string Id =
                "Nº";
            public static readonly string MeasurementApportionmentId =
                "Cód. Hist. Rateio Medição".i18n();
            public static readonly string CreatedAt =
                "Data de Adição".i18n();
            public static readonly string DocEntry =
                "Nº Documento".i18n();
            public static readonly string Hist =
                "Histórico".i18n();
            public static readonly string PayloadName =
                "Nome do arquivo".i18n();
            public static readonly string PayloadPath =
                "Caminho".i18n();
            public static readonly string PayloadExtension =
                "Extensão".i18n();
        }
        #endregion

        #region Fields Name
        public struct FieldsName
        {
            /// <summary>
            /// These strings are the column names given to the TableAdapterFields below. A member
            /// here and the FieldsDescription member of the same name describe one column, so a
            /// rename has to touch both structs and the field that pairs them.
            /// </summary>
            public static readonly string Id = "Id";
            public static readonly string MeasurementApportionmentId = "MeasurementApportionmentId";
            public static readonly string CreatedAt = "CreatedAt";
            public static readonly string DocEntry = "DocEntry";
            public static readonly string Hist = "Hist";
            public static readonly string PayloadName = "PayloadName";
            public static readonly string PayloadPath = "PayloadPath";
            public static readonly string PayloadExtension = "PayloadExtension";
        }
        #endregion

        #region Fields

        /// <summary>
        /// The only field flagged primaryKey and autoIncrement, and the only one in this class
        /// given the two size arguments 11 and 0 after its DbType.
        /// </summary>
        private readonly TableAdapterField m_Id =
            new TableAdapterField(
                FieldsName.Id,
                FieldsDescription.Id,
                DbType.Int32, 11, 0, primaryKey: true,
                autoIncrement: true);
        private readonly TableAdapterField m_MeasurementApportionmentId =
            new TableAdapterField(
                FieldsName.MeasurementApportionmentId,
                FieldsDescription.MeasurementApportionmentId,
                DbType.Int32);
        private readonly TableAdapterField m_CreatedAt =
            new TableAdapterField(
                FieldsName.CreatedAt,
                FieldsDescription.CreatedAt,
                DbType.DateTime);
        private readonly TableAdapterField m_DocEntry =
            new TableAdapterField(
                FieldsName.DocEntry,
                FieldsDescription.DocEntry,
                DbType.Int32);
        /// <summary>
        /// String fields pass no DbType, only a qtdCaracteres length: 4000 for Hist, 100 each for
        /// the payload name and path, and 10 for the extension.
        /// </summary>
        private readonly TableAdapterField m_Hist =
            new TableAdapterField(
                FieldsName.Hist,
                FieldsDescription.Hist,
                qtdCaracteres: 4000);
        private readonly TableAdapterField m_PayloadName =
            new TableAdapterField(
                FieldsName.PayloadName,
                FieldsDescription.PayloadName,
                qtdCaracteres: 100);
        private readonly TableAdapterField m_PayloadPath =
            new TableAdapterField(
                FieldsName.PayloadPath,
                FieldsDescription.PayloadPath,
                qtdCaracteres: 100);
        private readonly TableAdapterField m_PayloadExtension =
            new TableAdapterField(
                FieldsName.PayloadExtension,
                FieldsDescription.PayloadExtension,
                qtdCaracteres: 10);
        #endregion

        #region Attributes/Properts
        /// <summary>
        /// Each property is a pass-through: the getter converts the field's value with the typed
        /// Get method, and the setter assigns Value. This class adds no range, length or null
        /// check.
        /// </summary>
        public int Id
        {
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }

        public int MeasurementApportionmentId
        {
            get => m_MeasurementApportionmentId.GetInt32();
            set => m_MeasurementApportionmentId.Value = value;
        }

        public DateTime CreatedAt
        {
            get => m_CreatedAt.GetDateTime();
            set => m_CreatedAt.Value = value;
        }

        public int DocEntry
        {
            get => m_DocEntry.GetInt32();
            set => m_DocEntry.Value = value;
        }

        public string Hist
        {
            get => m_Hist.GetString();
            set => m_Hist.Value = value;
        }
        public string PayloadName
        {
            get => m_PayloadName.GetString();
            set => m_PayloadName.Value = value;
        }
        public string PayloadPath
        {
            get => m_PayloadPath.GetString();
            set => m_PayloadPath.Value = value;
        }
        public string PayloadExtension
        {
            get => m_PayloadExtension.GetString();
            set => m_PayloadExtension.Value = value;
        }

        #endregion
    }
}
