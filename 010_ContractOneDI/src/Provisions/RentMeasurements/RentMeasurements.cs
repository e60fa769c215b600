/*
 * Defines database-mapped records for rent measurements: products that carry a list of
 * beneficiaries, a status lookup table, orders and measurement lines. Each record class names its
 * table through Prefix.DefaultTableName, lists column names and Portuguese captions in nested
 * structs, keeps each column in a private TableAdapterField and exposes typed properties that read
 * and write those fields. Constructors subscribe to the base class's before-add and before-update
 * events so Validate runs ahead of each insert or update and an exception from it stops the save.
 * A product also saves its Beneficiaries after its own insert or update, first giving child rows
 * its Id. An order stamps DateAdd with the server date before insert, and the status class
 * supplies five fixed rows when its values load.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ContractOne.Common;
using ContractOne.Common.Verifications;
using ContractOne.DI.Factory;
using ContractOne.DI.Provisions.RentMeasurements.ViewModels;
using Obberel.DI;

#endregion

namespace ContractOne.DI.Provisions.RentMeasurements;

/// <summary>
/// A product row of a rent measurement that owns a list of beneficiary rows and saves them whenever
/// it is itself added or updated.
/// </summary>
public class RentMeasurementProduct : TableAdapter
{
    public struct Definition
    {
        /// <summary>
        /// Resolved once per process from the bare name through Prefix.DefaultTableName; the other
        /// record classes here build their table names the same way.
        /// </summary>
        public static readonly string TableName = Prefix.DefaultTableName("RentMeasurementProduct");
    }

    /// <summary>
    /// Column names kept as constants so mapping and query filters can refer to a column without
    /// repeating a literal, the way FillBeneficiaries uses RentMeasurementBeneficiary.FieldsName.
    /// </summary>
    public struct FieldsName
    {
        public static readonly string Id = "Id";
        public static readonly string RentMeasurementId = "RentMeasurementId";
        public static readonly string RentMeasurementUndertakingId = "RentMeasurementUndertakingId";
        public static readonly string ProductId = "ProductId";
        public static readonly string Code = "Code";
        public static readonly string Name = "Name";
        public static readonly string Weight = "Weight";
        public static readonly string TransferValue = "TransferValue";
    }

    /// <summary>
    /// Captions under the same member names as FieldsName, so a column's name and its display text
    /// are looked up by one identifier.
    /// </summary>
    public struct FieldsDescription
    {
        public static readonly string Id = "Código";
        public static readonly string RentMeasurementId = "Medição de Aluguel";
        public static readonly string RentMeasurementUndertakingId = "Emp. Medição de Aluguel";
        public static readonly string ProductId = "Produto Id";
        public static readonly string Code = "Código";
        public static readonly string Name = "Nome";
        public static readonly string Weight = "Peso";
        public static readonly string TransferValue = "Valor Repasse";
    }

    /// <summary>
    /// Each private field pairs a column name with its caption and type; the public properties
    /// below read it through a typed getter and write it through Value.
    /// </summary>
    private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32,
        11, 0, true, true);

    private readonly TableAdapterField m_RentMeasurementId =
        new TableAdapterField(FieldsName.RentMeasurementId, FieldsDescription.RentMeasurementId, DbType.Int32);

    private readonly TableAdapterField m_RentMeasurementUndertakingId = new TableAdapterField(
        FieldsName.RentMeasurementUndertakingId, FieldsDescription.RentMeasurementUndertakingId, DbType.Int32);

    private readonly TableAdapterField m_ProductId = new TableAdapterField(
        FieldsName.ProductId, FieldsDescription.ProductId, DbType.Int32);

    private readonly TableAdapterField m_Code = new TableAdapterField(FieldsName.Code, FieldsDescription.Code, 20);

    private readonly TableAdapterField m_Name =
        new TableAdapterField(FieldsName.Name, FieldsDescription.Name, 200);

    private readonly TableAdapterField m_Weight = new TableAdapterField(FieldsName.Weight, FieldsDescription.Weight,
        DbType.Decimal, 18, 6);

    private readonly TableAdapterField m_TransferValue = new TableAdapterField(FieldsName.TransferValue,
        FieldsDescription.TransferValue, DbType.Decimal, 18, 6);

    /// <summary>
    /// The second base argument is passed as false by every record class in this file.
    /// </summary>
    public RentMeasurementProduct() : base(Definition.TableName, false)
    {
        // Both before-events run Validate, so any insert or update of this row that reaches them
        // is checked first.
        OnBeforeAdd += RentMeasurementProduct_OnBeforeAdd;
        OnBeforeUpdate += RentMeasurementProduct_OnBeforeUpdate;
        // The after-events cascade to Beneficiaries, which means the parent row is written before
        // its children.
        OnAfterAdd += RentMeasurementProduct_OnAfterAdd;
        OnAfterUpdate += RentMeasurementProduct_OnAfterUpdate;
        // Starting with an empty list lets the after-save handlers iterate without a null check
        // when no beneficiaries were added.
        Beneficiaries = new List<RentMeasurementBeneficiary>();
    }

    /// <summary>
    /// Chains to the parameterless constructor first so the event handlers and empty Beneficiaries
    /// list exist before CopyBy fills the fields from the source.
    /// </summary>
    public RentMeasurementProduct(RentMeasurementProduct measurementRentProduct) : this()
    {
        CopyBy(measurementRentProduct);
    }

    private void RentMeasurementProduct_OnBeforeAdd(object sender, TableAdapterEventArgs e)
    {
        Validate();
    }

    private void RentMeasurementProduct_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
    {
        Validate();
    }

    /// <summary>
    /// Runs after the insert, when this row's Id is available to give to the children.
    /// </summary>
    private void RentMeasurementProduct_OnAfterAdd(object sender, TableAdapterEventArgs e)
    {
        // Every beneficiary receives the new parent Id, since on a fresh insert none of them can
        // already point at this product.
        Beneficiaries.ForEach(c => c.RentMeasurementProductId = Id);

        // SaveLines receives the whole list and persists each entry according to its own state.
        SaveLines(Beneficiaries);

        // Marking every child as Searched afterwards keeps a later update from treating these rows
        // as newly Added again.
        Beneficiaries.ForEach(c => c.StateRecord = eState.Searched);
    }

    /// <summary>
    /// On update the parent Id is already stored, so only children still flagged Added need it
    /// assigned.
    /// </summary>
    private void RentMeasurementProduct_OnAfterUpdate(object sender, TableAdapterEventArgs e)
    {
        // ToList is taken before ForEach because Where returns a lazy sequence that has no ForEach
        // of its own.
        Beneficiaries
            .Where(c => eState.Added.Equals(c.StateRecord))
            .ToList()
            .ForEach(c => c.RentMeasurementProductId = Id);

        // Saves all children, not only the Added ones, so edited rows are written too.
        SaveLines(Beneficiaries);

        Beneficiaries.ForEach(c => c.StateRecord = eState.Searched);
    }

    /// <summary>
    /// Replaced wholesale by FillBeneficiaries; a list set here is what the after-save handlers
    /// write.
    /// </summary>
    public List<RentMeasurementBeneficiary> Beneficiaries { get; set; }
    /// <summary>
    /// A plain auto-property with no TableAdapterField behind it, unlike the column-backed
    /// properties below.
    /// </summary>
    public bool PartialAllow { get; set; }


    public int Id
    {
        get => m_Id.GetInt32();
        set => m_Id.Value = value;
    }

    public int RentMeasurementId
    {
        get => m_RentMeasurementId.GetInt32();
        set => m_RentMeasurementId.Value = value;
    }

    public int RentMeasurementUndertakingId
    {
        get => m_RentMeasurementUndertakingId.GetInt32();
        set => m_RentMeasurementUndertakingId.Value = value;
    }

    public int ProductId
    {
        get => m_ProductId.GetInt32();
        set => m_ProductId.Value = value;
    }

    public string Code
    {
        get => m_Code.GetString();
        set => m_Code.Value = value;
    }

    public string Name
    {
        get => m_Name.GetString();
        set => m_Name.Value = value;
    }

    public decimal Weight
    {
        get => m_Weight.GetDecimal();
        set => m_Weight.Value = value;
    }

    public decimal TransferValue
    {
        get => m_TransferValue.GetDecimal();
        set => m_TransferValue.Value = value;
    }

    /// <summary>
    /// Checks run in order and the first failure throws, so only one message is reported at a time;
    /// for example Code "A1", Weight 0.5 and TransferValue 0 pass the first two checks and throw
    /// the transfer-value message.
    /// </summary>
    public void Validate()
    {
        if (decimal.Zero.Equals(RentMeasurementId))
            throw new Exception("Medição da distribuição não informada");

        if (decimal.Zero.Equals(RentMeasurementUndertakingId))
            throw new Exception("Empreendimento da distribuição não informado");

        if (decimal.Zero.Equals(ProductId))
            throw new Exception("Produto não informado");

        // Both null and an empty string count as a missing product code.
        if (string.IsNullOrEmpty(Code))
            throw new Exception("Código do produto não informado");

        // Weight is decimal, so this comparison is between two decimals and rejects exactly zero;
        // negative values pass.
        if (decimal.Zero.Equals(Weight))
            throw new Exception("Peso não informado");

        // Same rule as Weight: only an exact zero transfer value is rejected.
        if (decimal.Zero.Equals(TransferValue))
            throw new Exception("Valor de repasse não informado");
    }

    /// <summary>
    /// Replaces the Beneficiaries list with every beneficiary row whose RentMeasurementProductId
    /// equals this Id, so Id must already be set, as it is for a loaded or saved product.
    /// </summary>
    public void FillBeneficiaries()
    {
        // Any unsaved entries in the previous list are dropped, since the list is overwritten
        // rather than merged.
        Beneficiaries = DBContractOne.GetAll<RentMeasurementBeneficiary>(
            new KeyValuePair<string, object>(RentMeasurementBeneficiary.FieldsName.RentMeasurementProductId, Id));
    }
}

/// <summary>
/// Lookup table whose rows map RentMeasurementStatusEnum values to Portuguese descriptions.
/// </summary>
public class RentMeasurementStatus : TableAdapterDomain<RentMeasurementStatusEnum>
{
    public struct Definition
    {
        public static readonly string TableName = Prefix.DefaultTableName("RentMeasurementStatus");
    }

    public RentMeasurementStatus() : base(Definition.TableName)
    {
        // Seed rows are supplied only through this event, so they are built when the base class
        // loads values, not in the constructor.
        OnBeforeLoadValues += RentMeasurementStatus_OnBeforeLoadValues;
    }

    private void RentMeasurementStatus_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
    {
        // Each firing builds a new list of five rows, one for each status the measurement can
        // show, and assigns it over any earlier InicialValues.
        InicialValues = new List<TableAdapter>
        {
            new RentMeasurementStatus
            {
                ID = RentMeasurementStatusEnum.None,
                Description = "Não Definido"
            },
            new RentMeasurementStatus
            {
                ID = RentMeasurementStatusEnum.PartialAllowedProvisioned,
                Description = "Parcialmente Lib./Prov."
            },
            new RentMeasurementStatus
            {
                ID = RentMeasurementStatusEnum.Allowed,
                Description = "Liberado"
            },
            new RentMeasurementStatus
            {
                ID = RentMeasurementStatusEnum.Provisioned,
                Description = "Provisionado"
            },
            new RentMeasurementStatus
            {
                ID = RentMeasurementStatusEnum.Canceled,
                Description = "Cancelado"
            }
        };
    }
}

/// <summary>
/// An order linked to a rent measurement, with a document status kept as an int column and read
/// through RentMeasurementDocStatusEnum.
/// </summary>
public class RentMeasurementOrder : TableAdapter
{
    public struct Definition
    {
        public static readonly string TableName = Prefix.DefaultTableName("RentMeasurementOrder");
    }

    public struct FieldsName
    {
        public static readonly string Id = "Id";
        public static readonly string DocEntry = "DocEntry";
        public static readonly string CardCode = "CardCode";
        public static readonly string CardName = "CardName";
        public static readonly string DocTotal = "DocTotal";
        public static readonly string DateAdd = "DateAdd";
        public static readonly string Status = "Status";
        public static readonly string RentMeasurementId = "RentMeasurementId";
        public static readonly string RentMeasurementInvoiceId = "RentMeasurementInvoiceId";
    }

    public struct FieldsDescription
    {
        public static readonly string Id = "Código";
        public static readonly string DocEntry = "Nº Pedido";
        public static readonly string CardCode = "Código do Parceiro";
        public static readonly string CardName = "Nome do Parceiro";
        public static readonly string DocTotal = "Total do Pedido";
        public static readonly string DateAdd = "Data de Cadastro";
        public static readonly string Status = "Status";
        public static readonly string RentMeasurementId = "Medição de Aluguel";
        public static readonly string RentMeasurementInvoiceId = "Nota Aluguel Medição";
    }

    private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32,
        11, 0, true, true);

    private readonly TableAdapterField m_DocEntry =
        new TableAdapterField(FieldsName.DocEntry, FieldsDescription.DocEntry, DbType.Int32);

    private readonly TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode,
        FieldsDescription.CardCode, 20);

    private readonly TableAdapterField m_CardName =
        new TableAdapterField(FieldsName.CardName, FieldsDescription.CardName, 200);

    private readonly TableAdapterField m_DocTotal = new TableAdapterField(FieldsName.DocTotal,
        FieldsDescription.DocTotal, DbType.Decimal, 18, 6);

    private readonly TableAdapterField m_DateAdd =
        new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);

    private readonly TableAdapterField m_Status = new TableAdapterField(FieldsName.Status,
        FieldsDescription.Status, DbType.Int32);

    private readonly TableAdapterField m_RentMeasurementId = new TableAdapterField(FieldsName.RentMeasurementId,
        FieldsDescription.RentMeasurementId, DbType.Int32);

    private readonly TableAdapterField m_RentMeasurementInvoiceId = new TableAdapterField(
        FieldsName.RentMeasurementInvoiceId, FieldsDescription.RentMeasurementInvoiceId, DbType.Int32);

    /// <summary>
    /// Unlike the product, an order has no after-save handlers and owns no child rows.
    /// </summary>
    public RentMeasurementOrder() : base(Definition.TableName, false)
    {
        OnBeforeAdd += RentMeasurementOrder_OnBeforeAdd;
        OnBeforeUpdate += RentMeasurementOrder_OnBeforeUpdate;
        // Set after the handlers are attached, so a newly constructed order starts as Open until
        // CopyBy or a caller changes it.
        StatusEnum = RentMeasurementDocStatusEnum.Open;
    }

    public RentMeasurementOrder(RentMeasurementOrder measurementRentOrder) : this()
    {
        CopyBy(measurementRentOrder);
    }

    /// <summary>
    /// Validate runs before the date stamp, so an order that fails validation throws and never gets
    /// DateAdd set here.
    /// </summary>
    private void RentMeasurementOrder_OnBeforeAdd(object sender, TableAdapterEventArgs e)
    {
        Validate();

        // Using the database server's clock rather than the local machine's gives every order one
        // time source; the update handler does not touch DateAdd, so the first stamp is kept.
        DateAdd = DataBaseAdapter.GetServerDate();
    }

    private void RentMeasurementOrder_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
    {
        Validate();
    }

    /// <summary>
    /// View model attached to the order in memory; it has no TableAdapterField and is not one of
    /// the declared columns.
    /// </summary>
    public RentMeasurementViewModel RentMeasurementViewModel { get; set; }

    public int Id
    {
        get => m_Id.GetInt32();
        set => m_Id.Value = value;
    }

    public int DocEntry
    {
        get => m_DocEntry.GetInt32();
        set => m_DocEntry.Value = value;
    }

    public string CardCode
    {
        get => m_CardCode.GetString();
        set => m_CardCode.Value = value;
    }

    public string CardName
    {
        get => m_CardName.GetString();
        set => m_CardName.Value = value;
    }

    public decimal DocTotal
    {
        get => m_DocTotal.GetDecimal();
        set => m_DocTotal.Value = value;
    }

    public DateTime DateAdd
    {
        get => m_DateAdd.GetDateTime();
        set => m_DateAdd.Value = value;
    }

    public int Status
    {
        get => m_Status.GetInt32();
        set => m_Status.Value = value;
    }

    /// <summary>
    /// Typed view over the int Status column: the getter casts without a range check, so a stored
    /// number with no enum member comes back as an unnamed enum value.
    /// </summary>
    public RentMeasurementDocStatusEnum StatusEnum
    {
        get => (RentMeasurementDocStatusEnum)Status;
        set => Status = (int)value;
    }

    public int RentMeasurementId
    {
        get => m_RentMeasurementId.GetInt32();
        set => m_RentMeasurementId.Value = value;
    }

    public int RentMeasurementInvoiceId
    {
        get => m_RentMeasurementInvoiceId.GetInt32();
        set => m_RentMeasurementInvoiceId.Value = value;
    }

    /// <summary>
    /// Checks stop at the first failure; for example an empty CardCode throws the partner message
    /// without reaching the total.
    /// </summary>
    public void Validate()
    {
        if (decimal.Zero.Equals(DocEntry))
            throw new Exception("Nº do pedido não informado");

        // Null and empty partner codes are both rejected.
        if (string.IsNullOrEmpty(CardCode))
            throw new Exception("Parceiro não informado");

        // DocTotal is decimal, so a total of exactly zero is rejected while negative totals pass.
        if (decimal.Zero.Equals(DocTotal))
            throw new Exception("Total não informado");

        if (decimal.Zero.Equals(RentMeasurementId))
            throw new Exception("Nº Mediçao para aluguel não informado");
    }

    /// <summary>
    /// The three predicates compare StatusEnum with one value each; a status outside these three
    /// makes all of them return false.
    /// </summary>
    public bool IsNone() => RentMeasurementDocStatusEnum.None.Equals(StatusEnum);

    public bool IsOpen() => RentMeasurementDocStatusEnum.Open.Equals(StatusEnum);

    public bool IsCanceled() => RentMeasurementDocStatusEnum.Canceled.Equals(StatusEnum);

    /// <summary>
    /// Changes only the in-memory status; it reaches the table on the next update, which runs
    /// Validate first.
    /// </summary>
    public void SetCanceled()
    {
        StatusEnum = RentMeasurementDocStatusEnum.Canceled;
    }
}

/// <summary>
/// A line of a rent measurement tied to a contract line and a measurement line, carrying the item,
/// its unit price, measured value and reference period.
/// </summary>
public class RentMeasurementLine : TableAdapter
{
    public struct Definition
    {
        public static readonly string TableName = Prefix.DefaultTableName("RentMeasurementLine");
    }

    public struct FieldsName
    {
        public static readonly string Id = "Id";
        public static readonly string RentMeasurementId = "RentMeasurementId";
        public static readonly string ContractLineId = "ContractLineId";
        public static readonly string MeasurementLineId = "MeasurementLineId";
        public static readonly string ItemCode = "ItemCode";
        public static readonly string ItemName = "ItemName";
        public static readonly string PriceUnit = "PriceUnit";
        public static readonly string MeasurementValue = "MeasurementValue";
        public static readonly string ReferenceDateInitial = "ReferenceDateInitial";
        public static readonly string ReferenceDateFinal = "ReferenceDateFinal";
    }

    public struct FieldsDescription
    {
        public static readonly string Id = "Código";
        public static readonly string RentMeasurementId = "Medição de Aluguel";
        public static readonly string ContractLineId = "Linha Contrato";
        public static readonly string MeasurementLineId = "Linha Medição";
        public static readonly string ItemCode = "Código Item";
        public static readonly string ItemName = "Nome Item";
        public static readonly string PriceUnit = "Preço Unitário";
        public static readonly string MeasurementValue = "Valor da Medição";
        public static readonly string ReferenceDateInitial = "Referência Inicial";
        public static readonly string ReferenceDateFinal = "Referência Final";
    }

    private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32,
        11, 0, true, true);

    private readonly TableAdapterField m_RentMeasurementId =
        new TableAdapterField(FieldsName.RentMeasurementId, FieldsDescription.RentMeasurementId, DbType.Int32);

    private readonly TableAdapterField m_ContractLineId =
        new TableAdapterField(FieldsName.ContractLineId, FieldsDescription.ContractLineId, DbType.Int32);

    private readonly TableAdapterField m_MeasurementLineId =
        new TableAdapterField(FieldsName.MeasurementLineId, FieldsDescription.MeasurementLineId, DbType.Int32);

    private readonly TableAdapterField m_ItemCode =
        new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 50);

    private readonly TableAdapterField m_ItemName =
        new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemName, 200);

    private readonly TableAdapterField m_PriceUnit = new TableAdapterField(FieldsName.PriceUnit,
        FieldsDescription.PriceUnit, DbType.Decimal, 18, 6);

    private readonly TableAdapterField m_MeasurementValue = new TableAdapterField(FieldsName.MeasurementValue,
        FieldsDescription.MeasurementValue, DbType.Decimal, 18, 6);

    private readonly TableAdapterField m_ReferenceDateInitial =
        new TableAdapterField(FieldsName.ReferenceDateInitial, FieldsDescription.ReferenceDateInitial, DbType.DateTime);

    private readonly TableAdapterField m_ReferenceDateFinal =
        new TableAdapterField(FieldsName.ReferenceDateFinal, FieldsDescription.ReferenceDateFinal, DbType.DateTime);

    /// <summary>
    /// Only before-events are hooked; lines have no child rows to cascade.
    /// </summary>
    public RentMeasurementLine() : base(Definition.TableName, false)
    {
        OnBeforeAdd += RentMeasurementLine_OnBeforeAdd;
        OnBeforeUpdate += RentMeasurementLine_OnBeforeUpdate;
    }

    public RentMeasurementLine(RentMeasurementLine measurementRentLine) : this()
    {
        CopyBy(measurementRentLine);
    }

    private void RentMeasurementLine_OnBeforeAdd(object sender, TableAdapterEventArgs e)
    {
        Validate();
    }

    private void RentMeasurementLine_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
    {
        Validate();
    }

    public int Id
    {
        get => m_Id.GetInt32();
        set => m_Id.Value = value;
    }

    public int RentMeasurementId
    {
        get => m_RentMeasurementId.GetInt32();
        set => m_RentMeasurementId.Value = value;
    }

    public int ContractLineId
    {
        get => m_ContractLineId.GetInt32();
        set => m_ContractLineId.Value = value;
    }

    public int MeasurementLineId
    {
        get => m_MeasurementLineId.GetInt32();
        set => m_MeasurementLineId.Value = value;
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

    public decimal PriceUnit
    {
        get => m_PriceUnit.GetDecimal();
        set => m_PriceUnit.Value = value;
    }

    public decimal MeasurementValue
    {
        get => m_MeasurementValue.GetDecimal();
        set => m_MeasurementValue.Value = value;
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

    /// <summary>
    /// Throws on the first failing rule; the Portuguese message names the missing field.
    /// </summary>
    public void Validate()
    {
        if (decimal.Zero.Equals(RentMeasurementId))
            throw new Exception("Código da medição da distribuição não informado");

        if (decimal.Zero.Equals(ContractLineId))
            throw new Exception("Linha do contrato não informada");

        if (decimal.Zero.Equals(MeasurementLineId))
            throw new Exception("Linha da medição não informada");

        // Null and empty item codes are both rejected.
        if (string.IsNullOrEmpty(ItemCode))
            throw new Exception("Código do item não informado");
    }

    /// <summary>
    /// Each date is handled on its own: one that Verify.IsValidDate rejects leaves the current
    /// value in place while the other can still be set.
    /// </summary>
    public void SetReferenceInitialAndFinal(DateTime referenceDateInitial, DateTime referenceDateFinal)
    {
        // Date drops the time of day, so a value at 14:30 is stored as midnight of the same day.
        if (Verify.IsValidDate(referenceDateInitial))
            ReferenceDateInitial = referenceDateInitial.Date;

        // Same rule for the final date; no check is made that it falls on or after the initial
        // date.
        if (Verify.IsValidDate(referenceDateFinal))
            ReferenceDateFinal = referenceDateFinal.Date;
    }
}
