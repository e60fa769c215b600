/*
 * Maps one billing line to a database table through TableAdapter and exposes its amount through
 * IDocumentTotal. Column names, captions and the table name sit in static structs; each private
 * TableAdapterField holds one column, and a public property reads it with a typed getter and
 * writes its Value. The default constructor hooks OnBeforeAdd so the add date comes from the
 * server, and the copy constructor reuses that setup before copying. FillBy loads most columns
 * from a MeasurementApportionment and keeps a reference to it. The billing type can be read either
 * as an int or through BillingTypeEnum.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using System;
using System.Data;
using Obberel.DI;
using ContractOne.DI.Contracts.Billings.Interfaces;

namespace ContractOne.DI.Contracts.Billings.Domain
{
    public class BillingLine : TableAdapter, IDocumentTotal
    {
        /// <summary>
        /// Passes true to the base where BillingHist passes false; every instance, copies included,
        /// gets its OnBeforeAdd handler here.
        /// </summary>
        public BillingLine() : base(Definition.TableName, true)
        {
            // Because the subscription happens in this constructor, each instance has one handler;
            // the copy constructor reaches it through this() exactly once, so no second handler is
            // added.
            this.OnBeforeAdd += new TableAdapterEventHandler(this.BillingLine_OnBeforeAdd);
        }
        /// <summary>
        /// Sets DateAdd from DataBaseAdapter.GetServerDate whenever OnBeforeAdd fires, replacing
        /// any DateAdd that a caller or a copy put there before the add.
        /// </summary>
        private void BillingLine_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            this.DateAdd = DataBaseAdapter.GetServerDate();
        }
        /// <summary>
        /// Chaining to this() runs before the body, so the OnBeforeAdd handler exists before
        /// CopyBy&lt;BillingLine&gt; takes values from pBilling; any copied DateAdd is still
        /// replaced when the copy is added.
        /// </summary>
        public BillingLine(BillingLine pBilling) : this()
        {
            this.CopyBy<BillingLine>(pBilling);
        }

        public struct Definition
        {
            /// <summary>
            /// Built by Prefix.DefaultTableName from "BillingLine", and evaluated once, on first
            /// use of Definition.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("BillingLine");
        }
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string BillingId = "BillingId";
            public static readonly string DocEntry = "DocEntry";
            public static readonly string SalesOrderDocEntry = "SalesOrderDocEntry";
            public static readonly string MeasurementId = "MeasurementId";
            public static readonly string MeasurementLineId = "MeasurementLineId";
            public static readonly string ContractId = "ContractId";
            public static readonly string ContractLineId = "ContractLineId";
            public static readonly string InstallmentId = "InstallmentId";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
            public static readonly string DateAdd = "DateAdd";
            public static readonly string Quantity = "Quantity";
            public static readonly string PriceUnit = "PriceUnit";
            public static readonly string DocTotal = "DocTotal";
            public static readonly string ObjType = "ObjType";
            public static readonly string DueDate = "DueDate";
            public static readonly string UsageId = "UsageId";
            public static readonly string DiscPrcnt = "DiscPrcnt";
            public static readonly string DiscTotal = "DiscTotal";
            public static readonly string GrossUpPercent = "GrossUpPercent";
            public static readonly string GrossUpValue = "GrossUpValue";
            public static readonly string UseGrossUp = "UseGrossUp";
            public static readonly string WhsCode = "WhsCode";
            public static readonly string BillingType = "BillingType";
            public static readonly string NewValueAfterRate = "NewValueAfterRate";
            public static readonly string MeasurementApportionmentId = "MeasurementApportionmentId";
		}
        /// <summary>
        /// These captions are plain strings with no i18n call, unlike BillingHist; BillingId and
        /// BillingType both carry "Faturamento", so the two columns show the same caption.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Nº";
            public static readonly string BillingId = "Faturamento";
            public static readonly string DocEntry = "Nº da Nota";
            public static readonly string SalesOrderDocEntry = "Pedido de venda";
            public static readonly string MeasurementId = "Medição";
            public static readonly string MeasurementLineId = "Linha da Medição";
            public static readonly string ContractId = "Contrato";
            public static readonly string ContractLineId = "Linha do Contrato";
            public static readonly string InstallmentId = "Parcela";
            public static readonly string ItemCode = "Nº do Item";
            public static readonly string ItemName = "Descrição";
            public static readonly string DateAdd = "Data de Adição";
            public static readonly string Quantity = "Quantidade";
            public static readonly string PriceUnit = "Preço Unitário";
            public static readonly string DocTotal = "Total da parcela";
            public static readonly string ObjType = "Tipo de Objeto";
            public static readonly string DueDate = "Vencimento";
            public static readonly string UsageId = "Utilização Padrão";
            public static readonly string DiscPrcnt = "% Desconto";
            public static readonly string DiscTotal = "Desconto";
            public static readonly string GrossUpPercent = "% Gross Up";
            public static readonly string GrossUpValue = "Valor Gross Up";
            public static readonly string UseGrossUp = "Utiliza Gross Up";
            public static readonly string WhsCode = "Depósito";
            public static readonly string BillingType = "Faturamento";
            public static readonly string NewValueAfterRate = "Novo valor";
            public static readonly string MeasurementApportionmentId = "Nº Rateio da medição";
        }

        /// <summary>
        /// Id is the only column built with the extra 11, 0, true, true arguments.
        /// </summary>
        private Obberel.DI.TableAdapterField m_Id = new Obberel.DI.TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private Obberel.DI.TableAdapterField m_BillingId = new Obberel.DI.TableAdapterField(FieldsName.BillingId, FieldsDescription.BillingId, DbType.Int32);
        private Obberel.DI.TableAdapterField m_DocEntry = new Obberel.DI.TableAdapterField(FieldsName.DocEntry, FieldsDescription.DocEntry, DbType.Int32);
        private Obberel.DI.TableAdapterField m_SalesOrderDocEntry = new Obberel.DI.TableAdapterField(FieldsName.SalesOrderDocEntry, FieldsDescription.SalesOrderDocEntry, DbType.Int32);
        private Obberel.DI.TableAdapterField m_MeasurementId = new Obberel.DI.TableAdapterField(FieldsName.MeasurementId, FieldsDescription.MeasurementId, DbType.Int32);
        private Obberel.DI.TableAdapterField m_MeasurementLineId = new Obberel.DI.TableAdapterField(FieldsName.MeasurementLineId, FieldsDescription.MeasurementLineId, DbType.Int32);
        private Obberel.DI.TableAdapterField m_ContractId = new Obberel.DI.TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        private Obberel.DI.TableAdapterField m_ContractLineId = new Obberel.DI.TableAdapterField(FieldsName.ContractLineId, FieldsDescription.ContractLineId, DbType.Int32);
        private Obberel.DI.TableAdapterField m_InstallmentId = new Obberel.DI.TableAdapterField(FieldsName.InstallmentId, FieldsDescription.InstallmentId, DbType.Int32);
        /// <summary>
        /// These columns pass a size in place of a DbType: ItemCode 40, ItemName 200 and WhsCode
        /// 20. All three are read back with GetString.
        /// </summary>
        private Obberel.DI.TableAdapterField m_ItemCode = new Obberel.DI.TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 40);
        private Obberel.DI.TableAdapterField m_ItemName = new Obberel.DI.TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemName, 200);
        private Obberel.DI.TableAdapterField m_DateAdd = new Obberel.DI.TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);
        /// <summary>
        /// Quantity, PriceUnit, the discount columns and the gross-up amounts pass 18 and 6 after
        /// DbType.Decimal, while DocTotal and NewValueAfterRate pass DbType.Decimal alone.
        /// </summary>
        private Obberel.DI.TableAdapterField m_Quantity = new Obberel.DI.TableAdapterField(FieldsName.Quantity, FieldsDescription.Quantity, DbType.Decimal, 18, 6);
        private Obberel.DI.TableAdapterField m_PriceUnit = new Obberel.DI.TableAdapterField(FieldsName.PriceUnit, FieldsDescription.PriceUnit, DbType.Decimal, 18, 6);
        private Obberel.DI.TableAdapterField m_DocTotal = new Obberel.DI.TableAdapterField(FieldsName.DocTotal, FieldsDescription.DocTotal, DbType.Decimal);
        private Obberel.DI.TableAdapterField m_ObjType = new Obberel.DI.TableAdapterField(FieldsName.ObjType, FieldsDescription.ObjType, DbType.Int32);
        /// <summary>
        /// DueDate uses DbType.Date while DateAdd uses DbType.DateTime, although both properties
        /// return DateTime.
        /// </summary>
        private Obberel.DI.TableAdapterField m_DueDate = new Obberel.DI.TableAdapterField(FieldsName.DueDate, FieldsDescription.DueDate, DbType.Date);
        private Obberel.DI.TableAdapterField m_UsageId = new Obberel.DI.TableAdapterField(FieldsName.UsageId, FieldsDescription.UsageId, DbType.Int32);
        private Obberel.DI.TableAdapterField m_DiscPrcnt = new Obberel.DI.TableAdapterField(FieldsName.DiscPrcnt, FieldsDescription.DiscPrcnt, DbType.Decimal, 18, 6);
        private Obberel.DI.TableAdapterField m_DiscTotal = new Obberel.DI.TableAdapterField(FieldsName.DiscTotal, FieldsDescription.DiscTotal, DbType.Decimal, 18, 6);
        private Obberel.DI.TableAdapterField m_GrossUpPercent = new Obberel.DI.TableAdapterField(FieldsName.GrossUpPercent, FieldsDescription.GrossUpPercent, DbType.Decimal, 18, 6);
        private Obberel.DI.TableAdapterField m_GrossUpValue = new Obberel.DI.TableAdapterField(FieldsName.GrossUpValue, FieldsDescription.GrossUpValue, DbType.Decimal, 18, 6);
        private Obberel.DI.TableAdapterField m_UseGrossUp = new Obberel.DI.TableAdapterField(FieldsName.UseGrossUp, FieldsDescription.UseGrossUp, DbType.Boolean);
        private Obberel.DI.TableAdapterField m_WhsCode = new Obberel.DI.TableAdapterField(FieldsName.WhsCode, FieldsDescription.WhsCode, 20);
        private Obberel.DI.TableAdapterField m_BillingType = new Obberel.DI.TableAdapterField(FieldsName.BillingType, FieldsDescription.BillingType, DbType.Int32);
        private Obberel.DI.TableAdapterField m_NewValueAfterRate = new Obberel.DI.TableAdapterField(FieldsName.NewValueAfterRate, FieldsDescription.NewValueAfterRate, DbType.Decimal);
        private Obberel.DI.TableAdapterField m_MeasurementApportionmentId = new Obberel.DI.TableAdapterField(FieldsName.MeasurementApportionmentId, FieldsDescription.MeasurementApportionmentId, DbType.Int32);

        /// <summary>
        /// PrjCode, InstallmentSequence and MeasurementApportionment are plain auto-properties with
        /// no TableAdapterField behind them, unlike the column properties below; FillBy fills all
        /// three.
        /// </summary>
        public string PrjCode { get; set; }
        public int InstallmentSequence { get; set; }
        public int Id { get => m_Id.GetInt32(); set => m_Id.Value = value; }
        public int BillingId { get => m_BillingId.GetInt32(); set => m_BillingId.Value = value; }
        public int DocEntry { get => m_DocEntry.GetInt32(); set => m_DocEntry.Value = value; }
        public int SalesOrderDocEntry { get => m_SalesOrderDocEntry.GetInt32(); set => m_SalesOrderDocEntry.Value = value; }
        public int MeasurementId { get => m_MeasurementId.GetInt32(); set => m_MeasurementId.Value = value; }
        public int MeasurementLineId { get => m_MeasurementLineId.GetInt32(); set => m_MeasurementLineId.Value = value; }
        public int ContractId { get => m_ContractId.GetInt32(); set => m_ContractId.Value = value; }
        public int ContractLineId { get => m_ContractLineId.GetInt32(); set => m_ContractLineId.Value = value; }
        public int InstallmentId { get => m_InstallmentId.GetInt32(); set => m_InstallmentId.Value = value; }
        public string ItemCode { get => m_ItemCode.GetString(); set => m_ItemCode.Value = value; }
        public string ItemName { get => m_ItemName.GetString(); set => m_ItemName.Value = value; }
        public DateTime DateAdd { get => m_DateAdd.GetDateTime(); set => m_DateAdd.Value = value; }
        /// <summary>
        /// The setters for Quantity and PriceUnit are private, so only code in this class, such as
        /// FillBy, can assign them.
        /// </summary>
        public decimal Quantity { get => m_Quantity.GetDecimal(); private set => m_Quantity.Value = value; }
        public decimal PriceUnit { get => m_PriceUnit.GetDecimal(); private set => m_PriceUnit.Value = value; }
        /// <summary>
        /// DocTotal has a public setter and is never recomputed in this class from Quantity,
        /// PriceUnit or the discount; GetDocumentTotal returns whatever value was last assigned.
        /// </summary>
        public decimal DocTotal { get => m_DocTotal.GetDecimal(); set => m_DocTotal.Value = value; }
        public int ObjType { get => m_ObjType.GetInt32(); set => m_ObjType.Value = value; }
        public DateTime DueDate { get => m_DueDate.GetDateTime(); set => m_DueDate.Value = value; }
        public int UsageId { get => m_UsageId.GetInt32(); set => m_UsageId.Value = value; }
        public decimal DiscPrcnt { get => m_DiscPrcnt.GetDecimal(); set => m_DiscPrcnt.Value = value; }
        public decimal DiscTotal { get => m_DiscTotal.GetDecimal(); set => m_DiscTotal.Value = value; }
        public decimal GrossUpPercent { get => m_GrossUpPercent.GetDecimal(); set => m_GrossUpPercent.Value = value; }
        public decimal GrossUpValue { get => m_GrossUpValue.GetDecimal(); set => m_GrossUpValue.Value = value; }
        public bool UseGrossUp { get => m_UseGrossUp.GetBoolean(); set => m_UseGrossUp.Value = value; }
        public string WhsCode { get => m_WhsCode.GetString(); set => m_WhsCode.Value = value; }
        public int BillingType { get => m_BillingType.GetInt32(); set => m_BillingType.Value = value; }
        /// <summary>
        /// Casts the stored int to and from BillingTypeEnum without checking that it is a defined
        /// member; a C# enum cast keeps an unknown number as it is, so such a code reads back
        /// unchanged in both directions.
        /// </summary>
        public BillingTypeEnum BillingTypeEnum { get => (BillingTypeEnum)BillingType; set => BillingType = (int)value; }
        public decimal NewValueAfterRate { get => m_NewValueAfterRate.GetDecimal(); set => m_NewValueAfterRate.Value = value; }
        public int MeasurementApportionmentId { get => m_MeasurementApportionmentId.GetInt32(); set => m_MeasurementApportionmentId.Value = value; }
        public MeasurementApportionment MeasurementApportionment { get; set; }

        /// <summary>
        /// Implements IDocumentTotal by returning the stored DocTotal as is, with no arithmetic.
        /// </summary>
        public decimal GetDocumentTotal()
        {
            return this.DocTotal;
        }
        /// <summary>
        /// Copies identifiers, dates, item data, amounts and gross-up settings from the
        /// apportionment. Id, BillingId, DocEntry, DateAdd, ObjType and NewValueAfterRate keep
        /// their previous values. A null argument throws NullReferenceException on the first line,
        /// before anything is assigned. Each assignment is independent of the others, so their
        /// order carries no meaning.
        /// </summary>
        public void FillBy(MeasurementApportionment msrApportionment)
        {
            this.ContractId = msrApportionment.ContractId;
            this.MeasurementId = msrApportionment.MeasurementId;
            this.MeasurementApportionmentId = msrApportionment.Id;
            this.DueDate = msrApportionment.DueDate;
            this.InstallmentId = msrApportionment.InstallmentId;
            this.InstallmentSequence = msrApportionment.InstallmentSequence;
            this.ContractLineId = msrApportionment.ContractLineId;
            this.MeasurementLineId = msrApportionment.MeasurementLineId;
            // Goes through the enum property, which stores the int value in the BillingType
            // column.
            this.BillingTypeEnum = msrApportionment.BillingTypeEnum;
            this.ItemCode = msrApportionment.ItemCode;
            this.ItemName = msrApportionment.ItemName;
            // These assignments compile only because the private setters are reachable from inside
            // the class.
            this.Quantity = msrApportionment.Quantity;
            this.PriceUnit = msrApportionment.PriceUnit;
            this.DocTotal = msrApportionment.DocTotal;
            this.UsageId = msrApportionment.UsageId;
            this.SalesOrderDocEntry = msrApportionment.SalesOrderDocEntry;
            // The source property is named DiscPercent, while this column is DiscPrcnt.
            this.DiscPrcnt = msrApportionment.DiscPercent;
            this.DiscTotal = msrApportionment.DiscTotal;
            this.PrjCode = msrApportionment.PrjCode;
            this.WhsCode = msrApportionment.WhsCode;
            this.GrossUpPercent = msrApportionment.GrossUpPercent;
            this.GrossUpValue = msrApportionment.GrossUpValue;
            this.UseGrossUp = msrApportionment.UseGrossUp;
            // Stores a reference to the source object itself, so later changes to that object show
            // through this property. The column values copied above do not follow those changes.
            this.MeasurementApportionment = msrApportionment;
        }
        /// <summary>
        /// Returns true only when the stored billing type equals BillingTypeEnum.Measurement;
        /// Equals between two values of the same enum type compares their underlying numbers.
        /// </summary>
        public bool IsBillingMeasurement() => BillingTypeEnum.Measurement.Equals(this.BillingTypeEnum);
    }
}
