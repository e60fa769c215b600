/*
 * Reads the OWDD confirmation record, exposing its code and two status columns and turning them
 * into canceled and pending checks.
 */
using Obberel.DI;
using System.Data;

namespace ContractOne.DI.Sbo.ApprovationSbo;

public class DocConfirmation : TableAdapter
{
    private readonly TableAdapterField
        m_WddCode = new(FieldsName.WddCode, FieldsDescription.WddCode, DbType.Int32),
        m_Status = new(FieldsName.Status, FieldsDescription.Status, DbType.String),
        m_ProcesStat = new(FieldsName.ProcesStat, FieldsDescription.ProcesStat, DbType.String);

    public DocConfirmation()
        : base(Definition.TableName, false) { }

    /// <summary>
    /// Sets DBName so the adapter targets the given company database.
    /// </summary>
    public DocConfirmation(string companyDb) : this()
    {
        DBName = companyDb;
    }

    /// <summary>
    /// The setters only store values in the fields; DraftDocumentSboService fills them from its own
    /// query instead of loading the row through the adapter.
    /// </summary>
    public int WddCode { get => m_WddCode.GetInt32(); set => m_WddCode.Value = value; }
    public string Status { get => m_Status.GetString(); set => m_Status.Value = value; }
    public string ProcesStat { get => m_ProcesStat.GetString(); set => m_ProcesStat.Value = value; }

    private const string CANCELED = "C";
    private const string PENDING = "W";

    /// <summary>
    /// Canceled if either column holds "C", but pending only if both hold "W". For example, Status
    /// "W" with ProcesStat "C" is canceled and not pending, while "W" with "Y" is neither.
    /// </summary>
    public bool IsCanceled() => IsStatusCanceled() || IsProcesStatCanceled();
    public bool IsStatusCanceled() => CANCELED.Equals(Status);
    public bool IsProcesStatCanceled() => CANCELED.Equals(ProcesStat);

    public bool IsPending() => IsStatusPending() && IsProcesStatPending();
    public bool IsStatusPending() => PENDING.Equals(Status);
    public bool IsProcesStatPending() => PENDING.Equals(ProcesStat);

    public struct Definition
    {
        public static readonly string
            TableName = "OWDD";
    }

    public struct FieldsName
    {
        public static readonly string
            WddCode = "WddCode",
            Status = "Status",
            ProcesStat = "ProcesStat";
    }

    public struct FieldsDescription
    {
        public static readonly string
            WddCode = "Nº interno",
            Status = "Status",
            ProcesStat = "Status de aprovação do processo";
    }

    public override void Create()
    {
    }
}
