/*
 * Maintains approval patterns. It reads patterns, places and range types through DBContractOne,
 * and adds, updates, deletes and copies patterns with their ranges, sequences and approver users.
 * Before saving, Add and Update clear the sequences under ranges of the approve or disapprove
 * type. Update of an automatic pattern and Delete both throw once an approval flow refers to the
 * pattern. The bulk copy inserts one new pattern per target company through the injected domain
 * service, each company in its own transaction, records per-company failures as notifications
 * instead of stopping, and raises start, progress and end events around the loop. A second copy
 * path clones one pattern in memory, marks every child as new, and saves it with a single Add
 * call.
 */
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.Common.Notifications;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Settings;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Integrity;
using Obberel.DI;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.DI.Approvals
{
    /// <summary>
    /// Notifications collected by the bulk copy live in the NotificationContext base and are
    /// exposed through NotificationsCtx and HasCtxNotifications.
    /// </summary>
    public class ApprovalPatternService : NotificationContext, IApprovalPatternService
    {
        /// <summary>
        /// Domain-layer service that inserts the header, range, sequence and approver rows. Only
        /// the bulk copy path uses it, because each child needs the Id of the parent row it has
        /// just inserted.
        /// </summary>
        private readonly Domain.Approvals.IApprovalPatternService _approvalPatternService;
        /// <summary>
        /// Used by the bulk copy to open one transaction per target company; each transaction is
        /// marked complete only after all rows for that company are inserted.
        /// </summary>
        private readonly ITransactionControl _transactionControl;

        public ApprovalPatternService(Domain.Approvals.IApprovalPatternService approvalPatternService, ITransactionControl transactionControl)
        {
            _approvalPatternService = approvalPatternService;
            _transactionControl = transactionControl;
        }

        public IReadOnlyCollection<Notification> NotificationsCtx => Notifications;

        public bool HasCtxNotifications => HasNotifications;

        public ApprovalPattern GetByKey(int id)
        {
            var pattern = DBContractOne.GetByKey<ApprovalPattern>(id);
            return pattern;
        }

        public IEnumerable<ApprovalPattern> GetPatternsByPlace(ApprovalPlaceEnum place)
        {
            // Filters on the place enum value only, with no company filter, so it returns patterns
            // of every company for that place.
            return DBContractOne.GetAll<ApprovalPattern>(new KeyValuePair<string, object>(ApprovalPattern.FieldsName.PlaceId, place));
        }

        public IEnumerable<ApprovalPattern> GetAll()
        {
            return DBContractOne.GetAll<ApprovalPattern>();
        }

        public IEnumerable<ApprovalPlace> GetPlaces()
        {
            return DBContractOne.GetAll<ApprovalPlace>();
        }

        public IEnumerable<ApprovalRangeType> GetRangeTypes()
        {
            return DBContractOne.GetAll<ApprovalRangeType>();
        }

        public void Add(ApprovalPattern approvalPattern)
        {
            // The saving user comes from the current connection and overwrites any value the
            // caller set.
            approvalPattern.UserName = Connection.Instance.ConnectionParameter.UserName;

            // Compared against the existing patterns of the same company and place; it throws
            // before anything is written.
            ValidateEffectiveDate(approvalPattern, approvalPattern.EffectiveDate);

            // Runs before Add so that sequences under approve or disapprove ranges are not saved
            // with the new pattern.
            RemoveSequencesIfRangeTypeIsNotBySequence(approvalPattern);

            approvalPattern.Add();
        }

        public void Update(ApprovalPattern approvalPattern)
        {
            // Only automatic patterns are blocked when a flow already uses them. Unlike Add, the
            // effective date is not checked again here.
            if (approvalPattern.IsAuto)
                ValidIfRemove(approvalPattern);

            RemoveSequencesIfRangeTypeIsNotBySequence(approvalPattern);

            approvalPattern.Update();
        }

        public void Delete(int id)
        {
            var appPattern = DBContractOne.GetByKey<ApprovalPattern>(id, "Modelo de Aprovação".i18n());
            // Throws and leaves the record untouched if any approval flow references this pattern
            // at its place.
            ValidIfRemove(appPattern);
            appPattern.StateRecord = eState.Removed;
            appPattern.Remove();
        }

        /// <summary>
        /// Only ranges of the approve or disapprove type lose their sequences; ranges of any other
        /// type keep theirs unchanged.
        /// </summary>
        private void RemoveSequencesIfRangeTypeIsNotBySequence(ApprovalPattern approvalPattern)
        {
            foreach (var range in approvalPattern.Ranges)
                if (range.IsRangeTypeApprove() || range.IsRangeTypeDisapprove())
                    RemoveSequences(range);
        }

        private void RemoveSequences(ApprovalPatternRange range)
        {
            // A new range has no stored sequences, so its list is simply replaced with an empty
            // one. A changed range has persisted sequences, which are marked Removed instead of
            // being dropped from the list. Ranges in any other state are left as they are.
            switch (range.StateRecord)
            {
                case eState.NewRow:
                    range.Sequences = new List<ApprovalPatternSeq>();
                    break;
                case eState.Changed:
                    RemoveSequences(range.Sequences);
                    break;
            }
        }

        private void RemoveSequences(List<ApprovalPatternSeq> sequences)
        {
            // The approver users of each sequence are marked Removed along with the sequence
            // itself.
            foreach (var seq in sequences)
            {
                RemoveSeqUsers(seq.Approvers);
                seq.StateRecord = eState.Removed;
            }
        }

        private void RemoveSeqUsers(List<ApprovalPatternSeqUser> users)
        {
            foreach (var seqUser in users)
                seqUser.StateRecord = eState.Removed;
        }

        private void ValidIfRemove(ApprovalPattern appPattern)
        {
            // Shared by Update and Delete as the guard against changing a pattern that a process
            // already follows.
            if (HasFlow(appPattern))
                throw new Exception("Já existe processo com a vigência.".i18n());
        }

        /// <summary>
        /// Matches flows on both the pattern Id and the pattern's place, and returns true when at
        /// least one exists.
        /// </summary>
        public bool HasFlow(ApprovalPattern appPattern)
        {
            var flows = DBContractOne.GetAll<ApprovalFlow>(new KeyValuePair<string, object>(ApprovalFlow.FieldsName.PatternId, appPattern.Id),
                                                    new KeyValuePair<string, object>(ApprovalFlow.FieldsName.PlaceId, appPattern.PlaceEnum));
            return flows.Any();
        }

        public void ValidateEffectiveDate(ApprovalPattern pattern, DateTime effectiveDate)
        {
            // Both lookups run before the try block, so any exception they raise reaches the
            // caller without the company and place suffix.
            var compSource = DBContractOne.GetByKey<CompanySource>(pattern.CompanyId, "Empresa");
            var place = DBContractOne.GetByKey<ApprovalPlace>(pattern.PlaceId, "Local de aprovação");

            try
            {
                // Returns every pattern of the same company and place, including the one being
                // saved; the c.Id != pattern.Id test excludes it from both checks.
                var patterns = DBContractOne.GetAll<ApprovalPattern>
                    (
                        new KeyValuePair<string, object>(ApprovalPattern.FieldsName.CompanyId, pattern.CompanyId),
                        new KeyValuePair<string, object>(ApprovalPattern.FieldsName.PlaceId, pattern.PlaceId)
                    );

                // Dates are compared through FirstHour, so two patterns on the same day clash
                // whatever their times. Example: an existing pattern dated the 10th rejects a new
                // pattern for the 10th.
                if (patterns.Exists(c => c.EffectiveDate.FirstHour() == effectiveDate.FirstHour() && c.Id != pattern.Id))
                    throw new Exception("Já existe vigência com a data informada: {0}".i18n($"{effectiveDate:dd/MM/yyyy}"));

                // A date that falls before any existing date is rejected. With patterns on the 1st
                // and the 10th, a date of the 5th fails here, while the 15th passes both checks.
                if (patterns.Exists(c => c.EffectiveDate.Date.FirstHour() > effectiveDate.Date.FirstHour() && c.Id != pattern.Id))
                    throw new Exception("Vigência não deve ser menor que a última vigência informada".i18n());

            }
            catch (Exception ex)
            {
                // Every failure inside the try, including the two above, is rethrown with its
                // original message, followed by the company name and place description on separate
                // lines.
                throw new Exception("{0}{1}Empresa: {2}.{1}Local de Aprovação: {3}".i18n(ex.Message, Environment.NewLine, compSource.CompanyName, place.Description));
            }
        }

        /// <summary>
        /// Copies the source pattern to each listed company. Notifications left from a previous run
        /// are cleared first. A company whose validation or copy throws gets a notification keyed
        /// by its company id, and the loop moves on. Progress is reported after each company,
        /// whether its copy succeeded or failed.
        /// </summary>
        public void CopyApprovalPattern(ApprovalPattern appPatternSource, List<ApprovalPatternCopy> appPatternsCopy)
        {
            ClearNotifications();

            IPercentageCalculator percCalc = new PercentageCalculator();

            SetOnStartProcessDoc("Copiando modelo...".i18n());

            foreach (var appPatternCopy in appPatternsCopy)
            {
                try
                {
                    // Validation runs before the transaction opens, so an invalid entry never
                    // starts one.
                    appPatternCopy.Validate();

                    using (var transCtrl = _transactionControl.StartTrans())
                    {
                        CreateApprovalPattern(appPatternSource, appPatternCopy);
                        // Reached only when the header and all children were inserted without an
                        // exception.
                        transCtrl.Complete();
                    }
                }
                catch (Exception ex)
                {
                    AddNotification("Company{0}".i18n(appPatternCopy.CompanySourceId), ex.Message + "\n");
                }

                // The percentage is derived from the whole list and the position of the current
                // entry in it.
                SetOnProcessDoc(percCalc.CalcPercentageProcess(appPatternsCopy, appPatternCopy));
            }

            SetOnEndProcessDoc();
        }

        private void CreateApprovalPattern(ApprovalPattern appPatternSource, ApprovalPatternCopy appPatternCopy)
        {
            // The header is inserted first so that its generated Id exists before the ranges are
            // mapped onto it.
            var approvalPatternLinq = CreateApprovalPatternHeader(appPatternSource, appPatternCopy);

            CreateApprovalPatternsChildren(approvalPatternLinq, appPatternSource);
        }

        private Domain.Approvals.ApprovalPattern CreateApprovalPatternHeader(ApprovalPattern appPatternSource, ApprovalPatternCopy appPatternCopy)
        {
            // Only the company and effective date come from the copy entry; every other header
            // field comes from the source pattern. Ranges start empty and are filled by
            // CreateApprovalPatternsChildren.
            var approvalPatternLinq = new Domain.Approvals.ApprovalPattern
            {
                CompanyId = appPatternCopy.CompanySourceId,
                EffectiveDate = appPatternCopy.NewEffectiveDate,
                PlaceId = appPatternSource.PlaceId,
                IsAuto = appPatternSource.IsAuto,
                HasRange = appPatternSource.HasRange,
                HasSeq = appPatternSource.HasSeq,
                UserName = appPatternSource.UserName,
                HasQuery = appPatternSource.HasQuery,
                Ranges = new List<Domain.Approvals.ApprovalPatternRange>()
            };

            _approvalPatternService.AddApprovalPattern(approvalPatternLinq);
            return approvalPatternLinq;
        }

        private void CreateApprovalPatternsChildren(Domain.Approvals.ApprovalPattern approvalPatternLinq, ApprovalPattern appPatternSource)
        {
            // Levels are inserted top-down, range, then its sequences, then each sequence's
            // approvers, because each child is mapped with the Id of the row inserted just before
            // it.
            approvalPatternLinq.Ranges.Capacity = appPatternSource.Ranges.Count;
            foreach (var rangeSource in appPatternSource.Ranges)
            {
                var approvalPatternRange = MapApprovalPatternRange(rangeSource, approvalPatternLinq.Id);

                // A range approved by query keeps its contract type only when the new pattern uses
                // contract types; otherwise the contract type is set to none before the range is
                // inserted.
                if (approvalPatternRange.ApprovalByQuery && !approvalPatternLinq.UseContractType())
                    approvalPatternRange.SetContractTypeNone();

                _approvalPatternService.AddApprovalPatternRange(approvalPatternRange);

                approvalPatternRange.Sequences = new List<Domain.Approvals.ApprovalPatternSeq>();
                approvalPatternRange.Sequences.Capacity = rangeSource.Sequences.Count;
                // AddRange enumerates the Select, so the sequence and approver inserts inside the
                // lambdas happen here, in source order. The lists afterwards mirror exactly what
                // was inserted.
                approvalPatternRange.Sequences.AddRange
                (
                           rangeSource.Sequences.Select(seqSource =>
                            {
                                var seq = MapApprovalPatternSeq(seqSource, approvalPatternRange.Id);
                                _approvalPatternService.AddApprovalPatternSeq(seq);
                                seq.Approvers = new List<Domain.Approvals.ApprovalPatternSeqUser>();
                                seq.Approvers.Capacity = seqSource.Approvers.Count;
                                seq.Approvers.AddRange
                                    (
                                        seqSource.Approvers.Select(seqUserSource =>
                                        {
                                            var aprov = MapApprovalPatternSeqUser(seqUserSource, seq.Id);
                                            _approvalPatternService.AddApprovalPatternSeqUser(aprov);
                                            return aprov;
                                        })
                                    );

                                return seq;
                            })
                );
            }
        }

        /// <summary>
        /// Copies a pattern to one company in memory. The source is reloaded by its key, cloned
        /// through the copy constructor with the target company and date, marked new, given cloned
        /// children, and saved with Add. No transaction, notification or effective-date check is
        /// involved here.
        /// </summary>
        public void CopyApprovalPattern(ApprovalPattern appPatternSource, ApprovalPatternCopy appPatternCopy)
        {
            appPatternSource.GetByKey();

            var appPattern = new ApprovalPattern(appPatternSource)
            {
                StateRecord = eState.NewRow,
                CompanyId = appPatternCopy.CompanySourceId,
                EffectiveDate = appPatternCopy.NewEffectiveDate
            };

            CopyApprovalPatternFields(appPatternSource, appPattern);
            appPattern.Add();
        }

        /// <summary>
        /// Clones every range, sequence and approver of the source into appPattern. Each clone's
        /// parent-link id is set to 0 and its state to NewRow, so none of them points back to the
        /// source's rows.
        /// </summary>
        public void CopyApprovalPatternFields(ApprovalPattern appPatternSource, ApprovalPattern appPattern)
        {
            appPattern.Ranges.Capacity = appPatternSource.Ranges.Count;

            // Ranges are mapped in parallel, and AsOrdered keeps the result in source order.
            // appPattern.Ranges is written only after ToList has finished, so no shared list is
            // changed from several threads; each lambda writes only to its own new range.
            var ranges = appPatternSource.Ranges.AsParallel().AsOrdered().Select(rangeSource =>
            {
                var range = MapApprovalPatternRangeDI(rangeSource);
                range.PatternId = 0;

                // This is the same contract-type rule as the bulk copy, applied against the target
                // pattern.
                if (range.ApprovalByQuery && !appPattern.UseContractType())
                    range.SetContractTypeNone();

                range.StateRecord = eState.NewRow;
                range.Sequences.Capacity = rangeSource.Sequences.Count;
                range.Sequences.AddRange
                (
                    rangeSource.Sequences.Select(seqSource =>
                    {
                        var seq = MapApprovalPatternSeqDI(seqSource);
                        seq.RangeId = 0;
                        seq.StateRecord = eState.NewRow;
                        seq.Approvers.Capacity = seqSource.Approvers.Count;
                        seq.Approvers.AddRange
                            (
                                seqSource.Approvers.Select(seqUserSource =>
                                {
                                    var seqUser = MapApprovalPatternSeqUserDI(seqUserSource);
                                    seqUser.SequenceId = 0;
                                    seqUser.StateRecord = eState.NewRow;
                                    return seqUser;
                                })
                            );

                        return seq;
                    })
                );

                return range;
            }).ToList();

            appPattern.Ranges.AddRange(ranges);
        }

        /// <summary>
        /// Copies only the user name; sequenceId is the Id of the sequence row that was just
        /// inserted.
        /// </summary>
        private Domain.Approvals.ApprovalPatternSeqUser MapApprovalPatternSeqUser(ApprovalPatternSeqUser seqUserSource, int sequenceId)
        {
            return new Domain.Approvals.ApprovalPatternSeqUser
            {
                SequenceId = sequenceId,
                UserName = seqUserSource.UserName
            };
        }

        /// <summary>
        /// Copies the display and behaviour fields of a sequence and links it to the newly inserted
        /// range through rangeId.
        /// </summary>
        private Domain.Approvals.ApprovalPatternSeq MapApprovalPatternSeq(ApprovalPatternSeq seqSource, int rangeId)
        {
            return new Domain.Approvals.ApprovalPatternSeq
            {
                RangeId = rangeId,
                SeqId = seqSource.SeqId,
                Name = seqSource.Name,
                BackColor = seqSource.BackColor,
                ForeColor = seqSource.ForeColor,
                ApproveLowerSequences = seqSource.ApproveLowerSequences,
                UseSignProvider = seqSource.UseSignProvider
            };
        }

        /// <summary>
        /// Copies all range values, query and contract type; patternId links the range to the newly
        /// inserted header.
        /// </summary>
        private Domain.Approvals.ApprovalPatternRange MapApprovalPatternRange(ApprovalPatternRange rangeSource, int patternId)
        {
            return new Domain.Approvals.ApprovalPatternRange
            {
                PatternId = patternId,
                AnyValue = rangeSource.AnyValue,
                InitialValue = rangeSource.InitialValue,
                EndValue = rangeSource.EndValue,
                ApprovalRangeTypeId = rangeSource.ApprovalRangeTypeId,
                ApprovalByQuery = rangeSource.ApprovalByQuery,
                Description = rangeSource.Description,
                Query = rangeSource.Query,
                WtmCode = rangeSource.WtmCode,
                ContractTypeId = rangeSource.ContractTypeId
            };
        }

        /// <summary>
        /// The DI mappers, unlike the domain mappers, carry over the source's parent id, which
        /// CopyApprovalPatternFields then sets to 0.
        /// </summary>
        private ApprovalPatternSeqUser MapApprovalPatternSeqUserDI(ApprovalPatternSeqUser seqUserSource)
        {
            return new ApprovalPatternSeqUser
            {
                SequenceId = seqUserSource.SequenceId,
                UserName = seqUserSource.UserName
            };
        }

        private ApprovalPatternSeq MapApprovalPatternSeqDI(ApprovalPatternSeq seqSource)
        {
            return new ApprovalPatternSeq
            {
                RangeId = seqSource.RangeId,
                SeqId = seqSource.SeqId,
                Name = seqSource.Name,
                BackColor = seqSource.BackColor,
                ForeColor = seqSource.ForeColor,
                ApproveLowerSequences = seqSource.ApproveLowerSequences,
                UseSignProvider = seqSource.UseSignProvider
            };
        }

        private ApprovalPatternRange MapApprovalPatternRangeDI(ApprovalPatternRange rangeSource)
        {
            return new ApprovalPatternRange
            {
                PatternId = rangeSource.PatternId,
                AnyValue = rangeSource.AnyValue,
                InitialValue = rangeSource.InitialValue,
                EndValue = rangeSource.EndValue,
                ApprovalRangeTypeId = rangeSource.ApprovalRangeTypeId,
                ApprovalByQuery = rangeSource.ApprovalByQuery,
                Description = rangeSource.Description,
                Query = rangeSource.Query,
                WtmCode = rangeSource.WtmCode,
                ContractTypeId = rangeSource.ContractTypeId
            };
        }

        /// <summary>
        /// Builds one copy entry for each company except the source. The query aliased T0 selects
        /// company Id and name under the copy entry's field aliases, plus a current-date column as
        /// NewEffectiveDate, and fills ApprovalPatternCopy objects from the result.
        /// </summary>
        public List<ApprovalPatternCopy> CreatePatternCopyByCompanies(int companySourceId)
        {
            var appPatternCopy = DBContractOne.CreateObject<ApprovalPatternCopy>();
            var compSource = DBContractOne.CreateObject<CompanySource>();

            var qryComp = new TableQuery(compSource, false, "T0");
            // The aliases make the two company columns fill the copy entry's CompanySourceId and
            // CompanySourceName.
            compSource.Collumns[CompanySource.FieldsName.Id].Alias = ApprovalPatternCopy.FieldsName.CompanySourceId;
            compSource.Collumns[CompanySource.FieldsName.CompanyName].Alias = ApprovalPatternCopy.FieldsName.CompanySourceName;

            qryComp.Fields.Add(compSource.Collumns[CompanySource.FieldsName.Id]);
            qryComp.Fields.Add(compSource.Collumns[CompanySource.FieldsName.CompanyName]);
            // Each entry's new effective date defaults to the current date, which is supplied as a
            // query field.
            qryComp.Fields.Add(Migration.QueriesFormat.SqlFormat.GetCurrentDateField(ApprovalPatternCopy.FieldsName.NewEffectiveDate));
            // The source company itself is left out: the list holds the companies it can be copied to.
            qryComp.Where.Add(new QueryParam(compSource.Collumns[CompanySource.FieldsName.Id], eCondition.Different, companySourceId));

            return appPatternCopy.FillCollection<ApprovalPatternCopy>(qryComp);
        }

        /// <summary>
        /// The start event reports 0 percent and the end event reports 100. Each event is raised
        /// with ?.Invoke, so a missing handler is skipped.
        /// </summary>
        public void SetOnStartProcessDoc(string description = "", bool showProgressBar = true)
        {
            OnStartProcessDoc?.Invoke(this, new ProcessDocumentsArgs(0, description, showProgressBar, ""));
        }

        public void SetOnEndProcessDoc(string description = "", bool showProgressBar = true)
        {
            OnEndProcessDoc?.Invoke(this, new ProcessDocumentsArgs(100, description, showProgressBar, ""));
        }

        /// <summary>
        /// Raised once per company by the bulk copy with the calculated percentage.
        /// </summary>
        public void SetOnProcessDoc(int percent, bool showProgressBar = true, string textOnStatusBar = "")
        {
            OnProcessDoc?.Invoke(this, new ProcessDocumentsArgs(percent, "", showProgressBar, ""));
        }

        public event OnProcessDocumentsHandle OnProcessDoc;
        public event OnProcessDocumentsHandle OnStartProcessDoc;
        public event OnProcessDocumentsHandle OnEndProcessDoc;
    }
}
