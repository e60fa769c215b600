/*
 * Creates, queries and moves distribution events through their statuses. Each event is a header
 * whose total value is split into monthly instalment lines, each tied to a contract and contract
 * line. Creation first validates the parameter by origin. It then either reads spreadsheet rows or
 * takes one manual or accounting-entry value, resolves the contract and an eligible contract line,
 * and builds every event with its lines before any is added. Removal, cancellation, release and
 * single-line updates check the statuses of headers and lines, set StateRecord, then call the
 * record's own Update or Remove. Two methods create and remove a released event linked to a
 * DistributionCalculationPrejudice record, and one writes the spreadsheet template to disk.
 */
using ContractOne.Common.Extentions;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.DistributionInvestors.DistributionsCalculation;
using ContractOne.DI.DistributionInvestors.ReleaseTypes;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.DirectoryManagementHelper;
using ContractOne.DI.Undertakings;
using Obberel.DI;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace ContractOne.DI.DistributionInvestors.DistributionEvents
{
    /// <summary>
    /// Holds no per-call state apart from the directory helper, so one instance can serve repeated
    /// calls; every lookup goes through DBContractOne or the records themselves.
    /// </summary>
    public class DistributionEventService : IDistributionEventService
    {
        /// <summary>
        /// Used only by ExportEventModelSheet to write the embedded template file.
        /// </summary>
        private readonly IDirectoryHelper _directoryHelper;

        /// <summary>
        /// The helper is created here rather than received, so any caller of the parameterless
        /// constructor gets a DirectoryHelper.
        /// </summary>
        public DistributionEventService()
        {
            this._directoryHelper = new DirectoryHelper();
        }

        /// <summary>
        /// Returns an empty list on success and the failed spreadsheet rows otherwise. Manual and
        /// accounting-entry failures are not returned; they surface as exceptions.
        /// </summary>
        public List<IDistributionEventParameter> CreateDistributionEvent(IDistributionEventParameter parameter)
        {
            var (listDistributions, listErrorParams) = GetNewDistributioEvent(parameter);
            // All or nothing: if any spreadsheet row failed, none of the valid rows' events reach
            // Add, so the caller can correct the sheet and submit it again.
            if (listErrorParams != null && listErrorParams.Any())
            {
                return listErrorParams ?? [];
            }

            // Add is called only after every event and its lines are fully built, so a failure
            // while building never leaves a partial set of events from one request.
            listDistributions?.ForEach(e => e.Add());
            return [];
        }

        /// <summary>
        /// Validation runs before the origin switch, so an unsupported origin that also fails the
        /// default checks reports the missing field instead of the origin message.
        /// </summary>
        private (List<DistributionEvent> listDistributions, List<IDistributionEventParameter> listErrorParams) GetNewDistributioEvent(IDistributionEventParameter parameter)
        {
            ValidadeParameters(parameter);

            switch (parameter.Origin)
            {
                // A spreadsheet produces many events plus a list of rejected rows; the file path
                // was already required by ValidadeParameters.
                case DistributionEventOriginEnum.Spreadsheet:
                    return GetNewDistributioEventsByFile(parameter);

                case DistributionEventOriginEnum.Manual:
                case DistributionEventOriginEnum.AccountingEntry:
                    // These origins yield exactly one event, and the error list is null because
                    // any failure throws straight to the caller.
                    return ([GetNewDistributioEventByValue(parameter)], null);

                default:
                    // Reached by origins that pass ValidadeParameters' default branch but are
                    // neither Manual nor AccountingEntry, such as Integration, which is created
                    // only through IntegrationEvent.
                    throw new Exception(i18n("Não é permitido a inclusão de evento para distribuição com origem [{0}].", parameter.Origin.GetEnumDescription()));
            }
        }

        /// <summary>
        /// Checks only the fields the chosen origin needs. A Spreadsheet parameter needs just a
        /// file path, because each row is validated later on its own.
        /// </summary>
        private void ValidadeParameters(IDistributionEventParameter parameter)
        {
            switch (parameter.Origin)
            {
                // None is rejected before any other field is looked at.
                case DistributionEventOriginEnum.None:
                    throw new Exception(i18n("Não é permitido a inclusão de evento com origem [{0}].", parameter.Origin.GetEnumDescription()));

                case DistributionEventOriginEnum.Spreadsheet:
                    if (string.IsNullOrEmpty(parameter.SpreadsheetFilePath))
                    {
                        throw new Exception(i18n("O arquivo da planilha não foi informado para evento de origem [{0}].", parameter.Origin.GetEnumDescription()));
                    }
                    return;

                // Shared by every origin other than None and Spreadsheet. The checks run in a
                // fixed order and the first missing value throws, so only one problem is reported
                // per call.
                default:
                    if (parameter.ReleaseTypeId <= 0)
                    {
                        throw new Exception(i18n("Não foi informado o tipo de lançamento."));
                    }
                    if (parameter.UndertakingId <= 0)
                    {
                        throw new Exception(i18n("Não foi informado o empreendimento."));
                    }
                    // DateTime.MinValue is treated as "not informed", since a DateTime field
                    // cannot be null.
                    if (parameter.ReferenceDate == DateTime.MinValue)
                    {
                        throw new Exception(i18n("Não foi informada a Data Referência Inicial."));
                    }
                    if (string.IsNullOrEmpty(parameter.UserName))
                    {
                        throw new Exception(i18n("O Usuário não foi informado."));
                    }
                    if (parameter.ContractId <= 0)
                    {
                        throw new Exception(i18n("Não é permitido a inclusão de Evento para distribuição de origem [{0}] sem informar o contrato.", parameter.Origin.GetEnumDescription()));
                    }

                    // Only zero is refused; a negative value passes and is split into negative
                    // instalments.
                    if (parameter.EventValue == 0)
                    {
                        throw new Exception(i18n("O valor do evento não foi informado."));
                    }

                    // A transaction id is required only for accounting entries; manual events may
                    // leave TransId at zero.
                    if (parameter.Origin == DistributionEventOriginEnum.AccountingEntry)
                    {
                        if (parameter.TransId <= 0)
                        {
                            throw new Exception(i18n("O Lançamento contábil não foi informado para a origem [{0}].", parameter.Origin.GetEnumDescription()));
                        }
                    }
                    return;
            }
        }

        /// <summary>
        /// Returns the events built from valid rows together with the rows that failed, each
        /// failure message stored in the row's ProcessError.
        /// </summary>
        private (List<DistributionEvent> listDistributions, List<IDistributionEventParameter> listErrorParams) GetNewDistributioEventsByFile(IDistributionEventParameter parameter)
        {
            // Runs outside the try below, so a missing or already imported file throws its own
            // message rather than the wrapped read error.
            ValidateSpreadSheetFile(parameter);

            try
            {
                var readFile = new ReadFileSpreadSheet();
                // Clearing before ReadFile makes sure the returned list holds only rows from this
                // file.
                readFile.DistributionEventParameters.Clear();
                readFile.ReadFile(parameter.SpreadsheetFilePath ?? string.Empty);

                // Each element is treated as one event request and is validated and built on its
                // own below.
                var fileParameters = readFile.DistributionEventParameters;

                List<DistributionEvent> listDistributionEvent = new List<DistributionEvent>();
                List<IDistributionEventParameter> listParameter = new List<IDistributionEventParameter>();

                // Every row takes the caller's UserName, overwriting any value it had, so all
                // events and lines from one file carry the importing user.
                fileParameters.ForEach(p => p.UserName = parameter.UserName);
                // Each row is checked in turn: the release type must exist, the undertaking code
                // is resolved to an id, then the event is built. The first failure stops that row
                // only.
                fileParameters.ForEach(par =>
                {
                    try
                    {
                        ValidateReleaseType(par);
                        SetUndertakingIdOrThrow(par);
                        DistributionEvent? distEvent = GetNewDistributioEventByValue(par);
                        if (distEvent != null) listDistributionEvent.Add(distEvent);
                    }
                    catch (Exception ex)
                    {
                        // The exception text is kept on the row itself, so the returned list tells
                        // the caller why each row was rejected, and the loop goes on to the next
                        // row.
                        par.ProcessError = ex.Message;
                        listParameter.Add(par);
                    }
                });
                return (listDistributionEvent, listParameter);
            }
            catch (Exception ex)
            {
                // Wraps failures raised while reading the file, adding the file path to the
                // message. Row failures are caught inside the loop and never reach this catch.
                throw new Exception(i18n("Erro [{0}], ao tentar ler o arquivo [{1}].", ex.Message, parameter.SpreadsheetFilePath ?? string.Empty));
            }
        }

        /// <summary>
        /// Spreadsheet rows carry an undertaking code rather than an id. The first undertaking
        /// whose Code matches is used, and an id of zero or less counts as not found.
        /// </summary>
        private void SetUndertakingIdOrThrow(IDistributionEventParameter parameter)
        {
            var undertakingTemp = DBContractOne.GetAll<Undertaking>(
                new KeyValuePair<string, object>(Undertaking.FieldsName.Code, parameter.UndertakingCode))?.FirstOrDefault();
            if (undertakingTemp == null || undertakingTemp.Id <= 0)
            {
                throw new Exception(i18n("Erro: Não foi encontrado nenhum Empreendimento com o codigo [{0}].", parameter.UndertakingCode));
            }
            parameter.UndertakingId = undertakingTemp.Id;
        }

        /// <summary>
        /// Rejects a missing file, then rejects a file already imported. A file counts as imported
        /// when any stored event's Description equals the file name without its folder, so
        /// C:\in\events.xlsx is checked as events.xlsx.
        /// </summary>
        private static void ValidateSpreadSheetFile(IDistributionEventParameter parameter)
        {
            if (!File.Exists(parameter.SpreadsheetFilePath))
            {
                throw new Exception(i18n("Arquivo [{0}] não encontrado para importação dos eventos de Origem [{1}].", parameter.SpreadsheetFilePath ?? string.Empty, parameter.Origin.GetEnumDescription()));
            }
            FileInfo fileInfo = new FileInfo(parameter.SpreadsheetFilePath ?? string.Empty);

            var fileName = fileInfo.Name;
            var listDistributionEvents = DBContractOne.GetAll<DistributionEvent>(new KeyValuePair<string, object>(DistributionEvent.FieldsName.Description, fileName));
            if (listDistributionEvents.Any())
            {
                throw new Exception(i18n("O arquivo já foi importado: [{0}].", parameter.SpreadsheetFilePath ?? string.Empty));
            }
        }

        /// <summary>
        /// Only checks that the release type exists; the loaded record itself is not kept.
        /// </summary>
        private void ValidateReleaseType(IDistributionEventParameter parameter)
        {
            var releaseType = DBContractOne.GetByKey<DistributionReleaseType>(parameter.ReleaseTypeId);
            if (releaseType == null || releaseType.Id <= 0)
            {
                throw new Exception(i18n("Erro: Não foi encontrado nenhum tipo de lançamento com o codigo [{0}].", parameter.ReleaseTypeId));
            }
        }

        /// <summary>
        /// Shared by every origin. It resolves the contract, reloads it with GetByKey, picks the
        /// contract line, then builds the unsaved event and its lines.
        /// </summary>
        private DistributionEvent GetNewDistributioEventByValue(IDistributionEventParameter parameter)
        {
            // A positive ContractId takes precedence, and ContractNumber is used as the alternate
            // number only when the id is zero or less.
            Contract? contract = GetContractBy(parameter.ContractId, parameter.ContractNumber ?? string.Empty);
            // The message names the trimmed contract number when one was given and otherwise the
            // numeric id.
            TriggerExceptionIfContractIsNull(contract, parameter.ContractNumber?.Trim() ?? parameter.ContractId.ToString());
            contract?.GetByKey();

            ContractLine? contracLine = GetContracLineByDistribution(parameter, contract);
            // Throws when no line qualifies, so the null-forgiving operators in the next call only
            // ever see non-null values.
            TriggerExceptionIfContractLineIsNull(contracLine, parameter.ContractNumber?.Trim() ?? parameter.ContractId.ToString());

            return GetDistributionEvent(parameter, contract!, contracLine!);
        }

        /// <summary>
        /// Takes the first line in Lines order that is a distribution-investor line with no
        /// disagreement and starts on or before the last day of the event's reference month. It
        /// does not pick the latest such line.
        /// </summary>
        private static ContractLine? GetContracLineByDistribution(IDistributionEventParameter parameter, Contract contract)
        {
            return contract.Lines.FirstOrDefault(x =>
                x.CalculationTypeEnum == CalculationTypeEnum.DistributionInvestor
                && x.DisagreedStatusEnum == DisagreementContractTypeEnum.None
                && x.ReferenceDate <= parameter.ReferenceDate.LastDayOfMonth());
        }

        private static void TriggerExceptionIfContractLineIsNull(ContractLine? contractLine, string contracCode)
        {
            if (contractLine == null)
            {
                throw new Exception(i18n("Não foi encontrada nenhuma linha disponível no Nº Contrato / Nº Alternativo [{0}] com o tipo de cálculo [{1}].",
                    contracCode, CalculationTypeEnum.DistributionInvestor.GetEnumDescription()));
            }
        }

        private static void TriggerExceptionIfContractIsNull(Contract? contract, string contracCode)
        {
            if (contract == null)
            {
                throw new Exception(i18n("Não foi encontrado nenhum contrato com o Nº Contrato / Nº Alternativo [{0}]", contracCode));
            }
        }

        /// <summary>
        /// Builds the header and one line per instalment without saving anything. The header keeps
        /// the full EventValue, while the lines split it evenly and the first line absorbs the
        /// rounding remainder.
        /// </summary>
        private static DistributionEvent GetDistributionEvent(IDistributionEventParameter parameter, Contract contract, ContractLine contractLine)
        {
            // Zero or negative instalment counts are treated as one, so the division below never
            // divides by zero.
            int installmentsValid = parameter.Installments >= 1 ? parameter.Installments : 1;
            decimal totalValue = parameter.EventValue;
            // decimal.Round uses banker's rounding by default. When rounding overshoots, the
            // difference is negative: 200.00 / 3 gives 66.67, and 66.67 × 3 = 200.01, so the first
            // instalment becomes 66.66.
            var valueEachEvent = decimal.Round(totalValue / installmentsValid, 2);
            // Sign is positive when rounding lost value. Example: 100.00 − 33.33 × 3 = 0.01, so
            // the first instalment becomes 33.34 and the lines sum back to exactly 100.00.
            var roundingDifference = totalValue - (valueEachEvent * installmentsValid);

            DistributionEvent distributionEvent = DBContractOne.CreateObject<DistributionEvent>();
            // A blank or whitespace-only description falls back to the release type's Name.
            var eventDescription = !string.IsNullOrEmpty(parameter.Description?.Trim())
                ? parameter.Description?.Trim()
                : DBContractOne.GetByKey<DistributionReleaseType>(parameter.ReleaseTypeId).Name;
            distributionEvent.Description = eventDescription;
            // New events and all their lines start as Opened, the only status
            // ReleaseDistributionEvents accepts.
            distributionEvent.StatusEnum = DistributionEventStatusEnum.Opened;
            distributionEvent.OriginEnum = parameter.Origin;
            distributionEvent.DistributionReleaseTypeId = parameter.ReleaseTypeId;
            distributionEvent.UndertakingId = parameter.UndertakingId;
            distributionEvent.Installments = installmentsValid;
            // The header date is moved to the last day of its month, matching the first
            // instalment's date.
            distributionEvent.ReferenceDate = parameter.ReferenceDate.LastDayOfMonth();
            distributionEvent.TransId = parameter.TransId;
            distributionEvent.LineId = parameter.LineId;
            distributionEvent.ShortName = parameter.ShortName;
            distributionEvent.LongName = parameter.LongName;
            distributionEvent.EventValue = parameter.EventValue;
            // Both the header and its lines are stamped with this one moment, because each line
            // copies EventDate below.
            distributionEvent.EventDate = DateTime.Now;
            distributionEvent.EventUser = parameter.UserName;

            for (int i = 0; i < installmentsValid; i++)
            {
                DistributionEventLine eventLine = DBContractOne.CreateObject<DistributionEventLine>();
                eventLine.OriginEnum = distributionEvent.OriginEnum;
                eventLine.LineStatusEnum = distributionEvent.StatusEnum;
                eventLine.DistributionReleaseTypeId = distributionEvent.DistributionReleaseTypeId;
                // The undertaking and contract values come from the parameter and the resolved
                // contract, so every instalment points to the same contract line.
                eventLine.UndertakingId = parameter.UndertakingId;
                eventLine.Installment = i + 1;
                eventLine.ContractId = contract.Id;
                eventLine.ContractLineId = contractLine.Id;
                // Each instalment adds i months to the original date and then moves to the month
                // end. For example, a date in mid-January with three instalments gives January 31,
                // the last day of February, and March 31.
                eventLine.ReferenceDate = parameter.ReferenceDate.AddMonths(i).LastDayOfMonth();
                eventLine.LineValue = valueEachEvent;
                if (i < 1)//O primeiro evento, contabiliza possiveis diferenças de arredondamento
                {
                    eventLine.LineValue += roundingDifference;
                }
                // A null LineObservation falls back to the header description, which itself may be
                // the release type name.
                eventLine.LineObservation = parameter.LineObservation ?? distributionEvent.Description;
                eventLine.LineDate = distributionEvent.EventDate;
                eventLine.LineUser = distributionEvent.EventUser;
                distributionEvent.DistributionEventLines.Add(eventLine);
            }

            return distributionEvent;
        }

        /// <summary>
        /// Searches only contracts whose ContractTypeId is 1. It filters by id when one is given,
        /// otherwise by alternate number, and throws when both are missing. Returns the first match
        /// or null.
        /// </summary>
        private Contract? GetContractBy(int contractId = 0, string alternateNumber = "")
        {
            Contract con = DBContractOne.CreateObject<Contract>();
            TableQuery query = new TableQuery(con, true, "CT");

            // This filter is added to every search, so a matching id or number of another contract
            // type is reported as not found.
            query.Where.Add(new QueryParam(con.Collumns[Contract.FieldsName.ContractTypeId], 1));

            if (contractId > 0)
            {
                query.Where.Add(new QueryParam(con.Collumns[Contract.FieldsName.Id], contractId));
            }
            else if (!string.IsNullOrEmpty(alternateNumber))
            {
                query.Where.Add(new QueryParam(con.Collumns[Contract.FieldsName.AlternateNumber], alternateNumber));
            }
            else throw new Exception(i18n("Erro ao tentar buscar o contrato! Nem o ID nem o código alternativo foram informados."));

            // The null filler argument and FirstOrDefault mean no match yields null, which the
            // caller turns into an exception.
            return con.FillCollection<Contract>(query, null)?.FirstOrDefault();
        }

        /// <summary>
        /// Deletes each event with its lines. Events and lines that are Released, InCalculation or
        /// Accurate block deletion; Opened and Canceled ones may be removed.
        /// </summary>
        public void RemoveDistributionEvents(List<DistributionEvent> distributionEvents)
        {
            List<DistributionEventStatusEnum> statusNotRemovible = new()
            {
                DistributionEventStatusEnum.Released,
                DistributionEventStatusEnum.InCalculation,
                DistributionEventStatusEnum.Accurate
            };

            // Events are checked and removed one after another, so if a later event in the list is
            // blocked, earlier ones have already been removed.
            distributionEvents.ForEach(distEvent =>
            {
                if (statusNotRemovible.Contains(distEvent.StatusEnum))
                {
                    throw new Exception(i18n("Exclusão não permitida para Evento [{0} - {1}] com status [{2}].",
                        distEvent.Id, distEvent.Description, distEvent.StatusEnum.GetEnumDescription()));
                }

                // Lines are loaded before the checks so that a blocked line is found even when its
                // event's own status allows removal.
                distEvent.FillEventLines();

                // Every line of the event is checked before any of them is removed, so one blocked
                // instalment leaves that whole event untouched.
                distEvent.DistributionEventLines.ForEach(eventLine =>
                {
                    if (statusNotRemovible.Contains(eventLine.LineStatusEnum))
                    {
                        throw new Exception(i18n("A exclusão não é permitida para o Evento [{0} - {1}], com parcela/referência [{2} / {3}], e status [{4}].",
                        distEvent.Id, distEvent.Description, eventLine.Installment, $"{eventLine.ReferenceDate:dd / MM / yyyy}", eventLine.LineStatusEnum.GetEnumDescription()));
                    }
                });

                // Lines go first and the header last, each with DataRemove set before its Remove
                // call.
                distEvent.DistributionEventLines.ForEach(eventLine =>
                {
                    eventLine.StateRecord = eState.DataRemove;
                    eventLine.Remove();
                });

                distEvent.StateRecord = eState.DataRemove;
                distEvent.Remove();
            });
        }

        /// <summary>
        /// Returns events having at least one line that matches the line filters (status, reference
        /// date, contract), while origin and release type filter the header. Results are newest
        /// first by Id.
        /// </summary>
        public List<DistributionEvent> GetDistributionEventsBy(IDistributionEventFilters filters)
        {
            //Criando Select de DistributionEvent
            DistributionEvent distEvent = DBContractOne.CreateObject<DistributionEvent>();
            TableQuery queryDistibuitionEvents = new TableQuery(distEvent, true, "DE");

            //Criando Select de DistributionEventLines
            DistributionEventLine distEvLine = DBContractOne.CreateObject<DistributionEventLine>();
            TableQuery queryDistibuitionPos = new TableQuery(distEvLine, true, "EVL");

            //Relacionando Select de DistributuinEvent "father" com o "son" DistributionEventLines
            queryDistibuitionEvents.Joins.Add(new Join(queryDistibuitionPos,
                new WhereCollection(new QueryParam(queryDistibuitionPos.Fields[DistributionEventLine.FieldsName.DistributionEventId])
                {
                    Value1Column = new QueryParam(queryDistibuitionEvents.Fields[DistributionEvent.FieldsName.Id])
                })));

            //Select distinct [DE].[Id],  [DE].*
            queryDistibuitionEvents.Distinct = true;

            // Filters equal to zero, or null dates, are skipped, so empty filters return every
            // event that has at least one line.
            if (filters.Status > 0)
            {
                queryDistibuitionPos.Where.Add(new QueryParam(distEvLine.Collumns[DistributionEventLine.FieldsName.LineStatus], eCondition.Equal, filters.Status));
            }
            if (filters.Origin > 0)
            {
                queryDistibuitionEvents.Where.Add(new QueryParam(distEvent.Collumns[DistributionEvent.FieldsName.Origin], eCondition.Equal, filters.Origin));
            }
            if (filters.ReleaseTypeId > 0)
            {
                queryDistibuitionEvents.Where.Add(new QueryParam(distEvent.Collumns[DistributionEvent.FieldsName.DistributionReleaseTypeId], eCondition.Equal, filters.ReleaseTypeId));
            }
            // Both dates give a DateBetween condition, only a start gives Major, and only an end
            // gives Minor.
            if (filters.RefDateStart != null && filters.RefDateEnd != null)
            {
                queryDistibuitionPos.Where.Add(new QueryParam(distEvLine.Collumns[DistributionEventLine.FieldsName.ReferenceDate], eCondition.DateBetween, filters.RefDateStart, filters.RefDateEnd));
            }
            else if (filters.RefDateStart != null)
            {
                queryDistibuitionPos.Where.Add(new QueryParam(distEvLine.Collumns[DistributionEventLine.FieldsName.ReferenceDate], eCondition.Major, filters.RefDateStart));
            }
            else if (filters.RefDateEnd != null)
            {
                queryDistibuitionPos.Where.Add(new QueryParam(distEvLine.Collumns[DistributionEventLine.FieldsName.ReferenceDate], eCondition.Minor, filters.RefDateEnd));
            }
            if (filters.ContractId > 0)
            {
                queryDistibuitionPos.Where.Add(new QueryParam(queryDistibuitionPos.Fields[DistributionEventLine.FieldsName.ContractId], eCondition.Equal, filters.ContractId));
            }

            //De acordo com a consulta montada acima
            List<DistributionEvent> listDistributionEvents = distEvent?.FillCollection<DistributionEvent>(queryDistibuitionEvents, null) ?? new List<DistributionEvent>();
            // The query yields header rows only, so the lines are loaded afterwards for each
            // event.
            listDistributionEvents.ForEach(distribution =>
            {
                distribution.FillEventLines();
            });

            // Sorting happens in memory after loading, by descending Id.
            return listDistributionEvents.OrderByDescending(x => x.Id).ToList();

        }

        /// <summary>
        /// Same filters as GetDistributionEventsBy, applied directly to the lines table. Origin is
        /// matched against the line's own LineOrigin, and results keep query order.
        /// </summary>
        public List<DistributionEventLine> GetDistributionEventLinesBy(IDistributionEventFilters filters)
        {
            //Criando Select de DistributionEventLines
            DistributionEventLine distEvLine = DBContractOne.CreateObject<DistributionEventLine>();
            TableQuery queryDistibuitionPos = new TableQuery(distEvLine, true, "EVL");

            if (filters.Status > 0)
            {
                queryDistibuitionPos.Where.Add(new QueryParam(distEvLine.Collumns[DistributionEventLine.FieldsName.LineStatus], eCondition.Equal, filters.Status));
            }
            if (filters.Origin > 0)
            {
                queryDistibuitionPos.Where.Add(new QueryParam(distEvLine.Collumns[DistributionEventLine.FieldsName.LineOrigin], eCondition.Equal, filters.Origin));
            }
            if (filters.ReleaseTypeId > 0)
            {
                queryDistibuitionPos.Where.Add(new QueryParam(distEvLine.Collumns[DistributionEventLine.FieldsName.DistributionReleaseTypeId], eCondition.Equal, filters.ReleaseTypeId));
            }
            if (filters.RefDateStart != null && filters.RefDateEnd != null)
            {
                queryDistibuitionPos.Where.Add(new QueryParam(distEvLine.Collumns[DistributionEventLine.FieldsName.ReferenceDate], eCondition.DateBetween, filters.RefDateStart, filters.RefDateEnd));
            }
            else if (filters.RefDateStart != null)
            {
                queryDistibuitionPos.Where.Add(new QueryParam(distEvLine.Collumns[DistributionEventLine.FieldsName.ReferenceDate], eCondition.Major, filters.RefDateStart));
            }
            else if (filters.RefDateEnd != null)
            {
                queryDistibuitionPos.Where.Add(new QueryParam(distEvLine.Collumns[DistributionEventLine.FieldsName.ReferenceDate], eCondition.Minor, filters.RefDateEnd));
            }
            if (filters.ContractId > 0)
            {
                queryDistibuitionPos.Where.Add(new QueryParam(queryDistibuitionPos.Fields[DistributionEventLine.FieldsName.ContractId], eCondition.Equal, filters.ContractId));
            }

            //De acordo com a consulta montada acima
            List<DistributionEventLine> lineList = distEvLine?.FillCollection<DistributionEventLine>(queryDistibuitionPos, null) ?? new List<DistributionEventLine>();

            return lineList;
        }

        /// <summary>
        /// Cancels the given lines, then cancels their event when none of its lines remain active.
        /// Returns true only when the event itself became Canceled.
        /// </summary>
        public bool CancelDistributionEventLine(List<DistributionEventLine> distributionEventLines)
        {
            // Released lines may still be cancelled; only lines in calculation or already accurate
            // are refused.
            List<DistributionEventStatusEnum> distributionStatusNotCancelables = new()
            {
                DistributionEventStatusEnum.InCalculation,
                DistributionEventStatusEnum.Accurate
            };

            // The whole list is checked before any change, so one refused line cancels nothing.
            var parcelasNotCancelables = distributionEventLines.Where(x => distributionStatusNotCancelables.Contains(x.LineStatusEnum)).ToList();

            // Each refused line is shown as its instalment number and reference date in dd/MM/yyyy
            // form, joined by commas.
            string parcelas = string.Join(",", parcelasNotCancelables.Select(x => $"[{x.Installment}-{x.ReferenceDate:dd/MM/yyyy}]"));

            if (parcelasNotCancelables.Any())
            {
                throw new Exception(i18n("As parcelas [{0}] estão com status não permitidos para cancelamento.", parcelas));
            }

            distributionEventLines.ForEach(eventLine =>
            {
                // Lines already Canceled are skipped. The others are reloaded with GetByKey before
                // the status change, so the update starts from the stored record rather than the
                // caller's copy.
                if (eventLine.LineStatusEnum != DistributionEventStatusEnum.Canceled)
                {
                    eventLine.GetByKey();
                    eventLine.LineStatusEnum = DistributionEventStatusEnum.Canceled;
                    eventLine.StateRecord = eState.DataChange;
                    eventLine.Update();
                }
            });

            // The event is taken from the first line only, so all given lines are expected to
            // belong to the same event.
            var eventId = distributionEventLines.FirstOrDefault()?.DistributionEventId;

            DistributionEvent? distributionEvent = DBContractOne.GetByKey<DistributionEvent>(eventId);

            distributionEvent?.FillEventLines();

            // Any line of the event that is not Canceled, including lines not passed to this call,
            // keeps the event open and makes the method return false.
            if (distributionEvent == null || distributionEvent.DistributionEventLines.Count(x => x.LineStatusEnum != DistributionEventStatusEnum.Canceled) > 0) return false;

            distributionEvent.StatusEnum = DistributionEventStatusEnum.Canceled;
            distributionEvent.StateRecord = eState.DataChange;
            distributionEvent.Update();

            return true;
        }

        /// <summary>
        /// Releases whole events. Every event in the list must be Opened, or none is changed and
        /// the offending event ids are listed in the error.
        /// </summary>
        public void ReleaseDistributionEvents(List<DistributionEvent> distributionEvents)
        {
            var notAvaliable = distributionEvents.Where(x => x.StatusEnum != DistributionEventStatusEnum.Opened).ToList();

            if (notAvaliable.Any())
            {
                string parcelas = string.Join(",", notAvaliable.Select(x => x.Id).ToList());

                throw new Exception(i18n("Os Eventos de distribuição [{0}] estão com status não disponíveis para liberação.", parcelas));
            }

            // Every line of each event is set to Released whatever its own status, then the header
            // is set to Released.
            distributionEvents.ForEach(distribution =>
                {
                    distribution.FillEventLines();

                    distribution.DistributionEventLines.ForEach(evl =>
                    {
                        evl.LineStatusEnum = DistributionEventStatusEnum.Released;
                        evl.StateRecord = eState.DataChange;
                        evl.Update();
                    });

                    distribution.StatusEnum = DistributionEventStatusEnum.Released;
                    distribution.StateRecord = eState.DataChange;
                    distribution.Update();
                }
            );
        }

        /// <summary>
        /// Sets one line's status and then, for Released, InCalculation or Accurate, raises the
        /// event to the same status once all its lines share it. A missing line or event returns
        /// silently.
        /// </summary>
        public void UpdateEventLine(int eventLineId, DistributionEventStatusEnum statusEnum)
        {
            DistributionEventLine? eventLine = DBContractOne.GetByKey<DistributionEventLine>(eventLineId);
            if (eventLine == null) return;

            eventLine.LineStatusEnum = statusEnum;
            eventLine.StateRecord = eState.DataChange;
            eventLine.Update();

            // The line is saved before the event is loaded, so the count below already includes
            // the new status.
            DistributionEvent? distributionEvent = DBContractOne.GetByKey<DistributionEvent>(eventLine.DistributionEventId);
            if (distributionEvent == null) return;

            distributionEvent.FillEventLines();

            // Opened, Canceled and any other status change only the line and never the header.
            switch (statusEnum)
            {
                case DistributionEventStatusEnum.Released:
                    // A count of zero lines in another status means every line is Released; an
                    // event with no lines also passes this test.
                    if (distributionEvent.DistributionEventLines.Count(x => x.LineStatusEnum != DistributionEventStatusEnum.Released) <= 0)
                    {
                        distributionEvent.StatusEnum = DistributionEventStatusEnum.Released;
                        distributionEvent.StateRecord = eState.DataChange;
                        distributionEvent.Update();
                    }
                    break;

                case DistributionEventStatusEnum.InCalculation:
                    if (distributionEvent.DistributionEventLines.Count(x => x.LineStatusEnum != DistributionEventStatusEnum.InCalculation) <= 0)
                    {
                        distributionEvent.StatusEnum = DistributionEventStatusEnum.InCalculation;
                        distributionEvent.StateRecord = eState.DataChange;
                        distributionEvent.Update();
                    }
                    break;

                case DistributionEventStatusEnum.Accurate:
                    if (distributionEvent.DistributionEventLines.Count(x => x.LineStatusEnum != DistributionEventStatusEnum.Accurate) <= 0)
                    {
                        distributionEvent.StatusEnum = DistributionEventStatusEnum.Accurate;
                        distributionEvent.StateRecord = eState.DataChange;
                        distributionEvent.Update();
                    }
                    break;
            }
        }

        /// <summary>
        /// Writes the embedded template under a localized file name with the .xlsx extension into
        /// the given folder.
        /// </summary>
        public void ExportEventModelSheet(string filePath)
        {
            var nameSpreadSheet = i18n("Planilha Evento Distribuição");
            var fileName = nameSpreadSheet + ".xlsx";

            _directoryHelper.SaveFileInDirectory(filePath, fileName, Properties.Resources.Planilha_Evento_Distribuicao);
        }

        /// <summary>
        /// Creates a single-instalment event that starts as Released, skipping the parameter
        /// validation and contract lookup used by CreateDistributionEvent, and then links the
        /// prejudice record to the new event.
        /// </summary>
        public void IntegrationEvent(DistributionCalculationPrejudice distributionCalculationPrejudice)
        {
            DistributionEvent distEvent = DBContractOne.CreateObject<DistributionEvent>();
            distEvent.Description = distributionCalculationPrejudice.Description;
            distEvent.UndertakingId = distributionCalculationPrejudice.UndertakingId;
            distEvent.DistributionReleaseTypeId = distributionCalculationPrejudice.DistributionReleaseTypeId;
            distEvent.OriginEnum = DistributionEventOriginEnum.Integration;
            // Starting as Released means ReleaseDistributionEvents would reject this event, and
            // RemoveDistributionEvents would refuse to delete it.
            distEvent.StatusEnum = DistributionEventStatusEnum.Released;
            distEvent.Installments = 1;
            // The header applies LastDayOfMonth then LastHour, while the line below applies them
            // in the reverse order.
            distEvent.ReferenceDate = distributionCalculationPrejudice.ReferenceDate.LastDayOfMonth().LastHour();
            distEvent.EventValue = distributionCalculationPrejudice.PrejudiceValue;
            distEvent.EventDate = DateTime.Today;
            // The user comes from the current connection rather than from a parameter.
            distEvent.EventUser = Connection.Instance.ConnectionParameter.UserName;

            DistributionEventLine eventLine = DBContractOne.CreateObject<DistributionEventLine>();
            eventLine.LineObservation = distributionCalculationPrejudice.Description;
            eventLine.UndertakingId = distributionCalculationPrejudice.UndertakingId;
            eventLine.DistributionReleaseTypeId = distributionCalculationPrejudice.DistributionReleaseTypeId;
            eventLine.OriginEnum = DistributionEventOriginEnum.Integration;
            eventLine.LineStatusEnum = DistributionEventStatusEnum.Released;
            eventLine.Installment = 1;
            eventLine.ContractId = distributionCalculationPrejudice.ContractId;
            eventLine.ContractLineId = distributionCalculationPrejudice.ContractLineId;
            eventLine.ReferenceDate = distributionCalculationPrejudice.ReferenceDate.LastHour().LastDayOfMonth();
            eventLine.LineValue = distributionCalculationPrejudice.PrejudiceValue;
            eventLine.LineDate = DateTime.Today;
            eventLine.LineUser = Connection.Instance.ConnectionParameter.UserName;
            // The line is attached before Add so the header and its only line are passed to Add
            // together.
            distEvent.DistributionEventLines.Add(eventLine);

            distEvent.Add();

            // The prejudice record is reloaded by key and stamped with the Id that distEvent holds
            // after Add.
            DistributionCalculationPrejudice? distributionToUpdate = DBContractOne.GetByKey<DistributionCalculationPrejudice>(distributionCalculationPrejudice.Id);
            distributionToUpdate.DistributionEventId = distEvent.Id;
            distributionToUpdate.StateRecord = eState.DataChange;
            distributionToUpdate.Update();
        }

        /// <summary>
        /// Removes the event linked to the prejudice record together with all its lines, without
        /// the status checks that RemoveDistributionEvents applies.
        /// </summary>
        public void RemoveEvent(DistributionCalculationPrejudice distributionCalculationPrejudice)
        {
            var distributionEvent = DBContractOne.GetByKey<DistributionEvent>(distributionCalculationPrejudice.DistributionEventId);

            distributionEvent.FillEventLines();

            // Lines are removed before the header, the same order RemoveDistributionEvents uses.
            distributionEvent.DistributionEventLines.ForEach(l =>
            {
                l.StateRecord = eState.DataRemove;
                l.Remove();
            });

            distributionEvent.StateRecord = eState.DataRemove;
            distributionEvent.Remove();
        }
    }
}
