/*
 * Models one value range of an approval pattern as a table row, with its child approval sequences
 * held in Sequences. The constructor wires the row events: before an add or an update Validate
 * runs, after either the sequences get this range's Id and are saved, after a select they are
 * reloaded, and after a remove they are marked removed and saved. A range either checks a value
 * interval (AnyValue, InitialValue, EndValue) or, when ApprovalByQuery is set, relies on the SQL
 * text in Query. The Set helpers move the fields between those two modes so that Validate accepts
 * them.
 */
using Obberel.DI;
using Obberel.Framework;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts;
using ContractOne.DI.Extentions;
using ContractOne.DI.Factory;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Approvals
{
    public class ApprovalPatternRange : TableAdapter
    {
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_PatternId = new TableAdapterField(FieldsName.PatternId, FieldsDescription.PatternId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_AnyValue = new TableAdapterField(FieldsName.AnyValue, FieldsDescription.AnyValue, System.Data.DbType.Boolean);
        private readonly TableAdapterField m_InitialValue = new TableAdapterField(FieldsName.InitialValue, FieldsDescription.InitialValue, System.Data.DbType.Decimal);
        private readonly TableAdapterField m_EndValue = new TableAdapterField(FieldsName.EndValue, FieldsDescription.EndValue, System.Data.DbType.Decimal);
        private readonly TableAdapterField m_ApprovalRangeTypeId = new TableAdapterField(FieldsName.ApprovalRangeTypeId, FieldsDescription.ApprovalRangeTypeId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_ApprovalByQuery = new TableAdapterField(FieldsName.ApprovalByQuery, FieldsDescription.ApprovalByQuery, System.Data.DbType.Boolean);
        /// <summary>
        /// Description and Query take a size instead of a DbType, and Validate compares Query's
        /// length against m_Query.Size.
        /// </summary>
        private readonly TableAdapterField m_Description = new TableAdapterField(FieldsName.Description, FieldsDescription.Description, 200);
        private readonly TableAdapterField m_Query = new TableAdapterField(FieldsName.Query, FieldsDescription.Query, 4000);
        private readonly TableAdapterField m_WtmCode = new TableAdapterField(FieldsName.WtmCode, FieldsDescription.WtmCode, System.Data.DbType.Int32);
        private readonly TableAdapterField m_ContractTypeId = new TableAdapterField(FieldsName.ContractTypeId, FieldsDescription.ContractTypeId, System.Data.DbType.Int32);

        public ApprovalPatternRange()
            : base(Definition.TableName, true)
        {
            // Starts with an empty list so the handlers and Validate can enumerate Sequences
            // before any select has run.
            Sequences = new List<ApprovalPatternSeq>();
            this.OnBeforeAdd += new TableAdapterEventHandler(ApprovalPatternRange_OnBeforeAdd);
            // Updates reuse the add handler, so the PatternId check and Validate run the same way
            // on inserts and updates.
            this.OnBeforeUpdate += new TableAdapterEventHandler(ApprovalPatternRange_OnBeforeAdd);
            this.OnAfterAdd += new TableAdapterEventHandler(ApprovalPatternRange_OnAfterSave);
            this.OnAfterUpdate += new TableAdapterEventHandler(ApprovalPatternRange_OnAfterSave);
            this.OnAfterRemove += ApprovalPatternRange_OnAfterRemove;
            this.OnAfterSelect += ApprovalPatternRange_OnAfterSelect;
            // New ranges default to BySeq, the only type that ValidType accepts for a query range.
            this.ApprovalRangeTypeEnum = ApprovalRangeTypeEnum.BySeq;
        }

        void ApprovalPatternRange_OnBeforeAdd(object Sender, TableAdapterEventArgs e)
        {
            // A PatternId of 0 is rejected before any other validation runs.
            if (this.PatternId == 0)
                throw new Exception(LanguageExtension.i18n("Código da Aprovação é obrigatório no Intervalo de valores"));

            Validate();
        }
        void ApprovalPatternRange_OnAfterSelect(object Sender, TableAdapterEventArgs e)
        {
            // Reloads the children whose RangeId column equals this range's Id, then calls
            // GetByKey on each loaded sequence.
            Sequences = DBContractOne.GetAll<ApprovalPatternSeq>
                                        (new KeyValuePair<string, object>(ApprovalPatternSeq.FieldsName.RangeId, this.Id));
            Sequences.ForEach(c => c.GetByKey());
        }
        void ApprovalPatternRange_OnAfterRemove(object Sender, TableAdapterEventArgs e)
        {
            // Children are not deleted one by one here; each is marked Removed and SaveLines
            // persists that state.
            Sequences.ForEach(c => c.StateRecord = eState.Removed);
            this.SaveLines<ApprovalPatternSeq>(Sequences);
        }
        void ApprovalPatternRange_OnAfterSave(object Sender, TableAdapterEventArgs e)
        {
            // Runs after the row is written, so every sequence, including one added with
            // AddDefaultSequence, gets this range's Id as its RangeId before SaveLines writes it.
            Sequences.ForEach(c => c.RangeId = this.Id);
            this.SaveLines<ApprovalPatternSeq>(Sequences);
        }
        public ApprovalPatternRange(ApprovalPatternRange pApprovalPatternRange)
            : this()
        {
            // this() has already run, so the event handlers and the empty Sequences list exist
            // before the values are copied from the source.
            CopyBy(pApprovalPatternRange);
        }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int PatternId
        {
            get { return m_PatternId.GetInt32(); }
            set { m_PatternId.Value = value; }
        }

        public bool AnyValue
        {
            get { return m_AnyValue.GetBoolean(); }
            set { m_AnyValue.Value = value; }
        }

        public decimal InitialValue
        {
            get { return m_InitialValue.GetDecimal(); }
            set { m_InitialValue.Value = value; }
        }

        public decimal EndValue
        {
            get { return m_EndValue.GetDecimal(); }
            set { m_EndValue.Value = value; }
        }

        public int ApprovalRangeTypeId
        {
            get { return m_ApprovalRangeTypeId.GetInt32(); }
            set { m_ApprovalRangeTypeId.Value = value; }
        }

        public ApprovalRangeTypeEnum ApprovalRangeTypeEnum
        {
            // Casts the stored integer straight to the enum; a stored number with no matching
            // member still casts without error.
            get { return (ApprovalRangeTypeEnum)ApprovalRangeTypeId; }
            set { this.ApprovalRangeTypeId = value.To<int>(); }
        }

        public bool ApprovalByQuery
        {
            get { return m_ApprovalByQuery.GetBoolean(); }
            set { m_ApprovalByQuery.Value = value; }
        }

        public string Description
        {
            get { return m_Description.GetString(); }
            set { m_Description.Value = value; }
        }

        public string Query
        {
            get { return m_Query.GetString(); }
            set { m_Query.Value = value; }
        }

        public int WtmCode
        {
            get { return m_WtmCode.GetInt32(); }
            set { m_WtmCode.Value = value; }
        }

        public int ContractTypeId
        {
            get { return m_ContractTypeId.GetInt32(); }
            set { m_ContractTypeId.Value = value; }
        }

        public ContractTypeEnum ContractTypeEnum
        {
            get { return (ContractTypeEnum)ContractTypeId; }
            set { this.ContractTypeId = value.To<int>(); }
        }

        public List<ApprovalPatternSeq> Sequences
        {
            get;
            set;
        }

        public bool IsOnlyOneSeq()
        {
            // Counts only sequences not marked Removed; three loaded with one removed gives 2, so
            // the method returns false.
            return Sequences.Where(c => c.StateRecord != eState.Removed).Count() == 1;
        }

        public bool IsContractTypeNone() => ContractTypeEnum == ContractTypeEnum.None;

        public bool IsContractTypeCustomer() => ContractTypeEnum == ContractTypeEnum.Customer;

        public bool IsContractTypeProvider() => ContractTypeEnum == ContractTypeEnum.Provider;

        public void SetContractTypeNone()
        {
            ContractTypeEnum = ContractTypeEnum.None;
        }

        /// <summary>
        /// Query ranges first clear the value interval, then need a Description, the BySeq type and
        /// a non-empty Query within the field size. Value ranges go through ValidIfNotAnyValue
        /// instead. In both cases a BySeq range then needs at least one live sequence, and each is
        /// checked against the others.
        /// </summary>
        internal void Validate()
        {
            // The per-sequence checks below receive this list from NotDeleteds rather than
            // Sequences itself.
            var Seqs = Sequences.NotDeleteds<ApprovalPatternSeq>();

            if (ApprovalByQuery)
            {
                // Values are reset before any check, so a query range is saved with AnyValue false
                // and both bounds at 0, whatever was entered.
                SetDefaultRangeValues();
                ValidateQueryFields();
                ValidType();

                if (string.IsNullOrEmpty(Query))
                    throw new Exception(LanguageExtension.i18n("Consulta não informada no intervalo [{0}].", this.Description));

                // The message gives both the field size and the actual length, so a query one
                // character over the limit fails here with both numbers.
                if (Query.Length > m_Query.Size)
                    throw new Exception(LanguageExtension.i18n("Tamanho da consulta ultrapassa {0} caracteres. Tamanho atual: {1}.", m_Query.Size, Query.Length));
            }
            else
            {
                ValidIfNotAnyValue();
            }

            if (this.ApprovalRangeTypeEnum == ApprovalRangeTypeEnum.BySeq)
            {
                // Query ranges reach this check too, since ValidType has already required BySeq
                // for them.
                if (Seqs.IsEmpty())
                    throw new Exception(LanguageExtension.i18n("Deve haver ao menos uma sequência para cada intervalo de valores"));

                foreach (var seq in Seqs)
                {
                    // Each sequence is validated on its own and then against the whole list of
                    // live sequences.
                    seq.Validate();
                    seq.ValidUseSignProvider(seq.UseSignProvider, Seqs);
                    seq.checkIsUserUtil(Seqs);
                }
            }
        }

        /// <summary>
        /// 0.00 is allowed; only negative values throw.
        /// </summary>
        public void CheckInicialValue(decimal initialValue)
        {
            if (initialValue < 0.00M)
            {
                throw new Exception(LanguageExtension.i18n("Valor inicial não pode ser menor que 0.00"));
            }
        }

        public void CheckFinalValue(decimal initialValue, decimal endValue)
        {
            // The end must be strictly greater: an initial value of 100 with an end of 100 throws,
            // while an end of 100.01 passes.
            if (endValue <= initialValue)
                throw new Exception(LanguageExtension.i18n("Valor final não pode ser menor ou igual ao valor inicial"));
        }

        public void ValidIfNotAnyValue()
        {
            // Bounds are checked only for a value range without AnyValue; for example 0 to 500
            // passes, while 500 to 0 fails in CheckFinalValue.
            if (!AnyValue && !ApprovalByQuery)
            {
                CheckInicialValue(InitialValue);
                CheckFinalValue(this.InitialValue, this.EndValue);
            }

            // For a value range, both bounds at 0 already fail the end check above. This message
            // also applies when ApprovalByQuery is set and the first block is skipped.
            if (!AnyValue && this.InitialValue == 0.00M && this.EndValue == 0.00M)
                throw new Exception(LanguageExtension.i18n("Ao menos um dos valores referente ao intervalo deve ser preenchido ([Qualquer Valor?], [A partir do Valor], [Até o Valor])."));
        }

        public void ValidateQueryFields()
        {
            if (Verify.IsNullOrEmpty(Description))
                throw new Exception(LanguageExtension.i18n("Descrição da consulta não informado"));
        }

        /// <summary>
        /// Switching to query mode also forces BySeq, so ValidType passes when the range is saved.
        /// </summary>
        public void SetFieldsIfHasQuery()
        {
            AnyValue = false;
            ApprovalByQuery = true;
            SetTypeBySeq();
        }

        /// <summary>
        /// Leaves Description, Query and the bounds as they are; SetDefaultRangeQueryValues is the
        /// helper that clears the query fields.
        /// </summary>
        public void SetFieldsHasNotQuery()
        {
            AnyValue = true;
            ApprovalByQuery = false;
        }

        /// <summary>
        /// Validate calls this for query ranges, so bounds entered before switching to query mode
        /// are discarded on save.
        /// </summary>
        public void SetDefaultRangeValues()
        {
            AnyValue = false;
            InitialValue = 0.0M;
            EndValue = 0.0M;
        }

        public void SetDefaultRangeQueryValues()
        {
            Description = string.Empty;
            Query = string.Empty;
            SetContractTypeNone();
        }

        /// <summary>
        /// Creates the sequence through the factory and adds it only in memory; the after-save
        /// handler writes it with the range and sets its RangeId.
        /// </summary>
        public void AddDefaultSequence()
        {
            var defaultSequence = DBContractOne.CreateObject<ApprovalPatternSeq>();
            defaultSequence.Name = LanguageExtension.i18n("Nível de Aprovação Padrão");
            defaultSequence.SeqId = 1;

            Sequences.Add(defaultSequence);
        }

        /// <summary>
        /// Validate does not call this, so a contract type is required only where a caller invokes
        /// it.
        /// </summary>
        public void ValidContractType()
        {
            if (IsContractTypeNone())
                throw new Exception(LanguageExtension.i18n("Tipo do contrato não informado."));
        }

        public void ValidType()
        {
            if (!IsRangeTypeBySeq())
                throw new Exception(LanguageExtension.i18n("Quando é utilizado consulta, é permitido apenas o cadastro de intervalos do tipo sequência."));
        }

        public bool IsRangeTypeBySeq()
        {
            // Compares with Equals on the enum value, which gives the same result as ==.
            return ApprovalRangeTypeEnum.BySeq.Equals(this.ApprovalRangeTypeEnum);
        }

        public bool IsRangeTypeApprove()
        {
            return ApprovalRangeTypeEnum.Approve.Equals(this.ApprovalRangeTypeEnum);
        }

        public bool IsRangeTypeDisapprove()
        {
            return ApprovalRangeTypeEnum.Disaprove.Equals(this.ApprovalRangeTypeEnum);
        }

        public void SetTypeBySeq()
        {
            ApprovalRangeTypeEnum = ApprovalRangeTypeEnum.BySeq;
        }

        /// <summary>
        /// The table name is built from "ApprovalPatternRange" through Prefix.DefaultTableName, and
        /// the constructor passes it to the base class.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ApprovalPatternRange");
        }
        /// <summary>
        /// Column names passed to the field definitions above; ApprovalPatternSeq has its own set,
        /// whose RangeId is used to load the children.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string PatternId = "PatternId";
            public static readonly string AnyValue = "AnyValue";
            public static readonly string InitialValue = "InitialValue";
            public static readonly string EndValue = "EndValue";
            public static readonly string ApprovalRangeTypeId = "ApprovalRangeTypeId";
            public static readonly string ApprovalByQuery = "ApprovalByQuery";
            public static readonly string Description = "Description";
            public static readonly string Query = "Query";
            public static readonly string WtmCode = "WtmCode";
            public static readonly string ContractTypeId = "ContractTypeId";
        }

        /// <summary>
        /// Display labels for the fields, each run through i18n when the struct's statics are first
        /// used.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = LanguageExtension.i18n("Nº");
            public static readonly string PatternId = LanguageExtension.i18n("Nº da Aprovação");
            public static readonly string AnyValue = LanguageExtension.i18n("Qualquer Valor?");
            public static readonly string InitialValue = LanguageExtension.i18n("A Partir do Valor");
            public static readonly string EndValue = LanguageExtension.i18n("Até o Valor");
            public static readonly string ApprovalRangeTypeId = LanguageExtension.i18n("O que fazer?");
            public static readonly string ApprovalByQuery = LanguageExtension.i18n("Aprovação por Consulta");
            public static readonly string Description = LanguageExtension.i18n("Descrição");
            public static readonly string Query = LanguageExtension.i18n("Consulta");
            public static readonly string WtmCode = LanguageExtension.i18n("Cód. Modelo de Aprovação");
            public static readonly string ContractTypeId = LanguageExtension.i18n("Tipo de Contrato");
        }
    }
}
