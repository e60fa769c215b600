/*
 * Extends the shared Document adapter with two 200-character text fields, one for the requester
 * and one for the requester's name.
 */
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
        public override void Create()
        {
        }

        /// <summary>
        /// Requester and requester name, stored in the m_ fields below.
        /// </summary>
        public string Requester { get { return m_Requester.GetString(); } set { m_Requester.Value = value; } }
        /// <summary>
        /// Reads and writes the requester name through m_ReqName, mirroring Requester.
        /// </summary>
        public string ReqName { get { return m_ReqName.GetString(); } set { m_ReqName.Value = value; } }

        /// <summary>
        /// The fields take their column names from FieldName and their translated labels from
        /// FieldsDescription.
        /// </summary>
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
