/*
 * Stores one row per integration event (document reference, source, error type, total, reason,
 * notes) in a history table and reads rows back for a date range. Each public property reads or
 * writes one TableAdapterField. Type and TypeEnum share m_Type, and IntegrationSource and
 * IntegrationSourceEnum share m_IntegrationSource. SaveHist creates a new instance through the
 * application database factory, stamps it with the server date, fills it and calls Add. GetBy
 * builds a TableQuery on DateAdd and returns the matching rows as a list.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;
using AppFramework = ContractOne.DI.Factory;

namespace ContractOne.DI.Importations.ImportationSbo {
    public class IntegrationDataHist : TableAdapter {
        #region Definitions
        public struct Definition {
            /// <summary>
            /// The table name is built by Prefix.DefaultTableName from the base name, so the
            /// physical table name depends on that helper.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("IntegrationDataHist");
        }

        /// <summary>
        /// These strings are the column names passed to each TableAdapterField, so renaming one
        /// changes which column is read and written.
        /// </summary>
        public struct FieldsName {
            public static readonly string Id = "Id";
            public static readonly string DateAdd = "DateAdd";
            public static readonly string Type = "Type";
            public static readonly string DocRef = "DocRef";
            public static readonly string TaxId = "TaxId";
            public static readonly string CardName = "CardName";
            public static readonly string DocTotal = "DocTotal";
            public static readonly string Reason = "Reason";
            public static readonly string Comment = "Comment";
            public static readonly string IntegrationSource = "IntegrationSource";
            public static readonly string DocRefWebHook = "DocRefWebHook";
            public static readonly string AlternativeNumber = "AlternativeNumber";
        }

        /// <summary>
        /// These labels are static readonly, so each i18n call runs once when the struct's statics
        /// are initialized and later language changes do not relabel them.
        /// </summary>
        public struct FieldsDescription {
            public static readonly string Id = "Nº".i18n();
            public static readonly string DateAdd = "Data".i18n();
            public static readonly string Type = "Tipo".i18n();
            public static readonly string DocRef = "Nº Doc.".i18n();
            public static readonly string DocTotal = "Total Doc.".i18n();
            public static readonly string Reason = "Motivo".i18n();
            public static readonly string Comment = "Obs".i18n();
            public static readonly string IntegrationSource = "Origem Imp".i18n();
            public static readonly string DocRefWebHook = "Nº Doc WebHook.";
            public static readonly string AlternativeNumber = "Nº Alternativo".i18n();

        }
        #endregion

        #region Fields
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);
        private TableAdapterField m_Type = new TableAdapterField(FieldsName.Type, FieldsDescription.Type, DbType.Int32);
        private TableAdapterField m_DocRef = new TableAdapterField(FieldsName.DocRef, FieldsDescription.DocRef, DbType.Int32);
        private TableAdapterField m_DocTotal = new TableAdapterField(FieldsName.DocTotal, FieldsDescription.DocTotal, DbType.Decimal);
        /// <summary>
        /// The text fields use the overload that takes a number (1000, 100 or 10) in place of a
        /// DbType.
        /// </summary>
        private Obberel.DI.TableAdapterField m_Reason = new Obberel.DI.TableAdapterField(FieldsName.Reason, FieldsDescription.Reason, 1000);
        private Obberel.DI.TableAdapterField m_Comment = new Obberel.DI.TableAdapterField(FieldsName.Comment, FieldsDescription.Comment, 1000);
        private TableAdapterField m_IntegrationSource = new TableAdapterField(FieldsName.IntegrationSource, FieldsDescription.IntegrationSource, DbType.Int32);
        private Obberel.DI.TableAdapterField m_DocRefWebHook = new Obberel.DI.TableAdapterField(FieldsName.DocRefWebHook, FieldsDescription.DocRefWebHook, 10);
        private Obberel.DI.TableAdapterField m_AlternativeNumber = new Obberel.DI.TableAdapterField(FieldsName.AlternativeNumber, FieldsDescription.AlternativeNumber, 100);
        #endregion

        #region Constructor
        public IntegrationDataHist() : base(Definition.TableName, false) { }

        /// <summary>
        /// this() runs first, so the base is bound to the table name before CopyBy copies values
        /// from the given instance.
        /// </summary>
        public IntegrationDataHist(IntegrationDataHist pIntegrationDataHist) : this() {
            this.CopyBy(pIntegrationDataHist);
        }
        #endregion

        #region Properties
        public int Id {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public DateTime DateAdd {
            get { return m_DateAdd.GetDateTime(); }
            set { m_DateAdd.Value = value; }
        }

        public int Type {
            get { return m_Type.GetInt32(); }
            set { m_Type.Value = value; }
        }

        /// <summary>
        /// TypeEnum and Type share m_Type, so setting one changes the other. An int with no
        /// matching enum member casts to an unnamed enum value without throwing.
        /// </summary>
        public IntegrationErrorTypeEnum TypeEnum {
            get { return (IntegrationErrorTypeEnum)m_Type.GetInt32(); }
            set { m_Type.Value = (int)value; }
        }

        public int DocRef {
            get { return m_DocRef.GetInt32(); }
            set { m_DocRef.Value = value; }
        }

        public decimal DocTotal {
            get { return m_DocTotal.GetDecimal(); }
            set { m_DocTotal.Value = value; }
        }

        public string Reason {
            get { return m_Reason.GetString(); }
            set { m_Reason.Value = value; }
        }

        public string Comment {
            get { return m_Comment.GetString(); }
            set { m_Comment.Value = value; }
        }

        public int IntegrationSource {
            get { return m_IntegrationSource.GetInt32(); }
            set { m_IntegrationSource.Value = value; }
        }

        /// <summary>
        /// Like TypeEnum, this is a second view of m_IntegrationSource, shared with
        /// IntegrationSource.
        /// </summary>
        public IntegrationSourceEnum IntegrationSourceEnum {
            get { return (IntegrationSourceEnum)m_IntegrationSource.GetInt32(); }
            set { m_IntegrationSource.Value = (int)value; }
        }

        public string DocRefWebHook {
            get { return m_DocRefWebHook.GetString(); }
            set { m_DocRefWebHook.Value = value; }
        }

        public string AlternativeNumber {
            get { return m_AlternativeNumber.GetString(); }
            set { m_AlternativeNumber.Value = value; }
        }
        #endregion

        /// <summary>
        /// The optional strings default to empty, so those columns get empty text rather than being
        /// skipped. Id is never assigned here.
        /// </summary>
        public static void SaveHist(int docRef, IntegrationSourceEnum source, IntegrationErrorTypeEnum type, decimal docTotal,
            string reason, string comment = "", string docRefWebHook = "", string alternateNumber = "") {
            var newHist = AppFramework.DBContractOne.CreateObject<IntegrationDataHist>();
            // The server's clock is used rather than the local machine's, so the timestamps GetBy
            // filters on come from one source.
            newHist.DateAdd = DataBaseAdapter.GetServerDate();
            newHist.DocRef = docRef;
            newHist.IntegrationSourceEnum = source;
            newHist.TypeEnum = type;
            newHist.DocTotal = docTotal;
            newHist.Reason = reason;
            newHist.Comment = comment;
            newHist.DocRefWebHook = docRefWebHook;
            newHist.AlternativeNumber = alternateNumber;
            // Add runs only after every field is set, so the row is written in a single step.
            newHist.Add();
        }

        public List<IntegrationDataHist> GetBy(DateTime dateStart, DateTime dateEnd) {
            // DateTime.MinValue is default(DateTime), so an unset date is rejected. A start date
            // after the end date is not rejected, and the two conditions then match no row.
            if (dateStart == DateTime.MinValue || dateEnd == DateTime.MinValue)
                throw new Exception("Informe um período de data válido");

            TableQuery query = new(this, false);
            // The range runs up to, not including, the start of the day after the end day, so the
            // whole end day is included. Example: 2024-03-01 to 2024-03-05 covers 03-01 00:00:00
            // up to 03-06 00:00:00.
            query.Where.Add(new QueryParam(m_DateAdd, eCondition.GreaterEqual, dateStart.Date));
            // If the end date falls on DateTime.MaxValue's day, AddDays(1) throws
            // ArgumentOutOfRangeException.
            query.Where.Add(new QueryParam(m_DateAdd, eCondition.Less, dateEnd.Date.AddDays(1)));

            return FillCollection<IntegrationDataHist>(query, null);
        }

    }
}
