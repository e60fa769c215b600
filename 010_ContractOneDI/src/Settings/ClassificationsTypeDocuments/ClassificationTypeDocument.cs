/*
 * Maps one link between a classification and a document type. It carries the document type's name
 * and three flags that the service copies onto each ContractDocument it creates: attachment
 * required, attachment required in the last measurement, and payment block.
 * ClassificationTypeDocumentService validates and saves lists of these rows. The class attaches no
 * event handlers of its own.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;
using System.Data;

namespace ContractOne.DI.Settings.ClassificationsTypeDocuments
{
    public class ClassificationTypeDocument : TableAdapter
    {
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, length: 11, defaultValue: 0, isKey: true, autoIncrement: true);
        private TableAdapterField m_ClassificationId = new TableAdapterField(FieldsName.ClassificationId, FieldsDescription.ClassificationId, DbType.Int32);
        private TableAdapterField m_TypeDocumentId = new TableAdapterField(FieldsName.TypeDocumentId, FieldsDescription.TypeDocumentId, DbType.Int32);
        /// <summary>
        /// Sized 200. It becomes the Description of any contract document that
        /// PopulateContractDocument creates from this row.
        /// </summary>
        private TableAdapterField m_TypeDocumentName = new TableAdapterField(FieldsName.TypeDocumentName, FieldsDescription.TypeDocumentName, 200);
        /// <summary>
        /// The three Boolean columns are copied unchanged to ContractDocument.NeedAttach,
        /// NeedAttachInTheLastMeasurement and PaymentBlock.
        /// </summary>
        private TableAdapterField m_NeedAttach = new TableAdapterField(FieldsName.NeedAttach, FieldsDescription.NeedAttach, DbType.Boolean);
        private TableAdapterField m_NeedAttachInTheLastMeasurement = new TableAdapterField(FieldsName.NeedAttachInTheLastMeasurement, FieldsDescription.NeedAttachInTheLastMeasurement, DbType.Boolean);
        private TableAdapterField m_PaymentBlock = new TableAdapterField(FieldsName.PaymentBlock, FieldsDescription.PaymentBlock, DbType.Boolean);

        /// <summary>
        /// Passes tableIncludes: true to the base, as ClassificationProductType does.
        /// </summary>
        public ClassificationTypeDocument() : base(Definition.TableName, tableIncludes: true)
        {
        }

        /// <summary>
        /// Chains to this() so the table name is set before CopyBy copies the source's values.
        /// </summary>
        public ClassificationTypeDocument(ClassificationTypeDocument pClassificationTypeDocument) : this()
        {
            base.CopyBy(pClassificationTypeDocument);
        }

        public int Id { get => m_Id.GetInt32(); set => m_Id.Value = value; }
        public int ClassificationId { get => m_ClassificationId.GetInt32(); set => m_ClassificationId.Value = value; }
        public int TypeDocumentId { get => m_TypeDocumentId.GetInt32(); set => m_TypeDocumentId.Value = value; }
        public string TypeDocumentName { get => m_TypeDocumentName.GetString(); set => m_TypeDocumentName.Value = value; }
        public bool NeedAttach { get => m_NeedAttach.GetBoolean(); set => m_NeedAttach.Value = value; }
        public bool NeedAttachInTheLastMeasurement { get => m_NeedAttachInTheLastMeasurement.GetBoolean(); set => m_NeedAttachInTheLastMeasurement.Value = value; }
        public bool PaymentBlock { get => m_PaymentBlock.GetBoolean(); set => m_PaymentBlock.Value = value; }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName(nameof(ClassificationTypeDocument));
        }

        public struct FieldsName
        {
            public static readonly string Id = nameof(Id);
            public static readonly string ClassificationId = nameof(ClassificationId);
            public static readonly string TypeDocumentId = nameof(TypeDocumentId);
            public static readonly string TypeDocumentName = nameof(TypeDocumentName);
            public static readonly string NeedAttach = nameof(NeedAttach);
            public static readonly string NeedAttachInTheLastMeasurement = nameof(NeedAttachInTheLastMeasurement);
            public static readonly string PaymentBlock = nameof(PaymentBlock);
        }

        /// <summary>
        /// Labels go through LanguageExtension.i18n when the static fields initialise, while
        /// FieldsName keeps the raw column names.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = LanguageExtension.i18n("Código");
            public static readonly string ClassificationId = LanguageExtension.i18n("Classificação");
            public static readonly string TypeDocumentId = LanguageExtension.i18n("Cod. Tipo de Documento");
            public static readonly string TypeDocumentName = LanguageExtension.i18n("Tipo de Documento Nome");
            public static readonly string NeedAttach = LanguageExtension.i18n("Obrigar anexo na medição");
            public static readonly string NeedAttachInTheLastMeasurement = LanguageExtension.i18n("Obg. Anexo na últ. medição");
            public static readonly string PaymentBlock = LanguageExtension.i18n("Bloqueio de Pagamento");
        }
    }
}
