/*
 * Maps one row of a distribution calculation release table through the TableAdapter base and keeps
 * three child collections of lines (undertaking, event and unit) in step with that row. Columns
 * are declared as TableAdapterField instances whose names and localized labels come from the
 * nested FieldsName and FieldsDescription structs, and typed properties read and write those
 * fields. Event handlers wired in the constructor tie the children to the parent's lifecycle:
 * after the row is added or updated, the children are stamped with its Id and saved, and before it
 * is removed, they are reloaded from storage by that Id. Id is therefore the shared key for both
 * directions, so it must hold the parent's stored value whenever either path runs.
 */
using ContractOne.Common.Localizations;
using static ContractOne.Domain.Prefix;
using ContractOne.DI.DistributionInvestors.ReleaseTypes;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{

    /// <summary>
    /// A single release row of a distribution calculation, with ten numbered undertaking slots
    /// stored as flat columns and three child lists linked back to it through
    /// DistributionCalculationReleaseId.
    /// </summary>
    public class DistributionCalculationRelease : TableAdapter
    {

        /// <summary>
        /// Binds the adapter to the table named by Definition.TableName, then prepares the child
        /// lists and the lifecycle handlers that every instance needs.
        /// </summary>
        public DistributionCalculationRelease() : base(Definition.TableName, false)
        {
            // Lists start empty rather than null because SaveLines calls ForEach on all three
            // unconditionally and would throw on a null list. A new row with no lines therefore
            // saves with nothing to write for its children.
            DistributionCalculationsUndertaking = new List<DistributionCalculationUndertaking>();
            DistributionCalculationsEvent = new List<DistributionCalculationEvent>();
            DistributionCalculationsUnit = new List<DistributionCalculationUnit>();

            // Handlers are registered per instance in this constructor, so every object built
            // through either constructor, copies included, persists and reloads its own lines on
            // its own events.
            OnAfterAdd += DistributionCalculationRelease_OnAfterAdd;
            OnAfterUpdate += DistributionCalculationRelease_OnAfterUpdate;
            OnBeforeRemove += DistributionCalculationRelease_OnBeforeRemove;
        }

        /// <summary>
        /// Add and update both route to the same private SaveLines. This class makes no distinction
        /// between new and changed lines; it hands each whole list to the list overload of
        /// SaveLines.
        /// </summary>
        private void DistributionCalculationRelease_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            SaveLines();
        }

        /// <summary>
        /// Same path as after an add, so an update rewrites all three child lists under the current
        /// Id, not only the lines the caller touched.
        /// </summary>
        private void DistributionCalculationRelease_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            SaveLines();
        }

        /// <summary>
        /// Runs before the parent row goes away, while Id still names it. It overwrites the three
        /// lists with what storage holds for that Id, discarding any unsaved in-memory edits to
        /// them; nothing else in this class acts on the lists during removal.
        /// </summary>
        private void DistributionCalculationRelease_OnBeforeRemove(object sender, TableAdapterEventArgs e)
        {
            FillLines();
        }

        /// <summary>
        /// Loads in the order undertaking, event, unit. Each call replaces its whole list object,
        /// so a caller still holding a reference to an earlier list keeps the old instance and does
        /// not see the reload.
        /// </summary>
        public void FillLines()
        {
            FillDistributionCalculationsUndertaking();
            FillDistributionCalculationsEvent();
            FillDistributionCalculationsUnit();
        }

        /// <summary>
        /// Queries the undertaking lines through a single key-value filter,
        /// DistributionCalculationReleaseId equal to this row's Id, and assigns the result,
        /// replacing rather than merging. For a row with Id 7, only lines stored with 7 come back,
        /// and any lines added in memory but not yet saved are dropped.
        /// </summary>
        public void FillDistributionCalculationsUndertaking()
        {
            DistributionCalculationsUndertaking = Factory.DBContractOne.GetAll<DistributionCalculationUndertaking>(new KeyValuePair<string, object>(DistributionCalculationUndertaking.FieldsName.DistributionCalculationReleaseId, Id));
        }
        /// <summary>
        /// Same single-key filter as the undertaking load, applied to event lines; the returned
        /// list replaces the current one.
        /// </summary>
        public void FillDistributionCalculationsEvent()
        {
            DistributionCalculationsEvent = Factory.DBContractOne.GetAll<DistributionCalculationEvent>(new KeyValuePair<string, object>(DistributionCalculationEvent.FieldsName.DistributionCalculationReleaseId, Id));
        }

        /// <summary>
        /// Same single-key filter applied to unit lines, replacing the current list with the stored
        /// rows for this Id.
        /// </summary>
        public void FillDistributionCalculationsUnit()
        {
            DistributionCalculationsUnit = Factory.DBContractOne.GetAll<DistributionCalculationUnit>(new KeyValuePair<string, object>(DistributionCalculationUnit.FieldsName.DistributionCalculationReleaseId, Id));
        }

        /// <summary>
        /// Public setters let callers swap in their own lists before a save. Whatever list is
        /// present when the add or update event fires is what gets stamped and written, and a null
        /// list makes SaveLines throw at its ForEach.
        /// </summary>
        public List<DistributionCalculationUndertaking> DistributionCalculationsUndertaking { get; set; }
        public List<DistributionCalculationEvent> DistributionCalculationsEvent { get; set; }
        public List<DistributionCalculationUnit> DistributionCalculationsUnit { get; set; }

        /// <summary>
        /// For each child kind, in the fixed order undertaking, event, unit, stamps every line with
        /// the parent's Id, writes the list through the list overload of SaveLines, then marks
        /// every line Unchanged. Stamping must come before the write so each line is stored under
        /// this parent; because the handler runs after the parent's add, it reads the Id the parent
        /// holds at that point. If a write throws, that list's Unchanged reset and all later lists
        /// are skipped.
        /// </summary>
        private void SaveLines()
        {
            // Assignment overwrites whatever release id a line already carried, so a line taken
            // from another release's list is re-pointed to this one when saved.
            DistributionCalculationsUndertaking.ForEach(c => c.DistributionCalculationReleaseId = Id);
            SaveLines(DistributionCalculationsUndertaking);
            // Runs only after the write returns, so the lines' recorded state no longer reflects
            // the edit that was just handed to SaveLines.
            DistributionCalculationsUndertaking.ForEach(c => c.StateRecord = eState.Unchanged);

            // Event lines get the same stamp, write and reset sequence, after the undertaking
            // lines have been fully processed.
            DistributionCalculationsEvent.ForEach(c => c.DistributionCalculationReleaseId = Id);
            SaveLines(DistributionCalculationsEvent);
            DistributionCalculationsEvent.ForEach(c => c.StateRecord = eState.Unchanged);

            // Unit lines are processed last; a failure in either earlier list leaves these
            // unstamped and unsaved.
            DistributionCalculationsUnit.ForEach(c => c.DistributionCalculationReleaseId = Id);
            SaveLines(DistributionCalculationsUnit);
            DistributionCalculationsUnit.ForEach(c => c.StateRecord = eState.Unchanged);

        }

        /// <summary>
        /// Holds the table name, computed once from the class name through Prefix.DefaultTableName
        /// when the struct's static members are first used.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName(nameof(DistributionCalculationRelease));
        }

        /// <summary>
        /// Column names, each equal to its own member name through nameof, so renaming a member
        /// here renames the column it maps to. The ten numbered undertaking triples are flat
        /// columns on this row, not child lines; the child collections are separate types loaded
        /// through GetAll.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = nameof(Id);
            public static readonly string DistributionCalculationId = nameof(DistributionCalculationId);
            public static readonly string ReleaseTypeOrder = nameof(ReleaseTypeOrder);
            public static readonly string DistributionReleaseTypeId = nameof(DistributionReleaseTypeId);
            public static readonly string ReleaseTypeDescription = nameof(ReleaseTypeDescription);
            public static readonly string DistributionPercent = nameof(DistributionPercent);
            /// <summary>
            /// Slot 1 of ten. Slot n uses UndertakingIdn, UndertakingPercentn and
            /// UndertakingValuen, so any code that walks the slots must number them 1 to 10 to
            /// match these names.
            /// </summary>
            public static readonly string UndertakingId1 = nameof(UndertakingId1);
            public static readonly string UndertakingPercent1 = nameof(UndertakingPercent1);
            public static readonly string UndertakingValue1 = nameof(UndertakingValue1);
            public static readonly string UndertakingId2 = nameof(UndertakingId2);
            public static readonly string UndertakingPercent2 = nameof(UndertakingPercent2);
            public static readonly string UndertakingValue2 = nameof(UndertakingValue2);
            public static readonly string UndertakingId3 = nameof(UndertakingId3);
            public static readonly string UndertakingPercent3 = nameof(UndertakingPercent3);
            public static readonly string UndertakingValue3 = nameof(UndertakingValue3);
            public static readonly string UndertakingId4 = nameof(UndertakingId4);
            public static readonly string UndertakingPercent4 = nameof(UndertakingPercent4);
            public static readonly string UndertakingValue4 = nameof(UndertakingValue4);
            public static readonly string UndertakingId5 = nameof(UndertakingId5);
            public static readonly string UndertakingPercent5 = nameof(UndertakingPercent5);
            public static readonly string UndertakingValue5 = nameof(UndertakingValue5);
            public static readonly string UndertakingId6 = nameof(UndertakingId6);
            public static readonly string UndertakingPercent6 = nameof(UndertakingPercent6);
            public static readonly string UndertakingValue6 = nameof(UndertakingValue6);
            public static readonly string UndertakingId7 = nameof(UndertakingId7);
            public static readonly string UndertakingPercent7 = nameof(UndertakingPercent7);
            public static readonly string UndertakingValue7 = nameof(UndertakingValue7);
            public static readonly string UndertakingId8 = nameof(UndertakingId8);
            public static readonly string UndertakingPercent8 = nameof(UndertakingPercent8);
            public static readonly string UndertakingValue8 = nameof(UndertakingValue8);
            public static readonly string UndertakingId9 = nameof(UndertakingId9);
            public static readonly string UndertakingPercent9 = nameof(UndertakingPercent9);
            public static readonly string UndertakingValue9 = nameof(UndertakingValue9);
            public static readonly string UndertakingId10 = nameof(UndertakingId10);
            public static readonly string UndertakingPercent10 = nameof(UndertakingPercent10);
            public static readonly string UndertakingValue10 = nameof(UndertakingValue10);
            /// <summary>
            /// The remaining names follow the same nameof pattern for the non-slot columns, up to
            /// the change date and user.
            /// </summary>
            public static readonly string AddToIrrfBase = nameof(AddToIrrfBase);
            public static readonly string Accumulated = nameof(Accumulated);
            public static readonly string Bundler = nameof(Bundler);
            public static readonly string CalcMethod = nameof(CalcMethod);
            public static readonly string DateChange = nameof(DateChange);
            public static readonly string UserChange = nameof(UserChange);
        }
        /// <summary>
        /// Display labels passed through i18n, one per column, with member names matching
        /// FieldsName so each field below pairs name and label by the same member.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string DistributionCalculationId = "Apuração".i18n();
            public static readonly string ReleaseTypeOrder = "Ordem".i18n();
            public static readonly string DistributionReleaseTypeId = "Cod. Tipo de Lançamento".i18n();
            public static readonly string ReleaseTypeDescription = "Tipo de Lançamento".i18n();
            public static readonly string DistributionPercent = "% Distribuição".i18n();
            /// <summary>
            /// Slot labels follow the same numbering 1 to 10 as the slot names, so a new slot needs
            /// a matching entry here as well as in FieldsName.
            /// </summary>
            public static readonly string UndertakingId1 = "Empreendimento 1".i18n();
            public static readonly string UndertakingPercent1 = "% Empreendimento 1".i18n();
            public static readonly string UndertakingValue1 = "Valor 1".i18n();
            public static readonly string UndertakingId2 = "Empreendimento 2".i18n();
            public static readonly string UndertakingPercent2 = "% Empreendimento 2".i18n();
            public static readonly string UndertakingValue2 = "Valor 2".i18n();
            public static readonly string UndertakingId3 = "Empreendimento 3".i18n();
            public static readonly string UndertakingPercent3 = "% Empreendimento 3".i18n();
            public static readonly string UndertakingValue3 = "Valor 3".i18n();
            public static readonly string UndertakingId4 = "Empreendimento 4".i18n();
            public static readonly string UndertakingPercent4 = "% Empreendimento 4".i18n();
            public static readonly string UndertakingValue4 = "Valor 4".i18n();
            public static readonly string UndertakingId5 = "Empreendimento 5".i18n();
            public static readonly string UndertakingPercent5 = "% Empreendimento 5".i18n();
            public static readonly string UndertakingValue5 = "Valor 5".i18n();
            public static readonly string UndertakingId6 = "Empreendimento 6".i18n();
            public static readonly string UndertakingPercent6 = "% Empreendimento 6".i18n();
            public static readonly string UndertakingValue6 = "Valor 6".i18n();
            public static readonly string UndertakingId7 = "Empreendimento 7".i18n();
            public static readonly string UndertakingPercent7 = "% Empreendimento 7".i18n();
            public static readonly string UndertakingValue7 = "Valor 7".i18n();
            public static readonly string UndertakingId8 = "Empreendimento 8".i18n();
            public static readonly string UndertakingPercent8 = "% Empreendimento 8".i18n();
            public static readonly string UndertakingValue8 = "Valor 8".i18n();
            public static readonly string UndertakingId9 = "Empreendimento 9".i18n();
            public static readonly string UndertakingPercent9 = "% Empreendimento 9".i18n();
            public static readonly string UndertakingValue9 = "Valor 9".i18n();
            public static readonly string UndertakingId10 = "Empreendimento 10".i18n();
            public static readonly string UndertakingPercent10 = "% Empreendimento 10".i18n();
            public static readonly string UndertakingValue10 = "Valor 10".i18n();
            public static readonly string AddToIrrfBase = "Adicionar na Base IRRF".i18n();
            public static readonly string Accumulated = "Acumulado".i18n();
            public static readonly string Bundler = "Agrupador".i18n();
            public static readonly string CalcMethod = "Tipo Cálculo".i18n();
            public static readonly string DateChange = "Data Alteração".i18n();
            public static readonly string UserChange = "Usuário Alteração".i18n();
        }

        /// <summary>
        /// Id is the only field built with the extra arguments 11, 0, true, true; every other
        /// integer column uses the overload that takes only the DbType.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_DistributionCalculationId = new TableAdapterField(FieldsName.DistributionCalculationId, FieldsDescription.DistributionCalculationId, DbType.Int32);
        private readonly TableAdapterField m_ReleaseTypeOrder = new TableAdapterField(FieldsName.ReleaseTypeOrder, FieldsDescription.ReleaseTypeOrder, DbType.Int32);
        private readonly TableAdapterField m_DistributionReleaseTypeId = new TableAdapterField(FieldsName.DistributionReleaseTypeId, FieldsDescription.DistributionReleaseTypeId, DbType.Int32);
        /// <summary>
        /// Text columns use the overload that takes a number instead of a DbType: 100 here and 50
        /// for UserChange.
        /// </summary>
        private readonly TableAdapterField m_ReleaseTypeDescription = new TableAdapterField(FieldsName.ReleaseTypeDescription, FieldsDescription.ReleaseTypeDescription, 100);
        /// <summary>
        /// Every decimal column in this class, percents, values and Accumulated alike, is declared
        /// with the same 18 and 6 arguments, so a new decimal column should follow that pattern to
        /// stay consistent.
        /// </summary>
        private readonly TableAdapterField m_DistributionPercent = new TableAdapterField(FieldsName.DistributionPercent, FieldsDescription.DistributionPercent, DbType.Decimal, 18, 6);
        /// <summary>
        /// Undertaking ids are plain integer columns like the other foreign keys in this row, each
        /// followed by its percent and value decimals.
        /// </summary>
        private readonly TableAdapterField m_UndertakingId1 = new TableAdapterField(FieldsName.UndertakingId1, FieldsDescription.UndertakingId1, DbType.Int32);
        private readonly TableAdapterField m_UndertakingPercent1 = new TableAdapterField(FieldsName.UndertakingPercent1, FieldsDescription.UndertakingPercent1, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_UndertakingValue1 = new TableAdapterField(FieldsName.UndertakingValue1, FieldsDescription.UndertakingValue1, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_UndertakingId2 = new TableAdapterField(FieldsName.UndertakingId2, FieldsDescription.UndertakingId2, DbType.Int32);
        private readonly TableAdapterField m_UndertakingPercent2 = new TableAdapterField(FieldsName.UndertakingPercent2, FieldsDescription.UndertakingPercent2, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_UndertakingValue2 = new TableAdapterField(FieldsName.UndertakingValue2, FieldsDescription.UndertakingValue2, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_UndertakingId3 = new TableAdapterField(FieldsName.UndertakingId3, FieldsDescription.UndertakingId3, DbType.Int32);
        private readonly TableAdapterField m_UndertakingPercent3 = new TableAdapterField(FieldsName.UndertakingPercent3, FieldsDescription.UndertakingPercent3, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_UndertakingValue3 = new TableAdapterField(FieldsName.UndertakingValue3, FieldsDescription.UndertakingValue3, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_UndertakingId4 = new TableAdapterField(FieldsName.UndertakingId4, FieldsDescription.UndertakingId4, DbType.Int32);
        private readonly TableAdapterField m_UndertakingPercent4 = new TableAdapterField(FieldsName.UndertakingPercent4, FieldsDescription.UndertakingPercent4, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_UndertakingValue4 = new TableAdapterField(FieldsName.UndertakingValue4, FieldsDescription.UndertakingValue4, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_UndertakingId5 = new TableAdapterField(FieldsName.UndertakingId5, FieldsDescription.UndertakingId5, DbType.Int32);
        private readonly TableAdapterField m_UndertakingPercent5 = new TableAdapterField(FieldsName.UndertakingPercent5, FieldsDescription.UndertakingPercent5, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_UndertakingValue5 = new TableAdapterField(FieldsName.UndertakingValue5, FieldsDescription.UndertakingValue5, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_UndertakingId6 = new TableAdapterField(FieldsName.UndertakingId6, FieldsDescription.UndertakingId6, DbType.Int32);
        private readonly TableAdapterField m_UndertakingPercent6 = new TableAdapterField(FieldsName.UndertakingPercent6, FieldsDescription.UndertakingPercent6, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_UndertakingValue6 = new TableAdapterField(FieldsName.UndertakingValue6, FieldsDescription.UndertakingValue6, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_UndertakingId7 = new TableAdapterField(FieldsName.UndertakingId7, FieldsDescription.UndertakingId7, DbType.Int32);
        private readonly TableAdapterField m_UndertakingPercent7 = new TableAdapterField(FieldsName.UndertakingPercent7, FieldsDescription.UndertakingPercent7, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_UndertakingValue7 = new TableAdapterField(FieldsName.UndertakingValue7, FieldsDescription.UndertakingValue7, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_UndertakingId8 = new TableAdapterField(FieldsName.UndertakingId8, FieldsDescription.UndertakingId8, DbType.Int32);
        private readonly TableAdapterField m_UndertakingPercent8 = new TableAdapterField(FieldsName.UndertakingPercent8, FieldsDescription.UndertakingPercent8, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_UndertakingValue8 = new TableAdapterField(FieldsName.UndertakingValue8, FieldsDescription.UndertakingValue8, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_UndertakingId9 = new TableAdapterField(FieldsName.UndertakingId9, FieldsDescription.UndertakingId9, DbType.Int32);
        private readonly TableAdapterField m_UndertakingPercent9 = new TableAdapterField(FieldsName.UndertakingPercent9, FieldsDescription.UndertakingPercent9, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_UndertakingValue9 = new TableAdapterField(FieldsName.UndertakingValue9, FieldsDescription.UndertakingValue9, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_UndertakingId10 = new TableAdapterField(FieldsName.UndertakingId10, FieldsDescription.UndertakingId10, DbType.Int32);
        private readonly TableAdapterField m_UndertakingPercent10 = new TableAdapterField(FieldsName.UndertakingPercent10, FieldsDescription.UndertakingPercent10, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_UndertakingValue10 = new TableAdapterField(FieldsName.UndertakingValue10, FieldsDescription.UndertakingValue10, DbType.Decimal, 18, 6);
        /// <summary>
        /// AddToIrrfBase is the only boolean column; its property reads it back through GetBoolean.
        /// </summary>
        private readonly TableAdapterField m_AddToIrrfBase = new TableAdapterField(FieldsName.AddToIrrfBase, FieldsDescription.AddToIrrfBase, DbType.Boolean);
        private readonly TableAdapterField m_Accumulated = new TableAdapterField(FieldsName.Accumulated, FieldsDescription.Accumulated, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_Bundler = new TableAdapterField(FieldsName.Bundler, FieldsDescription.Bundler, DbType.Int32);
        /// <summary>
        /// This single integer column backs two properties, CalcMethod and CalcMethodEnum.
        /// </summary>
        private readonly TableAdapterField m_CalcMethod = new TableAdapterField(FieldsName.CalcMethod, FieldsDescription.CalcMethod, DbType.Int32);
        /// <summary>
        /// Nothing in this class assigns DateChange or UserChange; they are read and written only
        /// through their properties like any other column.
        /// </summary>
        private readonly TableAdapterField m_DateChange = new TableAdapterField(FieldsName.DateChange, FieldsDescription.DateChange, DbType.DateTime);
        private readonly TableAdapterField m_UserChange = new TableAdapterField(FieldsName.UserChange, FieldsDescription.UserChange, 50);

        /// <summary>
        /// Chains to the parameterless constructor first so the empty lists and event handlers
        /// exist before copying through the base CopyBy. The three child lists are not assigned in
        /// this constructor, so the copy starts with its own empty lists unless CopyBy fills them.
        /// </summary>
        public DistributionCalculationRelease(DistributionCalculationRelease pDistributionCalculationRelease) : this()
        {
            CopyBy(pDistributionCalculationRelease);
        }

        /// <summary>
        /// Each property reads through its field's typed getter and writes by assigning Value, so
        /// the field objects hold the row state and the properties keep none of their own. Id here
        /// is the value that FillLines filters on and SaveLines stamps onto every child line.
        /// </summary>
        public int Id { get => m_Id.GetInt32(); set => m_Id.Value = value; }
        public int DistributionCalculationId { get => m_DistributionCalculationId.GetInt32(); set => m_DistributionCalculationId.Value = value; }
        public int ReleaseTypeOrder { get => m_ReleaseTypeOrder.GetInt32(); set => m_ReleaseTypeOrder.Value = value; }
        public int DistributionReleaseTypeId { get => m_DistributionReleaseTypeId.GetInt32(); set => m_DistributionReleaseTypeId.Value = value; }
        public string ReleaseTypeDescription { get => m_ReleaseTypeDescription.GetString(); set => m_ReleaseTypeDescription.Value = value; }
        /// <summary>
        /// DistributionPercent and the slot percents are stored as the decimals declared above,
        /// with no range check in this class; any value the caller assigns is passed straight to
        /// the field.
        /// </summary>
        public decimal DistributionPercent { get => m_DistributionPercent.GetDecimal(); set => m_DistributionPercent.Value = value; }
        /// <summary>
        /// Slot properties are independent; setting UndertakingId3 does not touch slots 1, 2 or 4,
        /// and nothing here requires slots to be filled in order.
        /// </summary>
        public int UndertakingId1 { get => m_UndertakingId1.GetInt32(); set => m_UndertakingId1.Value = value; }
        public decimal UndertakingPercent1 { get => m_UndertakingPercent1.GetDecimal(); set => m_UndertakingPercent1.Value = value; }
        public decimal UndertakingValue1 { get => m_UndertakingValue1.GetDecimal(); set => m_UndertakingValue1.Value = value; }
        public int UndertakingId2 { get => m_UndertakingId2.GetInt32(); set => m_UndertakingId2.Value = value; }
        public decimal UndertakingPercent2 { get => m_UndertakingPercent2.GetDecimal(); set => m_UndertakingPercent2.Value = value; }
        public decimal UndertakingValue2 { get => m_UndertakingValue2.GetDecimal(); set => m_UndertakingValue2.Value = value; }
        public int UndertakingId3 { get => m_UndertakingId3.GetInt32(); set => m_UndertakingId3.Value = value; }
        public decimal UndertakingPercent3 { get => m_UndertakingPercent3.GetDecimal(); set => m_UndertakingPercent3.Value = value; }
        public decimal UndertakingValue3 { get => m_UndertakingValue3.GetDecimal(); set => m_UndertakingValue3.Value = value; }
        public int UndertakingId4 { get => m_UndertakingId4.GetInt32(); set => m_UndertakingId4.Value = value; }
        public decimal UndertakingPercent4 { get => m_UndertakingPercent4.GetDecimal(); set => m_UndertakingPercent4.Value = value; }
        public decimal UndertakingValue4 { get => m_UndertakingValue4.GetDecimal(); set => m_UndertakingValue4.Value = value; }
        public int UndertakingId5 { get => m_UndertakingId5.GetInt32(); set => m_UndertakingId5.Value = value; }
        public decimal UndertakingPercent5 { get => m_UndertakingPercent5.GetDecimal(); set => m_UndertakingPercent5.Value = value; }
        public decimal UndertakingValue5 { get => m_UndertakingValue5.GetDecimal(); set => m_UndertakingValue5.Value = value; }
        public int UndertakingId6 { get => m_UndertakingId6.GetInt32(); set => m_UndertakingId6.Value = value; }
        public decimal UndertakingPercent6 { get => m_UndertakingPercent6.GetDecimal(); set => m_UndertakingPercent6.Value = value; }
        public decimal UndertakingValue6 { get => m_UndertakingValue6.GetDecimal(); set => m_UndertakingValue6.Value = value; }
        public int UndertakingId7 { get => m_UndertakingId7.GetInt32(); set => m_UndertakingId7.Value = value; }
        public decimal UndertakingPercent7 { get => m_UndertakingPercent7.GetDecimal(); set => m_UndertakingPercent7.Value = value; }
        public decimal UndertakingValue7 { get => m_UndertakingValue7.GetDecimal(); set => m_UndertakingValue7.Value = value; }
        public int UndertakingId8 { get => m_UndertakingId8.GetInt32(); set => m_UndertakingId8.Value = value; }
        public decimal UndertakingPercent8 { get => m_UndertakingPercent8.GetDecimal(); set => m_UndertakingPercent8.Value = value; }
        public decimal UndertakingValue8 { get => m_UndertakingValue8.GetDecimal(); set => m_UndertakingValue8.Value = value; }
        public int UndertakingId9 { get => m_UndertakingId9.GetInt32(); set => m_UndertakingId9.Value = value; }
        public decimal UndertakingPercent9 { get => m_UndertakingPercent9.GetDecimal(); set => m_UndertakingPercent9.Value = value; }
        public decimal UndertakingValue9 { get => m_UndertakingValue9.GetDecimal(); set => m_UndertakingValue9.Value = value; }
        public int UndertakingId10 { get => m_UndertakingId10.GetInt32(); set => m_UndertakingId10.Value = value; }
        public decimal UndertakingPercent10 { get => m_UndertakingPercent10.GetDecimal(); set => m_UndertakingPercent10.Value = value; }
        public decimal UndertakingValue10 { get => m_UndertakingValue10.GetDecimal(); set => m_UndertakingValue10.Value = value; }
        public bool AddToIrrfBase { get => m_AddToIrrfBase.GetBoolean(); set => m_AddToIrrfBase.Value = value; }
        /// <summary>
        /// Accumulated is a plain decimal column like the slot values; this class computes nothing
        /// into it.
        /// </summary>
        public decimal Accumulated { get => m_Accumulated.GetDecimal(); set => m_Accumulated.Value = value; }
        public int Bundler { get => m_Bundler.GetInt32(); set => m_Bundler.Value = value; }
        /// <summary>
        /// CalcMethod and CalcMethodEnum read and write the same m_CalcMethod field. Setting
        /// CalcMethodEnum stores (int)value, so CalcMethod then returns that number, and setting
        /// CalcMethod to 2 makes CalcMethodEnum return (ReleaseCalcMethodEnum)2.
        /// </summary>
        public int CalcMethod { get => m_CalcMethod.GetInt32(); set => m_CalcMethod.Value = value; }
        /// <summary>
        /// The enum cast is unchecked, so a stored number with no matching ReleaseCalcMethodEnum
        /// member still comes back as that numeric enum value rather than throwing.
        /// </summary>
        public ReleaseCalcMethodEnum CalcMethodEnum { get => (ReleaseCalcMethodEnum)m_CalcMethod.GetInt32(); set => m_CalcMethod.Value = (int)value; }
        public DateTime DateChange { get => m_DateChange.GetDateTime(); set => m_DateChange.Value = value; }
        public string UserChange { get => m_UserChange.GetString(); set => m_UserChange.Value = value; }

    }

}
