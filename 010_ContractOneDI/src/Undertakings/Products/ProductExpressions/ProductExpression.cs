/*
 * Maps a product expression row that ties an item code and a company to a DocumentExpression by
 * its id, tagged with the process it belongs to through SourceId. Before add, Validate and
 * ValidateCompany run and the creation date is stamped from the server. Before update, only
 * Validate runs. Before remove, the linked DocumentExpression is loaded and removed ahead of this
 * row. The DocumentExpression object is not loaded with the row; FillDocumentExpression fetches it
 * by DocumentExpressionId, and ProductExpressionService saves it and writes its id back.
 */
using ContractOne.Common;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings.DocumentExpressions;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.Undertakings.Products.ProductExpressions
{
	public class ProductExpression : TableAdapter
    {
        #region Definition
        
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ProductExpression");
        }

        #endregion

        #region FieldsName

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string Description = "Description";
            public static readonly string CompanyId = "CompanyId";
            public static readonly string CompanyName = "CompanyName";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
            public static readonly string DocumentExpressionId = "DocumentExpressionId";
            public static readonly string CreateDate = "CreateDate";
            public static readonly string SourceId = "SourceId";
        }

        #endregion

        #region FieldsDescription
        
        public struct FieldsDescription
        {
            public static readonly string Id = "Código";
            public static readonly string Description = "Descrição";
            public static readonly string CompanyId = "Empresa";
            public static readonly string CompanyName = "Nome da Empresa";
            public static readonly string ItemCode = "Nº do Item";
            public static readonly string ItemName = "Descrição";
            public static readonly string DocumentExpressionId = "Nº Doc. Expressão";
            public static readonly string CreateDate = "Data de Cadastro";
            public static readonly string SourceId = "Origem";
        }

        #endregion

        #region Attributes
                
        /// <summary>
        /// For string fields the number after the description is the Size that Validate checks
        /// against: Description is limited to 100.
        /// </summary>
        readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        readonly TableAdapterField m_Description = new TableAdapterField(FieldsName.Description, FieldsDescription.Description, 100);
        readonly TableAdapterField m_CompanyId = new TableAdapterField(FieldsName.CompanyId, FieldsDescription.CompanyId, DbType.Int32);
        readonly TableAdapterField m_CompanyName = new TableAdapterField(FieldsName.CompanyName, FieldsDescription.CompanyName, 200);
        readonly TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 50);
        readonly TableAdapterField m_ItemName = new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemName, 200);
        readonly TableAdapterField m_DocumentExpressionId = new TableAdapterField(FieldsName.DocumentExpressionId, FieldsDescription.DocumentExpressionId, DbType.Int32);
        readonly TableAdapterField m_CreateDate = new TableAdapterField(FieldsName.CreateDate, FieldsDescription.CreateDate, DbType.DateTime);
        readonly TableAdapterField m_SourceId = new TableAdapterField(FieldsName.SourceId, FieldsDescription.SourceId, DbType.Int32);

        #endregion

        #region Construction

        public ProductExpression()
            : base(Definition.TableName, true)
        {
            OnBeforeAdd += ProductExpression_OnBeforeAdd;
            OnBeforeUpdate += ProductExpression_OnBeforeUpdate;
            OnBeforeRemove += ProductExpression_OnBeforeRemove;
        }

        /// <summary>
        /// The linked document is loaded first so it can be removed before this row. When nothing
        /// is loaded (null), only this row is removed.
        /// </summary>
        private void ProductExpression_OnBeforeRemove(object sender, TableAdapterEventArgs e)
        {
            FillDocumentExpression();
           
            if (DocumentExpression != null)
            {
                DocumentExpression.StateRecord = eState.Removed;
                DocumentExpression.Remove();
            }
        }

        /// <summary>
        /// Chains to this() so the validation and remove hooks are attached before CopyBy copies
        /// the field values.
        /// </summary>
        public ProductExpression(ProductExpression productExpression) : this()
        {
            CopyBy(productExpression);
        }

        private void ProductExpression_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            Validate();
            ValidateCompany();

            // Stamped only on add, from the database server clock; updates keep the stored date.
            CreateDate = DataBaseAdapter.GetServerDate();
        }

        private void ProductExpression_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Validate();
        }
        #endregion
        
        #region Properties       
        /// <summary>
        /// Holds the linked expression object rather than a column; only DocumentExpressionId is
        /// stored with the row.
        /// </summary>
        public DocumentExpression DocumentExpression { get; set; }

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

        public int CompanyId
        {
            get => m_CompanyId.GetInt32();
            set => m_CompanyId.Value = value;
        }

        public string CompanyName
        {
            get => m_CompanyName.GetString();
            set => m_CompanyName.Value = value;
        }

        public string ItemCode
        {
            get => m_ItemCode.GetString();
            set => m_ItemCode.Value = value;
        }

        public string ItemName
        {
            get => m_ItemName.GetString();
            set => m_ItemName.Value = value;
        }

        public int DocumentExpressionId
        {
            get => m_DocumentExpressionId.GetInt32();
            set => m_DocumentExpressionId.Value = value;
        }

        public DateTime CreateDate
        {
            get => m_CreateDate.GetDateTime();
            set => m_CreateDate.Value = value;
        }

        public int SourceId
        {
            get => m_SourceId.GetInt32();
            set => m_SourceId.Value = value;
        }

        /// <summary>
        /// A cast view over SourceId with no range check, so any stored integer converts, including
        /// values outside the enum.
        /// </summary>
        public ProductExpressionSourceEnum SourceEnum
        {
            get => (ProductExpressionSourceEnum)SourceId;
            set => SourceId = (int)value;
        }

        #endregion

        #region Methods

        public void FillDocumentExpression()
        {
            DocumentExpression = DBContractOne.GetByKey<DocumentExpression>(DocumentExpressionId);
        }

        /// <summary>
        /// None is the "Não Definido" entry that ProductExpressionSource supplies; Validate rejects
        /// it.
        /// </summary>
        public bool IsSourceNone() => ProductExpressionSourceEnum.None.Equals(SourceEnum);
        
        /// <summary>
        /// The checks run in order and stop at the first failure. For example, a 101-character
        /// Description exceeds Size 100 and fails with "Total: 101" before ItemCode or the source
        /// is checked.
        /// </summary>
        public void Validate()
        {
            if (String.IsNullOrEmpty(Description))
                throw new Exception("Descrição não informada.");

            if (Description.Length > m_Description.Size)
                throw new Exception($"Descrição não pode conter mais que {m_Description.Size} caracteres. Total: {Description.Length}.");

            if (String.IsNullOrEmpty(ItemCode))
                throw new Exception("Código do item não informado.");

            if (IsSourceNone())
                throw new Exception("Local não informado.");
        }

        public void ValidateCompany()
        {
			if (StateRecord == eState.Added && 0m.Equals(CompanyId))
				throw new Exception("Empresa não informada.");
		}
        #endregion
    }
}
