/*
 * Maps one detail row of a document expression: the header it belongs to, an optional document
 * number, the document table and field it refers to with a description, and integer source and
 * type codes. Source and type are stored as integers and also exposed as enums through casting
 * properties. Both the before-add and before-update events run Validate. Add also rejects a line
 * whose type is None, so only an update can keep a None type. A copy constructor clones another
 * line with the events already attached.
 */
using System;
using System.Data;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;

namespace ContractOne.DI.Settings.DocumentExpressions
{
    public class DocumentExpressionLine : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("DocumentExpressionLine");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string DocumentExpressionId = "DocumentExpressionId";
            public static readonly string DocId = "DocId";
            public static readonly string SourceId = "SourceId";
            public static readonly string DocTableName = "DocTableName";
            public static readonly string DocFieldName = "DocFieldName";
            public static readonly string DocFieldDescription = "DocFieldDescription";
            public static readonly string HasDocEntry = "HasDocEntry";
            public static readonly string TypeId = "TypeId";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Id";
            public static readonly string DocumentExpressionId = "Nº Doc. Expressão";
            public static readonly string DocId = "Nº Documento";
            public static readonly string SourceId = "Origem";
            public static readonly string DocTableName = "Tabela";
            public static readonly string DocFieldName = "Campo";
            public static readonly string DocFieldDescription = "Descrição";
            public static readonly string HasDocEntry = "HasDocEntry";
            public static readonly string TypeId = "Tipo";
        }

        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_DocumentExpressionId = new TableAdapterField(FieldsName.DocumentExpressionId, FieldsDescription.DocumentExpressionId, DbType.Int32);
        private readonly TableAdapterField m_DocId = new TableAdapterField(FieldsName.DocId, FieldsDescription.DocId, DbType.Int32);
        private readonly TableAdapterField m_SourceId = new TableAdapterField(FieldsName.SourceId, FieldsDescription.SourceId, DbType.Int32);
        private readonly TableAdapterField m_DocTableName = new TableAdapterField(FieldsName.DocTableName, FieldsDescription.DocTableName, 50);
        private readonly TableAdapterField m_DocFieldName = new TableAdapterField(FieldsName.DocFieldName, FieldsDescription.DocFieldName, 50);
        private readonly TableAdapterField m_DocFieldDescription = new TableAdapterField(FieldsName.DocFieldDescription, FieldsDescription.DocFieldDescription, 200);
        private readonly TableAdapterField m_HasDocEntry = new TableAdapterField(FieldsName.HasDocEntry, FieldsDescription.HasDocEntry, DbType.Boolean);
        private readonly TableAdapterField m_TypeId = new TableAdapterField(FieldsName.TypeId, FieldsDescription.TypeId, DbType.Int32);

        public DocumentExpressionLine() : base(Definition.TableName)
        {
            this.OnBeforeAdd += DocumentExpressionLine_OnBeforeAdd;
            this.OnBeforeUpdate += DocumentExpressionLine_OnBeforeUpdate;
        }

        /// <summary>
        /// Chains to this() first so the validation handlers are attached before CopyBy copies the
        /// values from the given line.
        /// </summary>
        public DocumentExpressionLine(DocumentExpressionLine documentExpressionLine) : this()
        {
            this.CopyBy(documentExpressionLine);
        }

        void DocumentExpressionLine_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();

            // Type is checked on add only; an existing line can be updated with TypeId 0 and still
            // pass.
            if (IsTypeNone())
                throw new Exception("Tipo não informado.");
        }
        void DocumentExpressionLine_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        public int Id
        {
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }

        public int DocumentExpressionId
        {
            get => m_DocumentExpressionId.GetInt32();
            set => m_DocumentExpressionId.Value = value;
        }

        public int DocId
        {
            get => m_DocId.GetInt32();
            set => m_DocId.Value = value;
        }

        /// <summary>
        /// Reads and writes the SourceId column; SourceEnum below is the enum view of the same
        /// stored integer.
        /// </summary>
        public int PlaceId
        {
            get => m_SourceId.GetInt32();
            set => m_SourceId.Value = value;
        }

        /// <summary>
        /// Plain cast with no range check, so an integer with no enum member still round-trips as
        /// that number.
        /// </summary>
        public DocumentExpressionLineSourceEnum SourceEnum
        {
            get => (DocumentExpressionLineSourceEnum) PlaceId;
            set => PlaceId = (int) value;
        }

        public string DocTableName
        {
            get => m_DocTableName.GetString();
            set => m_DocTableName.Value = value;
        }

        public string DocFieldName
        {
            get => m_DocFieldName.GetString();
            set => m_DocFieldName.Value = value;
        }

        public string DocFieldDescription
        {
            get => m_DocFieldDescription.GetString();
            set => m_DocFieldDescription.Value = value;
        }

        public bool HasDocEntry
        {
            get => m_HasDocEntry.GetBoolean();
            set => m_HasDocEntry.Value = value;
        }

        public int TypeId
        {
            get => m_TypeId.GetInt32();
            set => m_TypeId.Value = value;
        }

        /// <summary>
        /// Same casting pattern as SourceEnum: TypeId is the stored integer, and this property is
        /// its enum view.
        /// </summary>
        public DocumentExpressionLineTypeEnum TypeEnum
        {
            get => (DocumentExpressionLineTypeEnum) TypeId;
            set => TypeId = (int) value;
        }

        /// <summary>
        /// Each check compares against the None member, so a stored 0 counts as none only if None
        /// has the value 0 in the enum.
        /// </summary>
        public bool IsSourceNone() => DocumentExpressionLineSourceEnum.None.Equals(SourceEnum);
        public bool IsTypeNone() => DocumentExpressionLineTypeEnum.None.Equals(TypeEnum);

        public void Validate()
        {
            // The int converts to decimal and Equals(decimal) is chosen, so this is a plain zero
            // test. The header's after-add or after-update handler must set this Id before the
            // line is saved.
            if (decimal.Zero.Equals(DocumentExpressionId))
                throw new Exception("Código do documento de expressão não informado.");

            // DocId is required only when HasDocEntry is true; with HasDocEntry false, a zero
            // DocId passes.
            if (decimal.Zero.Equals(DocId) && HasDocEntry)
                throw new Exception("Nº documento não informado");

            if (string.IsNullOrEmpty(DocTableName))
                throw new Exception("Nome da tabela não informado.");

            if (string.IsNullOrEmpty(DocFieldName))
                throw new Exception("Nome do campo não informado.");

            if (string.IsNullOrEmpty(DocFieldDescription))
                throw new Exception("Descrição do campo não informada.");

            // Unlike the type, a None source is rejected on both add and update.
            if (IsSourceNone())
                throw new Exception("Local não informado");
        }
    }
}
