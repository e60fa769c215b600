using ContractOne.Common;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.Documents;

namespace ContractOne.DI.Contracts
{
    /// <summary>
    /// Solicitacao (Request)
    /// </summary>
    public class DocumentRequest : Document
    {
        /// <summary>
        /// Empty override, so Create does no work for this document type.
        /// </summary>
        public override void Create()
        {
        }

        /// <summary>
        /// These auto properties are separate from the m_ fields, so values set on them are not
        /// stored in the fields.
        /// </summary>
        public string Requester { get; set; }
        public string ReqName { get; set; }

        private TableAdapterField m_Requester = new TableAdapterField(FieldName.Requester, FieldsDescription.Requester, 200);
        private TableAdapterField m_ReqName = new TableAdapterField(FieldName.ReqName, FieldsDescription.ReqName, 200);

        public struct FieldName
        {
            public static readonly string Requester = "Requester";
            public static readonly string ReqName = "ReqName";
        }

        public struct FieldsDescription
        {
            public static readonly string Requester = "Solicitante".i18n();
            public static readonly string ReqName = "Nome solicitante".i18n();
        }
    }
}
