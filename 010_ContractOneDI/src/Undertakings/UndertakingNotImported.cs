/*
 * Describes a row for an undertaking that failed to import: the error text plus Undertaking's
 * identifying and address columns. Create is overridden with an empty body, and there are no event
 * handlers and no Validate, so the class only carries values through its TableAdapterField-backed
 * properties.
 */
using Obberel.DI;
using ContractOne.Common.Localizations;
using System.Data;

namespace ContractOne.DI.Undertakings
{
    /// <summary>
    /// Classe para empreendimentos não importados
    /// </summary>
    public class UndertakingNotImported : TableAdapter    
    {
        /// <summary>
        /// Because of this empty override, calling Create on this type does nothing.
        /// </summary>
        public override void Create() { }

        /// <summary>
        /// The column names match Undertaking's for the ten shared columns, and ErrorMessage is
        /// added. Undertaking's CreateDate, UpdateDate, Status, ProductStatusControl and ZipCode
        /// have no counterpart here.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string ErrorMessage = "ErrorMessage";
            public static readonly string Id = "Id";
            public static readonly string Code = "Code";
            public static readonly string Name = "Name";
            public static readonly string Country = "Country";
            public static readonly string State = "State";
            public static readonly string County = "County";
            public static readonly string Block = "Block";
            public static readonly string Address = "Address";
            public static readonly string Completion = "Completion";
            public static readonly string Number = "Number";
        }

        public struct FieldsDescription
        {
            public static readonly string ErrorMessage = "Erro".i18n();
            /// <summary>
            /// Id is the only description here not passed through i18n.
            /// </summary>
            public static readonly string Id = "Id";
            public static readonly string Code = "Código".i18n();
            public static readonly string Name = "Nome".i18n();
            public static readonly string Country = "País".i18n();
            public static readonly string State = "Estado".i18n();
            public static readonly string County = "Cidade".i18n();
            public static readonly string Block = "Bairro".i18n();
            public static readonly string Address = "Endereço".i18n();
            public static readonly string Completion = "Complemento".i18n();
            public static readonly string Number = "Número".i18n();
        }

        /// <summary>
        /// ErrorMessage is the only field declared readonly in this class, and it is given a size
        /// of 200.
        /// </summary>
        private readonly TableAdapterField m_ErrorMessage = new TableAdapterField(FieldsName.ErrorMessage, FieldsDescription.ErrorMessage, 200);

        public string ErrorMessage
        {
            get { return m_ErrorMessage.GetString(); }
            set { m_ErrorMessage.Value = value; }
        }

        /// <summary>
        /// Unlike Undertaking's Id field, this one is built with only a name, a description and
        /// DbType.Int32, without the extra arguments.
        /// </summary>
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32);

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        /// <summary>
        /// The size arguments from here down, 20, 100, 3, 3, 60, 255, 200 and 25, are the same ones
        /// Undertaking gives to these columns.
        /// </summary>
        private TableAdapterField m_Code = new TableAdapterField(FieldsName.Code, FieldsDescription.Code, 20);

        public string Code
        {
            get { return m_Code.GetString(); }
            set { m_Code.Value = value; }
        }

        private TableAdapterField m_Name = new TableAdapterField(FieldsName.Name, FieldsDescription.Name, 100);

        public string Name
        {
            get { return m_Name.GetString(); }
            set { m_Name.Value = value; }
        }

        private TableAdapterField m_Country = new TableAdapterField(FieldsName.Country, FieldsDescription.Country, 3);

        public string Country {
            get { return m_Country.GetString(); }
            set { m_Country.Value = value; }
        }

        private TableAdapterField m_State = new TableAdapterField(FieldsName.State, FieldsDescription.State, 3);

        public string State {
            get { return m_State.GetString(); }
            set { m_State.Value = value; }
        }

        /// <summary>
        /// County is typed as an int here, the same as in Undertaking.
        /// </summary>
        private TableAdapterField m_County = new TableAdapterField(FieldsName.County, FieldsDescription.County, DbType.Int32);

        public int County {
            get { return m_County.GetInt32(); }
            set { m_County.Value = value; }
        }

        private TableAdapterField m_Block = new TableAdapterField(FieldsName.Block, FieldsDescription.Block, 60);

        public string Block {
            get { return m_Block.GetString(); }
            set { m_Block.Value = value; }
        }

        private TableAdapterField m_Address = new TableAdapterField(FieldsName.Address, FieldsDescription.Address, 255);

        public string Address {
            get { return m_Address.GetString(); }
            set { m_Address.Value = value; }
        }

        private TableAdapterField m_Completion = new TableAdapterField(FieldsName.Completion, FieldsDescription.Completion, 200);

        public string Completion {
            get { return m_Completion.GetString(); }
            set { m_Completion.Value = value; }
        }

         private TableAdapterField m_Number = new TableAdapterField(FieldsName.Number, FieldsDescription.Number, 25);

        public string Number {
            get { return m_Number.GetString(); }
            set { m_Number.Value = value; }
        }
    }
}
