/*
 * Logs events raised while importing sheet data, one row per event. Each row is keyed by the
 * document, document line and document type it refers to, and carries a reason and an optional
 * comment. SaveHist builds and stores an entry stamped with the database server's date, and GetBy
 * returns the entries whose stamp falls within whole days between two dates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using Obberel.DI;

namespace ContractOne.DI.Importations.ImportatinSheet
{

    public class SheetDataHist : TableAdapter
    {
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);
        private readonly TableAdapterField m_DocRef = new TableAdapterField(FieldsName.DocRef, FieldsDescription.DocRef, DbType.Int32);
        private readonly TableAdapterField m_DocLineRef = new TableAdapterField(FieldsName.DocLineRef, FieldsDescription.DocLineRef, DbType.Int32);
        private readonly TableAdapterField m_DocRefType = new TableAdapterField(FieldsName.DocRefType, FieldsDescription.DocRefType, DbType.Int32);
        /// <summary>
        /// Reason and Comment are text columns of up to 1000 characters; the other columns are
        /// integers or a date.
        /// </summary>
        private readonly TableAdapterField m_Reason = new TableAdapterField(FieldsName.Reason, FieldsDescription.Reason, 1000);
        private readonly TableAdapterField m_Comment = new TableAdapterField(FieldsName.Comment, FieldsDescription.Comment, 1000);

        public SheetDataHist() : base(Definition.TableName) { }
        /// <summary>
        /// Chains to the parameterless constructor so the table name is set before CopyBy fills
        /// this instance from the given one.
        /// </summary>
        public SheetDataHist(SheetDataHist sheetDataHist) : this()
        {
            CopyBy(sheetDataHist);
        }

        #region
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("SheetDataHist");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string DateAdd = "DateAdd";
            public static readonly string DocRef = "DocRef";
            public static readonly string DocLineRef = "DocLineRef";
            public static readonly string DocRefType = "DocRefType";
            public static readonly string Reason = "Reason";
            public static readonly string Comment = "Comment";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Nº".i18n();
            public static readonly string DateAdd = "Data".i18n();
            public static readonly string DocRef = "Nº Doc.".i18n();
            public static readonly string DocLineRef = "Nº Linha".i18n();
            public static readonly string DocRefType = "Tipo Doc. Ref.".i18n();
            public static readonly string Reason = "Motivo".i18n();
            public static readonly string Comment = "Obs".i18n();
        }
        #endregion

        public int Id { get => m_Id.GetInt32(); set => m_Id.Value = value; }
        public DateTime DateAdd { get => m_DateAdd.GetDateTime(); set => m_DateAdd.Value = value; }
        public int DocRef { get => m_DocRef.GetInt32(); set => m_DocRef.Value = value; }
        public int DocLineRef { get => m_DocLineRef.GetInt32(); set => m_DocLineRef.Value = value; }
        public int DocRefType { get => m_DocRefType.GetInt32(); set => m_DocRefType.Value = value; }
        /// <summary>
        /// Wraps the same field as DocRefType, so the int view and the enum view always agree;
        /// setting either one changes the stored column.
        /// </summary>
        public ContractTypeEnum DocRefTypeEnum { get => (ContractTypeEnum)m_DocRefType.GetInt32(); set => m_DocRefType.Value = value; }
        public string Reason { get => m_Reason.GetString(); set => m_Reason.Value = value; }
        public string Comment { get => m_Comment.GetString(); set => m_Comment.Value = value; }


        /// <summary>
        /// Takes the date from the server rather than the local clock, so entries written from
        /// different machines share one time base. comment defaults to an empty string, not null.
        /// Returns the stored instance so callers can read the values it was saved with.
        /// </summary>
        public static SheetDataHist SaveHist(int docRef, int docLineRef, ContractTypeEnum docrefTypeEnum, string reason, string comment = "")
        {
            var sheetDataHist = DBContractOne.CreateObject<SheetDataHist>();
            sheetDataHist.DateAdd = DataBaseAdapter.GetServerDate();
            sheetDataHist.DocRef = docRef;
            sheetDataHist.DocLineRef = docLineRef;
            sheetDataHist.DocRefTypeEnum = docrefTypeEnum;
            sheetDataHist.Reason = reason;
            sheetDataHist.Comment = comment;
            sheetDataHist.Add();
            return sheetDataHist;
        }

        public List<SheetDataHist> GetBy(DateTime dateStart, DateTime dateEnd)
        {
            // DateTime.MinValue is the default for an unset DateTime, so an unset bound on either
            // side is rejected before any query runs.
            if (dateStart == DateTime.MinValue || dateEnd == DateTime.MinValue)
                throw new Exception("Informe um período de data válido".i18n());

            var query = new TableQuery(this);
            // The range covers whole days: a start at any hour is cut to midnight, and the end is
            // moved to 23:59:59 on its own day, so passing the same day for both bounds returns
            // every entry of that day.
            query.Where.Add(new QueryParam(this.m_DateAdd, eCondition.BetweenInclusive, dateStart.Date, dateEnd.Date.AddHours(23).AddMinutes(59).AddSeconds(59)));
            return FillCollection<SheetDataHist>(query);
        }
    }
}
