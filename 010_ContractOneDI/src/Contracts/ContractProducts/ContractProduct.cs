/*
 * Represents one link between a product unit and a contract's undertaking as a table row, with one
 * TableAdapterField per column behind typed properties. The constructor hooks the adapter's add
 * and remove events. Before an insert, the row is validated and stamped with the server date.
 * After an insert or a removal, AddHist writes a ContractProductHist row describing the change.
 * ContractUndertaking builds these objects, fills in the parent ids and saves them as lines, so
 * the ids it assigns must be non-zero by the time Add runs.
 */
using System;
using System.Data;
using ContractOne.Common;
using static ContractOne.Common.Localizations.LanguageExtension;
using Obberel.DI;
using ContractOne.DI.Historics;
using ContractOne.DI.Factory;

namespace ContractOne.DI.Contracts.ContractProducts
{
    public class ContractProduct : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ContractProduct");
        }

        /// <summary>
        /// Column names used both by the field declarations below and by queries elsewhere, such as
        /// FillContractProducts filtering on ContractUndertakingId.
        /// </summary>
        public struct FieldsName
        {
            public readonly static string Id = "Id";
            public readonly static string ContractUndertakingId = "ContractUndertakingId";
            public readonly static string ContractId = "ContractId";
            public readonly static string UndertakingId = "UndertakingId";
            public readonly static string ProductUnitId = "ProductUnitId";
            public readonly static string ProductUnitCode = "ProductUnitCode";
            public readonly static string CreateDate = "CreateDate";
            public readonly static string UpdateDate = "UpdateDate";
        }

        public struct FieldsDescription
        {
            public readonly static string Id = i18n("Id");
            public readonly static string ContractUndertakingId = "ContractUndertakingId";
            public readonly static string ContractId = i18n("Contrato");
            public readonly static string UndertakingId = i18n("Empreendimento");
            public readonly static string ProductUnitId = i18n("Produto");
            public readonly static string ProductUnitCode = i18n("Código");
            public readonly static string CreateDate = i18n("Data de Cadastro");
        }


        /// <summary>
        /// Id is the only field built with the longer constructor overload.
        /// ContractProductHist.Validate rejects a zero ContractProductId, so Id must hold a
        /// non-zero value by the time AddHist copies it.
        /// </summary>
        readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        readonly TableAdapterField m_ContractUndertakingId = new TableAdapterField(FieldsName.ContractUndertakingId, FieldsDescription.ContractUndertakingId, DbType.Int32);
        readonly TableAdapterField m_UndertakingId = new TableAdapterField(FieldsName.UndertakingId, FieldsDescription.UndertakingId, DbType.Int32);
        readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        readonly TableAdapterField m_ProductUnitId = new TableAdapterField(FieldsName.ProductUnitId, FieldsDescription.ProductUnitId, DbType.Int32);
        readonly TableAdapterField m_ProductUnitCode = new TableAdapterField(FieldsName.ProductUnitCode, FieldsDescription.ProductUnitCode, 20);
        readonly TableAdapterField m_CreateDate = new TableAdapterField(FieldsName.CreateDate, FieldsDescription.CreateDate, DbType.DateTime);

        public ContractProduct() : base(Definition.TableName, true)
        {
            OnBeforeAdd += ContractProduct_OnBeforeAdd;
            OnAfterAdd += ContractProduct_OnAfterAdd;
            OnAfterRemove += ContractProduct_OnAfterRemove;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the event handlers are attached before
        /// CopyBy fills the fields from the source object.
        /// </summary>
        public ContractProduct(ContractProduct contractProduct) : this()
        {
            CopyBy(contractProduct);
        }

        /// <summary>
        /// Validate runs first, so a row missing any id or its code throws before CreateDate is set
        /// and before the insert. Any CreateDate the caller assigned is overwritten with the
        /// database server's date.
        /// </summary>
        private void ContractProduct_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
            CreateDate = DataBaseAdapter.GetServerDate();
        }

        /// <summary>
        /// Runs after the insert. AddHist copies Id into the history row, and that row's validation
        /// throws when Id is zero.
        /// </summary>
        private void ContractProduct_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            AddHist(this, HistSourceEnum.Contract, i18n("Criação de vínculo do produto ao empreendimento do contrato"));
        }

        /// <summary>
        /// Writes a removal history row from this object's current field values.
        /// </summary>
        private void ContractProduct_OnAfterRemove(object sender, TableAdapterEventArgs e)
        {
            AddHist(this, HistSourceEnum.Contract, i18n("Exclusão de vínculo do produto ao empreendimento do contrato"));
        }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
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
        
        public DateTime CreateDate
        {
            get { return m_CreateDate.GetDateTime(); }
            set { m_CreateDate.Value = value; }
        }

        /// <summary>
        /// Zero counts as missing for every id, and a null or empty ProductUnitCode is rejected.
        /// The checks run in order, so only the first missing value is reported. For example, a row
        /// with ContractUndertakingId 5 and UndertakingId 0 throws on the undertaking check without
        /// reaching ContractId.
        /// </summary>
        public void Validate()
        {
            if (0.Equals(ContractUndertakingId)) throw new Exception(i18n("Campo ContractUndertakingId não informado"));
            if (0.Equals(UndertakingId)) throw new Exception(i18n("Empreendimento não informado."));
            if (0.Equals(ContractId)) throw new Exception(i18n("Contrato não informado"));
            if (0.Equals(ProductUnitId)) throw new Exception(i18n("Produto não informado."));
            if (string.IsNullOrEmpty(ProductUnitCode)) throw new Exception(i18n("Código do produto não informado"));
        }

        /// <summary>
        /// Copies the given link's ids and code into a new ContractProductHist, sets LineId to 0
        /// and applies the given text and source, then adds it. The history row's own Validate
        /// repeats these checks plus a non-zero Id, so an incomplete link makes this call throw
        /// from Add.
        /// </summary>
        public void AddHist(ContractProduct cntProduct, HistSourceEnum source, string historic)
        {
            var cntProdtHist = DBContractOne.CreateObject<ContractProductHist>();
            cntProdtHist.ContractProductId = cntProduct.Id;
            cntProdtHist.ContractUndertakingId = cntProduct.ContractUndertakingId;
            cntProdtHist.ContractId = cntProduct.ContractId;
            cntProdtHist.UndertakingId = cntProduct.UndertakingId;
            cntProdtHist.ProductUnitId = cntProduct.ProductUnitId;
            cntProdtHist.ProductUnitCode = cntProduct.ProductUnitCode;
            cntProdtHist.LineId = 0;
            cntProdtHist.Hist = historic;
            cntProdtHist.SourceEnum = source;
            cntProdtHist.Add();
        }
    }
}
