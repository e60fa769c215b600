/*
 * Holds one row of billing calculation expression data, with each column kept in a
 * TableAdapterField built from a FieldsName entry, a FieldsDescription label and either a DbType
 * or, for string columns, a number. Typed properties read and write these fields. The enum
 * properties cast the stored integer columns, so an enum view and its integer property always
 * share one value. ExpressionValues is a separate list, not a column field. The copy constructor
 * chains to the parameterless one so the list exists before CopyBy runs, and the Is... methods
 * test the two source columns against single enum members.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ContractOne.Common.Localizations;
using ContractOne.DI.Settings.DocumentExpressions;
using ContractOne.DI.Undertakings.Products.ProductExpressions;
using Obberel.DI;

namespace ContractOne.DI.Contracts.Billings.Domain.BillingCalculations
{
    public class BillingCalculationExpression: TableAdapter
    {
        #region Campos do Banco
        /// <summary>
        /// Column fields: each pairs the column name from FieldsName with the label from
        /// FieldsDescription, and the names match the property names below.
        /// </summary>
        readonly TableAdapterField m_ProductExpressionId        = new TableAdapterField(FieldsName.ProductExpressionId, FieldsDescription.ProductExpressionId, DbType.Int32);
        readonly TableAdapterField m_DocumentExpressionId       = new TableAdapterField(FieldsName.DocumentExpressionId, FieldsDescription.DocumentExpressionId, DbType.Int32);
        readonly TableAdapterField m_DocumentExpressionLineId   = new TableAdapterField(FieldsName.DocumentExpressionLineId, FieldsDescription.DocumentExpressionLineId, DbType.Int32);
        /// <summary>
        /// String columns pass a number here (100, 50 or 200 in this class) where integer and
        /// decimal columns pass a DbType.
        /// </summary>
        readonly TableAdapterField m_ProductExpressionDesc      = new TableAdapterField(FieldsName.ProductExpressionDesc, FieldsDescription.ProductExpressionDesc, 100);
        /// <summary>
        /// Stored as an integer and also exposed through ProductExpressionSourceEnum, which reads
        /// and writes this same field.
        /// </summary>
        readonly TableAdapterField m_ProductExpressionPlace     = new TableAdapterField(FieldsName.ProductExpressionPlace, FieldsDescription.ProductExpressionPlace, DbType.Int32);
        readonly TableAdapterField m_CompanyId                  = new TableAdapterField(FieldsName.CompanyId, FieldsDescription.CompanyId, DbType.Int32);
        readonly TableAdapterField m_ItemCode                   = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 50);
        readonly TableAdapterField m_Expression                 = new TableAdapterField(FieldsName.Expression, FieldsDescription.Expression, 200);
        readonly TableAdapterField m_DocId                      = new TableAdapterField(FieldsName.DocId, FieldsDescription.DocId, DbType.Int32);
        /// <summary>
        /// Backs both ExpLineSourceId and ExpLineSourceEnum, and is the column that the first three
        /// Is... checks read.
        /// </summary>
        readonly TableAdapterField m_ExpLineSourceId            = new TableAdapterField(FieldsName.ExpLineSourceId, FieldsDescription.ExpLineSourceId, DbType.Int32);
        readonly TableAdapterField m_DocFieldName               = new TableAdapterField(FieldsName.DocFieldName, FieldsDescription.DocFieldName, 200);
        readonly TableAdapterField m_DocFieldDescription        = new TableAdapterField(FieldsName.DocFieldDescription, FieldsDescription.DocFieldDescription, 200);
        /// <summary>
        /// Backs both TypeId and TypeEnum.
        /// </summary>
        readonly TableAdapterField m_TypeId                     = new TableAdapterField(FieldsName.TypeId, FieldsDescription.TypeId, DbType.Int32);
        readonly TableAdapterField m_ContractLineId             = new TableAdapterField(FieldsName.ContractLineId, FieldsDescription.ContractLineId, DbType.Int32);
        /// <summary>
        /// This decimal column is declared with only a DbType, unlike the decimal columns of
        /// BillingCalculationGuaranteed, which also pass 18 and 6.
        /// </summary>
        readonly TableAdapterField m_DocValue                   = new TableAdapterField(FieldsName.DocValue, FieldsDescription.DocValue, DbType.Decimal);

        #endregion

        /// <summary>
        /// The required override has an empty body, so this class adds no work when Create is
        /// called.
        /// </summary>
        public override void Create()
        {
            
        }
        
        /// <summary>
        /// Starts ExpressionValues as an empty list, so a new instance can be added to without a
        /// null check. The setter is public, so callers can still replace the list.
        /// </summary>
        public BillingCalculationExpression()
        {
            ExpressionValues = new List<BillingCalculationSaleReport>();
        }

        /// <summary>
        /// Chains to the parameterless constructor first so ExpressionValues is a fresh empty list,
        /// then hands the source to CopyBy. This constructor itself does not assign the source's
        /// ExpressionValues.
        /// </summary>
        public BillingCalculationExpression(BillingCalculationExpression billCalcExpression): this()
        {
            CopyBy(billCalcExpression);
        }
        
        /// <summary>
        /// A plain auto-property with no TableAdapterField behind it, so it is not one of the
        /// column fields declared above.
        /// </summary>
        public List<BillingCalculationSaleReport> ExpressionValues { get; set; }
        #region Getters Setters
        /// <summary>
        /// Column properties read their field through the typed getter (GetInt32, GetString,
        /// GetDecimal) and write by assigning Value.
        /// </summary>
        public Int32 ProductExpressionId
        {
            get
            {
                return m_ProductExpressionId.GetInt32();
            }
            set
            {
                m_ProductExpressionId.Value = value;
            }
        }

        public Int32 DocumentExpressionId
        {
            get
            {
                return m_DocumentExpressionId.GetInt32();
            }
            set
            {
                m_DocumentExpressionId.Value = value;
            }
        }

        public Int32 DocumentExpressionLineId
        {
            get
            {
                return m_DocumentExpressionLineId.GetInt32();
            }
            set
            {
                m_DocumentExpressionLineId.Value = value;
            }
        }

        public String ProductExpressionDesc
        {
            get
            {
                return m_ProductExpressionDesc.GetString();
            }
            set
            {
                m_ProductExpressionDesc.Value = value;
            }
        }

        public Int32 ProductExpressionPlace
        {
            get
            {
                return m_ProductExpressionPlace.GetInt32();
            }
            set
            {
                m_ProductExpressionPlace.Value = value;
            }
        }

        public Int32 CompanyId
        {
            get
            {
                return m_CompanyId.GetInt32();
            }
            set
            {
                m_CompanyId.Value = value;
            }
        }

        public String ItemCode
        {
            get
            {
                return m_ItemCode.GetString();
            }
            set
            {
                m_ItemCode.Value = value;
            }
        }
        
        /// <summary>
        /// Enum view of ProductExpressionPlace: the getter casts the stored integer and the setter
        /// writes the enum's integer back, so both properties change together. An integer with no
        /// matching member still casts without error and simply matches none of the named members.
        /// </summary>
        public ProductExpressionSourceEnum ProductExpressionSourceEnum
        {
            get
            {
                return (ProductExpressionSourceEnum)ProductExpressionPlace;
            }
            set
            {
                ProductExpressionPlace = (Int32)value;
            }
        }

        public String Expression
        {
            get
            {
                return m_Expression.GetString();
            }
            set
            {
                m_Expression.Value = value;
            }
        }

        public Int32 DocId
        {
            get
            {
                return m_DocId.GetInt32();
            }
            set
            {
                m_DocId.Value = value;
            }
        }

        public Int32 ExpLineSourceId
        {
            get
            {
                return m_ExpLineSourceId.GetInt32();
            }
            set
            {
                m_ExpLineSourceId.Value = value;
            }
        }

        /// <summary>
        /// Uses the same pattern over ExpLineSourceId. The IsExpressionLine... methods read the
        /// column through this property.
        /// </summary>
        public DocumentExpressionLineSourceEnum ExpLineSourceEnum
        {
            get
            {
                return (DocumentExpressionLineSourceEnum)ExpLineSourceId;
            }
            set
            {
                ExpLineSourceId = (Int32)value;
            }
        }

        public String DocFieldName
        {
            get
            {
                return m_DocFieldName.GetString();
            }
            set
            {
                m_DocFieldName.Value = value;
            }
        }

        public String DocFieldDescription
        {
            get
            {
                return m_DocFieldDescription.GetString();
            }
            set
            {
                m_DocFieldDescription.Value = value;
            }
        }

        public Int32 TypeId
        {
            get
            {
                return m_TypeId.GetInt32();
            }
            set
            {
                m_TypeId.Value = value;
            }
        }

        /// <summary>
        /// Enum view of TypeId, cast in both directions the same way.
        /// </summary>
        public DocumentExpressionLineTypeEnum TypeEnum
        {
            get
            {
                return (DocumentExpressionLineTypeEnum)TypeId;
            }
            set
            {
                TypeId = (Int32)value;
            }
        }

        public Int32 ContractLineId
        {
            get
            {
                return m_ContractLineId.GetInt32();
            }
            set
            {
                m_ContractLineId.Value = value;
            }
        }
        
        /// <summary>
        /// Expression-bodied form of the same pattern: reads through GetDecimal and writes to
        /// Value.
        /// </summary>
        public decimal DocValue
        {
            get => m_DocValue.GetDecimal();
            set => m_DocValue.Value = value;
        }
        #endregion

        /// <summary>
        /// True only when ExpLineSourceId casts to exactly this member. The next two checks test
        /// the same column against ProductCharge and ContractLine, so at most one of the three
        /// holds.
        /// </summary>
        public bool IsExpressionLineNone() => DocumentExpressionLineSourceEnum.None.Equals(ExpLineSourceEnum);
        public bool IsExpressionLineCharge() => DocumentExpressionLineSourceEnum.ProductCharge.Equals(ExpLineSourceEnum);
        public bool IsExpressionLineContractLine() => DocumentExpressionLineSourceEnum.ContractLine.Equals(ExpLineSourceEnum);
        /// <summary>
        /// Reads ProductExpressionPlace, not ExpLineSourceId, so it can disagree with
        /// IsExpressionLineCharge for the same row.
        /// </summary>
        public bool IsProdExpCharge() => ProductExpressionSourceEnum.ProductCharge.Equals(ProductExpressionSourceEnum);

        #region Fields Descriptions e Names
        /// <summary>
        /// Column names used by the field declarations. They are static readonly, so each string is
        /// set once per type and shared by all instances.
        /// </summary>
        public struct FieldsName
        {
            public readonly static String ProductExpressionId           = "ProductExpressionId";
            public readonly static String DocumentExpressionId          = "DocumentExpressionId";
            public readonly static String DocumentExpressionLineId      = "DocumentExpressionLineId";
            public readonly static String ProductExpressionDesc         = "ProductExpressionDesc";
            public readonly static String ProductExpressionPlace        = "ProductExpressionPlace";
            public readonly static String CompanyId                     = "CompanyId";
            public readonly static String ItemCode                      = "ItemCode";
            public readonly static String Expression                    = "Expression";
            public readonly static String DocId                         = "DocId";
            public readonly static String ExpLineSourceId               = "ExpLineSourceId";
            public readonly static String DocFieldName                  = "DocFieldName";
            public readonly static String DocFieldDescription           = "DocFieldDescription";
            public readonly static String TypeId                        = "TypeId";
            public readonly static String ContractLineId                = "ContractLineId";
            public readonly static String DocValue                      = "DocValue";
        }

        /// <summary>
        /// Labels given to the fields. The three id labels repeat their column names unchanged,
        /// while the rest are Portuguese text passed through the i18n extension from
        /// ContractOne.Common.Localizations.
        /// </summary>
        public struct FieldsDescription
        {
            public readonly static String ProductExpressionId           = "ProductExpressionId";
            public readonly static String DocumentExpressionId          = "DocumentExpressionId";
            public readonly static String DocumentExpressionLineId      = "DocumentExpressionLineId";
            public readonly static String ProductExpressionDesc         = "Expressão".i18n();
            public readonly static String ProductExpressionPlace        = "Processo".i18n();
            public readonly static String CompanyId                     = "Empresa".i18n();
            public readonly static String ItemCode                      = "Nº do Item".i18n();
            public readonly static String Expression                    = "Expressão".i18n();
            public readonly static String DocId                         = "Nº Documento".i18n();
            public readonly static String ExpLineSourceId               = "Origem".i18n();
            public readonly static String DocFieldName                  = "Campo".i18n();
            public readonly static String DocFieldDescription           = "Descrição".i18n();
            public readonly static String TypeId                        = "Tipo".i18n();
            public readonly static String ContractLineId                = "Linha do Contrato".i18n();
            public readonly static String DocValue                      = "Valor".i18n();
        }

        #endregion
    }

}
