/*
 * Holds a holiday header (description, year, country, state and city) and the list of dated lines
 * that belong to it, and keeps the two in step through table events. Before an add or update,
 * every line must fall in the header's year, and an add is refused when a header with the same
 * country, state, county and year already exists. After an add or update, each line is stamped
 * with the header's ID and saved; after a remove, the stored lines for that ID are removed one by
 * one. HolidayLineCollection is loaded only by FillLines, so callers must call FillLines before
 * editing a loaded header's lines.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using Obberel.DI;

namespace ContractOne.DI.Holiday
{
    /// <summary>
    /// Classe de representação da entidade [Holiday]
    /// </summary>
    public class Holiday : TableAdapter
    {
        private TableAdapterField m_ID = new TableAdapterField(FieldsName.ID, FieldsDescription.ID, DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_Description = new TableAdapterField(FieldsName.Description, FieldsDescription.Description, 60);
        private TableAdapterField m_Year = new TableAdapterField(FieldsName.Year, FieldsDescription.Year, DbType.Int32);
        /// <summary>
        /// Country and State are short text columns of 3 and 2 characters, while County is an
        /// integer, so the duplicate check compares a city by number.
        /// </summary>
        private TableAdapterField m_Country = new TableAdapterField(FieldsName.Country, FieldsDescription.Country, 3);
        private TableAdapterField m_State = new TableAdapterField(FieldsName.State, FieldsDescription.State, 2);
        private TableAdapterField m_County = new TableAdapterField(FieldsName.County, FieldsDescription.County, DbType.Int32);

        /// <summary>
        /// Estrutura obrigatória que define a tabela e os campos da classe [Holiday]
        /// </summary>
        public struct Definition
        {
            /// <summary>
            /// Nome da tabela física no banco de dados
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("Holiday");
        }

        /// <summary>
        /// Define os campos da tabela
        /// </summary>
        public struct FieldsName
        {
            /// <summary>
            /// Campo: ID
            /// </summary>
            public static readonly string ID = "ID";
            /// <summary>
            /// Campo: Description
            /// </summary>
            public static readonly string Description = "Description";
            /// <summary>
            /// Campo: Year
            /// </summary>
            public static readonly string Year = "Year";
            /// <summary>
            /// Campo: Country
            /// </summary>
            public static readonly string Country = "Country";
            /// <summary>
            /// Campo: State
            /// </summary>
            public static readonly string State = "State";
            /// <summary>
            /// Campo: County
            /// </summary>
            public static readonly string County = "County";
        }

        /// <summary>
        /// Define a descrição dos campos da tabela
        /// </summary>
        public struct FieldsDescription
        {
            /// <summary>
            /// Campo: ID
            /// </summary>
            public static readonly string ID = "Id".i18n();
            /// <summary>
            /// Campo: Description
            /// </summary>
            public static readonly string Description = "Descrição".i18n();
            /// <summary>
            /// Campo: Year
            /// </summary>
            public static readonly string Year = "Ano".i18n();
            /// <summary>
            /// Campo: Country
            /// </summary>
            public static readonly string Country = "País".i18n();
            /// <summary>
            /// Campo: State
            /// </summary>
            public static readonly string State = "Estado".i18n();
            /// <summary>
            /// Campo: County
            /// </summary>
            public static readonly string County = "Cidade".i18n();
        }

        /// <summary>
        /// Construtor
        /// </summary>
        public Holiday()
            : base(Definition.TableName)
        {
            // This call must run before any event can fire, because the validation and save
            // handlers iterate HolidayLineCollection.
            InitializeObjects();

            OnAfterAdd += new TableAdapterEventHandler(Holiday_OnAfterAdd);
            OnBeforeAdd += new TableAdapterEventHandler(Holiday_OnBeforeAdd);
            OnAfterUpdate += new TableAdapterEventHandler(Holiday_OnAfterUpdate);
            OnBeforeUpdate += new TableAdapterEventHandler(Holiday_OnBeforeUpdate);
            // There is no before-remove handler, so deleting a header is not validated; its lines
            // are removed only after the header itself.
            OnAfterRemove += new TableAdapterEventHandler(Holiday_OnAfterRemove);
        }
        #region Events
        private void Holiday_OnAfterRemove(object Sender, TableAdapterEventArgs e)
        {
            RemoveLines();
        }

        private void Holiday_OnBeforeUpdate(object Sender, TableAdapterEventArgs e)
        {
            // The year check runs first, so a header with a misdated line is rejected before the
            // duplicate query is made; ValidYear either returns true or throws.
            if (ValidYear())
                ExistRecord(true);
        }

        private void Holiday_OnAfterUpdate(object Sender, TableAdapterEventArgs e)
        {
            SaveLinesHolidays(true);
        }

        private void Holiday_OnBeforeAdd(object Sender, TableAdapterEventArgs e)
        {
            if (ValidYear())
                ExistRecord(false);
        }

        private void Holiday_OnAfterAdd(object Sender, TableAdapterEventArgs e)
        {
            // Lines are saved after the header is stored, so the ID copied onto each line is the
            // header's value at that point.
            SaveLinesHolidays(false);

        }
        #endregion

        /// <summary>
        /// Cria os objetos dos campos
        /// </summary>
        private void InitializeObjects()
        {
            HolidayLineCollection = new List<HolidayLine>();
        }

        private bool ExistRecord(bool pIsUpdate)
        {
            // Resets the inherited log list; the query matches rows with the same location and
            // year as this header.
            LogCollection = new List<Log>();
            TableQuery query = new TableQuery(this);
            query.Where.Add(new QueryParam(m_Country, Country));
            query.Where.Add(new QueryParam(m_State, State));
            query.Where.Add(new QueryParam(m_County, County));
            query.Where.Add(new QueryParam(m_Year, Year));

            DataTable rows = GetData(query);
            // On add, any matching row counts as a duplicate and throws, for example a second
            // header for the same country, state, county and year; on update, matches are not
            // treated as errors.
            if (rows.Rows.Count > 0 & !pIsUpdate)
                throw new Exception("Já existe no cadastro.".i18n());

            return false;
        }

        /// <summary>
        /// Salva as linhas do Feriado.
        /// </summary>
        private void SaveLinesHolidays()
        {
            HolidayLineCollection.ForEach(c => c.HolidayID = ID);
            SaveLines(HolidayLineCollection);
        }

        private void SaveLinesHolidays(bool pUpdate)
        {
            // Sets each line's HolidayID to this header's ID before the base SaveLines call, so
            // every line in the list is linked to the header whatever HolidayID it held.
            HolidayLineCollection.ForEach(c => c.HolidayID = ID);
            SaveLines(HolidayLineCollection);
        }

        private bool RemoveLines()
        {
            bool result = false;
            // Reads the lines from the table by ID rather than using HolidayLineCollection; the
            // local list shadows the property, which keeps its contents.
            HolidayLine _Holidayline = DBContractOne.CreateObject<HolidayLine>();
            LogCollection = new List<Log>();
            List<HolidayLine> HolidayLineCollection = _Holidayline.GetByHolidayID(ID);
            if (HolidayLineCollection.Count == 0)
                return true;

            foreach (var line in HolidayLineCollection)
            {
                // Each line is removed by its own Remove call, one row at a time.
                line.Remove();
            }

            return result;
        }


        #region General methods

        /// <summary>
        /// Id do Feriado
        /// </summary>
        public int ID
        {
            get
            {
                return m_ID.GetInt32();
            }
            set
            {
                m_ID.Value = value;
            }
        }

        /// <summary>
        /// Descrição do Feriado
        /// </summary>
        public string Description
        {
            get
            {
                return m_Description.GetString();
            }
            set
            {
                m_Description.Value = value;
            }
        }

        /// <summary>
        /// Ano do Feriado
        /// </summary>
        public int Year
        {
            get
            {
                return m_Year.GetInt32();
            }
            set
            {
                m_Year.Value = value;
            }
        }

        /// <summary>
        /// Pais do Feriado
        /// </summary>
        public string Country
        {
            get
            {
                return m_Country.GetString();
            }
            set
            {
                m_Country.Value = value;
            }
        }

        /// <summary>
        /// Estado do Feriado
        /// </summary>
        public string State
        {
            get
            {
                return m_State.GetString();
            }
            set
            {
                m_State.Value = value;
            }
        }

        /// <summary>
        /// Cidade do Feriado
        /// </summary>
        public int County
        {
            get
            {
                return m_County.GetInt32();
            }
            set
            {
                m_County.Value = value;
            }
        }

        public bool GetByKey(int pID)
        {
            // Sets the key field and delegates to the inherited overload; it does not fill
            // HolidayLineCollection, which needs FillLines.
            ID = pID;
            return GetByKey();
        }
        #endregion

        #region Atts
        /// <summary>
        /// This list must not be null when an add or update runs, since the before- and
        /// after-handlers iterate it.
        /// </summary>
        public List<HolidayLine> HolidayLineCollection { get; set; }
        #endregion

        #region Private methods

        #region Validations   

        private bool ValidYear()
        {
            LogCollection = new List<Log>();
            bool result = true;
            // A line is invalid when either its start year or its end year differs from Year. For
            // Year N, a line starting on the last day of N and ending on the first day of N+1
            // fails on its end year, so periods that cross a year boundary cannot be stored.
            var invalidLines = from n in HolidayLineCollection where n.EndDate.Year != Year || n.StrDate.Year != Year select n;
            if (invalidLines.Count() > 0)
                throw new Exception("Uma ou mais linhas está com ano incorreto.".i18n());

            return result;
        }
        #endregion



        #endregion
        /// <summary>
        /// Preenche a coleção de Linhas do Feriado
        /// </summary>
        public void FillLines()
        {
            var lines = DBContractOne.CreateObject<HolidayLine>();
            // Replaces the current list with the stored lines for the current ID, discarding any
            // unsaved lines held in memory.
            HolidayLineCollection = lines.GetByHolidayID(ID);
        }

        /// <summary>
        /// Retorna um array contendo todos os registros da tabela
        /// </summary>
        /// <returns></returns>
        public List<Holiday> GetAll()
        {
            // Reads every row of the table into Holiday instances; their line lists are not filled
            // here.
            return FillCollection<Holiday>(GetData().Rows);
        }

    }
}
