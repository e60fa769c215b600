/*
 * Defines a persisted invoice record tied to a rent measurement, holding the document entry,
 * partner code and name, total, add date, status and measurement id. Each new instance starts with
 * status Open. Validate runs before both inserts and updates, and inserts also stamp the server
 * date. The status helpers read the integer Status column through the RentMeasurementDocStatusEnum
 * cast, and SetCanceled changes it only in memory until the record is saved.
 */
using System;
using System.Data;
using ContractOne.Common;
using Obberel.DI;

namespace ContractOne.DI.Provisions.RentMeasurements;
public class RentMeasurementInvoice : TableAdapter
{
    /// <summary>
    /// Id is the only field built with the two extra boolean arguments. The other Int32 fields pass
    /// only name, description and type.
    /// </summary>
    private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);

    private readonly TableAdapterField m_DocEntry = new TableAdapterField(FieldsName.DocEntry, FieldsDescription.DocEntry, DbType.Int32);

    private readonly TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, 20);

    private readonly TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, FieldsDescription.CardName, 200);

    private readonly TableAdapterField m_DocTotal = new TableAdapterField(FieldsName.DocTotal, FieldsDescription.DocTotal, DbType.Decimal, 18, 6);

    private readonly TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);

    private readonly TableAdapterField m_Status = new TableAdapterField(FieldsName.Status, FieldsDescription.Status, DbType.Int32);

    private readonly TableAdapterField m_RentMeasurementId = new TableAdapterField(FieldsName.RentMeasurementId, FieldsDescription.RentMeasurementId, DbType.Int32);

    public struct Definition
    {
        public static readonly string TableName = Prefix.DefaultTableName("RentMeasurementInvoice");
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
    }

    public struct FieldsDescription
    {
        public static readonly string Id = "Código";
        public static readonly string DocEntry = "Nº Pedido";
        public static readonly string CardCode = "Código do Parceiro";
        public static readonly string CardName = "Nome do Parceiro";
        public static readonly string DocTotal = "Total da Nota";
        public static readonly string DateAdd = "Data de Cadastro";
        public static readonly string Status = "Status";
        public static readonly string RentMeasurementId = "Medição de Aluguel";
    }

    /// <summary>
    /// Unlike the history and item adapters, this constructor sets a default status. Any new
    /// invoice is Open before the caller touches it.
    /// </summary>
    public RentMeasurementInvoice() : base(Definition.TableName, false)
    {
        base.OnBeforeAdd += RentMeasurementInvoice_OnBeforeAdd;
        base.OnBeforeUpdate += RentMeasurementInvoice_OnBeforeUpdate;
        StatusEnum = RentMeasurementDocStatusEnum.Open;
    }

    /// <summary>
    /// this() sets Open and hooks the handlers before CopyBy runs, so any status that CopyBy writes
    /// replaces the Open default.
    /// </summary>
    public RentMeasurementInvoice(RentMeasurementInvoice measurementInvoice) : this()
    {
        base.CopyBy(measurementInvoice);
    }

    /// <summary>
    /// Validate must pass before DateAdd is stamped with the server date, so a rejected insert
    /// leaves DateAdd as it was. No user code is recorded on this table.
    /// </summary>
    private void RentMeasurementInvoice_OnBeforeAdd(object sender, TableAdapterEventArgs e)
    {
        Validate();
        DateAdd = DataBaseAdapter.GetServerDate();
    }

    /// <summary>
    /// Updates re-run the same checks but leave DateAdd untouched, so the insert timestamp is kept.
    /// </summary>
    private void RentMeasurementInvoice_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
    {
        Validate();
    }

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
    /// The cast is unchecked, so a Status number outside the enum makes IsNone, IsOpen and
    /// IsCanceled all return false.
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

    /// <summary>
    /// Status is not checked. Because updates also run these checks, an invoice must still have a
    /// nonzero DocEntry, DocTotal and RentMeasurementId and a non-empty CardCode to be saved again,
    /// for example after SetCanceled.
    /// </summary>
    public void Validate()
    {
        // DocEntry converts implicitly from int to decimal, so only 0 fails. Negative document
        // numbers pass, and DocTotal below is also rejected only at exactly zero.
        if (Decimal.Zero.Equals(DocEntry))
            throw new Exception("Nº do pedido não informado");

        if (string.IsNullOrEmpty(CardCode))
            throw new Exception("Parceiro não informado");

        if (Decimal.Zero.Equals(DocTotal))
            throw new Exception("Total não informado");

        if (Decimal.Zero.Equals(RentMeasurementId))
            throw new Exception("Nº Mediçao para aluguel não informado");
    }

    /// <summary>
    /// The status helpers compare enum values directly, so exactly one of them is true when Status
    /// holds a defined member.
    /// </summary>
    public bool IsNone() => RentMeasurementDocStatusEnum.None.Equals(StatusEnum);

    public bool IsOpen() => RentMeasurementDocStatusEnum.Open.Equals(StatusEnum);

    public bool IsCanceled() => RentMeasurementDocStatusEnum.Canceled.Equals(StatusEnum);

    /// <summary>
    /// SetCanceled only sets the field in memory. It takes effect in the database when the record
    /// is updated, which first passes through Validate.
    /// </summary>
    public void SetCanceled()
    {
        StatusEnum = RentMeasurementDocStatusEnum.Canceled;
    }
}
