/*
 * Maps one history row for an undertaking product, holding the product id, undertaking id, code
 * and name in TableAdapterFields behind typed properties. It derives from HistoricAbstract and
 * passes only the table name to the base. Validation is attached to the before-add event alone, so
 * new history rows must carry a code and a name, while updates run no check here.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Historics;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.Undertakings.Products.UndertakingProducts
{
    public class UndertakingProductHist : HistoricAbstract
    {
        #region Definition

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("UndertakingProductHist");
        }

        /// <summary>
        /// Column names for the history row; UndertakingProductId and UndertakingId are plain Int32
        /// columns, Code and Name are text fields.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string UndertakingProductId = "UndertakingProductId";
            public static readonly string UndertakingId = "UndertakingId";
            public static readonly string Code = "Code";
            public static readonly string Name = "Name";
        }

        public struct FieldsDescription
        {
            public static readonly string UndertakingProductId = "Id do produto".i18n();
            public static readonly string UndertakingId = "Empreendimento".i18n();
            public static readonly string Code = "Código".i18n();
            public static readonly string Name = "Nome".i18n();
        }

        #endregion

        private readonly TableAdapterField m_UndertakingProductId = new TableAdapterField(FieldsName.UndertakingProductId, FieldsDescription.UndertakingProductId, DbType.Int32);
        private readonly TableAdapterField m_UndertakingId = new TableAdapterField(FieldsName.UndertakingId, FieldsDescription.UndertakingId, DbType.Int32);
        private readonly TableAdapterField m_Code = new TableAdapterField(FieldsName.Code, FieldsDescription.Code, 20);
        private readonly TableAdapterField m_Name = new TableAdapterField(FieldsName.Name, FieldsDescription.Name, 100);

        #region Atributes
        public int UndertakingProductId
        {
            get { return m_UndertakingProductId.GetInt32(); }
            set { m_UndertakingProductId.Value = value; }
        }

        public int UndertakingId
        {
            get { return m_UndertakingId.GetInt32(); }
            set { m_UndertakingId.Value = value; }
        }

        public string Code
        {
            get { return m_Code.GetString(); }
            set { m_Code.Value = value; }
        }

        public string Name
        {
            get { return m_Name.GetString(); }
            set { m_Name.Value = value; }
        }
        #endregion

        /// <summary>
        /// Only OnBeforeAdd is hooked, unlike the owner and beneficiary classes, which also
        /// validate before update.
        /// </summary>
        public UndertakingProductHist()
            : base(Definition.TableName)
        {
            OnBeforeAdd += UndertakingProductHist_OnBeforeAdd;
        }

        private void UndertakingProductHist_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        #region Methods
        /// <summary>
        /// Code is checked before Name, so a row missing both reports only the missing code; both
        /// messages are localized through i18n().
        /// </summary>
        public void Validate()
        {
            if (string.IsNullOrEmpty(Code))
                throw new Exception("Código não informado".i18n());

            if (string.IsNullOrEmpty(Name))
                throw new Exception("Nome não informado".i18n());
        }
        #endregion
    }
}
