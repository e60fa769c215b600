using System;
using System.Collections.Generic;
using System.Data;
using ContractOne.Common.Localizations;
using Obberel.DI;
using Obberel.Framework;

namespace ContractOne.DI.Holiday
{
    /// <summary>
    /// Classe de representação da entidade [HolidayLine]
    /// </summary>
    public class HolidayLine : TableAdapter
    {
        private TableAdapterField m_ID = new TableAdapterField(FieldsName.ID, FieldsDescription.ID, DbType.Int32, 11, 0, true, true);
        /// <summary>
        /// Link to Holiday.ID; Holiday sets it on every line before saving.
        /// </summary>
        private TableAdapterField m_HolidayID = new TableAdapterField(FieldsName.HolidayID, FieldsDescription.HolidayID, DbType.Int32, 11, 0, false, false);
        private TableAdapterField m_StrDate = new TableAdapterField(FieldsName.StrDate, FieldsDescription.StrDate, DbType.DateTime, 20, null, false, false);
        private TableAdapterField m_EndDate = new TableAdapterField(FieldsName.EndDate, FieldsDescription.EndDate, DbType.DateTime, 20, null, false, false);
        private TableAdapterField m_Description = new TableAdapterField(FieldsName.Description, FieldsDescription.Description, 60);


        /// <summary>
        /// Estrutura obrigatória que define a tabela e os campos da classe [HolidayLine]
        /// </summary>
        public struct Definition
        {
            /// <summary>
            /// Nome da tabela física no banco de dados
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("HolidayLine");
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
            /// Campo: HolidayID
            /// </summary>
            public static readonly string HolidayID = "HolidayID";
            /// <summary>
            /// Campo: StrDate
            /// </summary>
            public static readonly string StrDate = "StrDate";
            /// <summary>
            /// Campo: EndDate
            /// </summary>
            public static readonly string EndDate = "EndDate";
            /// <summary>
            /// Campo: Description
            /// </summary>
            public static readonly string Description = "Description";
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
            /// Campo: HolidayID
            /// </summary>
            public static readonly string HolidayID = "Feriado ID".i18n();
            /// <summary>
            /// Campo: StrDate
            /// </summary>
            public static readonly string StrDate = "Início".i18n();
            /// <summary>
            /// Campo: EndDate
            /// </summary>
            public static readonly string EndDate = "Fim".i18n();
            /// <summary>
            /// Campo: Description
            /// </summary>
            public static readonly string Description = "Descrição".i18n();
        }

        /// <summary>
        /// Construtor
        /// </summary>
        public HolidayLine() : base(Definition.TableName)
        {
            // Adds also check for a duplicate holiday period; updates only check the description.
            OnBeforeAdd += HolidayLine_OnBeforeAdd;
            OnBeforeUpdate += HolidayLine_OnBeforeSave;
        }

        /// <summary>
        /// Construtor, onde tem-se um atualizador de campos da instância, usada para ser passada como base em outra instância.
        /// </summary>
        /// <param name="pHolidayLine"></param>
        public HolidayLine(HolidayLine pHolidayLine)
        {
            CopyBy(pHolidayLine);
        }

        #region Events

        private void HolidayLine_OnBeforeSave(object Sender, TableAdapterEventArgs e)
        {
            ValidField(true);
        }

        private void HolidayLine_OnBeforeAdd(object Sender, TableAdapterEventArgs e)
        {
            ValidField(false);
        }
        #endregion

        #region Private methods

        /// <summary>
        /// On add, a line whose holiday and dates match an existing line is rejected. The blank
        /// description rule always applies. Both rules throw rather than returning false.
        /// </summary>
        private bool ValidField(bool pUpdate)
        {
            LogCollection = new List<Log>();
            List<HolidayLine> rows = new List<HolidayLine>();
            TableQuery query = new TableQuery(this);
            query.Where.Add(new QueryParam(m_HolidayID, HolidayID));
            query.Where.Add(new QueryParam(m_StrDate, StrDate));
            query.Where.Add(new QueryParam(m_EndDate, EndDate));
            rows = FillCollection<HolidayLine>(query);
            if (rows.Count > 0 & !pUpdate)
                throw new Exception("Essa data de feriado já existe no cadastro.".i18n());

            if (string.IsNullOrEmpty(Description))
                throw new Exception("O campo [Descrição] não pode ficar em branco.".i18n());

            if (LogCollection.Count > 0)
                return false;
            return true;
        }

        #endregion

        #region General methods

        /// <summary>
        /// Id da Linha do Feriado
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
        /// Id do Feriado
        /// </summary>
        public int HolidayID
        {
            get
            {
                return m_HolidayID.GetInt32();
            }
            set
            {
                m_HolidayID.Value = value;
            }
        }

        /// <summary>
        /// Inicio do Feriado
        /// </summary>
        public DateTime StrDate
        {
            get
            {
                return m_StrDate.GetDateTime();
            }
            set
            {
                m_StrDate.Value = value;
            }
        }

        /// <summary>
        /// Fim do Feriado
        /// </summary>
        public DateTime EndDate
        {
            get
            {
                return m_EndDate.GetDateTime();
            }
            set
            {
                m_EndDate.Value = value;
            }
        }

        /// <summary>
        /// Descrição da Linha do Feriado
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
        /// Retorna uma linha de Feriado existente pela Data
        /// </summary>
        /// <param name="date">Data contida no período do Feriado</param>
        /// <returns></returns>
        public static HolidayLine GetBy(DateTime date)
        {
            string sqlQry = $@"
                            SELECT * FROM [{Definition.TableName}] AS HL 
                            WHERE '{date:yyyy-MM-dd}' BETWEEN HL.[StrDate] AND HL.[EndDate]";

            // Passed through the shared formatter before running, so the query is adapted to the
            // database in use rather than run as raw SQL Server text.
            sqlQry = Migration.QueriesFormat.SqlFormat.FormatQuery(sqlQry);

            DataTable rows = Connection.Instance.SqlServerQuery(sqlQry);
            if (rows.Rows.Count == 0)
                return null;

            HolidayLine holidayLine = null;
            // Several periods can overlap the date. The first row that loads by its key wins, and
            // the row order comes from the database.
            foreach (DataRow row in rows.Rows)
            {
                holidayLine = Factory.DBContractOne.GetByKey<HolidayLine>(row[FieldsName.ID].To<int>());
                if(holidayLine != null)
                    break;
            }

            return holidayLine;


        }

        /// <summary>
        /// Preenche a coleção de Linhas do Feriado de acordo com o ID do Feriado
        /// </summary>
        /// <param name="pHolidayID">ID do Feriado</param>
        /// <returns></returns>
        public List<HolidayLine> GetByHolidayID(int pHolidayID)
        {
            // Returns an empty list when the header has no lines.
            TableQuery query = new TableQuery(this);
            query.Where.Add(new QueryParam(m_HolidayID, pHolidayID));
            return FillCollection<HolidayLine>(query);
        }        

        #endregion

    }
}
