/*
 * Records one history entry for a product-to-undertaking link of a contract: the link's id, its
 * contract, undertaking and product ids, and the product code. The text, source and LineId columns
 * belong to the base HistoricAbstract. ContractProduct.AddHist fills them after copying every
 * field from the live link, then calls Add. Validation is hooked to the before-add event, so an
 * entry lacking any id or the code throws instead of being inserted.
 */
using ContractOne.Common;
using ContractOne.DI.Historics;
using Obberel.DI;
using System;
using System.Data;
using System.Text;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.DI.Contracts.ContractProducts
{
    public class ContractProductHist : HistoricAbstract
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ContractProductHist");
        }

        /// <summary>
        /// There is no Id or CreateDate column here; ContractProductId holds the Id of the link
        /// being recorded.
        /// </summary>
        public struct FieldsName
        {
            public readonly static string ContractProductId = "ContractProductId";
            public readonly static string ContractUndertakingId = "ContractUndertakingId";
            public readonly static string ContractId = "ContractId";
            public readonly static string UndertakingId = "UndertakingId";
            public readonly static string ProductUnitId = "ProductUnitId";
            public readonly static string ProductUnitCode = "ProductUnitCode";
        }

        public struct FieldsDescription
        {
            public readonly static string ContractProductId = "ContractProductId";
            public readonly static string ContractUndertakingId = "ContractUndertakingId";
            public readonly static string ContractId = i18n("Contrato");
            public readonly static string UndertakingId = i18n("Empreendimento");
            public readonly static string ProductUnitId = i18n("Produto");
            public readonly static string ProductUnitCode = i18n("Código");
        }

        readonly TableAdapterField m_ContractProductId = new TableAdapterField(FieldsName.ContractProductId, FieldsDescription.ContractProductId, DbType.Int32);
        readonly TableAdapterField m_ContractUndertakingId = new TableAdapterField(FieldsName.ContractUndertakingId, FieldsDescription.ContractUndertakingId, DbType.Int32);
        readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        readonly TableAdapterField m_UndertakingId = new TableAdapterField(FieldsName.UndertakingId, FieldsDescription.UndertakingId, DbType.Int32);
        readonly TableAdapterField m_ProductUnitId = new TableAdapterField(FieldsName.ProductUnitId, FieldsDescription.ProductUnitId, DbType.Int32);
        readonly TableAdapterField m_ProductUnitCode = new TableAdapterField(FieldsName.ProductUnitCode, FieldsDescription.ProductUnitCode, 20);

        /// <summary>
        /// Only before-add is hooked: entries are written once by AddHist, and nothing in this
        /// class reacts to updates or removals.
        /// </summary>
        public ContractProductHist() : base(Definition.TableName)
        {
            OnBeforeAdd += ContractProductHist_OnBeforeAdd;
        }

        private void ContractProductHist_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }

        public int ContractProductId
        {
            get { return m_ContractProductId.GetInt32(); }
            set { m_ContractProductId.Value = value; }
        }

        public int ContractUndertakingId
        {
            get { return m_ContractUndertakingId.GetInt32(); }
            set { m_ContractUndertakingId.Value = value; }
        }

        public int ContractId
        {
            get { return m_ContractId.GetInt32(); }
            set { m_ContractId.Value = value; }
        }

        public int UndertakingId
        {
            get { return m_UndertakingId.GetInt32(); }
            set { m_UndertakingId.Value = value; }
        }

        public int ProductUnitId
        {
            get { return m_ProductUnitId.GetInt32(); }
            set { m_ProductUnitId.Value = value; }
        }

        public string ProductUnitCode
        {
            get { return m_ProductUnitCode.GetString(); }
            set { m_ProductUnitCode.Value = value; }
        }

        /// <summary>
        /// Repeats ContractProduct.Validate with one extra check first, a zero ContractProductId.
        /// Zero counts as missing for each id and a null or empty code is rejected. The checks run
        /// in order, so the first gap is the one reported.
        /// </summary>
        public void Validate()
        {
            if (0.Equals(ContractProductId)) throw new Exception(i18n("ContractProductId não informado"));
            if (0.Equals(ContractUndertakingId)) throw new Exception(i18n("Campo ContractUndertakingId não informado"));
            if (0.Equals(UndertakingId)) throw new Exception(i18n("Empreendimento não informado."));
            if (0.Equals(ContractId)) throw new Exception(i18n("Contrato não informado."));
            if (0.Equals(ProductUnitId)) throw new Exception(i18n("Produto não informado."));
            if (string.IsNullOrEmpty(ProductUnitCode)) throw new Exception(i18n("Código do produto não informado."));
        }
    }
}
