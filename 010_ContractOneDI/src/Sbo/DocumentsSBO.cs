/*
 * Extends the base document with an access key and an attachment entry, plus lists of custom lines
 * and provision taxes. The access key is stored in a user field whose name is looked up at run
 * time. That name is resolved once through a UserFieldRepository and kept in a static cache shared
 * by all instances. The access-key field initializer reads it, so the first DocumentsSBO built
 * triggers the lookup.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Measurements;
using ContractOne.DI.Migration.Integrity;
using ContractOne.DI.Migration.SBO;
using Obberel.DI;
using Obberel.DI.B1.Documents;
using SAPbobsCOM;
using Document = Obberel.DI.B1.Documents.Document;

namespace ContractOne.DI.Sbo
{
    public class DocumentsSBO : Document
    {
        public override void Create()
        {
        }

        public struct FieldsName
        {
            public static readonly string AtcEntry = nameof(AtcEntry);
        }

        public struct FieldsDescription
        {
            public static readonly string U_ChaveAcesso = "Key";
            public static readonly string AtcEntry = nameof(AtcEntry);
        }

        #region Atributos

        /// <summary>
        /// This initializer reads UserFieldAcessoName, so it runs before the constructor body and,
        /// the first time, needs a company from SboCompany.SboCompanyFromUi.
        /// </summary>
        private TableAdapterField m_ChaveAcesso = new TableAdapterField(UserFieldAcessoName, FieldsDescription.U_ChaveAcesso, 50);
        private TableAdapterField m_AttachmentEntry = new TableAdapterField(FieldsName.AtcEntry, FieldsDescription.AtcEntry, System.Data.DbType.Int32);

        #endregion

        #region Construtores
        public DocumentsSBO(string company, eDocumentObjectType type) : base(company, type)
        {
            // LinesSbo starts as an empty list, while TaxesProvision stays null until a caller
            // sets it.
            LinesSbo = new List<DocumentsSBOLine>();
        }
        #endregion

        #region Métodos Públicos

        public string ChaveAcesso
        {
            get
            {
                return m_ChaveAcesso.GetString();
            }

            set
            {
                m_ChaveAcesso.Value = value;
            }
        }
        public List<MeasurementTax> TaxesProvision { get; set; }

        public List<DocumentsSBOLine> LinesSbo { get; set; }

        public int AttachmentEntry
        {
            get
            {
                return m_AttachmentEntry.GetInt32();
            }

            set
            {
                m_AttachmentEntry.Value = value;
            }
        }

        private static string _userFieldAcessoName = string.Empty;

        public static string UserFieldAcessoName
        {
            get
            {

                // Any non-blank cached name is reused, so once one lookup has stored a value,
                // later calls skip the repository.
                if (!string.IsNullOrWhiteSpace(_userFieldAcessoName))
                {
                    return _userFieldAcessoName;
                }
                else
                {
                    var sboTransaction = new ControleDeTransacoes<Company>(SboCompany.SboCompanyFromUi);
                    var userFieldrepository = new UserFieldRepository(sboTransaction);
                    // Example: if GetFieldName returns Chave for OINV, the cached name becomes
                    // U_Chave.
                    var fieldChaveAcesso = userFieldrepository.GetFieldName("OINV", nameof(ChaveAcesso));
                    _userFieldAcessoName = string.Format("U_{0}", fieldChaveAcesso);
                    return _userFieldAcessoName;
                }
            }
        }
        #endregion
    }
}
