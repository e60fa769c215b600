/*
 * Maps a contact person attached to a quotation onto a table row with five fields: a contact code,
 * a name, an e-mail, the quotation number and a supplier code. Each public property reads or
 * writes its TableAdapterField, and the FieldsName and FieldsDescription constants give the column
 * names and display labels. The constructor registers no save hooks, so no validation or date
 * stamping happens here.
 */
using ContractOne.Common.Localizations;
using static ContractOne.Domain.Prefix;
using Obberel.DI;
using System;
using System.Text;

namespace ContractOne.DI.Supply.Quotations
{
    public class QuotationContactPerson : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName(nameof(QuotationContactPerson));
        }

        public struct FieldsName
        {
            public static readonly string CntctCode = nameof(CntctCode);
            public static readonly string Name = nameof(Name);
            public static readonly string E_MailL = nameof(E_MailL);
            public static readonly string QuotationId = nameof(QuotationId);
            public static readonly string SupplierId = nameof(SupplierId);
        }

        public struct FieldsDescription
        {
            /// <summary>
            /// These labels are static readonly, so each i18n lookup runs once, when the type is
            /// first initialized, and not on every read.
            /// </summary>
            public static readonly string CntctCode = LanguageExtension.i18n("Nº do Contato");
            public static readonly string Name = LanguageExtension.i18n("Nome");
            public static readonly string E_MailL = LanguageExtension.i18n("E-mail");
            /// <summary>
            /// This label is passed through i18n, like the others.
            /// </summary>
            public static readonly string QuotationId = LanguageExtension.i18n("Nº da cotação");
            public static readonly string SupplierId = LanguageExtension.i18n("Cód. Forn.");
        }

        /// <summary>
        /// The numbers passed to the string fields are 50, 100 and 25, while CntctCode and
        /// QuotationId are built with DbType.Int32 instead.
        /// </summary>
        private Obberel.DI.TableAdapterField m_CntctCode = new Obberel.DI.TableAdapterField(FieldsName.CntctCode, FieldsDescription.CntctCode, System.Data.DbType.Int32);
        private Obberel.DI.TableAdapterField m_Name = new Obberel.DI.TableAdapterField(FieldsName.Name, FieldsDescription.Name, 50);
        private Obberel.DI.TableAdapterField m_E_MailL = new Obberel.DI.TableAdapterField(FieldsName.E_MailL, FieldsDescription.E_MailL, 100);
        private Obberel.DI.TableAdapterField m_QuotationId = new Obberel.DI.TableAdapterField(FieldsName.QuotationId, FieldsDescription.QuotationId, System.Data.DbType.Int32);
        /// <summary>
        /// SupplierId is stored as text, unlike the integer QuotationId and CntctCode.
        /// </summary>
        private Obberel.DI.TableAdapterField m_SupplierId = new Obberel.DI.TableAdapterField(FieldsName.SupplierId, FieldsDescription.SupplierId, 25);

        /// <summary>
        /// The constructor passes false to the base along with the table name, just as the approval
        /// sequence table does.
        /// </summary>
        public QuotationContactPerson() : base(Definition.TableName, false)
        {
        }

        /// <summary>
        /// All setters are public, so callers fill every column themselves, including CntctCode.
        /// </summary>
        public int CntctCode
        {
            get
            {
                return m_CntctCode.GetInt32();
            }
            set
            {
                m_CntctCode.Value = value;
            }
        }

        public string Name
        {
            get
            {
                return m_Name.GetString();
            }
            set
            {
                m_Name.Value = value;
            }
        }

        public string E_MailL
        {
            get
            {
                return m_E_MailL.GetString();
            }
            set
            {
                m_E_MailL.Value = value;
            }
        }

        public int QuotationId
        {
            get
            {
                return m_QuotationId.GetInt32();
            }
            set
            {
                m_QuotationId.Value = value;
            }
        }

        public string SupplierId
        {
            get
            {
                return m_SupplierId.GetString();
            }
            set
            {
                m_SupplierId.Value = value;
            }
        }
    }
}
