/*
 * Maps one line of a user-field document: its Description, the parent UserFieldDocId, a Type
 * stored as an int and read as UserFieldDocumentLineTypeEnum, the name of the table the field
 * belongs to, and a list of UserFieldD children keyed by UFDocLineId. Handlers wired in the
 * constructor reject adds that have no type or description and save the children after each add or
 * update. After creation, a handler seeds two UserFieldDocument records, each with a header line
 * and a line-level line that point at the contract and measurement tables.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;

namespace ContractOne.DI.UserFieldsDoc
{
    public class UserFieldDocumentLine : TableAdapter
    {

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("UserFieldDocumentLine");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string Description = "Description";
            public static readonly string UserFieldDocId = "UserFieldDocId";
            public static readonly string Type = "Type";
            public static readonly string DocTableName = "DocTableName";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Nº".i18n();
            public static readonly string Description = "Descrição".i18n();
            public static readonly string UserFieldDocId = "Id do Documento".i18n();
            public static readonly string Type = "Tipo".i18n();
            public static readonly string DocTableName = "Tabela de Criação do Campo".i18n();
        }

        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_Description = new TableAdapterField(FieldsName.Description, FieldsDescription.Description, 200);
        private TableAdapterField m_UserFieldDocId = new TableAdapterField(FieldsName.UserFieldDocId, FieldsDescription.UserFieldDocId, DbType.Int32);
        private TableAdapterField m_Type = new TableAdapterField(FieldsName.Type, FieldsDescription.Type, DbType.Int32);
        private TableAdapterField m_DocTableName = new TableAdapterField(FieldsName.DocTableName, FieldsDescription.DocTableName, 200);

        public UserFieldDocumentLine() : base(Definition.TableName, false)
        {
            Lines = new List<UserFieldD>();

            // Handlers are attached per instance in the constructor, so objects built through
            // either constructor get validation, child saving and seeding.
            OnBeforeAdd += UserFieldDocumentLine_OnBeforeAdd;
            OnAfterCreate += UserFieldDocumentLine_OnAfterCreate;
            OnAfterAdd += SaveUserFields;
            OnAfterUpdate += SaveUserFields;
        }

        private void SaveUserFields(object sender, TableAdapterEventArgs e)
        {
            // Each UserFieldD child's UFDocLineId is overwritten with this line's current Id right
            // before SaveLines, so children never need their parent key set by hand.
            Lines.ForEach(c => c.UFDocLineId = this.Id);

            SaveLines(Lines);
        }

        private void UserFieldDocumentLine_OnAfterCreate(object sender, TableAdapterEventArgs e)
        {
            AddUserFieldDocumentContract();
            AddUserFieldDocumentMeasurement();
        }

        private void UserFieldDocumentLine_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            // Checked only before an add, not before an update: TypeEnum None or a null or empty
            // Description throws and stops the insert. The seeded lines below set both, so they
            // pass.
            if (TypeEnum == UserFieldDocumentLineTypeEnum.None)
                throw new Exception("Tipo de linha não definida para campo de usuário".i18n());

            if (string.IsNullOrEmpty(Description))
                throw new Exception("Descrição não informada.".i18n());
        }

        public UserFieldDocumentLine(UserFieldDocumentLine pclassName) : this()
        {
            CopyBy(pclassName);
        }

        public int Id { get { return m_Id.GetInt32(); } set { m_Id.Value = value; } }
        public string Description { get { return m_Description.GetString(); } set { m_Description.Value = value; } }
        public int UserFieldDocId { get { return m_UserFieldDocId.GetInt32(); } set { m_UserFieldDocId.Value = value; } }
        public int Type { get { return m_Type.GetInt32(); } set { m_Type.Value = value; } }
        public string DocTableName { get { return m_DocTableName.GetString(); } set { m_DocTableName.Value = value; } }
        /// <summary>
        /// Shares m_Type with Type: setting TypeEnum = Header stores the enum's int value in the
        /// same column that Type returns.
        /// </summary>
        public UserFieldDocumentLineTypeEnum TypeEnum { get { return (UserFieldDocumentLineTypeEnum)m_Type.GetInt32(); } set { m_Type.Value = (int)value; } }

        public List<UserFieldD> Lines { get; private set; }

        /// <summary>
        /// Replaces Lines with the UserFieldD rows whose UFDocLineId equals this Id, so Id must be
        /// set first and unsaved children are dropped.
        /// </summary>
        public void FillLines()
        {
            Lines = DBContractOne.GetAll<UserFieldD>(new KeyValuePair<string, object>(UserFieldD.FieldsName.UFDocLineId, Id));
        }

        /// <summary>
        /// Builds document Id 1, titled Contrato, with a Header line for the contract table and a
        /// Line line for the contract line table, then adds it without first checking whether that
        /// key already exists.
        /// </summary>
        private void AddUserFieldDocumentContract()
        {
            UserFieldDocument userFieldDocument = DBContractOne.CreateObject<UserFieldDocument>();
            userFieldDocument.Description = "Contrato";
            userFieldDocument.Id = 1;
            UserFieldDocumentLine userFieldDocumentLineHeader = DBContractOne.CreateObject<UserFieldDocumentLine>();
            userFieldDocumentLineHeader.Description = "Título";
            userFieldDocumentLineHeader.TypeEnum = UserFieldDocumentLineTypeEnum.Header;
            userFieldDocumentLineHeader.DocTableName = Contract.Definition.TableName;
            userFieldDocument.Lines.Add(userFieldDocumentLineHeader);

            UserFieldDocumentLine userFieldDocumentLineLines = DBContractOne.CreateObject<UserFieldDocumentLine>();
            userFieldDocumentLineLines.Description = "Linhas";
            userFieldDocumentLineLines.TypeEnum = UserFieldDocumentLineTypeEnum.Line;
            userFieldDocumentLineLines.DocTableName = ContractLine.Definition.TableName;
            userFieldDocument.Lines.Add(userFieldDocumentLineLines);

            // Adding the document fires its after-add handler in UserFieldDocument, which sets
            // both lines' UserFieldDocId to 1 and saves them.
            userFieldDocument.Add();
        }

        private void AddUserFieldDocumentMeasurement()
        {
            UserFieldDocument userFieldDocument = DBContractOne.CreateObject<UserFieldDocument>();
            userFieldDocument.Description = "Medição";
            // Id 3 is the key looked up next. If GetByKey finds it, the method returns before
            // building any lines, so this document is seeded only when it is absent.
            userFieldDocument.Id = 3;
            if (userFieldDocument.GetByKey())
                return;

            UserFieldDocumentLine userFieldDocumentLineHeader = DBContractOne.CreateObject<UserFieldDocumentLine>();
            userFieldDocumentLineHeader.Description = "Título";
            userFieldDocumentLineHeader.TypeEnum = UserFieldDocumentLineTypeEnum.Header;
            userFieldDocumentLineHeader.DocTableName = Measurement.Definition.TableName;
            userFieldDocument.Lines.Add(userFieldDocumentLineHeader);

            UserFieldDocumentLine userFieldDocumentLineLines = DBContractOne.CreateObject<UserFieldDocumentLine>();
            userFieldDocumentLineLines.Description = "Linhas";
            userFieldDocumentLineLines.TypeEnum = UserFieldDocumentLineTypeEnum.Line;
            userFieldDocumentLineLines.DocTableName = MeasurementLine.Definition.TableName;
            userFieldDocument.Lines.Add(userFieldDocumentLineLines);

            // Same save path as the contract document: the two lines get UserFieldDocId 3 through
            // the parent's handler.
            userFieldDocument.Add();
        }

    }
}
