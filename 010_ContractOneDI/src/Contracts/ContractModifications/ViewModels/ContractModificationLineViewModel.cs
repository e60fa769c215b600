/*
 * Read model for one line of a contract modification: it holds the parent modification Id, a place
 * code saying which kind of document the line refers to, that document's Id and its total. It
 * follows the same TableAdapterField pattern as the other view models, and its IsPlace* predicates
 * check the place by enum cast.
 */
using ContractOne.DI.Contracts.ContractModifications.ViewModels;

namespace ContractOne.DI.Contracts.ContractModifications.ViewModels;

public class ContractModificationLineViewModel : TableAdapter
{
    /// <summary>
    /// The names given to the fields below, kept beside their i18n labels in FieldsDescription.
    /// </summary>
    public struct FieldsName
    {
        public static readonly string Id = "Id";
        public static readonly string ContractModificationId = "ContractModificationId";
        public static readonly string PlaceId = "PlaceId";
        public static readonly string DocId = "DocId";
        public static readonly string DocTotal = "DocTotal";
    }

    public struct FieldsDescription
    {
        public static readonly string Id = "Id".i18n();
        public static readonly string ContractModificationId = "Alteração Contratual".i18n();
        public static readonly string PlaceId = "Local".i18n();
        public static readonly string DocId = "Cód. Documento".i18n();
        public static readonly string DocTotal = "Total do Documento".i18n();
    }

    /// <summary>
    /// Empty override, so this model adds nothing at the Create step.
    /// </summary>
    public override void Create()
    {
    }

    readonly TableAdapterField m_Id = new(FieldsName.Id, FieldsDescription.Id, DbType.Int32);
    public int Id
    {
        get { return m_Id.GetInt32(); }
        set { m_Id.Value = value; }
    }

    readonly TableAdapterField m_ContractModificationId = new(FieldsName.ContractModificationId, FieldsDescription.ContractModificationId, DbType.Int32);
    public int ContractModificationId
    {
        get { return m_ContractModificationId.GetInt32(); }
        set { m_ContractModificationId.Value = value; }
    }

    readonly TableAdapterField m_PlaceId = new(FieldsName.PlaceId, FieldsDescription.PlaceId, DbType.Int32);
    public int PlaceId
    {
        get { return m_PlaceId.GetInt32(); }
        set { m_PlaceId.Value = value; }
    }

    /// <summary>
    /// Cast with no range check; an unknown PlaceId makes every IsPlace* predicate false. The
    /// setter is private, so callers set PlaceId directly.
    /// </summary>
    public EContractModificationPlace PlaceEnum
    {
        get { return (EContractModificationPlace)PlaceId; }
        private set { PlaceId = (int)value; }
    }

    readonly TableAdapterField m_DocId = new(FieldsName.DocId, FieldsDescription.DocId, DbType.Int32);
    /// <summary>
    /// DocId only makes sense together with PlaceId, since the place decides which document kind
    /// the Id refers to.
    /// </summary>
    public int DocId
    {
        get { return m_DocId.GetInt32(); }
        set { m_DocId.Value = value; }
    }

    /// <summary>
    /// Decimal field built with 18 and 6, matching a precision of 18 and a scale of 6.
    /// </summary>
    readonly TableAdapterField m_DocTotal = new(FieldsName.DocTotal, FieldsDescription.DocTotal, DbType.Decimal, 18, 6);
    public decimal DocTotal
    {
        get { return m_DocTotal.GetDecimal(); }
        set { m_DocTotal.Value = value; }
    }

    /// <summary>
    /// Each predicate tests one place, so at most one of them is true per line.
    /// </summary>
    public bool IsPlaceNone() => PlaceEnum == EContractModificationPlace.None;
    public bool IsPlaceServiceAdditive() => PlaceEnum == EContractModificationPlace.ServiceAdditive;
    public bool IsPlaceReadjustAdditive() => PlaceEnum == EContractModificationPlace.ReadjustAdditive;
    public bool IsPlaceDateAdditive() => PlaceEnum == EContractModificationPlace.DateAdditive;
    public bool IsPlaceDisagreement() => PlaceEnum == EContractModificationPlace.Disagreement;
}
