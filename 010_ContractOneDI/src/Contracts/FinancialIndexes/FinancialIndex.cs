/*
 * Models a financial index header row together with its list of dated quotations, and enforces the
 * rules for saving them as one unit. The constructor attaches validation to the before-add and
 * before-update events and line saving to the after-add and after-update events. A single save
 * therefore checks the header and its quotations, writes the header, and then stamps the header's
 * ID on each quotation and saves the lines. FillLines loads the quotation list newest first.
 * ValidField checks the required fields, rejects non-business days when DaysUseful is set, and
 * allows at most one live quotation per month or per day, depending on CorrectionType.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Contracts.FinancialIndexes
{
    public class FinancialIndex : Obberel.DI.TableAdapter
    {
        #region Construtor
        public FinancialIndex() : base(Definition.TableName, true)
        {
            // Add and update share one before-handler and one after-handler, so inserts and
            // updates go through the same validation and line saving.
            OnAfterAdd += FinancialIndex_OnAfterSave;
            OnAfterUpdate += FinancialIndex_OnAfterSave;
            OnBeforeAdd += FinancialIndex_OnBeforeSave;
            OnBeforeUpdate += FinancialIndex_OnBeforeSave;

            // The list starts empty so that ValidField and SaveLines can iterate it even when
            // FillLines was never called; the public setter can still replace it.
            this.FinancialIndexCollectionQotation = new List<FinancialIndexQuotation>();
        }
        #endregion

        #region Events
        /// <summary>
        /// Runs after the header row is written, so the ID stamped onto the quotations is whatever
        /// the header holds at that point.
        /// </summary>
        private void FinancialIndex_OnAfterSave(object sender, TableAdapterEventArgs e)
        {
            SaveLines();
        }

        private void FinancialIndex_OnBeforeSave(object sender, TableAdapterEventArgs e)
        {
            this.ValidField();
        }
        #endregion

        #region Methods
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("FinancialIndex");
        }

        /// <summary>
        /// Each field pairs a column name from FieldsName with its label from FieldsDescription;
        /// the properties below read and write these fields, storing enums as Int32 values.
        /// </summary>
        private Obberel.DI.TableAdapterField m_ID = new TableAdapterField(FieldsName.ID, FieldsDescription.ID, System.Data.DbType.Int32, 20, null, true, true);
        private Obberel.DI.TableAdapterField m_Date = new TableAdapterField(FieldsName.Date, FieldsDescription.Date, System.Data.DbType.DateTime, 12);
        private Obberel.DI.TableAdapterField m_Symbol = new TableAdapterField(FieldsName.Symbol, FieldsDescription.Symbol, 10);
        private Obberel.DI.TableAdapterField m_IndexCategory = new TableAdapterField(FieldsName.IndexCategory, FieldsDescription.IndexCategory, System.Data.DbType.Int32, 20);
        private Obberel.DI.TableAdapterField m_Name = new TableAdapterField(FieldsName.Name, FieldsDescription.Name, 100);
        private Obberel.DI.TableAdapterField m_CorrectionType = new TableAdapterField(FieldsName.CorrectionType, FieldsDescription.CorrectionType, System.Data.DbType.Int32, 20);
        private Obberel.DI.TableAdapterField m_CorrectionMode = new TableAdapterField(FieldsName.CorrectionMode, FieldsDescription.CorrectionMode, System.Data.DbType.Int32, 20);
        private Obberel.DI.TableAdapterField m_DecimalPlacesIndex = new TableAdapterField(FieldsName.DecimalPlacesIndex, FieldsDescription.DecimalPlacesIndex, System.Data.DbType.Int32, 20);
        private Obberel.DI.TableAdapterField m_DaysUseful = new TableAdapterField(FieldsName.DaysUseful, FieldsDescription.DaysUseful, System.Data.DbType.Boolean);
        private Obberel.DI.TableAdapterField m_SourceIndex = new TableAdapterField(FieldsName.SourceIndex, FieldsDescription.SourceIndex, System.Data.DbType.Int32, 20);
        private Obberel.DI.TableAdapterField m_SourceState = new TableAdapterField(FieldsName.SourceState, FieldsDescription.SourceState, 2);
        private Obberel.DI.TableAdapterField m_SourceCounty = new TableAdapterField(FieldsName.SourceCounty, FieldsDescription.SourceCounty, System.Data.DbType.String, 30);
        private Obberel.DI.TableAdapterField m_SourceCodeCounty = new TableAdapterField(FieldsName.SourceCodeCounty, FieldsDescription.SourceCodeCounty, System.Data.DbType.Int32, 20);

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure. For example, with Name empty
        /// and IndexCategory eNone, only the name message is raised.
        /// </summary>
        public void ValidField()
        {
            if (string.IsNullOrEmpty(this.Name))
                throw new Exception(LanguageExtension.i18n("Informe o nome do índice"));

            if (this.IndexCategory == eIndexCategory.eNone)
                throw new Exception(LanguageExtension.i18n("Informe a categoria"));

            // Only zero is rejected; a negative number of decimal places passes this check.
            if (this.DecimalPlacesIndex == 0)
                throw new Exception(LanguageExtension.i18n("Informe o número de casas decimais do índice"));
            
            if (this.SourceIndex == eSourceIndex.eNone)
                throw new Exception(LanguageExtension.i18n("Informe uma origem"));

            // Federal sources need neither state nor county. State needs SourceState and Municipal
            // needs a non-zero SourceCodeCounty, while SourceCounty itself is never checked.
            if (this.SourceIndex == eSourceIndex.State && string.IsNullOrEmpty(this.SourceState))
                throw new Exception(LanguageExtension.i18n("Informe o estado"));

            if (this.SourceIndex == eSourceIndex.Municipal && ((decimal)this.SourceCodeCounty == 0))
                throw new Exception(LanguageExtension.i18n("Informe a cidade"));

            if (String.IsNullOrEmpty(this.Symbol))
                throw new Exception(LanguageExtension.i18n("Informe a sigla"));

            if (this.CorrectionType == eCorrectionType.eNone)
                throw new Exception(LanguageExtension.i18n("Informe o tipo de correção"));

            // A quotation on a Saturday, a Sunday or a date found in the holiday lines fails
            // unless its StateRecord is Remove, so marking a bad quotation for removal lets the
            // save proceed. The message shows the date as dd/MM/yyyy and the amount in currency
            // format.
            if (DaysUseful)
            {
                foreach (var lQuotation in this.FinancialIndexCollectionQotation)
                {
                    if (!IsDayUseful(lQuotation))
                    {
                        if (lQuotation.StateRecord != Obberel.DI.eState.Remove)
                            throw new Exception(LanguageExtension.i18n("A data da cotação do dia {0} no valor de índice {1} não é um dia útil", $"{lQuotation.DateQotation:dd/MM/yyyy}", $"{lQuotation.AmountIndex:c}")); ;
                    }
                }
            }

            // eNone was already rejected above, so the else branch covers Daily and any other
            // non-Monthly type; the daily check only throws when the type is Daily.
            if (this.CorrectionType == eCorrectionType.Monthly)
                CheckQtdQuotationPerMonth();
            else
                CheckQtdQuotationPerDay();
        }

        /// <summary>
        /// A day counts as useful only if it is a weekday and no holiday line exists for its date.
        /// </summary>
        private bool IsDayUseful(FinancialIndexQuotation quotation)
        {
            DateTime date = quotation.DateQotation;

            // Enum ToString yields the member name, not localised text, so this comparison gives
            // the same result under any culture.
            if (date.DayOfWeek.ToString() == "Saturday" || date.DayOfWeek.ToString() == "Sunday")
                return false;

            if (IsHoliday(date))
                return false;

            return true;
        }

        private bool IsHoliday(DateTime date)
        {
            // Any non-null result counts as a holiday, whatever the row contains.
            var holiday = Holiday.HolidayLine.GetBy(date);
            if (holiday == null)
                return false;

            return true;
        }

        /// <summary>
        /// Chaining to this() first gives the copy its event handlers and an empty quotation list
        /// before base.CopyBy is called with the source.
        /// </summary>
        public FinancialIndex(FinancialIndex pFinancialIndex) : this()
        {
            base.CopyBy(pFinancialIndex);
        }

        /// <summary>
        /// ID do Índice Financeiro
        /// </summary>
        public int ID
        {
            get { return m_ID.GetInt32(); }
            set { this.m_ID.Value = value; }
        }

        public DateTime Date
        {
            get { return m_Date.GetDateTime(); }
            set { this.m_Date.Value = value; }
        }

        public eCorrectionMode CorrectionMode
        {
            // The stored integer is cast straight to the enum, so a value that names no member
            // comes back as an unnamed enum value instead of failing.
            get { return (eCorrectionMode)m_CorrectionMode.GetInt32(); }
            set { this.m_CorrectionMode.Value = (int)value; }
        }

        /// <summary>
        /// Casas decimais do índice
        /// </summary>
        public int DecimalPlacesIndex
        {
            get { return m_DecimalPlacesIndex.GetInt32(); }
            set { this.m_DecimalPlacesIndex.Value = value; }
        }

        /// <summary>
        /// Categoria do índice 
        /// </summary>
        public eIndexCategory IndexCategory
        {
            get { return (eIndexCategory)m_IndexCategory.GetInt32(); }
            set { this.m_IndexCategory.Value = (int)value; }
        }

        /// <summary>
        /// Origem do Índice
        /// </summary>
        public eSourceIndex SourceIndex
        {
            get { return (eSourceIndex)m_SourceIndex.GetInt32(); }
            set { this.m_SourceIndex.Value = (int)value; }
        }

        /// <summary>
        /// Município
        /// </summary>
        public string SourceCounty
        {
            get { return m_SourceCounty.GetString(); }
            set { this.m_SourceCounty.Value = value; }
        }

        /// <summary>
        /// Código do Município
        /// </summary>
        public int SourceCodeCounty
        {
            get { return m_SourceCodeCounty.GetInt32(); }
            set { this.m_SourceCodeCounty.Value = value; }
        }

        /// <summary>
        /// Nome do índice financeiro
        /// </summary>
        public string Name
        {
            get { return m_Name.GetString(); }
            set { this.m_Name.Value = value; }
        }

        /// <summary>
        /// Apelido do Índice
        /// </summary>
        public string Symbol
        {
            get { return m_Symbol.GetString(); }
            set { this.m_Symbol.Value = value; }
        }

        /// <summary>
        /// Estado da fonte do índice
        /// </summary>
        public string SourceState
        {
            get { return m_SourceState.GetString(); }
            set { this.m_SourceState.Value = value; }
        }

        /// <summary>
        /// Tipo de correção do índice
        /// </summary>
        public eCorrectionType CorrectionType
        {
            get { return (eCorrectionType)m_CorrectionType.GetInt32(); }
            set { this.m_CorrectionType.Value = (int)value; }
        }

        /// <summary>
        /// Se correção apenas dias úteis
        /// </summary>
        public bool DaysUseful
        {
            get { return m_DaysUseful.GetBool(); }
            set { this.m_DaysUseful.Value = value; }
        }

        /// <summary>
        /// Coleção da linha de Cotação 
        /// </summary>
        public List<FinancialIndexQuotation> FinancialIndexCollectionQotation { get; set; }

        /// <summary>
        /// ID is set first because the inherited parameterless GetByKey is called right after on
        /// this same instance; its bool result is returned unchanged.
        /// </summary>
        public bool GetByKey(int pFinancialIndex)
        {
            this.ID = pFinancialIndex;
            return this.GetByKey();
        }

        /// <summary>
        /// Preenche as linhas de Cotação
        /// </summary>
        public void FillLines()
        {
            try
            {
                // The query runs on a separate quotation object, so the only change to this index
                // is the list assignment on the next line. The ID must already be set, and any
                // unsaved edits in the previous list are discarded.
                FinancialIndexQuotation lFinancialIndexQuotation = Factory.DBContractOne.CreateObject<FinancialIndexQuotation>();
                FinancialIndexCollectionQotation = lFinancialIndexQuotation.GetByFinancialIndex(this.ID);
            }
            catch (Exception e) {
                throw e;
            }
        }

        /// <summary>
        /// Salva as linhas do Indice Financeiro
        /// </summary>
        public void SaveLines()
        {
            // Every line is stamped with the header's ID before the list goes to the inherited
            // SaveLines overload, so new quotations get linked to their parent.
            this.FinancialIndexCollectionQotation.ForEach(c => c.FinancialIndex = this.ID);
            SaveLines(this.FinancialIndexCollectionQotation);
        }

        public List<FinancialIndex> GetAll()
        {
            // Builds a new FinancialIndex for each row returned by GetData.
            return FillCollection<FinancialIndex>(this.GetData().Rows);
        }

        /// <summary>
        /// Counts quotations per month, with undated ones counted in the server's current month.
        /// Example: quotations on 01/03 and 20/03 make 2 and are rejected, while 01/02 and 01/03
        /// pass.
        /// </summary>
        public void CheckQtdQuotationPerMonth()
        {
            // The server date, not the local clock, decides which month undated quotations fall
            // into.
            var currentDate = DataBaseAdapter.GetServerDate();

            // Removed quotations are excluded before grouping. DefaultIfEmpty(0) makes an empty
            // list yield 0 instead of Max throwing. Two undated quotations both fall in the
            // current month, give a count of 2, and are rejected.
            int countRecordsWithCorrectMonth = this.FinancialIndexCollectionQotation
                .Where(c => c.StateRecord != Obberel.DI.eState.Remove)
                .GroupBy(c => c.DateQotation == DateTime.MinValue ? new DateTime(currentDate.Year, currentDate.Month, 1) : new DateTime(c.DateQotation.Year, c.DateQotation.Month, 1))
                .Select(g => g.Count()).DefaultIfEmpty(0).Max();

            // Because of the CorrectionType guard, calling this method on a non-monthly index
            // never throws.
            if (this.CorrectionType == eCorrectionType.Monthly && countRecordsWithCorrectMonth > 1)
                throw new Exception(LanguageExtension.i18n("Índice financeiro com correção Mensal, não pode conter mais de uma cotação com mesmo mês"));
        }

        /// <summary>
        /// Same as the monthly check, but counts quotations per day, with undated ones counted on
        /// the server's current day.
        /// </summary>
        public void CheckQtdQuotationPerDay()
        {
            var currentDate = DataBaseAdapter.GetServerDate();

            // Grouping on .Date drops the time of day, so quotations at 09:00 and 17:00 on 05/03
            // form one group of 2 and are rejected.
            int countRecordsWithCorrectMonth = this.FinancialIndexCollectionQotation
                .Where(c => c.StateRecord != Obberel.DI.eState.Remove)
                .GroupBy(c => c.DateQotation == DateTime.MinValue ? currentDate.Date : c.DateQotation.Date)
                .Select(g => g.Count()).DefaultIfEmpty(0).Max();

            // Because of the CorrectionType guard, calling this method on a non-daily index never
            // throws.
            if (this.CorrectionType == eCorrectionType.Daily && countRecordsWithCorrectMonth > 1)
                throw new Exception(LanguageExtension.i18n("Índice financeiro com correção Diária, não pode conter mais de uma cotação com mesmo dia"));
        }
        #endregion

        /// <summary>
        /// Estrutura de campos da tabela
        /// </summary>
        public struct FieldsName
        {
            /// <summary>
            /// These are the column names the TableAdapterField declarations are built with, so
            /// renaming a value here changes the column that field uses.
            /// </summary>
            public static readonly string ID = "ID";
            public static readonly string Symbol = "Symbol";
            public static readonly string IndexCategory = "IndexCategory";
            public static readonly string Name = "Name";
            public static readonly string CorrectionType = "CorrectionType";
            public static readonly string CorrectionMode = "CorrectionMode";
            public static readonly string DecimalPlacesIndex = "DecimalPlacesIndex";
            public static readonly string DaysUseful = "DaysUseful";
            public static readonly string SourceIndex = "SourceIndex";
            public static readonly string SourceState = "SourceState";
            public static readonly string SourceCounty = "SourceCounty";
            public static readonly string SourceCodeCounty = "SourceCodeCounty";
            public static readonly string Date = "Date";
        }

        /// <summary>
        /// Descrição que será apresentada na interface
        /// </summary>
        public struct FieldsDescription
        {
            /// <summary>
            /// Código do índice
            /// </summary>
            public static readonly string ID = LanguageExtension.i18n("Id");
            /// <summary>
            /// The labels are evaluated once, when the struct's statics are initialised;
            /// SourceCounty and SourceCodeCounty use the same label text.
            /// </summary>
            public static readonly string Symbol = LanguageExtension.i18n("Sigla");
            public static readonly string IndexCategory = LanguageExtension.i18n("Categoria");
            public static readonly string Name = LanguageExtension.i18n("Nome");
            public static readonly string CorrectionType = LanguageExtension.i18n("Tipo Correção");
            public static readonly string CorrectionMode = LanguageExtension.i18n("Modo de Correção");
            public static readonly string DecimalPlacesIndex = LanguageExtension.i18n("Casas Decimais Índice");
            public static readonly string DaysUseful = LanguageExtension.i18n("Dias Úteis");
            public static readonly string SourceIndex = LanguageExtension.i18n("Fonte Índice");
            public static readonly string SourceState = LanguageExtension.i18n("Estado");
            public static readonly string SourceCounty = LanguageExtension.i18n("Município");
            public static readonly string SourceCodeCounty = LanguageExtension.i18n("Município");
            public static readonly string Date = LanguageExtension.i18n("Data");
        }
    }
}
