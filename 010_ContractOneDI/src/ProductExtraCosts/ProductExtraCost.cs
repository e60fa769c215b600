/*
 * Represents one extra-cost line of a contract as a table-adapter row. Each column is a
 * TableAdapterField, and a typed property reads and writes that field. The constructor attaches
 * before-add and before-update handlers and marks the row Active. Both handlers run Validate and
 * then stamp DateAdd with the server date. Validate checks required ids, codes, dates and non-zero
 * amounts, that the type is set, and that the sign of Quantity fits the type: Discount must not be
 * positive and Cost must not be negative. SetQuantityNegativeOrPositive corrects a wrong sign and
 * recomputes LineTotal as PriceUnit times Quantity.
 */
namespace ContractOne.DI.ProductExtraCosts
{
    using ContractOne.Common;
    using ContractOne.Common.Localizations;
    using ContractOne.Common.Verifications;
    using Obberel.DI;

    using System;
    using System.Data;

    public class ProductExtraCost : TableAdapter
    {
        /// <summary>
        /// TableName is computed once, when the type is initialised, and is passed to the base
        /// constructor by every instance.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName( "ProductExtraCost" );
        }

        /// <summary>
        /// Column names, each given to the matching TableAdapterField below, so changing a value
        /// here changes the column that field maps to.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractId = "ContractId";
            public static readonly string AlternateNumber = "AlternateNumber";
            public static readonly string UndertakingId = "UndertakingId";
            public static readonly string UndertakingCode = "UndertakingCode";
            public static readonly string UndertakingName = "UndertakingName";
            public static readonly string ProductId = "ProductId";
            public static readonly string ProductCode = "ProductCode";
            public static readonly string ProductName = "ProductName";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
            public static readonly string MeasureUnitId = "MeasureUnitId";
            public static readonly string DueDate = "DueDate";
            public static readonly string ReferenceDateInitial = "ReferenceDateInitial";
            public static readonly string ReferenceDateFinal = "ReferenceDateFinal";
            public static readonly string DateBilling = "DateBilling";
            public static readonly string Quantity = "Quantity";
            public static readonly string PriceUnit = "PriceUnit";
            public static readonly string LineTotal = "LineTotal";
            public static readonly string UsageId = "UsageId";
            public static readonly string PrjCode = "PrjCode";
            public static readonly string OcrCode = "OcrCode";
            public static readonly string OcrCode2 = "OcrCode2";
            public static readonly string OcrCode3 = "OcrCode3";
            public static readonly string OcrCode4 = "OcrCode4";
            public static readonly string OcrCode5 = "OcrCode5";
            public static readonly string Status = "Status";
            public static readonly string DateAdd = "DateAdd";
            public static readonly string MeasurementExtraCostId = "MeasurementExtraCostId";
            public static readonly string Type = "Type";
        }

        /// <summary>
        /// Captions paired with each column; because they are static readonly, the i18n() calls run
        /// once at type initialisation rather than per instance. MeasurementExtraCostId is the one
        /// caption given as a plain string.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string ContractId = "Contrato".i18n();
            public static readonly string AlternateNumber = "Número Alternativo".i18n();
            public static readonly string UndertakingId = "Empreendimento".i18n();
            public static readonly string UndertakingCode = "Cód. Empreendimento".i18n();
            public static readonly string UndertakingName = "Nome Empreendimento".i18n();
            public static readonly string ProductId = "Produto".i18n();
            public static readonly string ProductCode = "Cód. Produto".i18n();
            public static readonly string ProductName = "Nome Produto".i18n();
            public static readonly string ItemCode = "Cód. Item".i18n();
            public static readonly string ItemName = "Descrição".i18n();
            public static readonly string MeasureUnitId = "Unidade".i18n();
            public static readonly string DueDate = "Vencimento".i18n();
            public static readonly string ReferenceDateInitial = "Referência Inicial".i18n();
            public static readonly string ReferenceDateFinal = "Referência Final".i18n();
            public static readonly string DateBilling = "Data do Faturamento".i18n();
            public static readonly string Quantity = "Quantidade".i18n();
            public static readonly string PriceUnit = "Preço Unitário".i18n();
            public static readonly string LineTotal = "Total da Linha".i18n();
            public static readonly string UsageId = "Utilização".i18n();
            public static readonly string PrjCode = "Projeto".i18n();
            public static readonly string OcrCode = "Centro de Lucro 1".i18n();
            public static readonly string OcrCode2 = "Centro de Lucro 2".i18n();
            public static readonly string OcrCode3 = "Centro de Lucro 3".i18n();
            public static readonly string OcrCode4 = "Centro de Lucro 4".i18n();
            public static readonly string OcrCode5 = "Centro de Lucro 5".i18n();
            public static readonly string Status = "Status".i18n();
            public static readonly string DateAdd = "Data de Cadastro".i18n();
            public static readonly string MeasurementExtraCostId = "MeasurementExtraCostId";
            public static readonly string Type = "Tipo".i18n();
        }

        /// <summary>
        /// One field per column; each public property below reads through the field's typed getter
        /// and writes its Value, so the properties keep no state of their own.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField( FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true );
        private readonly TableAdapterField m_ContractId = new TableAdapterField( FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32 );
        private readonly TableAdapterField m_AlternateNumber = new TableAdapterField( FieldsName.AlternateNumber, FieldsDescription.AlternateNumber, 100 );
        private readonly TableAdapterField m_UndertakingId = new TableAdapterField( FieldsName.UndertakingId, FieldsDescription.UndertakingId, DbType.Int32 );
        private readonly TableAdapterField m_UndertakingCode = new TableAdapterField( FieldsName.UndertakingCode, FieldsDescription.UndertakingCode, 20 );
        private readonly TableAdapterField m_UndertakingName = new TableAdapterField( FieldsName.UndertakingName, FieldsDescription.UndertakingName, 200 );
        private readonly TableAdapterField m_ProductId = new TableAdapterField( FieldsName.ProductId, FieldsDescription.ProductId, DbType.Int32 );
        private readonly TableAdapterField m_ProductCode = new TableAdapterField( FieldsName.ProductCode, FieldsDescription.ProductCode, 20 );
        private readonly TableAdapterField m_ProductName = new TableAdapterField( FieldsName.ProductName, FieldsDescription.ProductName, 200 );
        private readonly TableAdapterField m_ItemCode = new TableAdapterField( FieldsName.ItemCode, FieldsDescription.ItemCode, 40 );
        private readonly TableAdapterField m_ItemName = new TableAdapterField( FieldsName.ItemName, FieldsDescription.ItemName, 200 );
        private readonly TableAdapterField m_MeasureUnitId = new TableAdapterField( FieldsName.MeasureUnitId, FieldsDescription.MeasureUnitId, 20 );
        private readonly TableAdapterField m_DueDate = new TableAdapterField( FieldsName.DueDate, FieldsDescription.DueDate, DbType.DateTime );
        private readonly TableAdapterField m_ReferenceDateInitial = new TableAdapterField( FieldsName.ReferenceDateInitial, FieldsDescription.ReferenceDateInitial, DbType.DateTime );
        private readonly TableAdapterField m_ReferenceDateFinal = new TableAdapterField( FieldsName.ReferenceDateFinal, FieldsDescription.ReferenceDateFinal, DbType.DateTime );
        private readonly TableAdapterField m_DateBilling = new TableAdapterField( FieldsName.DateBilling, FieldsDescription.DateBilling, DbType.DateTime );
        private readonly TableAdapterField m_Quantity = new TableAdapterField( FieldsName.Quantity, FieldsDescription.Quantity, DbType.Decimal, 18, 6 );
        private readonly TableAdapterField m_PriceUnit = new TableAdapterField( FieldsName.PriceUnit, FieldsDescription.PriceUnit, DbType.Decimal, 18, 6 );
        private readonly TableAdapterField m_LineTotal = new TableAdapterField( FieldsName.LineTotal, FieldsDescription.LineTotal, DbType.Decimal, 18, 6 );
        private readonly TableAdapterField m_UsageId = new TableAdapterField( FieldsName.UsageId, FieldsDescription.UsageId, DbType.Int32 );
        private readonly TableAdapterField m_PrjCode = new TableAdapterField( FieldsName.PrjCode, FieldsDescription.PrjCode, 20 );
        private readonly TableAdapterField m_OcrCode = new TableAdapterField( FieldsName.OcrCode, FieldsDescription.OcrCode, 10 );
        private readonly TableAdapterField m_OcrCode2 = new TableAdapterField( FieldsName.OcrCode2, FieldsDescription.OcrCode2, 10 );
        private readonly TableAdapterField m_OcrCode3 = new TableAdapterField( FieldsName.OcrCode3, FieldsDescription.OcrCode3, 10 );
        private readonly TableAdapterField m_OcrCode4 = new TableAdapterField( FieldsName.OcrCode4, FieldsDescription.OcrCode4, 10 );
        private readonly TableAdapterField m_OcrCode5 = new TableAdapterField( FieldsName.OcrCode5, FieldsDescription.OcrCode5, 10 );
        private readonly TableAdapterField m_Status = new TableAdapterField( FieldsName.Status, FieldsDescription.Status, DbType.Int32 );
        private readonly TableAdapterField m_DateAdd = new TableAdapterField( FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime );
        private readonly TableAdapterField m_MeasurementExtraCostId = new TableAdapterField( FieldsName.MeasurementExtraCostId, FieldsDescription.MeasurementExtraCostId, DbType.Int32 );
        private readonly TableAdapterField m_Type = new TableAdapterField( FieldsName.Type, FieldsDescription.Type, DbType.Int32 );

        /// <summary>
        /// Handlers are attached before SetActive runs, so each new instance starts with status
        /// Active.
        /// </summary>
        public ProductExtraCost() : base( Definition.TableName, true )
        {
            OnBeforeAdd += ProductExtraCost_OnBeforeAdd;
            OnBeforeUpdate += ProductExtraCost_OnBeforeUpdate;

            SetActive();
        }

        /// <summary>
        /// this() runs first, so the handlers are attached and the status is Active before CopyBy
        /// is applied with the source row.
        /// </summary>
        public ProductExtraCost( ProductExtraCost productExtraCost ) : this()
        {
            CopyBy<ProductExtraCost>( productExtraCost );
        }

        /// <summary>
        /// Validate runs before DateAdd is stamped, so a row that fails validation throws before
        /// the date changes. The update handler does the same, so after an update DateAdd holds the
        /// server time of that update, not of the first insert.
        /// </summary>
        private void ProductExtraCost_OnBeforeAdd( object sender, TableAdapterEventArgs e )
        {
            Validate();
            DateAdd = DataBaseAdapter.GetServerDate();
        }

        private void ProductExtraCost_OnBeforeUpdate( object sender, TableAdapterEventArgs e )
        {
            Validate();
            DateAdd = DataBaseAdapter.GetServerDate();
        }

        public int Id
        {
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }

        public int ContractId
        {
            get => m_ContractId.GetInt32();
            set => m_ContractId.Value = value;
        }

        public string AlternateNumber
        {
            get => m_AlternateNumber.GetString();
            set => m_AlternateNumber.Value = value;
        }

        public int UndertakingId
        {
            get => m_UndertakingId.GetInt32();
            set => m_UndertakingId.Value = value;
        }

        public string UndertakingCode
        {
            get => m_UndertakingCode.GetString();
            set => m_UndertakingCode.Value = value;
        }

        public string UndertakingName
        {
            get => m_UndertakingName.GetString();
            set => m_UndertakingName.Value = value;
        }

        public int ProductId
        {
            get => m_ProductId.GetInt32();
            set => m_ProductId.Value = value;
        }

        public string ProductCode
        {
            get => m_ProductCode.GetString();
            set => m_ProductCode.Value = value;
        }

        public string ProductName
        {
            get => m_ProductName.GetString();
            set => m_ProductName.Value = value;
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

        public string MeasureUnitId
        {
            get => m_MeasureUnitId.GetString();
            set => m_MeasureUnitId.Value = value;
        }

        public DateTime DueDate
        {
            get => m_DueDate.GetDateTime();
            set => m_DueDate.Value = value;
        }

        public DateTime ReferenceDateInitial
        {
            get => m_ReferenceDateInitial.GetDateTime();
            set => m_ReferenceDateInitial.Value = value;
        }

        public DateTime ReferenceDateFinal
        {
            get => m_ReferenceDateFinal.GetDateTime();
            set => m_ReferenceDateFinal.Value = value;
        }

        public DateTime DateBilling
        {
            get => m_DateBilling.GetDateTime();
            set => m_DateBilling.Value = value;
        }

        public decimal Quantity
        {
            get => m_Quantity.GetDecimal();
            set => m_Quantity.Value = value;
        }

        public decimal PriceUnit
        {
            get => m_PriceUnit.GetDecimal();
            set => m_PriceUnit.Value = value;
        }

        public decimal LineTotal
        {
            get => m_LineTotal.GetDecimal();
            set => m_LineTotal.Value = value;
        }

        public int UsageId
        {
            get => m_UsageId.GetInt32();
            set => m_UsageId.Value = value;
        }

        public string PrjCode
        {
            get => m_PrjCode.GetString();
            set => m_PrjCode.Value = value;
        }

        public string OcrCode
        {
            get => m_OcrCode.GetString();
            set => m_OcrCode.Value = value;
        }

        public string OcrCode2
        {
            get => m_OcrCode2.GetString();
            set => m_OcrCode2.Value = value;
        }

        public string OcrCode3
        {
            get => m_OcrCode3.GetString();
            set => m_OcrCode3.Value = value;
        }

        public string OcrCode4
        {
            get => m_OcrCode4.GetString();
            set => m_OcrCode4.Value = value;
        }

        public string OcrCode5
        {
            get => m_OcrCode5.GetString();
            set => m_OcrCode5.Value = value;
        }

        public int Status
        {
            get => m_Status.GetInt32();
            set => m_Status.Value = value;
        }

        /// <summary>
        /// A plain cast in both directions: a stored Status with no matching enum member still
        /// converts without error.
        /// </summary>
        public ProductExtraCostStatusEnum StatusEnum
        {
            get => (ProductExtraCostStatusEnum)Status;
            set => Status = (int)value;
        }

        public DateTime DateAdd
        {
            get => m_DateAdd.GetDateTime();
            set => m_DateAdd.Value = value;
        }

        public int MeasurementExtraCostId
        {
            get => m_MeasurementExtraCostId.GetInt32();
            set => m_MeasurementExtraCostId.Value = value;
        }

        public int Type
        {
            get => m_Type.GetInt32();
            set => m_Type.Value = value;
        }

        /// <summary>
        /// Same cast pattern as StatusEnum; IsTypeNone, IsTypeCost and IsTypeDiscount all compare
        /// against this value.
        /// </summary>
        public ProductExtraCostTypeEnum TypeEnum
        {
            get => (ProductExtraCostTypeEnum)Type;
            set => Type = (int)value;
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure throws, so one call reports only one
        /// problem. Zero counts as missing for the ids and for Quantity, PriceUnit and LineTotal,
        /// null or empty counts as missing for ItemCode and MeasureUnitId, and Verify.IsValidDate
        /// decides for the four dates.
        /// </summary>
        public void Validate()
        {
            if( 0.Equals( ContractId ) )
                throw new Exception( "Contrato não informado".i18n() );

            if( 0.Equals( UndertakingId ) )
                throw new Exception( "Empreendimento não informado".i18n() );

            if( 0.Equals( ProductId ) )
                throw new Exception( "Produto não informado.".i18n() );

            // string.IsNullOrEmpty lets a whitespace-only code through.
            if( string.IsNullOrEmpty( ItemCode ) )
                throw new Exception( "Código do item não informado".i18n() );

            if( string.IsNullOrEmpty( MeasureUnitId ) )
                throw new Exception( "Unidade de medida não informada".i18n() );

            // Each date is checked on its own; whether ReferenceDateInitial comes before
            // ReferenceDateFinal is not checked here.
            if( !Verify.IsValidDate( DueDate ) )
                throw new Exception( "Data de vencimento não informada".i18n() );

            if( !Verify.IsValidDate( ReferenceDateInitial ) )
                throw new Exception( "Referência inicial não informada".i18n() );

            if( !Verify.IsValidDate( ReferenceDateFinal ) )
                throw new Exception( "Referência final não informada".i18n() );

            if( !Verify.IsValidDate( DateBilling ) )
                throw new Exception( "Data de faturamento não informada".i18n() );

            // Zero is rejected here, so when ValidQuantity runs from Validate the quantity is
            // strictly positive or strictly negative.
            if( 0m.Equals( Quantity ) )
                throw new Exception( "Quantidade não informada".i18n() );

            if( 0m.Equals( PriceUnit ) )
                throw new Exception( "Preço unitário não informado".i18n() );

            // LineTotal is only checked for being non-zero and is not compared with PriceUnit *
            // Quantity, so callers keep it in step, for example through SetLineTotal.
            if( 0m.Equals( LineTotal ) )
                throw new Exception( "Total não calculado".i18n() );

            // UsageId is required only when Verify.IsBrCompany() is true. This is the one check
            // that throws ArgumentException instead of Exception, which matters to callers that
            // catch by type.
            if( 0.Equals( UsageId ) && Verify.IsBrCompany() )
                throw new ArgumentException( "Utilização  não informada".i18n() );

            // This rejects only the None type; the sign rule that follows tests only Cost and
            // Discount, so any other Type value passes it unchecked.
            if( IsTypeNone() )
                throw new Exception( "Tipo não informado".i18n() );

            ValidQuantity();
        }

        /// <summary>
        /// Enforces the sign rule. Discount needs Quantity &lt;= 0 and Cost needs Quantity &gt;= 0.
        /// Example: Discount with Quantity 3 makes IsInvalidQuantityNegative true and throws, while
        /// Quantity -3 passes. Because it is public, it can be called without the rest of Validate,
        /// and then a zero quantity passes for either type.
        /// </summary>
        public void ValidQuantity()
        {
            if( IsInvalidQuantityNegative() )
                throw new Exception( "Quantidade tem que ser negativa quando tipo for desconto.".i18n() );

            if( IsInvalidQuantityPositive() )
                throw new Exception( "Quantidade tem que ser positiva quando tipo for cobrança.".i18n() );
        }

        /// <summary>
        /// Both comparisons are strict, so zero is never flagged here; the ban on zero is in
        /// Validate.
        /// </summary>
        public bool IsInvalidQuantityNegative() => IsTypeDiscount() && Quantity > 0;
        public bool IsInvalidQuantityPositive() => IsTypeCost() && Quantity < 0;
        public bool IsNone() => ProductExtraCostStatusEnum.None.Equals( StatusEnum );
        public bool IsActive() => ProductExtraCostStatusEnum.Active.Equals( StatusEnum );
        public bool IsClosed() => ProductExtraCostStatusEnum.Closed.Equals( StatusEnum );
        public bool IsBilled() => ProductExtraCostStatusEnum.Billed.Equals( StatusEnum );
        public bool IsTypeNone() => ProductExtraCostTypeEnum.None.Equals( TypeEnum );
        public bool IsTypeCost() => ProductExtraCostTypeEnum.Cost.Equals( TypeEnum );
        public bool IsTypeDiscount() => ProductExtraCostTypeEnum.Discount.Equals( TypeEnum );

        /// <summary>
        /// There is no setter for the None status or the None type; clearing either means assigning
        /// StatusEnum, TypeEnum or the raw int directly.
        /// </summary>
        public void SetActive() => StatusEnum = ProductExtraCostStatusEnum.Active;
        public void SetClosed() => StatusEnum = ProductExtraCostStatusEnum.Closed;
        public void SetBilled() => StatusEnum = ProductExtraCostStatusEnum.Billed;
        public void SetTypeCost() => TypeEnum = ProductExtraCostTypeEnum.Cost;
        public void SetTypeDiscount() => TypeEnum = ProductExtraCostTypeEnum.Discount;

        /// <summary>
        /// Example: PriceUnit 12.5 and Quantity -4 give LineTotal -50, so a discount row's total is
        /// negative too. The Quantity and PriceUnit setters do not call this; in this class only
        /// the sign correction below does.
        /// </summary>
        public void SetLineTotal()
        {
            LineTotal = PriceUnit * Quantity;
        }

        /// <summary>
        /// Flips Quantity to the sign the type requires and recomputes LineTotal only when a flip
        /// happens. Example: Cost with Quantity -2 and PriceUnit 5 becomes Quantity 2 and LineTotal
        /// 10. Cost with Quantity 2 is left alone, including whatever LineTotal it already had.
        /// </summary>
        public void SetQuantityNegativeOrPositive()
        {
            SetQuantityNegative();
            SetQuantityPositive();
        }

        /// <summary>
        /// Each helper tests a different TypeEnum value, so at most one of the two flips, and
        /// running this one first does not change the result.
        /// </summary>
        private void SetQuantityNegative()
        {
            if( IsInvalidQuantityNegative() )
            {
                // Multiplying by -1 keeps the magnitude; zero never reaches this line because the
                // test uses a strict comparison.
                Quantity *= -1;
                SetLineTotal();
            }
        }

        private void SetQuantityPositive()
        {
            if( IsInvalidQuantityPositive() )
            {
                Quantity *= -1;
                SetLineTotal();
            }
        }
    }
}
