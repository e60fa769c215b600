using ContractOne.Common;
using Obberel.DI;
using System;
using System.Collections.Generic;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Contracts.FinancialIndexes
{
    /// <summary>
    ///  Tabela que contém a cotação do Índice
    /// </summary>
    public class FinancialIndexQuotation : Obberel.DI.TableAdapter
    {
        public FinancialIndexQuotation() : base(Definition.TableName, true)
        {
            // The creation date is stamped only on add, so an update keeps the original value.
            this.OnBeforeAdd += FinancialIndexQuotation_OnBeforeAdd;
        }

        /// <summary>
        /// Copy constructor; it runs the default constructor first, so the add handler is attached
        /// before the fields are copied.
        /// </summary>
        public FinancialIndexQuotation(FinancialIndexQuotation pFinancialIndexQuotation) : this()
        {
            base.CopyBy(pFinancialIndexQuotation);
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("FinancialIndexQuotation");
        }

        /// <summary>
        /// Estrutura de campos da tabela
        /// </summary>
        public struct FieldsName
        {
            /// <summary>
            /// Código da cotação
            /// </summary>
            public static readonly string ID = "ID";
            /// <summary>
            /// Data da criação do registro
            /// </summary>
            public static readonly string DateCreate = "DateCreate";
            /// <summary>
            /// Número do índice financeiro pai
            /// </summary>
            public static readonly string FinancialIndex = "FinancialIndex";
            /// <summary>
            /// Data da Cotação do Índice
            /// </summary>
            public static readonly string DateQotation = "DateQotation";
            /// <summary>
            /// Valor do Índice
            /// </summary>
            public static readonly string AmountIndex = "AmountIndex";
            /// <summary>
            /// Stored as an int; QuotationTypeEnum reads the same field as
            /// eFinancialIndexQuotationType.
            /// </summary>
            public static readonly string QuotationType = "QuotationType";
            public static readonly string DecimalPlacesIndex = "DecimalPlacesIndex";
        }

        /// <summary>
        /// Descrição que será apresentada na interface
        /// </summary>
        public struct FieldsDescription
        {
            /// <summary>
            /// Código da cotação
            /// </summary>
            public static readonly string ID = LanguageExtension.i18n("Código");
            /// <summary>
            /// Data da criação do registro
            /// </summary>
            public static readonly string DateCreate = LanguageExtension.i18n("Data de Criação");
            /// <summary>
            /// Número do índice financeiro pai
            /// </summary>
            public static readonly string FinancialIndex = LanguageExtension.i18n("Índice Financeiro");
            /// <summary>
            /// Data da Cotação do Índice Financeiro
            /// </summary>
            public static readonly string DateQotation = LanguageExtension.i18n("Data de Cotação");
            /// <summary>
            /// Valor do Índice
            /// </summary>
            public static readonly string AmountIndex = LanguageExtension.i18n("Valor do Índice");
            public static readonly string QuotationType = LanguageExtension.i18n("Tipo de Cotação");
            public static readonly string DecimalPlacesIndex = LanguageExtension.i18n("Casas Decimais Índice");
        }

        private Obberel.DI.TableAdapterField m_ID = new TableAdapterField(FieldsName.ID, FieldsDescription.ID, System.Data.DbType.Int32, 20, null, true, true);
        private Obberel.DI.TableAdapterField m_DateCreate = new TableAdapterField(FieldsName.DateCreate, FieldsDescription.DateCreate, System.Data.DbType.DateTime);
        private Obberel.DI.TableAdapterField m_FinancialIndex = new TableAdapterField(FieldsName.FinancialIndex, FieldsDescription.FinancialIndex, System.Data.DbType.Int32, 20);
        private Obberel.DI.TableAdapterField m_DateQotation = new TableAdapterField(FieldsName.DateQotation, FieldsDescription.DateQotation, System.Data.DbType.DateTime, 12);
        private Obberel.DI.TableAdapterField m_AmountIndex = new TableAdapterField(FieldsName.AmountIndex, FieldsDescription.AmountIndex, System.Data.DbType.Decimal, 20);
        private Obberel.DI.TableAdapterField m_QuotationType = new TableAdapterField(FieldsName.QuotationType, FieldsDescription.QuotationType, System.Data.DbType.Int32, 20);
        /// <summary>
        /// Declared without a size, unlike the other Int32 fields.
        /// </summary>
        private Obberel.DI.TableAdapterField m_DecimalPlacesIndex = new TableAdapterField(FieldsName.DecimalPlacesIndex, FieldsDescription.DecimalPlacesIndex, System.Data.DbType.Int32);

        private void FinancialIndexQuotation_OnBeforeAdd(object Sender, TableAdapterEventArgs e)
        {
            // Uses the database server's clock, so the creation dates of all clients share one
            // time source.
            this.DateCreate = DataBaseAdapter.GetServerDate();
        }

        /// <summary>
        ///  ID da cotação
        /// </summary>
        public int ID
        {
            get { return m_ID.GetInt32(); }
            set { this.m_ID.Value = value; }
        }

        /// <summary>
        /// Data da criação
        /// </summary>
        public DateTime DateCreate {
            get { return m_DateCreate.GetDateTime(); }
            // The setter is private; the value is only set by the before-add handler or loaded
            // from the table.
            private set { this.m_DateCreate.Value = value; }
        }

        /// <summary>
        /// ID do Índice Financeiro Pai
        /// </summary>
        public int FinancialIndex
        {
            get { return m_FinancialIndex.GetInt32(); }
            set { this.m_FinancialIndex.Value = value; }
        }

        /// <summary>
        /// Data da Cotação do Índice
        /// </summary>
        public DateTime DateQotation
        {
            get { return m_DateQotation.GetDateTime(); }
            set { this.m_DateQotation.Value = value; }
        }

        /// <summary>
        /// Valor do Índice
        /// </summary>
        public decimal AmountIndex
        {
            get { return m_AmountIndex.GetDecimal(); }
            set { this.m_AmountIndex.Value = value; }
        }

        public int QuotationType {
            get { return m_QuotationType.GetInt32(); }
            set { this.m_QuotationType.Value = value; }
        }

        /// <summary>
        /// Typed view of the QuotationType field; writing either property changes the same stored
        /// value.
        /// </summary>
        public eFinancialIndexQuotationType QuotationTypeEnum
        {
            get => (eFinancialIndexQuotationType)m_QuotationType.GetInt32();
            set => m_QuotationType.Value = (int)value;
        }

        public int DecimalPlacesIndex {
            get { return m_DecimalPlacesIndex.GetInt32(); }
            set { this.m_DecimalPlacesIndex.Value = value; }
        }

        /// <summary>
        /// Traz as cotações por indice Financeiro
        /// </summary>
        /// <param name="pCodeFinancialIndex">Código do Índice financeiro</param>
        /// <returns>Lista Com Cotações</returns>
        public List<FinancialIndexQuotation> GetByFinancialIndex(int pCodeFinancialIndex)
        {
            try
            {
                TableQuery lTableQuery = new TableQuery(this,false);
                lTableQuery.Where.Add(new QueryParam(m_FinancialIndex, pCodeFinancialIndex));
                // Newest quotation first; FinancialIndex.FillLines keeps this order.
                lTableQuery.OrderBy.Add(new OrderBy(new QueryParam(m_DateQotation), Obberel.DI.eOrder.DESC));
                // Returns an empty list when the index has no quotations.
                return FillCollection<FinancialIndexQuotation>(lTableQuery);
            }
            catch (Exception e)
            {
                // Rethrowing with "throw e" resets the stack trace of the caught exception.
                throw e;
            }
        }

        /// <summary>
        /// Busca a cotação pelo ID
        /// </summary>
        /// <param name="pID">ID da Cotação</param>
        /// <returns></returns>
        public bool GetByKey(int pID)
        {
            try
            {
                // Overwrites this instance's ID before loading, so a failed lookup still leaves
                // the new ID set.
                this.ID = pID;
                return this.GetByKey();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
