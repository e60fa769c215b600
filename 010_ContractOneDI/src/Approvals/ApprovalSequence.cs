/*
 * Defines one approval level: a stored row holding its position (SeqId), the approval place it
 * belongs to and a name, plus the users allowed to approve at that level. Table events link the
 * two. Before an add or update the level is validated. After the save each approver is stamped
 * with the level's Id and handed to SaveLines. After a select the approvers are reloaded from the
 * ApprovalSequenceUser table. Static helpers renumber and reorder an in-memory list of levels,
 * load the levels of one place, test whether a user may approve at a level, and refuse removal
 * while a linked process is still pending approval or correction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Approvals.ApprovalSubstitutes;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using Obberel.DI;
using Obberel.Framework;

namespace ContractOne.DI.Approvals
{
    public class ApprovalSequence : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ApprovalSequence");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string SeqId = "SeqId";
            public static readonly string PlaceId = "PlaceId";
            public static readonly string Name = "Name";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string SeqId = "Sequência".i18n();
            public static readonly string PlaceId = "Local".i18n();
            public static readonly string Name = "Descrição".i18n();
        }

        /// <summary>
        /// Identity primary key, assigned by the database on add; approvers are linked to it only
        /// in the after-save handler, once the level itself is stored.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, 11, 0, pPrimaryKey: true, pIdentity: true);
        private readonly TableAdapterField m_SeqId = new TableAdapterField(FieldsName.SeqId, FieldsDescription.SeqId, System.Data.DbType.Int32);
        /// <summary>
        /// Stored as a plain Int32; PlaceEnum reads and writes this same field as an
        /// ApprovalPlaceEnum.
        /// </summary>
        private readonly TableAdapterField m_PlaceId = new TableAdapterField(FieldsName.PlaceId, FieldsDescription.PlaceId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_Name = new TableAdapterField(FieldsName.Name, FieldsDescription.Name, 200);

        /// <summary>
        /// Approvers starts as an empty list, so the handlers can iterate it before anything is
        /// loaded. One validation handler serves both add and update, and one save handler serves
        /// both after-events.
        /// </summary>
        public ApprovalSequence() : base(Definition.TableName, false)
        {
            Approvers = new List<ApprovalSequenceUser>();

            OnBeforeAdd += SettingApprover_OnBeforeSave;
            OnBeforeUpdate += SettingApprover_OnBeforeSave;

            OnAfterAdd += ApprovalSequence_OnAfterSave;
            OnAfterUpdate += ApprovalSequence_OnAfterSave;
            OnAfterSelect += ApprovalSequence_OnAfterSelect;
        }

        /// <summary>
        /// Runs after a select and replaces Approvers with every ApprovalSequenceUser row whose
        /// SequenceId equals this level's Id, so any unsaved edits held in the previous list object
        /// are dropped from this level.
        /// </summary>
        private void ApprovalSequence_OnAfterSelect(object sender, TableAdapterEventArgs e)
        {
            Approvers = Factory.DBContractOne.GetAll<ApprovalSequenceUser>
                (new KeyValuePair<string, object>(ApprovalSequenceUser.FieldsName.SequenceId, Id));
        }

        /// <summary>
        /// Runs after both add and update, when the level row is already stored. Each approver,
        /// including ones added since the load, is pointed at this level's Id before the whole list
        /// is passed to SaveLines.
        /// </summary>
        private void ApprovalSequence_OnAfterSave(object sender, TableAdapterEventArgs e)
        {
            Approvers.ForEach(c => c.SequenceId = Id);
            SaveLines(Approvers);
        }

        /// <summary>
        /// Checks run in order. A zero SeqId is rejected first, then the place lookup, then
        /// ApprovalPlaceEnum.None, and last the approver list. The first failure throws from the
        /// before-save event.
        /// </summary>
        private void SettingApprover_OnBeforeSave(object sender, TableAdapterEventArgs e)
        {
            if (SeqId == 0)
                throw new Exception("Sequência é obrigatório".i18n());
            // Accepted only when the ApprovalPlace loaded by PlaceId reports the same ID back; for
            // example, PlaceId 3 passes only if the loaded place's ID converts to 3.
            if (Factory.DBContractOne.GetByKey<ApprovalPlace>(PlaceId).ID.To<int>() != PlaceId)
                throw new Exception("Local de Aprovação Inválido.".i18n());
            if (PlaceEnum == ApprovalPlaceEnum.None)
                throw new Exception("Local de Aprovação Inválido.".i18n());
            CheckApprover();
        }

        /// <summary>
        /// Only approvers not marked Deleted are counted, so a level whose users are all being
        /// removed fails as if it had none. Duplicates are found by grouping on UserName with
        /// default string equality, which is case-sensitive: ["ana", "bia", "ana"] throws, while
        /// ["ana", "Ana"] passes.
        /// </summary>
        private void CheckApprover()
        {
            var approversToCheck = Approvers.Where(c => c.StateRecord != Obberel.DI.eState.Deleted).ToList();
            if (approversToCheck.IsEmpty())
                throw new Exception("Deve haver ao menos um usuário aprovador.".i18n());

            if (approversToCheck.GroupBy(c => c.UserName).Where(c => c.Count() > 1).IsEmpty() == false)
                throw new Exception("Usuário deve ser único em cada nível de aprovação".i18n());
        }

        /// <summary>
        /// Calls the parameterless constructor first, so the empty list and event handlers are in
        /// place before CopyBy runs on the source level.
        /// </summary>
        public ApprovalSequence(ApprovalSequence pSettingApprover):this()
        {
            CopyBy(pSettingApprover);
        }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int SeqId
        {
            get { return m_SeqId.GetInt32(); }
            set { m_SeqId.Value = value; }
        }

        public int PlaceId
        {
            get { return m_PlaceId.GetInt32(); }
            set { m_PlaceId.Value = value; }
        }

        /// <summary>
        /// Casts PlaceId straight to the enum with no range check, so an unknown number gives an
        /// undefined enum value rather than an error. Writing it stores the enum's integer in the
        /// same field as PlaceId.
        /// </summary>
        public ApprovalPlaceEnum PlaceEnum
        {
            get { return (ApprovalPlaceEnum)PlaceId; }
            set { m_PlaceId.Value = value.To<int>(); }
        }

        public string Name
        {
            get { return m_Name.GetString(); }
            set { m_Name.Value = value; }
        }

        /// <summary>
        /// Child approver rows for this level; replaced on select and stamped and saved after add
        /// or update.
        /// </summary>
        public List<ApprovalSequenceUser> Approvers { get; set; }

        /// <summary>
        /// Renumbers SeqId from 1 within each place, in the order the levels appear in pSeq,
        /// because GroupBy keeps source order inside each group. For example, places [A, B, A, A]
        /// give SeqIds [1, 1, 2, 3]. Only the in-memory objects change; nothing is saved here.
        /// </summary>
        public static void PutInSequence(List<ApprovalSequence> pSeq)
        {
            foreach (var group in pSeq.GroupBy(c => c.PlaceEnum))
            {
                var i = 1;
                foreach (var approvalSequence in group)
                {
                    approvalSequence.SeqId = i++;
                }
            }
        }

        /// <summary>
        /// Uses a fresh ApprovalSequence only as the query source. It filters on PlaceId equal to
        /// the place's integer and fills a new list of levels; the query adds no ordering.
        /// </summary>
        public static List<ApprovalSequence> GetAllBy(ApprovalPlaceEnum pApprovalPlace)
        {
            var approvalSequence = Factory.DBContractOne.CreateObject<ApprovalSequence>();
            var query = new TableQuery(approvalSequence, true, "T0");
            query.Where.Add(new QueryParam(approvalSequence.Collumns[FieldsName.PlaceId], pApprovalPlace.To<int>()));
            return approvalSequence.FillCollection<ApprovalSequence>(query, null);
        }

        /// <summary>
        /// Swaps pSeqToMove with the entry just before it, then renumbers the whole list. It does
        /// nothing when the level is already first, or when IndexOf returns -1, since both are
        /// caught by &lt;= 0. For example, [x, y, z] with z moved gives [x, z, y], and if all three
        /// share one place their SeqIds become 1, 2, 3.
        /// </summary>
        public static void MoveUp(List<ApprovalSequence> pSeq, ApprovalSequence pSeqToMove)
        {
            var currentPosition = pSeq.IndexOf(pSeqToMove);
            if (currentPosition <= 0)
                return;

            var aboveSeq = pSeq[currentPosition - 1];
            pSeq[currentPosition] = aboveSeq;
            pSeq[currentPosition - 1] = pSeqToMove;

            PutInSequence(pSeq);
        }

        /// <summary>
        /// Mirror of MoveUp: swaps with the next entry and renumbers. The guard stops on -1 and on
        /// the last index, Count - 1, which has no entry below; in a list of 3, only indexes 0 and
        /// 1 can move down.
        /// </summary>
        public static void MoveDown(List<ApprovalSequence> pSeq, ApprovalSequence pSeqToMove)
        {
            var currentPosition = pSeq.IndexOf(pSeqToMove);
            if (currentPosition < 0 || currentPosition >= (pSeq.Count - 1))
                return;

            var belowSeq = pSeq[currentPosition + 1];
            pSeq[currentPosition] = belowSeq;
            pSeq[currentPosition + 1] = pSeqToMove;

            PutInSequence(pSeq);
        }

        /// <summary>
        /// Loads the level by key and returns true when any of its approvers' UserName matches, by
        /// Equals, one of the codes the substitute service returns for this user and place.
        /// Approvers is read from the loaded level, which the after-select handler fills. A level
        /// with no approvers, or an empty code list, gives false.
        /// </summary>
        public static bool UserHasPrivilegies(int pSequenceId, ApprovalPlaceEnum pApprovalPlaceEnum, string pUserName)
        {
            ApprovalSubstitutes.IApprovalSubstituteService approvalSubstituteService = new ApprovalSubstituteService();
            var userApprovalCodes = approvalSubstituteService.GetUserApprovalCodes(pApprovalPlaceEnum, pUserName);
            var approvalSequence = Factory.DBContractOne.GetByKey<ApprovalSequence>(pSequenceId, "Nível de Aprovação".i18n());
            return approvalSequence.Approvers
                .Any(c => userApprovalCodes.Any(x => x.Equals(c.UserName)));
        }

        /// <summary>
        /// Throws if any additive pending approval or correction is linked to a level. This query
        /// is limited to sequence.Id, so only a pending additive on that level blocks the removal.
        /// </summary>
        public static void ValidRemoveAdditiveApprovalSeq(ApprovalSequence sequence)
        {
            var approvalSequence = Factory.DBContractOne.CreateObject<ApprovalSequence>();
            var contratoAdtApproval = Factory.DBContractOne.CreateObject<Contracts.Additivies.ContractAdditiveApproval>();
            var contratoAdt = Factory.DBContractOne.CreateObject<Contracts.Additivies.ContractAdditive>();

            var tApprovalSequence = new TableQuery(approvalSequence, true, "T0");
            var tContratoAdtApproval = new TableQuery(contratoAdtApproval, true, "T1");
            var tContratoAdt = new TableQuery(contratoAdt, false, "T2");

            // First join matches the level's Id to ContractAdditiveApproval.ApprovalSequenceId.
            // The second matches ContractAdditiveId to the additive's Id, so each result row is
            // one additive reached through this level.
            tApprovalSequence.Joins.Add(new Join(tContratoAdtApproval, 
                new WhereCollection(new QueryParam(approvalSequence.Collumns[FieldsName.Id]) { Value1Column = new QueryParam(contratoAdtApproval.Collumns[Contracts.Additivies.ContractAdditiveApproval.FieldsName.ApprovalSequenceId]) })
                ));
            tApprovalSequence.Joins.Add(new Join(tContratoAdt,
                new WhereCollection(new QueryParam(contratoAdtApproval.Collumns[Contracts.Additivies.ContractAdditiveApproval.FieldsName.ContractAdditiveId]) { Value1Column = new QueryParam(contratoAdt.Collumns[Contracts.Additivies.ContractAdditive.FieldsName.Id]) })
                ));

            // The status test uses In, so it groups with the level filter as a single condition.
            tApprovalSequence.Where.Add(new QueryParam(approvalSequence.Collumns[FieldsName.Id], sequence.Id));
            var approvalStatus = new List<ContractStatusEnum>() { ContractStatusEnum.PendingApproval, ContractStatusEnum.PendingCorrection };
            tApprovalSequence.Where.Add(new QueryParam(contratoAdt.Collumns[Contracts.Additivies.ContractAdditive.FieldsName.StatusId], Obberel.DI.eCondition.In, approvalStatus));

            var dt = approvalSequence.GetData(tApprovalSequence);
            // Any row at all blocks the removal; the method returns normally only when the query
            // comes back empty.
            if (dt.Rows.Count > 0)
                throw new Exception("Existe(m) processo(s) pendente(s) de aprovação ou correção. Aprove ou reprove esse(s) processo(s) para remover a sequência de aprovação".i18n());
        }

        /// <summary>
        /// Blocks removal of a level while a contract down payment linked to it has StatusId
        /// PendingApproval or PendingCorrection. It joins the level to
        /// ContractDownPaymentApprovalSequence on ApprovalSequenceId, then to ContractDownPayment
        /// on ContractDownPaymentId, and throws if the query returns any row.
        /// </summary>
        public static void ValidRemoveDownPaymentApprovalSequence(ApprovalSequence sequence)
        {
            var approvalSequence = Factory.DBContractOne.CreateObject<ApprovalSequence>();
            var downPaymentSequence = Factory.DBContractOne.CreateObject<ContractDownPaymentApprovalSequence>();
            var downPayment = Factory.DBContractOne.CreateObject<ContractDownPayment>();

            var tApprovalSequence = new TableQuery(approvalSequence, true, "T0");
            var tDownPaymentSequence = new TableQuery(downPaymentSequence, false, "T1");
            var tDownPayment = new TableQuery(downPayment, false, "T2");

            tApprovalSequence.Joins.Add(new Join(tDownPaymentSequence, 
                new WhereCollection(new QueryParam(approvalSequence.Collumns[FieldsName.Id]) { Value1Column = new QueryParam(downPaymentSequence.Collumns[ContractDownPaymentApprovalSequence.FieldsName.ApprovalSequenceId]) })
                ));
            tApprovalSequence.Joins.Add(new Join(tDownPayment,
                new WhereCollection(new QueryParam(downPaymentSequence.Collumns[ContractDownPaymentApprovalSequence.FieldsName.ContractDownPaymentId]) { Value1Column = new QueryParam(downPayment.Collumns[ContractDownPayment.FieldsName.Id]) })
                ));
            // Like the additive check, this limits the check to the level being removed, and
            // uses In instead of two Or conditions.
            tApprovalSequence.Where.Add(new QueryParam(approvalSequence.Collumns[FieldsName.Id], sequence.Id));
            var approvalStatus = new List<ContractStatusEnum>() { ContractStatusEnum.PendingApproval, ContractStatusEnum.PendingCorrection };
            tApprovalSequence.Where.Add(new QueryParam(downPayment.Collumns[ContractDownPayment.FieldsName.StatusId], Obberel.DI.eCondition.In, approvalStatus));

            var dt = approvalSequence.GetData(tApprovalSequence);
            if (dt.Rows.Count > 0)
                throw new Exception("Existe(m) processo(s) pendente(s) de aprovação ou correção. Aprove ou reprove esse(s) processo(s) para remover a sequência de aprovação".i18n());
        }

        /// <summary>
        /// Same shape as the additive check. It is limited to sequence.Id, and measurements use
        /// MeasurementStatusEnum.PendingApproved in place of ContractStatusEnum.PendingApproval.
        /// </summary>
        public static void ValidRemoveMeasurementApproval(ApprovalSequence sequence)
        {
            var approvalSequence = Factory.DBContractOne.CreateObject<ApprovalSequence>();
            var approvals = Factory.DBContractOne.CreateObject<Measurements.MeasurementApproval>();
            var measurements = Factory.DBContractOne.CreateObject<Measurements.Measurement>();

            var tApprovalSequence = new TableQuery(approvalSequence, true, "T0");
            var tApprovals = new TableQuery(approvals, false, "T1");
            var tMeasurements = new TableQuery(measurements, false, "T2");

            // The chain runs from the level's Id to MeasurementApproval.ApprovalSequenceId, then
            // from MeasurementApproval.MeasurementId to Measurement.Id. The status filter is
            // tested on the measurement at the end of the chain.
            tApprovalSequence.Joins.Add(new Join(tApprovals,
                new WhereCollection(new QueryParam(approvalSequence.Collumns[FieldsName.Id]) { Value1Column = new QueryParam(approvals.Collumns[Measurements.MeasurementApproval.FieldsName.ApprovalSequenceId]) })
                ));
            tApprovalSequence.Joins.Add(new Join(tMeasurements,
                new WhereCollection(new QueryParam(approvals.Collumns[Measurements.MeasurementApproval.FieldsName.MeasurementId]) { Value1Column = new QueryParam(measurements.Collumns[Measurements.Measurement.FieldsName.Id]) })
                ));

            tApprovalSequence.Where.Add(new QueryParam(approvalSequence.Collumns[FieldsName.Id], sequence.Id));
            var approvalStatus = new List<Measurements.MeasurementStatusEnum>() { Measurements.MeasurementStatusEnum.PendingApproved, Measurements.MeasurementStatusEnum.PendingCorrection };
            tApprovalSequence.Where.Add(new QueryParam(measurements.Collumns[Measurements.Measurement.FieldsName.StatusId], Obberel.DI.eCondition.In, approvalStatus));

            var dt = approvalSequence.GetData(tApprovalSequence);
            if (dt.Rows.Count > 0)
                throw new Exception("Existe(m) processo(s) pendente(s) de aprovação ou correção. Aprove ou reprove esse(s) processo(s) para remover a sequência de aprovação".i18n());
        }
        /// <summary>
        /// Same shape as the additive check, for disputes. It is limited to sequence.Id, so only a
        /// pending dispute on that level blocks the removal.
        /// </summary>
        public static void ValidRemoveDisagreementContractApproval(ApprovalSequence sequence)
        {
            var approvalSequence = Factory.DBContractOne.CreateObject<ApprovalSequence>();
            var disagreementApproval = Factory.DBContractOne.CreateObject<DisagreementContractApproval>();
            var contractDisagreement = Factory.DBContractOne.CreateObject<DisagreementContract>();

            var tApprovalSequence = new TableQuery(approvalSequence, true, "T0");
            var tDisagreementApproval = new TableQuery(disagreementApproval, false, "T1");
            var tDisagreementContract = new TableQuery(contractDisagreement, false, "T2");

            // The chain runs from the level to DisagreementContractApproval on ApprovalSequenceId,
            // then to DisagreementContract on DisagreementContractId. The pending-status filter is
            // tested on the dispute itself.
            tApprovalSequence.Joins.Add(new Join(tDisagreementApproval,
                new WhereCollection(new QueryParam(approvalSequence.Collumns[FieldsName.Id]) { Value1Column = new QueryParam(disagreementApproval.Collumns[DisagreementContractApproval.FieldsName.ApprovalSequenceId]) })
                ));
            tApprovalSequence.Joins.Add(new Join(tDisagreementContract,
                new WhereCollection(new QueryParam(disagreementApproval.Collumns[DisagreementContractApproval.FieldsName.DisagreementContractId]) { Value1Column = new QueryParam(contractDisagreement.Collumns[DisagreementContract.FieldsName.Id]) })
                ));

            tApprovalSequence.Where.Add(new QueryParam(approvalSequence.Collumns[FieldsName.Id], sequence.Id));
            var approvalStatus = new List<ContractStatusEnum>() { ContractStatusEnum.PendingApproval, ContractStatusEnum.PendingCorrection };
            tApprovalSequence.Where.Add(new QueryParam(contractDisagreement.Collumns[DisagreementContract.FieldsName.StatusId], Obberel.DI.eCondition.In, approvalStatus));

            var dt = approvalSequence.GetData(tApprovalSequence);
            if (dt.Rows.Count > 0)
                throw new Exception("Existe(m) processo(s) pendente(s) de aprovação ou correção. Aprove ou reprove esse(s) processo(s) para remover a sequência de aprovação".i18n());
        }

        /// <summary>
        /// Guarantee payment form of the removal check. It joins the level to
        /// ContractGuaranteePaymentApprovalSequence on ApprovalSequenceId, then to
        /// ContractGuaranteePayment on ContractGuaranteePaymentId. It throws when any such payment
        /// is PendingApproval or PendingCorrection. Each removal check covers only its own kind of
        /// process.
        /// </summary>
        public static void ValidRemoveGuaranteePaymentApprovalSequence(ApprovalSequence sequence)
        {
            var approvalSequence = Factory.DBContractOne.CreateObject<ApprovalSequence>();
            var guaranteePaymentSequence = Factory.DBContractOne.CreateObject<ContractGuaranteePaymentApprovalSequence>();
            var guaranteePayment = Factory.DBContractOne.CreateObject<ContractGuaranteePayment>();

            var tApprovalSequence = new TableQuery(approvalSequence, true, "T0");
            var tGuaranteePaymentSequence = new TableQuery(guaranteePaymentSequence, false, "T1");
            var tGuaranteePayment = new TableQuery(guaranteePayment, false, "T2");

            tApprovalSequence.Joins.Add(new Join(tGuaranteePaymentSequence,
                new WhereCollection(new QueryParam(approvalSequence.Collumns[FieldsName.Id]) { Value1Column = new QueryParam(guaranteePaymentSequence.Collumns[ContractGuaranteePaymentApprovalSequence.FieldsName.ApprovalSequenceId]) })
                ));
            tApprovalSequence.Joins.Add(new Join(tGuaranteePayment,
                new WhereCollection(new QueryParam(guaranteePaymentSequence.Collumns[ContractGuaranteePaymentApprovalSequence.FieldsName.ContractGuaranteePaymentId]) { Value1Column = new QueryParam(guaranteePayment.Collumns[ContractGuaranteePayment.FieldsName.Id]) })
                ));
            tApprovalSequence.Where.Add(new QueryParam(approvalSequence.Collumns[FieldsName.Id], sequence.Id));
            var approvalStatus = new List<ContractStatusEnum>() { ContractStatusEnum.PendingApproval, ContractStatusEnum.PendingCorrection };
            tApprovalSequence.Where.Add(new QueryParam(guaranteePayment.Collumns[ContractGuaranteePayment.FieldsName.StatusId], Obberel.DI.eCondition.In, approvalStatus));

            var dt = approvalSequence.GetData(tApprovalSequence);
            if (dt.Rows.Count > 0)
                throw new Exception("Existe(m) processo(s) pendente(s) de aprovação ou correção. Aprove ou reprove esse(s) processo(s) para remover a sequência de aprovação".i18n());
        }
    }
}
