/*
 * Maps one approval-sequence row (range, order number, name, colors and flags) and holds the list
 * of approver users that belong to it. Handlers hooked in the constructor keep that list in step
 * with the row: it is loaded after a select, stamped with this row's Id and saved after an add or
 * update, and marked deleted and saved after a remove. Before an add or update the row must have a
 * nonzero RangeId and pass Validate. Static helpers renumber and reorder a list of sequences, and
 * the instance checks enforce unique approvers and a digital-signature rule across sibling
 * sequences.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Extentions;
using ContractOne.DI.Factory;
using ContractOne.Domain.Approvals;
using Obberel.DI;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.DI.Approvals
{
    public class ApprovalPatternSeq : TableAdapter
    {
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_RangeId = new TableAdapterField(FieldsName.RangeId, FieldsDescription.RangeId, DbType.Int32);
        private readonly TableAdapterField m_SeqId = new TableAdapterField(FieldsName.SeqId, FieldsDescription.SeqId, DbType.Int32);
        private readonly TableAdapterField m_Name = new TableAdapterField(FieldsName.Name, FieldsDescription.Name, 200);
        private readonly TableAdapterField m_BackColor = new TableAdapterField(FieldsName.BackColor, FieldsDescription.BackColor, DbType.Int64);
        private readonly TableAdapterField m_ForeColor = new TableAdapterField(FieldsName.ForeColor, FieldsDescription.ForeColor, DbType.Int64);
        private readonly TableAdapterField m_ApproveLowerSequences = new TableAdapterField(FieldsName.ApproveLowerSequences, FieldsDescription.ApproveLowerSequences, DbType.Boolean);
        private readonly TableAdapterField m_UseSignProvider = new TableAdapterField(FieldsName.UseSignProvider, FieldsDescription.UseSignProvider, DbType.Boolean);

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ApprovalPatternSeq");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string SeqId = "SeqId";
            public static readonly string RangeId = "RangeId";
            public static readonly string Name = "Name";
            public static readonly string BackColor = "BackColor";
            public static readonly string ForeColor = "ForeColor";
            public static readonly string ApproveLowerSequences = "ApproveLowerSequences";
            public static readonly string UseSignProvider = "UseSignProvider";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = LanguageExtension.i18n("Código");
            public static readonly string SeqId = LanguageExtension.i18n("Sequência");
            public static readonly string RangeId = LanguageExtension.i18n("Nº do Intervalo");
            public static readonly string Name = LanguageExtension.i18n("Descrição");
            public static readonly string BackColor = LanguageExtension.i18n("Cor do Fundo");
            public static readonly string ForeColor = LanguageExtension.i18n("Cor da Fonte");
            public static readonly string ApproveLowerSequences = LanguageExtension.i18n("Aprova Seq. Inferiores");
            public static readonly string UseSignProvider = LanguageExtension.i18n("Assinatura Digital");
        }

        public ApprovalPatternSeq()
            : base(Definition.TableName, true)
        {
            // Starts empty so the handlers and validation can run on a new row before anything is
            // selected; without it, CheckApprover would fail on null.
            Approvers = new List<ApprovalPatternSeqUser>();

            OnBeforeAdd += SettingApprover_OnBeforeSave;
            OnBeforeUpdate += SettingApprover_OnBeforeSave;

            // These handlers run after the row is written, so the Id stamped onto each approver is
            // the one this row has just been saved with.
            OnAfterAdd += ApprovalPatternSeq_OnAfterSave;
            OnAfterUpdate += ApprovalPatternSeq_OnAfterSave;
            
            OnAfterRemove += ApprovalPatternSeq_OnAfterRemove;
            OnAfterSelect += ApprovalPatternSeq_OnAfterSelect;
        }

        private void ApprovalPatternSeq_OnAfterRemove(object Sender, TableAdapterEventArgs e)
        {
            // Every approver, including ones already marked deleted, is flagged deleted so
            // SaveLines removes the child rows together with their parent.
            Approvers.ForEach(c => c.StateRecord = eState.Deleted);
            SaveLines(Approvers);
        }
        private void ApprovalPatternSeq_OnAfterSelect(object sender, TableAdapterEventArgs e)
        {
            // Replaces any in-memory approvers with those stored under this row's Id, so unsaved
            // edits to the list are dropped on every select.
            Approvers = ContractOne.DI.Factory.DBContractOne.GetAll<ApprovalPatternSeqUser>(new KeyValuePair<string, object>(ApprovalPatternSeqUser.FieldsName.SequenceId, Id));
        }

        private void ApprovalPatternSeq_OnAfterSave(object sender, TableAdapterEventArgs e)
        {
            Approvers.ForEach(c => c.SequenceId = Id);
            SaveLines(Approvers);
        }

        private void SettingApprover_OnBeforeSave(object sender, TableAdapterEventArgs e)
        {
            // The range check runs before Validate and only on save paths, so ValidateUser and
            // Validate alone never check RangeId.
            if (RangeId == 0) throw new Exception(LanguageExtension.i18n("Nº do Range é Inválido.{0}Descrição: {1}", Environment.NewLine, Name));

            Validate();
        }

        private void CheckApprover()
        {
            // Approvers marked deleted are left out, so a list that holds only deleted entries
            // counts as empty and is rejected.
            var approvers = Approvers.Where(c => !c.StateRecord.Equals(eState.Deleted)).ToList();

            if (approvers.IsEmpty()) throw new Exception(LanguageExtension.i18n("Deve haver ao menos um usuário aprovador.{0}Descrição: {1}", Environment.NewLine, Name));
            // Grouping uses plain string equality on UserName, so names that differ only in case
            // count as different users.
            if (!approvers.GroupBy(c => c.UserName).Where(c => c.Count() > 1).IsEmpty()) throw new Exception(LanguageExtension.i18n("Usuário deve ser único em cada nível de aprovação.{0}Descrição: {1}", Environment.NewLine, Name));
        }

        /// <summary>
        /// Rejects a user who is an active approver in more than one of the given sequences. For
        /// each name found in any sequence's approvers, deleted ones included, it counts the
        /// sequences holding a non-deleted approver with that exact name. Example: a user active in
        /// sequences 1 and 2 gives a count of 2 and throws, while a user active in 1 and deleted in
        /// 2 gives 1 and passes.
        /// </summary>
        internal void checkIsUserUtil(List<ApprovalPatternSeq> validSeqs)
        {
            var nomesUtilizados = 
                validSeqs.Select(c => 
                    c.Approvers.Select(d => 
                        d.UserName)).ToList();

            foreach (var nomes in nomesUtilizados)
            {
                foreach (var nome in nomes)
                {
                    var quantidade = validSeqs
                        .Select(c => c.Approvers.Where(d => !d.StateRecord.Equals(eState.Deleted))
                    .Where(e => e.UserName == nome))
                    .Where(f => !f.IsEmpty()).Count();

                    if (quantidade > 1) throw new Exception(LanguageExtension.i18n("O usuário: {0} está em mais de uma sequência de aprovação", nome));
                }
            }
        }

        public ApprovalPatternSeq(ApprovalPatternSeq pSettingApprover)
            : this()
        {
            CopyBy(pSettingApprover);
        }

        public int Id { get { return m_Id.GetInt32(); } set { m_Id.Value = value; } }
        public int SeqId { get { return m_SeqId.GetInt32(); } set { m_SeqId.Value = value; } }
        public int RangeId { get { return m_RangeId.GetInt32(); } set { m_RangeId.Value = value; } }
        public string Name { get { return m_Name.GetString(); } set { m_Name.Value = value; } }
        public int BackColor { get { return m_BackColor.GetInt32(); } set { m_BackColor.Value = value; } }
        public int ForeColor { get { return m_ForeColor.GetInt32(); } set { m_ForeColor.Value = value; } }
        public bool ApproveLowerSequences { get { return m_ApproveLowerSequences.GetBoolean(); } set { m_ApproveLowerSequences.Value = value; } }
        public bool UseSignProvider { get { return m_UseSignProvider.GetBoolean(); } set { m_UseSignProvider.Value = value; } }
        public List<ApprovalPatternSeqUser> Approvers { get; set; }

        /// <summary>
        /// Numbers the entries that NotDeleteds yields as 1, 2, 3… in list order and marks each as
        /// modified so the new SeqId values get saved. Example: [A, B, C] with B skipped gives A =
        /// 1 and C = 2.
        /// </summary>
        public static void PutInSequenceAndModifyState(List<ApprovalPatternSeq> pSeq)
        {
            int sequence = 1;

            foreach (var seq in pSeq.NotDeleteds())
            {
                seq.SeqId = sequence++;
                seq.SetModifyState();
            }
        }

        public static void MoveUp(List<ApprovalPatternSeq> pSeq, ApprovalPatternSeq pSeqToMove)
        {
            int actualPosition = pSeq.IndexOf(pSeqToMove);
            // A first element (index 0) or one not in the list (-1) stays where it is.
            if (actualPosition <= 0) return;

            var oldSeqIndex = pSeq[actualPosition - 1];

            pSeq[actualPosition] = oldSeqIndex;
            pSeq[actualPosition - 1] = pSeqToMove;

            // After the swap the whole list is renumbered, so SeqId follows list position rather
            // than the old numbers.
            PutInSequenceAndModifyState(pSeq);
        }

        public static void MoveDown(List<ApprovalPatternSeq> pSeq, ApprovalPatternSeq pSeqToMove)
        {
            int actualPosition = pSeq.IndexOf(pSeqToMove);
            // The last element stays in place.
            if (actualPosition + 1 >= pSeq.Count) return;

            var oldSeqIndex = pSeq[actualPosition + 1];

            pSeq[actualPosition] = oldSeqIndex;
            pSeq[actualPosition + 1] = pSeqToMove;

            PutInSequenceAndModifyState(pSeq);
        }

        internal void Validate()
        {
            if (SeqId == 0) throw new Exception(LanguageExtension.i18n("Sequência é obrigatório"));
            if (string.IsNullOrWhiteSpace(Name)) throw new Exception(LanguageExtension.i18n("Deve haver um nome para a sequência de aprovação."));

            CheckApprover();
        }

        internal void ValidateUser()
        {
            if (SeqId == 0) throw new Exception(LanguageExtension.i18n("Sequência é obrigatório"));
            if (string.IsNullOrWhiteSpace(Name)) throw new Exception(LanguageExtension.i18n("Deve haver um nome para a sequência de aprovação."));

            CheckApprover();
        }

        public void ValidUserSignProvider(bool useSignProvider)
        {
            // Only the sequence whose SeqId is 1 may turn digital signing on; any other SeqId
            // throws when the flag is true.
            if (useSignProvider && !1.Equals(this.SeqId))
                throw new Exception(LanguageExtension.i18n("Assinatura digital disponível apenas para a primeira sequência"));
        }

        /// <summary>
        /// Checks both directions: signing may not be turned off below a sequence that uses it, and
        /// may not be turned on above one that does not.
        /// </summary>
        public void ValidUseSignProvider(bool useSignProvider, List<ApprovalPatternSeq> patternSeqs)
        {
            ValidGreaterSignProvider(useSignProvider, patternSeqs);
            ValidLessSignProvider(useSignProvider, patternSeqs);
        }

        public void ValidGreaterSignProvider(bool useSignProvider, List<ApprovalPatternSeq> patternSeqs)
        {
            // Only turning signing off is checked here, because a higher sequence that signs
            // requires this one to sign too.
            if (useSignProvider) return;


            var hasGreaterSignProvider = patternSeqs
                .Where(c => c.SeqId > this.SeqId && c.UseSignProvider && !eState.Deleted.Equals(c.StateRecord))
                .Any();

            if (hasGreaterSignProvider)
                throw new Exception(LanguageExtension.i18n("Existe sequência superior que utiliza assinatura digital, logo a sequência [{0}] deve utilizar assinatura digital.", this.Name));
        }

        public void ValidLessSignProvider(bool useSignProvider, List<ApprovalPatternSeq> patternSeqs)
        {
            // Only turning signing on is checked here; every lower active sequence must already
            // sign.
            if (!useSignProvider) return;

            var seqs = patternSeqs
                .Where(c => c.SeqId < this.SeqId && !eState.Deleted.Equals(c.StateRecord))
                .OrderByDescending(c => c.SeqId)
                .ToList();

            // Walks the lower sequences from highest to lowest and recurses with the narrowed
            // list. Example: when sequence 3 turns signing on and lower ones are [2, 1], sequence
            // 2 signs, so the recursion checks 1 against its own lower list, and the loop then
            // checks 1 again. If 1 does not sign, the message names the sequence that ran the
            // check.
            foreach (var seq in seqs)
            {
                if (seq.UseSignProvider)
                    seq.ValidUseSignProvider(true, seqs);
                else throw new Exception(LanguageExtension.i18n("Todas as sequências inferiores a sequência {0} devem utilizar assinatura digital.", this.Name));
            }
        }
    }
}
