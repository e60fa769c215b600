using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;
using System;
using System.Data;
using System.Text;

namespace ContractOne.DI.Settings.Projects
{
    /// <summary>
    /// Maps the project table of the company, with code, name, validity dates and active flag.
    /// </summary>
    public class ProjectAdapter : TableAdapter
    {
        public struct Definition
        {
            /// <summary>
            /// The table name goes through Prefix.DefaultTableName rather than being used as
            /// written.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("OPRJ");
        }

        /// <summary>
        /// Lista de nomes de campos da classe
        /// </summary>
        public struct FieldsName
        {
            /// <summary>
            /// These names must match the column names of the project table.
            /// </summary>
            public static readonly string PrjCode = "PrjCode";
            public static readonly string PrjName = "PrjName";
            public static readonly string ValidFrom = "ValidFrom";
            public static readonly string ValidTo = "ValidTo";
            public static readonly string Active = "Active";
        }
        /// <summary>
        /// Lista de descrição de campos da classe
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string PrjCode = LanguageExtension.i18n("Código do projeto");
            public static readonly string PrjName = LanguageExtension.i18n("Nome do projeto");
            public static readonly string ValidFrom = LanguageExtension.i18n("Válido desde");
            public static readonly string ValidTo = LanguageExtension.i18n("Válido até");
            public static readonly string Active = LanguageExtension.i18n("Ativo");
        }

        /// <summary>
        /// Método responsável por criar as propriedades
        /// </summary>
        public override void Create()
        {

        }

        /// <summary>
        /// PrjCode hold the field PrjCode of the table OPRJ.
        /// <para> Codigo do projeto </para>
        /// </summary>
        private TableAdapterField m_PrjCode = new TableAdapterField(FieldsName.PrjCode, FieldsDescription.PrjCode, 20);

        /// <summary>
        /// PrjName hold the field PrjName of the table OPRJ.
        /// <para> Nome do projeto </para>
        /// </summary>
        private TableAdapterField m_PrjName = new TableAdapterField(FieldsName.PrjName, FieldsDescription.PrjName, 100);

        /// <summary>
        /// ValidFrom hold the field ValidFrom of the table OPRJ.
        /// <para> Válido desde </para>
        /// </summary>
        private TableAdapterField m_ValidFrom = new TableAdapterField(FieldsName.ValidFrom, FieldsDescription.ValidFrom, DbType.DateTime);

        /// <summary>
        /// ValidTo hold the field ValidTo of the table OPRJ.
        /// <para> Válido até </para>
        /// </summary>
        private TableAdapterField m_ValidTo = new TableAdapterField(FieldsName.ValidTo, FieldsDescription.ValidTo, DbType.DateTime);

        /// <summary>
        /// Active hold the field Active of the table OPRJ.
        /// <para> Ativo </para>
        /// </summary>
        private TableAdapterField m_Active = new TableAdapterField(FieldsName.Active, FieldsDescription.Active, DbType.Boolean);

        /// <summary>
        /// Obtém e Define o código do projeto
        /// </summary>
        public string PrjCode
        {
            get
            {
                return m_PrjCode.GetString();
            }
            set
            {
                m_PrjCode.Value = value;
            }
        }

        /// <summary>
        /// Obtém e Define o nome do projeto
        /// </summary>
        public string PrjName
        {
            get
            {
                return m_PrjName.GetString();
            }
            set
            {
                m_PrjName.Value = value;
            }
        }

        /// <summary>
        /// Obtém e Define a data que este projeto torna-se válido
        /// </summary>
        public DateTime ValidFrom
        {
            get
            {
                return m_ValidFrom.GetDateTime();
            }
            set
            {
                m_ValidFrom.Value = value;
            }
        }

        /// <summary>
        /// Obtém e Define a data que este projeto torna-se inválido
        /// </summary>
        public DateTime ValidTo
        {
            get
            {
                return m_ValidTo.GetDateTime();
            }
            set
            {
                m_ValidTo.Value = value;
            }
        }

        /// <summary>
        /// Obtém e Define se este projeto está ativo ou não
        /// </summary>
        public bool Active
        {
            get
            {
                return m_Active.GetBoolean();
            }
            set
            {
                m_Active.Value = value;
            }
        }

        /// <summary>
        /// O método responsável por validar o adapter
        /// </summary>
        public void Validate()
        {
            // The project code is the only required field; name, dates and flag are not checked.
            if (string.IsNullOrEmpty(PrjCode))
                throw new Exception(LanguageExtension.i18n("Código do projeto não informado"));
        }
    }
}
