/*
 * Runs the approval workflow for documents at one approval place. On submission it finds the
 * company's approval pattern effective at the server date and picks a range by query, by document
 * total, or by taking the pattern's single range. It then approves or disapproves at once, or
 * writes one ApprovalFlow record per sequence and line. Later calls (Approve, Disaprove,
 * SendToCorrection, ApproveOrReproveByFlow) change those flows one document at a time inside a
 * transaction, move the next sequence to Pending or cascade a disapproval, and roll the result up
 * to the document through the repository. Flow lookups are filtered by the repository's Place, and
 * the three events report progress as start (0), a percentage per document, and end (100).
 */
using ContractOne.Common.Enums;
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.DI.Approvals.ApprovalSubstitutes;
using ContractOne.DI.Approvals.Queries;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.Events;
using ContractOne.DI.Migration.QueriesFormat;
using ContractOne.DI.Supply.Quotations;
using Obberel.DI;
using Obberel.DI.SqlDialects;
using Obberel.Framework;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Connection = Obberel.DI.Connection;

namespace ContractOne.DI.Approvals
{
	/// <summary>
	/// Works against one approval place, fixed by the repository resolved in the constructor;
	/// callers that watch progress subscribe to the events below before calling the batch methods.
	/// </summary>
	public class ApprovalService : IProcess
	{
		/// <summary>
		/// An effective pattern id equal to this is treated by GetPatternOrSetAuto as "no pattern
		/// found".
		/// </summary>
		private const int Zero = 0;

		private readonly ApprovalPlaceEnum _approvalPlaceEnum;
		/// <summary>
		/// Resolved from the place in the constructor. Every document read and status change in
		/// this class goes through it, and its Place filters every ApprovalFlow query.
		/// </summary>
		private readonly IApprovalDocumentService _documentReposiotry;
	    private readonly System.Transactions.TransactionOptions _transactionOptions;
		/// <summary>
		/// Turns batch progress into the percentages raised through OnProcessDoc.
		/// </summary>
		private readonly IPercentageCalculator _percentageCalculator;

		/// <summary>
		/// Raised once per processed document with the running percentage.
		/// </summary>
		public event OnProcessDocumentsHandle OnProcessDoc;
		/// <summary>
		/// Raised before a batch starts, always with 0 percent.
		/// </summary>
		public event OnProcessDocumentsHandle OnStartProcessDoc;
		/// <summary>
		/// Raised after a batch finishes, always with 100 percent.
		/// </summary>
		public event OnProcessDocumentsHandle OnEndProcessDoc;

		/// <summary>
		/// Throws if the factory has no repository for the place or the repository reports
		/// ApprovalPlaceEnum.None, so a constructed instance always has a usable place.
		/// </summary>
		public ApprovalService(ApprovalPlaceEnum placeId)
		{
			_approvalPlaceEnum = placeId;
			_percentageCalculator = new PercentageCalculator();
            _transactionOptions = new System.Transactions.TransactionOptions()
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted
            };

            _documentReposiotry = ApprovalDocumentFactory.GetBy(placeId);

            // The null check must run first, because CheckIfPlaceSetted reads Place from the
            // repository.
            CheckIfRepositoryNotNull(placeId);
			CheckIfPlaceSetted();
		}

		private void CheckIfRepositoryNotNull(ApprovalPlaceEnum placeId)
		{
			if (_documentReposiotry == null)
				throw new Exception(LanguageExtension.i18n("O repositório para o local [{0}] não foi encontrado.", placeId.Description()));
		}

		private void CheckIfPlaceSetted()
		{
			if (_documentReposiotry.Place == ApprovalPlaceEnum.None)
				throw new Exception(LanguageExtension.i18n("No repositório de documentos não foi definido local de aprovação"));
		}

		/// <summary>
		/// Returns the Id of the newest pattern for the company and place whose EffectiveDate falls
		/// on or before currentDate's day. The time of day is ignored because both sides are
		/// compared as formatted date strings.
		/// </summary>
		public int GetEffectivePattern(DateTime currentDate, int companyId, ApprovalPlaceEnum placeId)
		{
			const string pattern = "yyyy-MM-dd";

			// Both the column and this value use yyyy-MM-dd, and text in that layout sorts in date
			// order, so the <= comparison selects earlier days and the current day. A pattern that
			// takes effect tomorrow is excluded.
			var date = currentDate.ToString(pattern);

			var statment = new System.Text.StringBuilder();
			var selectQuery = $@"SELECT 
                             TOP 1 [T0].[Id]
                             FROM [{ApprovalPattern.Definition.TableName}] AS [T0]
                             WHERE dbo.GetFormatDate([T0].[EffectiveDate], '{pattern}') <= '{date}'
                             AND [T0].[CompanyId] = {companyId}
                             AND [T0].[PlaceId] = {(int)placeId}
                             ORDER BY [T0].[EffectiveDate] DESC";
			// SqlFormat is given the query together with the names dbo.GetFormatDate and
			// TO_VARCHAR to rewrite the date-formatting call.
			statment.Append(SqlFormat.FunctionFormat(SqlFormat.FormatQuery(selectQuery), "dbo.GetFormatDate", "TO_VARCHAR"));

			return Connection.Instance.SqlExecuteScalar<int>(statment.ToString());
		}

		/// <summary>
		/// Uses the server date rather than the client clock. When the id is Zero or no record
		/// loads, it returns a new in-memory auto pattern. Callers tell this pattern apart from a
		/// stored pattern marked IsAuto by its StateRecord.
		/// </summary>
		private ApprovalPattern GetPatternOrSetAuto(int companyId, ApprovalPlaceEnum placeId)
		{
			var effectivePatternId = GetEffectivePattern(DataBaseAdapter.GetServerDate(), companyId, placeId);

            var pattern = DBContractOne.GetByKey<ApprovalPattern>(effectivePatternId);

            if (pattern != null && effectivePatternId != Zero)
            {
                pattern.GetByKey();
			}
			else
			{
                pattern = new ApprovalPattern()
                {
                    CompanyId = companyId,
                    PlaceEnum = placeId,
                    IsAuto = true
                };
            }

			return pattern;
		}

		/// <summary>
		/// Sends every line the repository lists for the document through the line-level flow.
		/// </summary>
		public void SendAllLinesToApproval(int docBaseId, string userName)
		{
			var linesIDs = _documentReposiotry.GetLineIds(docBaseId);

			SendLinesToApproval(docBaseId, userName, linesIDs);
		}

		/// <summary>
		/// Line-level submission. It approves all given lines, disapproves them all, or creates a
		/// flow for each sequence and line, depending on the pattern and the range chosen. In each
		/// branch that finishes at once, the document status is recomputed from its lines.
		/// </summary>
		public void SendLinesToApproval(int docBaseId, string userName, IEnumerable<int> linesIDs)
		{
			var companyId = _documentReposiotry.GetCompanyId(docBaseId);

			var pattern = GetPatternOrSetAuto(companyId, _documentReposiotry.Place);
			ApprovalPatternRange range;

			// With an auto pattern every line is approved immediately. The message tells whether
			// no pattern existed (New record) or a saved auto pattern was used.
			if (pattern.IsAuto)
			{
				var message = pattern.StateRecord == Obberel.DI.eState.New ?
					LanguageExtension.i18n("O documento foi aprovado automaticamente por que não existem modelos de aprovações.") :
					LanguageExtension.i18n("O documento foi aprovado automaticamente através de modelo salvo.");

				// The quantity key depends on the place. For Quotation or RequestPurchase each
				// line's own id is passed; for other places the document id is passed for every
				// line.
				foreach (var lineId in linesIDs)
					_documentReposiotry.SetLineToApproved(docBaseId, lineId, _documentReposiotry.GetQuanity(IsSuply() ? lineId : docBaseId), userName, message);

				UpdateDocStatusIfAllLinesFinished(userName, docBaseId);
				return;
			}

			range = null;

			// Query patterns test ranges in Id order and take the first whose query returns 1. If
			// none matches, or no range exists, every line is approved with the matching message
			// and no flow is created.
			if (pattern.HasQuery)
			{
				var message = LanguageExtension.i18n("O documento foi aprovado automaticamente através de consulta.");
				var ranges = pattern.Ranges.OrderBy(c => c.Id).ToList();

				if (ranges.Any())
					range = GetRangeByQuery(ranges, docBaseId);
				else message = LanguageExtension.i18n("O documento foi aprovado automaticamente porque não existe consulta configurada.");

				if (range == null)
				{
					foreach (var lineId in linesIDs)
						_documentReposiotry.SetLineToApproved(docBaseId, lineId, _documentReposiotry.GetQuanity(IsSuply() ? lineId : docBaseId), userName, message);

					UpdateDocStatusIfAllLinesFinished(userName, docBaseId);
					return;
				}
			}
			else range = pattern.PlaceEnum.HaveRange() ? GetRangeByValue(pattern, _documentReposiotry.GetTotalForAprove(docBaseId)) : pattern.Ranges.Single();

			// A range of type Approve or Disaprove settles all lines at once, without any flow
			// records.
			if (range.ApprovalRangeTypeEnum == ApprovalRangeTypeEnum.Approve)
			{
				var reason = LanguageExtension.i18n("O documento foi aprovado automaticamente através do seu intervalo de valores.");

				foreach (var lineId in linesIDs)
					_documentReposiotry.SetLineToApproved(docBaseId, lineId, _documentReposiotry.GetQuanity(IsSuply() ? lineId : docBaseId), userName, reason);

				UpdateDocStatusIfAllLinesFinished(userName, docBaseId);
			}
			else if (range.ApprovalRangeTypeEnum == ApprovalRangeTypeEnum.Disaprove)
			{
				var message = LanguageExtension.i18n("O documento foi reprovado automaticamente através do seu intervalo de valores.");

				foreach (var lineId in linesIDs)
					_documentReposiotry.SetLineToDisaprove(docBaseId, lineId, userName, message);

				UpdateDocStatusIfAllLinesFinished(userName, docBaseId);
			}
			else if (range.ApprovalRangeTypeEnum == ApprovalRangeTypeEnum.BySeq)
			{
				// For sequences ordered by SeqId, only the first one starts Pending and the rest
				// wait as PengingSeq. For example, with SeqIds 1, 2 and 3, every line gets a
				// Pending flow for 1 and waiting flows for 2 and 3.
				var firstSeq = true;
				// The lines are materialized here because they are enumerated again for each
				// sequence.
				var linesList = linesIDs.ToList();

				foreach (var seq in range.Sequences.OrderBy(c => c.SeqId))
				{
					var firstSequence = firstSeq ? ApprovalFlowStatusEnum.Pending : ApprovalFlowStatusEnum.PengingSeq;

					foreach (var lineId in linesList)
					{
						AddFlowBy(pattern, range, seq, docBaseId, lineId, firstSequence);

						// Contract lines keep their line status; only other places mark each line
						// pending.
						if (pattern.PlaceEnum != ApprovalPlaceEnum.Contract)
							_documentReposiotry.SetLineToPending(docBaseId, lineId);
					}

					firstSeq = false;
				}

				// The document is marked in-approving under the connection's user name, not the
				// userName argument.
				_documentReposiotry.SetDocToInApproving(docBaseId, Connection.Instance.ConnectionParameter.UserName);
			}
		}

		/// <summary>
		/// Document-level submission used for contracts and similar places. It works like
		/// SendLinesToApproval, but it changes the document status directly and writes flows
		/// against the single lineDoc. Query ranges are first narrowed to the given contract type.
		/// </summary>
		public void SendDocToApproval(int docBaseId, int lineDoc, string userName, ContractTypeEnum contractType)
		{
			var companyId = _documentReposiotry.GetCompanyId(docBaseId);

			var pattern = GetPatternOrSetAuto(companyId, _documentReposiotry.Place);
			string reason = string.Empty;
			ApprovalPatternRange range;

			if (pattern.IsAuto)
			{
				var message = pattern.StateRecord == Obberel.DI.eState.New ?
					LanguageExtension.i18n("O documento foi aprovado automaticamente por que não existem modelos de aprovações.") :
					LanguageExtension.i18n("O documento foi aprovado automaticamente através de modelo salvo.");

				// reason is still empty here, so an empty reason is passed to the repository.
				_documentReposiotry.SetDocToApproved(docBaseId, userName, message, reason);

				// For supply places the lines also need statuses. The same auto pattern is
				// resolved again in SendAllLinesToApproval, so each line is approved there too.
				if(_documentReposiotry.Place == ApprovalPlaceEnum.RequestPurchase ||
					_documentReposiotry.Place == ApprovalPlaceEnum.Quotation)
					SendAllLinesToApproval(docBaseId, userName);

				return;
			}

			range = null;

			if (pattern.HasQuery)
			{
				var message = LanguageExtension.i18n("O documento foi aprovado automaticamente através de consulta.");
				// Only ranges configured for this contract type are considered, so a pattern can
				// route provider and customer contracts differently.
				var ranges = pattern.Ranges.Where(c => c.ContractTypeEnum == contractType).OrderBy(c => c.Id).ToList();

				if (ranges.Any())
					range = GetRangeByQuery(ranges, docBaseId);
				else
				{
					// Adds the contract side to the message shown when no query is configured for
					// that type.
					var description = contractType == ContractTypeEnum.Provider ? LanguageExtension.i18n("Fornecedor") : LanguageExtension.i18n("Cliente");

					message = LanguageExtension.i18n("O documento foi aprovado automaticamente porque não existe consulta configurada para contrato de {0}.", description);
				}

				if (range == null)
				{
					_documentReposiotry.SetDocToApproved(docBaseId, userName, message, reason);
					return;
				}
			}
			else range = pattern.PlaceEnum.HaveRange() ?
						GetRangeByValue(pattern, _documentReposiotry.GetTotalForAprove(docBaseId)) : pattern.Ranges.Single();

			if (range.ApprovalRangeTypeEnum == ApprovalRangeTypeEnum.Approve)
			{
				var message = LanguageExtension.i18n("O documento foi aprovado automaticamente através do seu intervalo de valores.");

				_documentReposiotry.SetDocToApproved(docBaseId, userName, message, "");
			}
			else if (range.ApprovalRangeTypeEnum == ApprovalRangeTypeEnum.Disaprove)
			{
				var message = LanguageExtension.i18n("O documento foi reprovado automaticamente através do seu intervalo de valores.");

				_documentReposiotry.SetDocToDisaproved(docBaseId, userName, message);
			}
			else if (range.ApprovalRangeTypeEnum == ApprovalRangeTypeEnum.BySeq)
			{
				var firstSeq = true;

				// As in the line path, the lowest SeqId starts Pending and the rest PengingSeq,
				// here with one flow per sequence for lineDoc.
				foreach (var seq in range.Sequences.OrderBy(c => c.SeqId))
				{
					var firstSequence = firstSeq ? ApprovalFlowStatusEnum.Pending : ApprovalFlowStatusEnum.PengingSeq;

					AddFlowBy(pattern, range, seq, docBaseId, lineDoc, firstSequence);

					if (IsSuply())
						_documentReposiotry.SetDocToInApproving(docBaseId, userName);

					firstSeq = false;
				}

				_documentReposiotry.SetDocToInApproving(docBaseId, Connection.Instance.ConnectionParameter.UserName);
			}
		}

		/// <summary>
		/// Copies the range bounds and type, the sequence identity and name, and the pattern's
		/// effective day onto a new flow, then inserts it. Later approvals and permission checks
		/// read these values from the flow record.
		/// </summary>
		private void AddFlowBy(ApprovalPattern pattern, ApprovalPatternRange range, ApprovalPatternSeq sequene,
				int docId, int docLineId, ApprovalFlowStatusEnum firstSequence)
		{
            var flow = DBContractOne.CreateObject<ApprovalFlow>();

			flow.CompanyId = pattern.CompanyId;
			flow.PlaceId = pattern.PlaceId;
			flow.PatternId = pattern.Id;
			flow.RangeId = range.Id;
			flow.AnyValue = range.AnyValue;
			flow.InitialValue = range.InitialValue;
			flow.EndValue = range.EndValue;
			flow.RangeTypeId = range.ApprovalRangeTypeId;
			flow.SeqId = sequene.SeqId;
			flow.SeqName = sequene.Name;
			flow.EffectiveDate = pattern.EffectiveDate.Date;
			flow.DocId = docId;
			flow.DocLineId = docLineId;
			// Written with the condition negated, this gives the same keying as elsewhere: the
			// line id for supply places, the document id otherwise.
			flow.DocQuantity = _documentReposiotry.GetQuanity(!IsSuply() ? docId : docLineId);
			flow.StatusEnum = firstSequence;
			flow.SequenceId = sequene.Id;

			flow.Add();
		}

		/// <summary>
		/// A range flagged AnyValue wins over any bounded range, wherever it sits in the list.
		/// Otherwise the first range with InitialValue &lt;= value &lt;= EndValue is used, bounds
		/// included. With ranges 0–1000 and 1000–5000, a total of 1000 matches whichever comes
		/// first. If nothing matches, it throws with the value formatted to two decimals.
		/// </summary>
		private ApprovalPatternRange GetRangeByValue(ApprovalPattern pattern, decimal valueRange)
		{
			var any = pattern.Ranges.FirstOrDefault(c => c.AnyValue);

			if (any != null)
				return any;

			var range = pattern.Ranges.FirstOrDefault(c => (c.InitialValue <= valueRange) && (c.EndValue >= valueRange));

			if (range == null) throw new Exception(LanguageExtension.i18n("Não foi encontrado intervalo de valores para [{0}] com valor de [{1}]", pattern.PlaceEnum.Description(), $"{valueRange:n2}"));

			return range;
		}

		/// <summary>
		/// Scans in the caller's order (by Id) and stops at the first range whose query selects the
		/// document. Returns null when none does, and callers treat that as automatic approval.
		/// </summary>
		private ApprovalPatternRange GetRangeByQuery(List<ApprovalPatternRange> ranges, int docBaseId)
		{
			ApprovalPatternRange range = null;

			foreach (var item in ranges)
			{
				if (SendToSequenceByQuery(item, docBaseId))
				{
					range = item;
					break;
				}
			}

			return range;
		}

		/// <summary>
		/// Runs the range's configured query with the document id as its parameter. Only a result
		/// of exactly 1 sends the document to that range.
		/// </summary>
		private bool SendToSequenceByQuery(ApprovalPatternRange range, int docBaseId)
		{
			IApprovalPatternRangeService service = new ApprovalPatternRangeService();
			ApprovalPatternRangeQueryColumn columns = new ApprovalPatternRangeQueryColumn()
			{
				DocumentId = docBaseId
			};

			int resultQuery = service.GetQueryValue(columns, range);

			return resultQuery == 1;
		}
		/// <summary>
		/// Runs the same range query as SendToSequenceByQuery, but reports true only for a result
		/// of 0.
		/// </summary>
		private bool ApproveByQuery(ApprovalPatternRange range, int docBaseId)
		{
			IApprovalPatternRangeService service = new ApprovalPatternRangeService();
			ApprovalPatternRangeQueryColumn columns = new ApprovalPatternRangeQueryColumn()
			{
				DocumentId = docBaseId
			};

			int resultQuery = service.GetQueryValue(columns, range);

			return resultQuery == 0;
		}


		/// <summary>
		/// All flows are checked for place, permission and pending status before any write, so a
		/// failed check throws before anything changes. After that, each document is committed in
		/// its own transaction.
		/// </summary>
		public void SendToCorrection(List<ApprovalFlow> lines, string userName, string comment)
		{
			SetOnStartProcessDoc(LanguageExtension.i18n("Enviando para correção"));
			CheckIfAllAreSamePlace(lines);

			foreach (var line in lines)
			{
				CheckIfHavePermissionToAproveContract(line, userName);
				ValidIfIsPending(line);
			}

			foreach (var items in lines.GroupBy(c => c.DocId))
			{
				using (var trans = Obberel.DI.TransManager.GetTrans("default", true))
				{
					// Each line is marked for correction in the repository, then its flow is saved
					// with status CorrectionRequest.
					foreach (var itemFlow in items)
						SetApprovalFlowToCorrection(itemFlow, userName, comment);

					trans.Complete();
				}

				SetOnProcessDoc(_percentageCalculator.CalcPercentageProcess(lines, items.FirstOrDefault()));
			}

			SetOnEndProcessDoc();
		}


		/// <summary>
		/// Compares every flow with the repository's place. An empty list passes.
		/// </summary>
		private void CheckIfAllAreSamePlace(IEnumerable<ApprovalFlow> lines)
		{
			if (lines.Any(c => c.PlaceEnum != _documentReposiotry.Place))
					throw new Exception(LanguageExtension.i18n("Todos os registros de aprovação devem ter a mesma localização"));
		}

		/// <summary>
		/// Returns this line's flows from CorrectionRequest to Pending at this place, in one
		/// transaction. The user is recorded in UserName, not in UserApproval.
		/// </summary>
		internal void Corrected(int docId, int lineId, string userName)
		{
			using (var trans = Obberel.DI.TransManager.GetTrans("default", true))
			{
                var flows = DBContractOne.GetAll<ApprovalFlow>(
					new KeyValuePair<string, object>(ApprovalFlow.FieldsName.PlaceId, _documentReposiotry.Place.To<int>()),
					new KeyValuePair<string, object>(ApprovalFlow.FieldsName.DocId, docId),
					new KeyValuePair<string, object>(ApprovalFlow.FieldsName.DocLineId, lineId),
					new KeyValuePair<string, object>(ApprovalFlow.FieldsName.StatusId, ApprovalFlowStatusEnum.CorrectionRequest.To<int>())
					);

				foreach (var flow in flows)
				{
					flow.UserName = userName;
					flow.StatusEnum = ApprovalFlowStatusEnum.Pending;
					flow.Update();
				}

				trans.Complete();
			}
		}

		private void SetApprovalFlowToCorrection(ApprovalFlow flow, string userName, string comment)
		{
			_documentReposiotry.SetLineToRequestCorrection(flow.DocId, flow.DocLineId, userName, comment);
			SetApprovalFlow(flow, userName, comment, ApprovalFlowStatusEnum.CorrectionRequest);
			flow.Update();
		}

		/// <summary>
		/// Apenas o último aprovador finaliza a solicitação de aprovação
		/// </summary>
		public void Approve(List<ApprovalFlow> lines, string userName, string comment, bool checkPermissionAndStatus = true)
		{
			// GroupBy is deferred, so the loop below groups lines as they are after
			// AddLowerSequencesIfNecessary may have appended to the list.
			var lineByDocuments = lines.GroupBy(c => c.DocId);
			var totalCount = lineByDocuments.Count();
			var countIncrement = 0;
			var percentualCount = 0;

			SetOnStartProcessDoc(LanguageExtension.i18n("Aprovação de documento"));
			CheckIfAllAreSamePlace(lines);

			// Passing false skips the per-flow permission and pending checks.
			if (checkPermissionAndStatus)
			{
				foreach (var approval in lines)
				{
					CheckIfHavePermissionToAproveContract(approval, userName);
					ValidIfIsPending(approval);
				}
			}

			// If the first flow's sequence allows approving lower sequences, pending flows of
			// earlier sequences are appended so they are approved in the same pass.
			AddLowerSequencesIfNecessary(lines);

			foreach (var items in lineByDocuments)
			{
				using (var trans = Obberel.DI.TransManager.GetTrans("default", true))
				{
					var docId = items.Key;

					foreach (var itemFlow in items)
						SetApprovalFlowToApprove(itemFlow, userName, comment);

					// Only supply places roll the line results up to the document status here.
					if (IsSuply())
						UpdateDocStatusIfAllLinesFinished(userName, docId);

					trans.Complete();
				}

				countIncrement++;
				// Progress is passed as documents done over total, for example 2 and 3 after the
				// second of three documents.
				percentualCount = _percentageCalculator.CalcPercentageProcess(countIncrement, totalCount);

				SetOnProcessDoc(percentualCount);
			}

			SetOnEndProcessDoc();
		}

		/// <summary>
		/// Saves the flow as approved with a fresh quantity, then checks what else this line needs.
		/// If every flow of the line is approved, the line is approved in the repository.
		/// Otherwise, once no flow of the same SeqId is still pending, the next sequence is
		/// released. For example, if two approvers share SeqId 1, the first approval changes
		/// nothing else and the second releases sequence 2.
		/// </summary>
		private void SetApprovalFlowToApprove(ApprovalFlow flow, string userName, string comment,
											string accountMeasurement = "")
		{
			SetApprovalFlow(flow, userName, comment, ApprovalFlowStatusEnum.Approve);
			flow.DocQuantity = _documentReposiotry.GetQuanity(IsSuply() ? flow.DocLineId : flow.DocId);

			// The save must happen before the checks below, because they read flow statuses back
			// from the database.
			flow.Update();

			if (WasSequencesAproved(flow.DocId, flow.DocLineId))
				_documentReposiotry.SetLineToApproved(flow.DocId, flow.DocLineId, flow.DocQuantity, userName, comment, accountMeasurement);
			else if (!GettAllFlowBys(flow.DocId, flow.DocLineId).Any(c => c.SeqId == flow.SeqId && c.IsPending()))
				PendingNextSequenceIfExists(flow.DocId, flow.DocLineId, flow.SeqId);
		}

		/// <summary>
		/// Does nothing until the repository reports every line finished. After that: all
		/// disapproved gives a disapproved document, all approved gives an approved one, and a mix
		/// with at least one approval gives partial approval. Finished lines with none approved but
		/// not all disapproved leave the document status unchanged.
		/// </summary>
		private void UpdateDocStatusIfAllLinesFinished(string userName, int docBaseId)
		{
			if (!_documentReposiotry.WasAllLinesFinished(docBaseId)) return;

			if (_documentReposiotry.WasAllLinesDisapproved(docBaseId))
			{
				_documentReposiotry.SetDocToDisaproved(docBaseId, userName,
							LanguageExtension.i18n("Todas as linhas foram reprovadas."));
			}
			else if (_documentReposiotry.WasAllLinesApproved(docBaseId))
			{
				_documentReposiotry.SetDocToApproved(docBaseId, userName,
							LanguageExtension.i18n("Todas as linhas foram aprovadas."));
			}
			else if (_documentReposiotry.WasAnyLineApproved(docBaseId))
			{
				_documentReposiotry.SetDocToPartialApproved(docBaseId, userName,
							LanguageExtension.i18n("Algumas linhas foram aprovadas outras foram reprovadas."));
			}
		}

		/// <summary>
		/// TrueForAll on an empty list returns true, so a line with no flows at this place counts
		/// as fully approved.
		/// </summary>
		private bool WasSequencesAproved(int docId, int docLineId)
		{
            var allFlow = DBContractOne.GetAll<ApprovalFlow>(
								new KeyValuePair<string, object>(ApprovalFlow.FieldsName.PlaceId, _documentReposiotry.Place.To<int>()),
								new KeyValuePair<string, object>(ApprovalFlow.FieldsName.DocId, docId),
								new KeyValuePair<string, object>(ApprovalFlow.FieldsName.DocLineId, docLineId));

			return allFlow.TrueForAll(c => c.StatusEnum == ApprovalFlowStatusEnum.Approve);
		}

		/// <summary>
		/// Looks only at waiting (PengingSeq) flows and releases the smallest SeqId above the
		/// current one. With current SeqId 1 and waiting SeqIds 3 and 5, every flow of 3 becomes
		/// Pending. If nothing is waiting above, nothing changes.
		/// </summary>
		private void PendingNextSequenceIfExists(int docId, int docLineId, int seqId)
		{
			var docFlow = GetNextSeqFlow(docId, docLineId).ToList();

			if (docFlow.IsEmpty()) return;

			var lowHigherSeq = docFlow.Where(c => c.SeqId > seqId);

			if (lowHigherSeq.IsEmpty()) return;

			var minSeq = lowHigherSeq.Min(c => c.SeqId);
			var docFlows = docFlow.Where(c => c.SeqId == minSeq);

			foreach (var flow in docFlows)
			{
				flow.StatusEnum = ApprovalFlowStatusEnum.Pending;
				flow.Update();
			}
		}

		/// <summary>
		/// Supply places require a reason. Only pending status is checked up front; permission is
		/// checked per flow inside the document's transaction, so a refusal throws before that
		/// transaction is completed.
		/// </summary>
		public void Disaprove(List<ApprovalFlow> lines, string userName, string message)
		{
			if (IsSuply() && string.IsNullOrEmpty(message))
				throw new Exception(LanguageExtension.i18n("Obrigatório informar um motivo para reprovar"));

			SetOnStartProcessDoc(LanguageExtension.i18n("Reprovação de documento"));
			CheckIfAllAreSamePlace(lines);

			foreach (var approval in lines)
				ValidIfIsPending(approval);

			foreach (var items in lines.GroupBy(c => c.DocId))
			{
				using (var trans = Obberel.DI.TransManager.GetTrans("default", true))
				{
					var docId = items.Key;

					foreach (var itemFlow in items)
						SetApprovalFlowToDisapprove(itemFlow, userName, message);

					if (IsSuply())
						UpdateDocStatusIfAllLinesFinished(userName, docId);

					trans.Complete();
				}

				SetOnProcessDoc(_percentageCalculator.CalcPercentageProcess(lines, items.FirstOrDefault()));
			}

			SetOnEndProcessDoc();
		}

		/// <summary>
		/// Disapproves the line in the repository, saves the flow as Disaprove, then cascades the
		/// disapproval to the other flows of the line.
		/// </summary>
		private void SetApprovalFlowToDisapprove(ApprovalFlow flow, string userName, string message)
		{
			CheckIfHavePermissionToAproveContract(flow, userName);

			_documentReposiotry.SetLineToDisaprove(flow.DocId, flow.DocLineId, userName, message);
			SetApprovalFlow(flow, userName, message, ApprovalFlowStatusEnum.Disaprove);

			flow.Update();

			DisaproveAllNextSequenceIfExists(flow, flow.DocId, flow.DocLineId, flow.SeqId, userName);
		}

		/// <summary>
		/// Only sets the user, status and reason fields; each caller saves the flow afterwards.
		/// </summary>
		private void SetApprovalFlow(ApprovalFlow flow, string userName, string comment, ApprovalFlowStatusEnum statusFlow)
		{
			flow.UserApproval = userName;
			flow.StatusEnum = statusFlow;
			flow.Reason = comment;
		}

		/// <summary>
		/// If the flow's sequence allows approving lower sequences, the earlier sequences' pending
		/// flows returned by the quotation query are disapproved and nothing else is touched.
		/// Otherwise every waiting flow of the line is disapproved, whatever its SeqId. The reason
		/// names the sequence that was disapproved.
		/// </summary>
		private void DisaproveAllNextSequenceIfExists(ApprovalFlow flow, int docId, int docLineId, int seqId, string userName)
		{
			var reason = LanguageExtension.i18n("Reprovado automaticamente pela reprovação da sequência : [{0}]", seqId);

			if (ApproveLowerSequences(flow.Id))
			{
				var result = QuotationApprovalQuery.GetPreviousSequencePending(flow);

				if (result.IsEmpty()) return;

				foreach (var item in result)
				{
					SetApprovalFlow(item, userName, reason, ApprovalFlowStatusEnum.Disaprove);
					item.Update();
				}

				return;
			}

			var nextSeqList = GetNextSeqFlow(docId, docLineId);

			foreach (var next in nextSeqList)
			{
				SetApprovalFlow(next, userName, reason, ApprovalFlowStatusEnum.Disaprove);
				next.Update();
			}
		}

		/// <summary>
		/// Returns every PengingSeq flow of the line at this place, not only the next SeqId;
		/// callers narrow the result when they need to.
		/// </summary>
		private IEnumerable<ApprovalFlow> GetNextSeqFlow(int docId, int docLineId)
		{
            var docFlow = DBContractOne.GetAll<ApprovalFlow>(new KeyValuePair<string, object>(ApprovalFlow.FieldsName.PlaceId,_documentReposiotry.Place.To<int>()),
						new KeyValuePair<string, object>(ApprovalFlow.FieldsName.DocId, docId),
						new KeyValuePair<string, object>(ApprovalFlow.FieldsName.DocLineId, docLineId),
						new KeyValuePair<string, object>(ApprovalFlow.FieldsName.StatusId, ApprovalFlowStatusEnum.PengingSeq.To<int>()));

			return docFlow;
		}

		/// <summary>
		/// The callers' flows already carry the decision in StatusEnum. For each document, flows
		/// marked Approve go through Approve with full checks, then flows marked Disaprove go
		/// through Disaprove, and the order's total is reduced by the disapproved lines.
		/// </summary>
		public void ApproveOrReproveByFlow(List<ApprovalFlow> lines, string userName, string comments)
		{
			CheckIfAnyDiffApproveOrReprove(lines);

			foreach (var docFlowGrouped in lines.GroupBy(c => c.DocId))
			{
				CheckIfAllLinesOfDocIn(docFlowGrouped);

				var aprovedByFlow = docFlowGrouped.Where(c => c.StatusEnum == ApprovalFlowStatusEnum.Approve).ToList();

				if (!aprovedByFlow.IsEmpty()) Approve(aprovedByFlow, userName, comments);


				var disaprovedByFlow = docFlowGrouped.Where(c => c.StatusEnum == ApprovalFlowStatusEnum.Disaprove).ToList();

				if (!disaprovedByFlow.IsEmpty())
				{
					Disaprove(disaprovedByFlow, userName, comments);
					SetDocTotalApproved(disaprovedByFlow);
				}
			}
		}

		private void CheckIfAllLinesOfDocIn(IGrouping<int, ApprovalFlow> docFlowGrouped)
		{
			var hasPending = _documentReposiotry.GetLineIds(docFlowGrouped.Key);
		}

		/// <summary>
		/// Rejects the batch if any flow carries a status other than Approve or Disaprove, before
		/// any document is processed.
		/// </summary>
		private void CheckIfAnyDiffApproveOrReprove(List<ApprovalFlow> lines)
		{
			if (lines.Any(c => c.StatusEnum != ApprovalFlowStatusEnum.Approve && c.StatusEnum != ApprovalFlowStatusEnum.Disaprove))
				throw new Exception(LanguageExtension.i18n("Somente linhas aprovadas ou reprovadas podem ser atualizadas em lotes."));
		}

		/// <summary>
		/// Runs in one transaction. If the line already has flows, they are reset so the lowest
		/// sequence is Pending and the line and document go back to approval. If it has none, the
		/// line goes through the full submission, which may approve or disapprove it at once.
		/// </summary>
		public void ReSendToApproval(int docId, int docLInedId, string userName)
		{
			using (var trans = Obberel.DI.TransManager.GetTrans("default", true))
			{
				var flows = GettAllFlowBys(docId, docLInedId);

				if (!flows.IsEmpty())
				{
					UpdateAllSeqToPending(flows);

					if(IsSuply())
						_documentReposiotry.SetLineToPending(docId, docLInedId);

					_documentReposiotry.SetDocToInApproving(docId, userName);
				}
				else
				{
					SendLinesToApproval(docId, userName, new int[] { docLInedId });
				}

				trans.Complete();
			}
		}

		/// <summary>
		/// The second parameter is matched against DocLineId.
		/// </summary>
		public List<ApprovalFlow> GettAllFlowBys(int docId, int doBaseId)
		{
            var flows = DBContractOne.GetAll<ApprovalFlow>(
				new KeyValuePair<string, object>(ApprovalFlow.FieldsName.PlaceId, _documentReposiotry.Place.To<int>()),
				new KeyValuePair<string, object>(ApprovalFlow.FieldsName.DocId, docId),
				new KeyValuePair<string, object>(ApprovalFlow.FieldsName.DocLineId, doBaseId)
				);

			return flows;
		}

		/// <summary>
		/// Ordering by SeqId makes the lowest step the Pending one. Flows that share that
		/// SeqId with it also become Pending.
		/// </summary>
		private void UpdateAllSeqToPending(IEnumerable<ApprovalFlow> flows)
		{
			// Min throws on an empty sequence; the shown caller only calls this when flows exist.
			var minSeq = flows.Min(c => c.SeqId);

			foreach (var flow in flows.OrderBy(c => c.SeqId))
			{
				flow.StatusEnum = flow.SeqId == minSeq ? ApprovalFlowStatusEnum.Pending : ApprovalFlowStatusEnum.PengingSeq;
				flow.Update();
			}
		}

		/// <summary>
		/// Sets every flow of the line at this place to Cancel, whatever its current status, then
		/// cancels the line in the repository.
		/// </summary>
		internal void Cancel(int docId, int docLineId, string userName)
		{
			var flows = GettAllFlowBys(docId, docLineId);

			foreach (var flow in flows)
			{
				flow.StatusEnum = ApprovalFlowStatusEnum.Cancel;
				flow.Update();
			}

			_documentReposiotry.SetLineToCancel(docId, docLineId);
		}

		/// <summary>
		/// Reopens the quotation by its id inside its own transaction.
		/// </summary>
		public void SendToReopen(Quotation quotation)
		{
			using (var trans = Obberel.DI.TransManager.GetTrans("default", true))
			{
				_documentReposiotry.ReopenDocumment(quotation.Id);

				trans.Complete();
			}
		}

		/// <summary>
		/// All quotations are sent in one transaction, so it completes only if every CorrectionDoc
		/// call succeeds.
		/// </summary>
		public void SendDocCorrection(List<Quotation> quotations, String userName, string comment)
		{
			using (var trans = Obberel.DI.TransManager.GetTrans("default", true))
			{
				foreach (var quotation in quotations)
				{
					_documentReposiotry.CorrectionDoc(quotation.Id, userName, comment);
				}
				trans.Complete();
			}
		}

		public List<ApprovalFlow> GetPreviousSequencePending(List<ApprovalFlow> approvalFlows)
		{
			return QuotationApprovalQuery.GetPreviousSequencePending(approvalFlows);
		}

		/// <summary>
		/// Treats each flow's DocLineId as a PurchaseOrderLine key and its DocId as a PurchaseOrder
		/// key. The disapproved line totals are subtracted from the order total; for example, lines
		/// of 100 and 50 bring a DocTotal of 1000 down to 850.
		/// </summary>
		private void SetDocTotalApproved(List<ApprovalFlow> lines)
		{
			if (lines.IsEmpty()) return;

			foreach (var items in lines.GroupBy(c => c.DocId))
			{
				decimal lineTotalDisapproved = default(decimal);
				var allFlow = items.ToList();

				foreach (var itemFlow in allFlow)
				{
                    var docItem = DBContractOne.GetByKey<PurchaseOrderLine>(itemFlow.DocLineId);

					lineTotalDisapproved += docItem.LineTotal;
				}

                var docPurchase = DBContractOne.GetByKey<PurchaseOrder>(items.Key);
				docPurchase.DocTotal -= lineTotalDisapproved;
				docPurchase.Update();
			}
		}

		/// <summary>
		/// Looks up ApprovalPatternSeqUser rows for the flow's SequenceId, including rows reached
		/// through substitutes of the user at the flow's place and filtered by the user-name
		/// condition. It throws when no row is found.
		/// </summary>
		public void CheckIfHavePermissionToAproveContract(ApprovalFlow approval, string userName)
		{
			IApprovalSubstituteService service = new ApprovalSubstituteService();

            var approvalPatternSeqUser = DBContractOne.CreateObject<ApprovalPatternSeqUser>();
            TableQuery tablequery = new TableQuery(approvalPatternSeqUser);

			service.AddApprovalSubstituteJoinIn(tablequery, approvalPatternSeqUser,userName, approval.PlaceEnum);

			tablequery.Where.Add(new QueryParam(approvalPatternSeqUser.Collumns[ApprovalPatternSeqUser.FieldsName.SequenceId], approval.SequenceId));

			service.AddUserNameCondition(tablequery, approvalPatternSeqUser, userName);

			var statment = SqlDialectFactory.Generator.GetSelectStatment(tablequery);

			var list = approvalPatternSeqUser.FillCollection<ApprovalPatternSeqUser>(tablequery, null);

			if (list.IsEmpty())
				throw new Exception(LanguageExtension.i18n("Usuário não tem privilégios para aprovar/reprovar documento com código {0}", approval.DocId));
		}

		#region Direct
		/// <summary>
		/// Sets the document status directly, without patterns, ranges or flows.
		/// </summary>
		public void ApproveDirect(int docBaseId, string userName, string message)
		{
			_documentReposiotry.SetDocToApproved(docBaseId, userName, message);
		}

		public void DisapproveDirect(int docBaseId, string userName, string message)
		{
			_documentReposiotry.SetDocToDisaproved(docBaseId, userName, message);
		}
		#endregion

		/// <summary>
		/// Quotation and RequestPurchase work per line; this decides quantity keys and the
		/// line-level status updates throughout the class.
		/// </summary>
		public bool IsSuply()
		{
			return _documentReposiotry.Place == ApprovalPlaceEnum.Quotation || _documentReposiotry.Place == ApprovalPlaceEnum.RequestPurchase;
		}

		/// <summary>
		/// Joins the sequence to the flow on the flow's SequenceId and returns that sequence's
		/// ApproveLowerSequences flag. If the flow is not found, it returns false.
		/// </summary>
		public bool ApproveLowerSequences(int flowId)
		{
            var approvalPatternSeq = DBContractOne.CreateObject<ApprovalPatternSeq>();
            var approvalFlow = DBContractOne.CreateObject<ApprovalFlow>();

			var tableQuery = new TableQuery(approvalPatternSeq);
			var QueryJoin = new TableQuery(approvalFlow, false, "T1");
			var paramJoin = new QueryParam(approvalPatternSeq.Collumns[ApprovalPatternSeq.FieldsName.Id]);
			paramJoin.Value1Column = new QueryParam(approvalFlow.Collumns[ApprovalFlow.FieldsName.SequenceId]);
			tableQuery.Joins.Add(new Join(QueryJoin, new WhereCollection(paramJoin)));
			tableQuery.Where.Add(new QueryParam(approvalFlow.Collumns[ApprovalFlow.FieldsName.Id], flowId));

			var statment = SqlDialectFactory.Generator.GetSelectStatment(tableQuery);
			var list = approvalPatternSeq.FillCollection<ApprovalPatternSeq>(tableQuery, null).FirstOrDefault();

			return list?.ApproveLowerSequences ?? false;
		}

		/// <summary>
		/// The flag is read from the first flow only, and an empty list uses id 0. Matching
		/// earlier-sequence flows are appended to the caller's list in place.
		/// </summary>
		public void AddLowerSequencesIfNecessary(List<ApprovalFlow> approvalFlows)
		{
			var result = GetPreviousSequencePending(approvalFlows);

			if (!result.IsEmpty() && ApproveLowerSequences(approvalFlows.FirstOrDefault()?.Id ?? 0))
				approvalFlows.AddRange(result);
		}

		/// <summary>
		/// Reloads the flow by id, so a stale in-memory status does not matter. A non-pending flow
		/// is still accepted when its sequence allows approving lower sequences.
		/// </summary>
		public void ValidIfIsPending(ApprovalFlow flow)
		{
			var flowGet = ApprovalFlow.GetByFlowId(flow.Id);

			if (!flowGet.IsPending() && !ApproveLowerSequences(flow.Id))
				throw new Exception(LanguageExtension.i18n("Fluxo não está pendente de aprovação para documento Nº [{0}]", flow.DocId));
		}

		public void SetOnStartProcessDoc(string description = "", bool showProgressBar = true)
		{
			OnStartProcessDoc?.Invoke(this, new ProcessDocumentsArgs(0, description, showProgressBar, ""));
		}

		public void SetOnEndProcessDoc(string description = "", bool showProgressBar = true)
		{
			OnEndProcessDoc?.Invoke(this, new ProcessDocumentsArgs(100, description, showProgressBar, ""));
		}

		/// <summary>
		/// The percentage is the only value passed on; the description and status-bar text go out
		/// empty.
		/// </summary>
		public void SetOnProcessDoc(int percent, bool showProgressBar = true, string textOnStatusBar = "")
		{
			OnProcessDoc?.Invoke(this, new ProcessDocumentsArgs(percent, "", showProgressBar, ""));
		}
	}
}
