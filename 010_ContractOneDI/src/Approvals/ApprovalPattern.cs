/*
 * Defines an approval pattern as a database row for one company and one approval place, together
 * with an in-memory list of value ranges that are loaded, validated and saved through the
 * adapter's lifecycle events. The constructor wires those events. Before add or update, the
 * pattern either marks every range deleted when it is automatic, or runs the range checks:
 * presence, at most one any-value range, contiguity, uniqueness, query place and digital-signature
 * place. After a select, the ranges are reloaded by pattern id. After a save or remove, they are
 * stamped or marked deleted and handed to SaveLines. The remaining members are factories for new
 * patterns, ranges and sequences, plus predicates on the approval place.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Extentions;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using Obberel.DI;
using Obberel.Framework;
using static System.Environment;

namespace ContractOne.DI.Approvals;

public class ApprovalPattern : TableAdapter
{
    /// <summary>
    /// Column names used both to build the TableAdapterField members and as filter keys.
    /// </summary>
    public struct FieldsName
    {
        #region

        public static readonly string Id = "Id";
        public static readonly string CompanyId = "CompanyId";
        public static readonly string PlaceId = "PlaceId";
        public static readonly string IsAuto = "IsAuto";
        public static readonly string HasRange = "HasRange";
        public static readonly string HasSeq = "HasSeq";
        public static readonly string EffectiveDate = "EffectiveDate";
        public static readonly string UserName = "UserName";
        public static readonly string HasQuery = "HasQuery";

        #endregion
    }

    /// <summary>
    /// Localized labels passed with each column name to its TableAdapterField.
    /// </summary>
    public struct FieldsDescription
    {
        #region

        public static readonly string Id = LanguageExtension.i18n("Nº");
        public static readonly string CompanyId = LanguageExtension.i18n("Empresa");
        public static readonly string PlaceId = LanguageExtension.i18n("Local de Aprovação");
        public static readonly string IsAuto = LanguageExtension.i18n("Automático");
        public static readonly string HasRange = LanguageExtension.i18n("Intervalo de Valores");
        public static readonly string HasSeq = LanguageExtension.i18n("Sequência");
        public static readonly string EffectiveDate = LanguageExtension.i18n("Data de Início da Vigência");
        public static readonly string UserName = LanguageExtension.i18n("Usuário");
        public static readonly string HasQuery = LanguageExtension.i18n("Consulta");

        #endregion
    }

    public struct Definition
    {
        public static readonly string TableName = Prefix.DefaultTableName("ApprovalPattern");
    }

    /// <summary>
    /// Each field holds one column value, and the public properties read and write these fields.
    /// </summary>
    private readonly TableAdapterField m_Id = new(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
    private readonly TableAdapterField m_CompanyId = new(FieldsName.CompanyId, FieldsDescription.CompanyId, DbType.Int32);
    private readonly TableAdapterField m_PlaceId = new(FieldsName.PlaceId, FieldsDescription.PlaceId, DbType.Int32);
    private readonly TableAdapterField m_IsAuto = new(FieldsName.IsAuto, FieldsDescription.IsAuto, DbType.Boolean);
    private readonly TableAdapterField m_HasRange = new(FieldsName.HasRange, FieldsDescription.HasRange, DbType.Boolean);
    private readonly TableAdapterField m_HasSeq = new(FieldsName.HasSeq, FieldsDescription.HasSeq, DbType.Boolean);
    private readonly TableAdapterField m_EffectiveDate = new(FieldsName.EffectiveDate, FieldsDescription.EffectiveDate, DbType.DateTime);
    private readonly TableAdapterField m_UserName = new(FieldsName.UserName, FieldsDescription.UserName, 100);
    private readonly TableAdapterField m_HasQuery = new(FieldsName.HasQuery, FieldsDescription.HasQuery, DbType.Boolean);

    /// <summary>
    /// Add and update share one before-save handler and one after-save handler, so the same range
    /// validation runs on both paths. New patterns start as automatic with an empty range list.
    /// </summary>
    public ApprovalPattern()
        : base(Definition.TableName, true)
    {
        Ranges = new List<ApprovalPatternRange>();
        OnBeforeAdd += ApprovalPattern_OnBeforeSave;
        OnBeforeUpdate += ApprovalPattern_OnBeforeSave;
        OnAfterAdd += ApprovalPattern_OnAfterSave;
        OnAfterUpdate += ApprovalPattern_OnAfterSave;
        OnAfterRemove += ApprovalPattern_OnAfterRemove;
        OnAfterSelect += ApprovalPattern_OnAfterSelect;

        IsAuto = true;
    }

    /// <summary>
    /// Automatic patterns skip all range validation. Their ranges are only flagged deleted, so the
    /// after-save handler passes them to SaveLines as deletions. Manual patterns run the list-level
    /// checks first, then the per-range checks inside the loop, then the query-place and
    /// signature-place checks.
    /// </summary>
    private void ApprovalPattern_OnBeforeSave(object sender, TableAdapterEventArgs e)
    {
        ValidateEffectiveDateStatic.ValidateEffectiveDate(this, EffectiveDate);
        if (IsAuto)
        { Ranges.ForEach((c) => { c.StateRecord = eState.Deleted; }); }
        else
        {
            var company = DBContractOne.GetByKey<CompanySource>(CompanyId, "Empresa");
            ApprovalPlace place = DBContractOne.GetByKey<ApprovalPlace>(PlaceId, "Local de aprovação");

            // Ranges already flagged deleted are excluded, so a range removed in the editor takes
            // part in no check.
            var rangesNotDeleteds = Ranges.NotDeleteds().ToList();
            CheckIfExistsRange(company, place, rangesNotDeleteds);
            CheckIfMoreThanOneAnyValueInRage(rangesNotDeleteds, company, place);

            foreach (var approvalPatternRange in rangesNotDeleteds)
            {
                // Any per-range failure is rethrown with the company name and place description
                // appended, and only the original message is kept.
                try
                {
                    approvalPatternRange.Validate();

                    CheckIfExistOverlappedRange(approvalPatternRange, rangesNotDeleteds);
                    // Duplicate start and end values are tolerated only when HasQuery is true. The
                    // contiguity check runs either way.
                    if (HasQuery == false)
                    {
                        CheckIfExistDuplicateInitalValue(approvalPatternRange.InitialValue, rangesNotDeleteds);
                        CheckIfExistDuplicateEndValue(approvalPatternRange.EndValue, rangesNotDeleteds);
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception(LanguageExtension.i18n(
                        "{0}{1}Empresa: {2}.{1}Local de Aprovação: {3}",
                        ex.Message,
                        NewLine,
                        company.CompanyName,
                        place.Description));
                }
            }

            if (HasQuery)
            { ValidPlaceToQuery(); }

            ValidUseSignProvider();
        }
    }

    /// <summary>
    /// The count includes the range being checked, so a result above one means another live range
    /// shares the same end value. For example, two ranges ending at 500.00 throw.
    /// </summary>
    private void CheckIfExistDuplicateEndValue(decimal endValue, IEnumerable<ApprovalPatternRange> rangesNotDeleteds)
    {
        if (rangesNotDeleteds.Count(c => c.EndValue == endValue) > 1)
        { throw new Exception(LanguageExtension.i18n("O valor final [{0}] está duplicado, deve existir somente uma vez", $"{endValue:n2}")); }
    }

    private void CheckIfExistDuplicateInitalValue(decimal initialValue, IEnumerable<ApprovalPatternRange> rangesNotDeleteds)
    {
        if (rangesNotDeleteds.Count(c => c.InitialValue == initialValue) > 1)
        { throw new Exception(LanguageExtension.i18n("O valor inicial [{0}] está duplicado, deve existir somente uma vez", $"{initialValue:n2}")); }
    }

    /// <summary>
    /// Finds the live range with the smallest InitialValue strictly above this one's and requires
    /// it to start exactly one cent after this range's end. Gaps and overlaps both fail. For
    /// example, 0.00–1000.00 followed by 1000.01 passes, while a following start of 1500.00 throws
    /// and names 1000.01 as the expected start. The highest range has no successor and always
    /// passes.
    /// </summary>
    private void CheckIfExistOverlappedRange(ApprovalPatternRange approvalPatternRange, IEnumerable<ApprovalPatternRange> rangesNotDeleteds)
    {
        var nextRange = rangesNotDeleteds
            .OrderBy(c => c.InitialValue)
            .FirstOrDefault(c => c.InitialValue > approvalPatternRange.InitialValue);

        if (nextRange == null)
        { return; }
        var expectedInitialValue = approvalPatternRange.EndValue + 0.01M;

        if (nextRange.InitialValue != expectedInitialValue)
        { throw new Exception(LanguageExtension.i18n("O valor inicial do intervalo subsequente ao [{0}] deve ser [{1}]", $"{approvalPatternRange.EndValue:n2}", $"{expectedInitialValue:n2}")); }
    }

    /// <summary>
    /// Requires at least one live range only when HasSeq is set. The message carries the company
    /// and place itself because this check runs outside the wrapping loop.
    /// </summary>
    private void CheckIfExistsRange(CompanySource company,
        ApprovalPlace place,
        IEnumerable<ApprovalPatternRange> rangesNotDeletes)
    {
        if (HasSeq && rangesNotDeletes.IsEmpty())
        { throw new Exception(LanguageExtension.i18n("Deve haver ao menos um intervalo de valor.{0}Empresa : {1}{0}Local de Aprovação {2}", NewLine, company.CompanyName, place.Description)); }
    }

    /// <summary>
    /// A range that accepts any value must be the only live range. An any-value range next to any
    /// other range throws.
    /// </summary>
    private static void CheckIfMoreThanOneAnyValueInRage(List<ApprovalPatternRange> rangesNotDeleteds,
        CompanySource company,
        ApprovalPlace place)
    {
        if (rangesNotDeleteds.Any(c => c.AnyValue)
           && rangesNotDeleteds.Count > 1)
            throw new Exception(LanguageExtension.i18n("Não pode haver mais de um intervalo quando for selecionado qualquer valor.{0}Empresa : {1}{0}Local de Aprovação {2}", NewLine, company.CompanyName, place.Description));
    }

    /// <summary>
    /// Replaces the in-memory list with the ranges stored under this pattern's Id, then has each
    /// range run its own GetByKey.
    /// </summary>
    private void ApprovalPattern_OnAfterSelect(object sender, TableAdapterEventArgs e)
    {
        Ranges = DBContractOne.GetAll<ApprovalPatternRange>(new KeyValuePair<string, object>(ApprovalPatternRange.FieldsName.PatternId, Id));
        Ranges.ForEach(c => c.GetByKey());
    }

    /// <summary>
    /// Stamps the pattern's Id onto every range, including ones added only in memory, before
    /// SaveLines persists the list. This handler runs after both add and update.
    /// </summary>
    private void ApprovalPattern_OnAfterSave(object sender, TableAdapterEventArgs e)
    {
        Ranges.ForEach(c => c.PatternId = Id);
        SaveLines(Ranges);
    }

    /// <summary>
    /// ValidateRemove runs first, so its exception stops the handler before any range is touched.
    /// Each range is then reloaded, flagged deleted and saved.
    /// </summary>
    private void ApprovalPattern_OnAfterRemove(object sender, TableAdapterEventArgs e)
    {
        ValidateRemove();
        Ranges.ForEach(c => c.GetByKey());
        Ranges.ForEach(c => c.StateRecord = eState.Deleted);
        SaveLines(Ranges);
    }

    /// <summary>
    /// Blocks removal while any approval flow references this pattern, place and company. The
    /// exception thrown inside the try is caught by its own catch and rethrown with the company and
    /// place appended.
    /// </summary>
    private void ValidateRemove()
    {
        var company = DBContractOne.GetByKey<CompanySource>(CompanyId, "Empresa");
        ApprovalPlace place = DBContractOne.GetByKey<ApprovalPlace>(PlaceId, "Local de aprovação");

        try
        {
            var flows = DBContractOne.GetAll<ApprovalFlow>(new KeyValuePair<string, object>(ApprovalFlow.FieldsName.PatternId, Id),
                                            new KeyValuePair<string, object>(ApprovalFlow.FieldsName.PlaceId, PlaceId),
                                            new KeyValuePair<string, object>(ApprovalFlow.FieldsName.CompanyId, CompanyId));

            if (flows.Count != 0)
            { throw new Exception(LanguageExtension.i18n("Já existe processo com esta vigência")); }
        }
        catch (Exception ex)
        {
            throw new Exception(LanguageExtension.i18n(
                "{0}{1}Empresa: {2}.{1}Local de Aprovação: {3}",
                ex.Message,
                NewLine,
                company.CompanyName,
                place.Description));
        }
    }


    /// <summary>
    /// this() runs first, so the event handlers and the automatic default are in place before
    /// CopyBy overwrites the field values.
    /// </summary>
    public ApprovalPattern(ApprovalPattern pApprovalPattern)
        : this()
    {
        CopyBy(pApprovalPattern);
    }

    public int Id
    {
        get { return m_Id.GetInt32(); }
        set { m_Id.Value = value; }
    }

    public int CompanyId
    {
        get { return m_CompanyId.GetInt32(); }
        set { m_CompanyId.Value = value; }
    }

    public int PlaceId
    {
        get { return m_PlaceId.GetInt32(); }
        set { m_PlaceId.Value = value; }
    }

    /// <summary>
    /// A typed view over PlaceId. The getter casts the stored integer to the enum, and the setter
    /// converts the enum back to an int.
    /// </summary>
    public ApprovalPlaceEnum PlaceEnum
    {
        get { return (ApprovalPlaceEnum)PlaceId; }
        set { PlaceId = value.To<int>(); }
    }

    public bool IsAuto
    {
        get { return m_IsAuto.GetBool(); }
        set { m_IsAuto.Value = value; }
    }

    public bool HasRange
    {
        get { return m_HasRange.GetBool(); }
        set { m_HasRange.Value = value; }
    }

    public bool HasSeq
    {
        get { return m_HasSeq.GetBoolean(); }
        set { m_HasSeq.Value = value; }
    }

    public string UserName
    {
        get { return m_UserName.GetString(); }
        set { m_UserName.Value = value; }
    }

    public DateTime EffectiveDate
    {
        get { return m_EffectiveDate.GetDateTime(); }
        set { m_EffectiveDate.Value = value; }
    }

    public bool HasQuery
    {
        get { return m_HasQuery.GetBoolean(); }
        set { m_HasQuery.Value = value; }
    }

    public List<ApprovalPatternRange> Ranges { get; set; }

    /// <summary>
    /// Builds an unsaved automatic pattern for the given company, taking the place from the ID of
    /// the focused place.
    /// </summary>
    public static ApprovalPattern CreateNewBy(ApprovalPlace focusedPlace, int companyId)
    {
        ApprovalPattern approvalPattern = new ApprovalPattern();
        approvalPattern.CompanyId = companyId;
        approvalPattern.PlaceEnum = focusedPlace.ID;
        approvalPattern.IsAuto = true;
        return approvalPattern;
    }

    /// <summary>
    /// A new range accepts any value and is sequence-based. Because it accepts any value,
    /// CheckIfMoreThanOneAnyValueInRage rejects it in a manual pattern unless it is the only live
    /// range.
    /// </summary>
    public static ApprovalPatternRange CreateNewRange()
    {
        var approvalPatternRange = new ApprovalPatternRange()
        {
            AnyValue = true,
            ApprovalRangeTypeEnum = ApprovalRangeTypeEnum.BySeq
        };
        
        //NV padrão ao criar novo intervalo
        approvalPatternRange.Sequences.Add(CreateFirstDefalutSeq());
        return approvalPatternRange;
    }

    /// <summary>
    /// The default level is numbered 1 and carries a localized default name.
    /// </summary>
    public static ApprovalPatternSeq CreateFirstDefalutSeq()
    {
        var approvalPatternSeq = new ApprovalPatternSeq();
        approvalPatternSeq.SeqId = 1;
        approvalPatternSeq.Name = LanguageExtension.i18n("Nível de Aprovação Padrão");
        return approvalPatternSeq;
    }

    /// <summary>
    /// The query is built on the approval flow table and filtered by pattern Id, company and place.
    /// The status argument is not used.
    /// </summary>
    public List<ApprovalFlow> ValidatePattern(int patterId, int companyId, ApprovalFlowStatusEnum approvalFlowStatusEnum, int placeId)
    {
        return DBContractOne.GetAll<ApprovalFlow>(new KeyValuePair<string, object>(ApprovalFlow.FieldsName.PatternId, patterId),
                                                  new KeyValuePair<string, object>(ApprovalFlow.FieldsName.CompanyId, companyId),
                                                  new KeyValuePair<string, object>(ApprovalFlow.FieldsName.PlaceId, placeId));
    }

    public bool IsRequestPurchase() => PlaceEnum == ApprovalPlaceEnum.RequestPurchase;

    /// <summary>
    /// Differs from CreateNewRange: the range comes from DBContractOne.CreateObject, gets its
    /// sequence through the range's own AddDefaultSequence, and is appended directly to Ranges.
    /// </summary>
    public void AddDefaultRange()
    {
        var range = DBContractOne.CreateObject<ApprovalPatternRange>();
        range.AnyValue = true;
        range.AddDefaultSequence();
        Ranges.Add(range);
    }

    /// <summary>
    /// Contract places are exempt. Any other place throws when any live sequence of any live range
    /// has UseSignProvider set.
    /// </summary>
    public void ValidUseSignProvider()
    {
        bool isPlaceContract = IsPlaceContract();
        if (isPlaceContract)
            return;

        bool rangeWithContractSignProvider = Ranges.NotDeleteds().Any(range => range.Sequences.NotDeleteds().Any(seq => seq.UseSignProvider));

        if (!isPlaceContract && rangeWithContractSignProvider)
            throw new Exception(LanguageExtension.i18n("Processo de assinatura digital disponível apenas para aprovações de contratos."));
    }

    /// <summary>
    /// Called from the before-save handler only when HasQuery is set. It throws when the place is
    /// outside the CanUseQuery list.
    /// </summary>
    public void ValidPlaceToQuery()
    {
        if (HasQuery && CanUseQuery() == false)
            throw new Exception(LanguageExtension.i18n("Local de aprovação inválido para intervalo do tipo consulta."));
    }

    /// <summary>
    /// Checks the list exactly as passed, so deleted ranges count unless the caller filters them.
    /// Quotation places allow one range per range type. Every other place allows one range per pair
    /// of range type and contract type. For example, two BySeq ranges with different contract types
    /// pass for a contract place but fail for a quotation place.
    /// </summary>
    public void ValidateRangesByContractTypeAndRangeType(List<ApprovalPatternRange> ranges)
    {
        if (IsPlaceQuotation())
        {
            List<IGrouping<ApprovalRangeTypeEnum, ApprovalPatternRange>> groupedRangesByType =
                ranges
                    .GroupBy(c => c.ApprovalRangeTypeEnum)
                    .Where(group => group.Count() > 1)
                    .ToList();

            if (groupedRangesByType.Any())
                throw new InvalidOperationException(LanguageExtension.i18n("Pode ser cadastrado apenas um intervalo para cada tipo de definição."));
        }
        else
        {
            var duplicatedRanges =
                ranges
                    .GroupBy(c => new { c.ApprovalRangeTypeEnum, c.ContractTypeEnum })
                    .Where(group => group.Count() > 1)
                    .ToList();

            if (duplicatedRanges.Any())
                throw new InvalidOperationException(LanguageExtension.i18n("Pode ser cadastrado apenas um intervalo para cada tipo de contrato/definição."));
        }
    }

    /// <summary>
    /// Seven places accept query ranges.
    /// </summary>
    public bool CanUseQuery()
    {
        return IsPlaceContract()
            || IsPlaceContractAdditive()
            || IsPlaceMeasurement()
            || IsPlaceMeasurementDocuments()
            || IsPlaceQuotation()
            || IsPlaceContractModification()
            || IsPlaceDisagreement();
    }

    /// <summary>
    /// Covers the same places as CanUseQuery except quotation and disagreement.
    /// </summary>
    public bool UseContractType() => IsPlaceContract() || IsPlaceContractAdditive() || IsPlaceMeasurement() || IsPlaceMeasurementDocuments() || IsPlaceContractModification();

    public bool IsPlaceContract() => ApprovalPlaceEnum.Contract == PlaceEnum;

    public bool IsPlaceMeasurement() => ApprovalPlaceEnum.Measurement == PlaceEnum;

    public bool IsPlaceContractAdditive() => ApprovalPlaceEnum.ContractAdditive == PlaceEnum;

    public bool IsPlaceQuotation() => ApprovalPlaceEnum.Quotation == PlaceEnum;

    public bool IsPlaceMeasurementDocuments() => ApprovalPlaceEnum.MeasurementDocuments == PlaceEnum;

    public bool IsPlaceContractModification() => ApprovalPlaceEnum.ContractModification == PlaceEnum;

    public bool IsPlaceDisagreement() => ApprovalPlaceEnum.DisagreementContract == PlaceEnum;
}
