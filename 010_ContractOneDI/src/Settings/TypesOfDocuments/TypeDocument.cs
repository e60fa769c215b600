/*
 * Table adapter for a document type: the Id, Description and DraftDocumentId properties map to
 * fields named and labelled by the nested structs, and a draftDocument list is kept alongside them
 * in memory. HasContractLinked looks up ClassificationTypeDocument rows whose TypeDocumentId
 * equals this Id, and ValidIfExistContractLinked turns any match into an exception that blocks
 * removal.
 */
using ContractOne.Common.Localizations;
using static ContractOne.Domain.Prefix;
using ContractOne.DI.Contracts.Drafts;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings.ClassificationsTypeDocuments;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.DI.Settings.TypesOfDocuments
{
    public class TypeDocument : TableAdapter
    {
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 0, null, true, true);
        private readonly TableAdapterField m_Description = new TableAdapterField(FieldsName.Description, FieldsDescription.Description, 200);
        private readonly TableAdapterField m_DraftDocumentId = new TableAdapterField(FieldsName.DraftDocumentId, FieldsDescription.DraftDocumentId, DbType.Int32);

        public TypeDocument() : base(TypeDocument.Definition.TableName, true)
        {
            // Because the copy constructor chains to this one, draftDocument is not null after
            // either constructor.
            draftDocument = new List<DraftDocument>();
        }

        /// <summary>
        /// Chaining to this() sets up the table name and the list before CopyBy runs.
        /// </summary>
        public TypeDocument(TypeDocument pTypeDocument) : this()
        {
            base.CopyBy(pTypeDocument);
        }

        public int Id
        {
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }

        public string Description
        {
            get => m_Description.GetString();
            set => m_Description.Value = value;
        }

        public int DraftDocumentId
        {
            get => m_DraftDocumentId.GetInt32();
            set => m_DraftDocumentId.Value = value;
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("TypeDocument");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string Description = "Description";
            public static readonly string DraftDocumentId = "DraftDocumentId";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string Description = "Descrição".i18n();
            public static readonly string DraftDocumentId = "Minuta Contratual".i18n();
        }

        /// <summary>
        /// Apart from the constructor, nothing in this class reads or fills draftDocument.
        /// </summary>
        public List<DraftDocument> draftDocument { get; set; }

        private void Validate()
        {
            
        }

        public void ValidIfExistContractLinked()
        {
            // The message shows both Id and Description; for example, type 4 described as Invoice
            // appears as [4]-[Invoice].
            if (HasContractLinked())
                throw new Exception("Não é possível remover o tipo de documento [{0}]-[{1}]. Há vínculo na classificação de contrato.".i18n(Id, Description));
        }

        public bool HasContractLinked()
        {
            // The query filters ClassificationTypeDocument rows by a TypeDocumentId equal to this
            // Id, and a single match is enough to return true.
            return DBContractOne.GetAll<ClassificationTypeDocument>(
                new KeyValuePair<string, object>(ClassificationTypeDocument.FieldsName.TypeDocumentId, Id)
            ).Any();
        }
    }
}
