/*
 * Turns the store lines of an already parsed XML file into view models checked against contracts,
 * then stores one approved measurement and one import line for each of them.
 * CreateMsrImportXmlViewModels looks up each line by CNPJ, first through a contract and then
 * through a representative, and then finds the contract line for the default item code. Problems
 * are collected as text in a StringBuilder, so a line that fails these checks still gets a view
 * model, marked with HasError. CreateMeasurementsBy saves the archive and the import header, then
 * builds each measurement inside its own TransManager transaction. A line that fails is stored
 * with error status and a history entry, and UpdateMeasurementImportLine can later retry it. The
 * progress events run in this order: start with 0, one call for each item, then end with 100.
 */
using ContractOne.Common.Extentions;
using ContractOne.DI.Archives;
using ContractOne.DI.Contracts.Measurements.MeasurementImports;
using ContractOne.DI.Contracts.Measurements.Repositories;
using ContractOne.DI.Contracts.Measurements.ViewModels.MeasurementImports;
using ContractOne.DI.Contracts.Repositories;
using ContractOne.DI.Factory;
using ContractOne.DI.Historics;
using ContractOne.DI.Measurements;
using ContractOne.DI.Properties;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ContractOne.DI.Helpers;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Helpers.DirectoryManagementHelper;
using ContractOne.Common.Helpers;
using static ContractOne.Common.Localizations.LanguageExtension;
using ContractOne.DI.Helpers.Events;

namespace ContractOne.DI.Contracts.Measurements.Services
{
    public class MeasurementImportService : IMeasurementImportService
    {
        /// <summary>
        /// Collaborators given to the constructor; none of them is replaced after construction.
        /// </summary>
        private readonly IMeasurementImportRepository _measurementImportRepository;
        private readonly IPercentageCalculator _percCalculator;
        private readonly IDirectoryHelper _directoryHelper;
        private readonly ITableAdapterHelper _tableAdapterHelper;
        private readonly IDataBaseHelperRepository _dataBaseHelperRepository;
        private readonly IContractRepository _contractRepository;
        private readonly IContractLineRepository _contractLineRepository;

        /// <summary>
        /// Progress notifications for long loops. SetOnStartProcessDoc raises OnStartProcessDoc
        /// with 0 and SetOnEndProcessDoc raises OnEndProcessDoc with 100, wrapping the per-item
        /// OnProcessDoc calls.
        /// </summary>
        public event OnProcessDocumentsHandle OnProcessDoc;
        public event OnProcessDocumentsHandle OnStartProcessDoc;
        public event OnProcessDocumentsHandle OnEndProcessDoc;

        public MeasurementImportService(IMeasurementImportRepository measurementImportRepository, IPercentageCalculator percCalculator,
            IDirectoryHelper directoryHelper, ITableAdapterHelper tableAdapterHelper, IDataBaseHelperRepository dataBaseHelperRepository,
            IContractRepository contractRepository, IContractLineRepository contractLineRepository)
        {
            _measurementImportRepository = measurementImportRepository;
            _percCalculator = percCalculator;
            _directoryHelper = directoryHelper;
            _tableAdapterHelper = tableAdapterHelper;
            _dataBaseHelperRepository = dataBaseHelperRepository;
            _contractRepository = contractRepository;
            _contractLineRepository = contractLineRepository;
        }

        public bool ExistMeasurementImportWithFileName(string fileName)
        {
            // A null or empty name throws instead of returning false, so callers must check the
            // name first.
            if (string.IsNullOrEmpty(fileName))
                throw new System.Exception(i18n("Arquivo não informado."));

            return _measurementImportRepository.ExistMeasurementImportWithFileName(fileName);
        }

        public List<MeasurementImportViewModel> GetMeasurementImportViewModels(System.DateTime startDate, System.DateTime endDate, MeasurementImportStatusEnum status)
        {
            return _measurementImportRepository.GetMeasurementImportViewModels(startDate, endDate, status);
        }

        public List<MeasurementImportLineHist> GetMeasurementImportLineHistByMsrImportLineId(int msrImportLineId)
        {
            return _measurementImportRepository.GetMsrImportLineHistByMsrImportLineId(msrImportLineId);
        }

        /// <summary>
        /// Raises the start event, converts every loja entry in order, reports progress after each
        /// one and raises the end event. The returned list has the same order and count as
        /// msrImportXml.loja.
        /// </summary>
        public List<MeasurementImportXmlViewModel> CreateMsrImportXmlViewModels(string companyDb, placas msrImportXml, string itemCodeDefault)
        {
            SetOnStartProcessDoc(i18n("Realizando leitura de arquivo..."));

            var vms = new List<MeasurementImportXmlViewModel>();

            var count = msrImportXml.loja.Count();
            var iteration = 1;

            foreach (var lojaLine in msrImportXml.loja)
            {
                vms.Add(CreateMsrImportXmlViewModel(companyDb, lojaLine, itemCodeDefault));

                // iteration starts at 1, so the last call passes (count, count). With 4 lines the
                // calculator receives 1/4, 2/4, 3/4 and 4/4.
                SetOnProcessDoc(_percCalculator.CalcPercentageProcess(iteration, count));
                iteration++;
            }

            SetOnEndProcessDoc();

            return vms;
        }

        /// <summary>
        /// Builds one view model per XML line and never throws for lookup or validation problems.
        /// Each problem becomes a line in sb, and CreateMsrImportXmlViewModelWithError later turns
        /// sb into ErrorMessage and HasError.
        /// </summary>
        public MeasurementImportXmlViewModel CreateMsrImportXmlViewModel(string companyDb, placasLoja line, string itemCodeDefault)
        {
            var sb = new StringBuilder();

            // Only the lookups use the formatted CNPJ. Messages and the view model keep the raw
            // line.cnpj.
            var cnpj = line.cnpj.FormatCNPJAlfanumerico();
            var contractVm = _measurementImportRepository.GetContractViewModel(companyDb, cnpj);

            if(contractVm == null)
            {
                //pesquisa representante
                contractVm = _measurementImportRepository.GetContractViewModelByRepresentative(companyDb, cnpj);
                // The representative lookup can also return null, hence the null-conditional call.
                // The source flag records which lookup found the contract, and it is copied into
                // the view model later.
                contractVm?.SetCardCodeSourceRepresentative();
            }
            else
                contractVm.SetCardCodeSourceContract();

            //pega a linha do contrato
            MsrImportContractLineViewModel contractLineVm = null;
            // The contract line is looked up only when there is a contract with a CardCode. If the
            // CardCode is empty, contractVm is kept but contractLineVm stays null.
            if (IsValidContractVm(contractVm, line.cnpj, sb))
            {
                contractLineVm = _measurementImportRepository.GetContractLineViewModel(contractVm.ContractId, itemCodeDefault);
                // The boolean result is not used here. Only the messages appended to sb matter,
                // because they decide HasError.
                IsValidContractLineVm(contractLineVm, contractVm.ContractId, line.cnpj, itemCodeDefault, sb);
            }

            var details = CreateMsrImportXmlViewModelWithError(line, contractVm, contractLineVm, sb);

            return details;
        }

        /// <summary>
        /// Fills as many fields as the lookups allow, in three nested cases: only the raw XML data,
        /// then the contract data added, then the contract line data and balances added. In every
        /// case HasError is true exactly when sb holds text, so a view model with a contract and a
        /// line can still have an error, for example a zero balance.
        /// </summary>
        public MeasurementImportXmlViewModel CreateMsrImportXmlViewModelWithError(placasLoja line, MsrImportContractViewModel contractVm, MsrImportContractLineViewModel contractLineVm, StringBuilder sb)
        {
            var details = new MeasurementImportXmlViewModel();

            if (contractVm == null)
            {
                details.Cnpj = line.cnpj;
                details.Quantity = line.quantidade;
                details.Value = line.valor;
                details.ErrorMessage = sb.ToString();
                details.HasError = !string.IsNullOrEmpty(sb.ToString());
            }
            else
            {
                if (contractLineVm == null)
                {
                    details.Cnpj = line.cnpj;
                    details.Quantity = line.quantidade;
                    details.Value = line.valor;
                    details.ContractId = contractVm.ContractId;
                    details.CardCode = contractVm.CardCode;
                    details.CardName = contractVm.CardName;
                    details.CardCodeSourceEnum = contractVm.CardCodeSourceEnum;
                    details.ErrorMessage = sb.ToString();
                    details.HasError = !string.IsNullOrEmpty(sb.ToString());
                }
                else
                {
                    details.Cnpj = line.cnpj;
                    details.Quantity = line.quantidade;
                    details.Value = line.valor;
                    details.ContractId = contractVm.ContractId;
                    details.CardCode = contractVm.CardCode;
                    details.CardName = contractVm.CardName;
                    details.CardCodeSourceEnum = contractVm.CardCodeSourceEnum;
                    details.ContractLineId = contractLineVm.ContractLineId;
                    details.ItemCode = contractLineVm.ItemCode;
                    details.ItemName = contractLineVm.ItemName;
                    details.QuantityBalance = contractLineVm.QuantityBalance;
                    details.LineTotalBalance = contractLineVm.LineTotalBalance;
                    details.ErrorMessage = sb.ToString();
                    details.HasError = !string.IsNullOrEmpty(sb.ToString());
                }
            }

            return details;
        }

        /// <summary>
        /// Rebuilds a view model from a stored import line so that CreateMeasurement can be reused
        /// on retry. It uses the line's edited Quantity and Value.
        /// </summary>
        public MeasurementImportXmlViewModel CreateMeasurementImportXmlViewModel(MeasurementImportLine msrImportLine)
        {
            var vm = new MeasurementImportXmlViewModel();

            vm.ContractId = msrImportLine.ContractId;
            vm.CardCode = msrImportLine.CardCode;
            vm.CardName = msrImportLine.CardName;
            vm.Cnpj = msrImportLine.Cnpj;
            vm.ContractLineId = msrImportLine.ContractLineId;
            vm.QuantityBalance = msrImportLine.QuantityBalance;
            vm.LineTotalBalance = msrImportLine.LineTotalBalance;
            vm.ItemCode = msrImportLine.ItemCode;
            vm.ItemName = msrImportLine.ItemName;
            vm.Quantity = msrImportLine.Quantity;
            vm.Value = msrImportLine.Value;

            return vm;
        }

        /// <summary>
        /// Retries an import line that was stored with an error, using the new value and quantity.
        /// Failures in loading, in ValidMsrImportLineBeforeUpdate or in Validate propagate to the
        /// caller. Failures inside the try are only stored as a new history entry, and the line is
        /// not updated then.
        /// </summary>
        public void UpdateMeasurementImportLine(MeasurementImportViewModel msrImportVm, string userName)
        {
            // The server date, not the local clock, drives CreatedDate and DateAdd and the due
            // date computed in GetDueDate.
            var serverDate = _dataBaseHelperRepository.GetServerDate();
            var msrImportLine = _measurementImportRepository.GetMeasurementImportLine(msrImportVm.MeasurementImportLineId);
            // Must run before the new values are assigned, because it throws on a null line.
            ValidMsrImportLineBeforeUpdate(msrImportLine);

            //altera a medição de valor e quantidade
            msrImportLine.Value = msrImportVm.Value;
            msrImportLine.Quantity = msrImportVm.Quantity;
            msrImportLine.Validate();

            try
            {
                var msrImportXmlVm = CreateMeasurementImportXmlViewModel(msrImportLine);
                var measurement = CreateMeasurement(msrImportXmlVm, serverDate);
                AddMeasurementAndUpdateMsrImportLine(msrImportLine, measurement);
            }
            catch (System.Exception e)
            {
                // The history entry is added on its own, outside any transaction, and linked
                // through the line's existing Id.
                var hist = CreateMeasurementImportLineHist(e.Message);
                hist.MeasurementImportLineId = msrImportLine.Id;

                _measurementImportRepository.Add(hist);
            }
        }

        /// <summary>
        /// Writes the measurement and the import line change in one transaction. The measurement is
        /// added before its Id is copied onto the line, so the order of these steps matters. If
        /// anything throws before Complete, the transaction is disposed without completing.
        /// </summary>
        public void AddMeasurementAndUpdateMsrImportLine(MeasurementImportLine msrImportLine, Measurement measurement)
        {
            using (var tran = TransManager.GetTrans())
            {
                _measurementImportRepository.Add(measurement);

                msrImportLine.MeasurementId = measurement.Id;
                msrImportLine.SetStatusImported();
                msrImportLine.SetModifyState();

                _measurementImportRepository.Update(msrImportLine);
                // The record state is reset only after Update has been called inside the
                // transaction.
                msrImportLine.StateRecord = eState.None;

                tran.Complete();
            }
        }

        /// <summary>
        /// The archive is added first so that its Id can be copied into ArchiveId.
        /// ValidateArchiveId then checks it before the import header is stored.
        /// </summary>
        public void AddMeasurementImport(MeasurementImport msrImport, Archive archive)
        {
            using (var tran = TransManager.GetTrans())
            {
                _measurementImportRepository.Add(archive);

                msrImport.ArchiveId = archive.Id;
                msrImport.ValidateArchiveId();

                _measurementImportRepository.Add(msrImport);
                tran.Complete();
            }

            // The state is reset only once the using block has ended after Complete, so an
            // exception leaves the state unchanged.
            msrImport.StateRecord = eState.None;
        }

        /// <summary>
        /// Wraps the uploaded bytes in a new Archive. A null or empty file throws. FileDate comes
        /// from msrImport.DateAdd, so that value must be set first, as CreateMeasurementsBy does.
        /// </summary>
        public Archive CreateArchive(MeasurementImport msrImport)
        {
            var upLoadedFile = msrImport.Archive;

            if (upLoadedFile == null)
                throw new System.Exception(i18n("Arquivo não informado"));

            if (upLoadedFile.Length == 0)
                throw new System.Exception(i18n("Arquivo inválido"));

            var archive = DBContractOne.CreateObject<Archive>();
            archive.File = upLoadedFile;
            // The import's FileName is used as both the file name and the directory name of the
            // archive.
            archive.FileName = archive.DirectoryName = msrImport.FileName;
            archive.FileDate = msrImport.DateAdd;
            archive.FileType = msrImport.FileExtension;
            return archive;
        }

        /// <summary>
        /// Header stage first: set the date, validate, then save the archive and the import. After
        /// that comes one measurement per view model. A failure in the header stage propagates
        /// before any line is processed. Per-line failures are caught in the overload below, so the
        /// loop keeps going.
        /// </summary>
        public void CreateMeasurementsBy(MeasurementImport msrImport, List<MeasurementImportXmlViewModel> viewModels)
        {
            SetOnStartProcessDoc(i18n("Criando medições..."));

            var serverDate = _dataBaseHelperRepository.GetServerDate();

            // Must come before Validate and CreateArchive, because both can depend on DateAdd. The
            // archive copies it into FileDate.
            msrImport.DateAdd = serverDate;
            msrImport.Validate();
            var archive = CreateArchive(msrImport);
            AddMeasurementImport(msrImport, archive);

            var count = viewModels.Count();
            var iteration = 1;

            foreach (var vm in viewModels)
            {
                CreateMeasurementsBy(msrImport, vm, serverDate);
                SetOnProcessDoc(_percCalculator.CalcPercentageProcess(iteration, count));
                iteration++;
            }

            SetOnEndProcessDoc();
        }

        /// <summary>
        /// msrImport.Id must already be set, which AddMeasurementImport does. Any exception from
        /// validation, from the contract checks in CreateMeasurement or from saving is turned into
        /// a stored line with error status plus a history entry holding the exception message.
        /// </summary>
        public void CreateMeasurementsBy(MeasurementImport msrImport, MeasurementImportXmlViewModel vm, DateTime serverDate)
        {
            var msrImportLine = CreateMeasurementImportLine(vm, msrImport.Id);

            try
            {
                msrImportLine.Validate();

                var measurement = CreateMeasurement(vm, serverDate);
                AddMeasurementAndMsrImportLine(measurement, msrImportLine);
            }
            catch (System.Exception e)
            {
                // Overrides the imported status set in CreateMeasurementImportLine. The line is
                // saved without a MeasurementId, which ValidMsrImportLineBeforeUpdate later
                // requires to be 0.
                msrImportLine.SetStatusError();
                var hist = CreateMeasurementImportLineHist(e.Message);
                AddMsrImportLineAndHist(msrImportLine, hist);
            }
        }

        /// <summary>
        /// Stores the measurement and then the import line that points to it, both in one
        /// transaction. The measurement Id is read after its Add.
        /// </summary>
        public void AddMeasurementAndMsrImportLine(Measurement measurement, MeasurementImportLine msrImportLine)
        {
            using (var tran = TransManager.GetTrans())
            {
                _measurementImportRepository.Add(measurement);

                msrImportLine.MeasurementId = measurement.Id;

                _measurementImportRepository.Add(msrImportLine);
                tran.Complete();
            }
        }

        /// <summary>
        /// The line is added before the history entry so that the line's Id can be written into
        /// hist.MeasurementImportLineId.
        /// </summary>
        private void AddMsrImportLineAndHist(MeasurementImportLine msrImportLine, MeasurementImportLineHist hist)
        {
            using (var tran = TransManager.GetTrans())
            {
                _measurementImportRepository.Add(msrImportLine);

                hist.MeasurementImportLineId = msrImportLine.Id;
                _measurementImportRepository.Add(hist);

                tran.Complete();
            }
        }

        /// <summary>
        /// Copies the view model into a new import line with imported status. Callers change the
        /// status to error when the measurement cannot be created.
        /// </summary>
        public MeasurementImportLine CreateMeasurementImportLine(MeasurementImportXmlViewModel vm, int msrImportId)
        {
            var msrImportLine = DBContractOne.CreateObject<MeasurementImportLine>();

            msrImportLine.MeasurementImportId = msrImportId;
            msrImportLine.SetStatusImported();

            msrImportLine.ContractId = vm.ContractId;
            msrImportLine.CardCode = vm.CardCode;
            msrImportLine.CardName = vm.CardName;
            msrImportLine.Cnpj = vm.Cnpj;
            msrImportLine.ContractLineId = vm.ContractLineId;
            msrImportLine.QuantityBalance = vm.QuantityBalance;
            msrImportLine.LineTotalBalance = vm.LineTotalBalance;
            msrImportLine.ItemCode = vm.ItemCode;
            msrImportLine.ItemName = vm.ItemName;
            msrImportLine.Quantity = vm.Quantity;
            msrImportLine.Value = vm.Value;
            msrImportLine.CardCodeSourceEnum = vm.CardCodeSourceEnum;

            return msrImportLine;
        }

        /// <summary>
        /// Re-reads the contract and the contract line by Id and checks them again, so balances are
        /// tested as they stand now, not as they were when the XML was read. The measurement is
        /// measured by value: vm.Value becomes the line amount, and the quantity appears only in
        /// the comment text.
        /// </summary>
        public Measurement CreateMeasurement(MeasurementImportXmlViewModel vm, DateTime serverDate)
        {
            var comments = i18n("Medição gerada automaticamente via XML. Quantidade [{0}].", vm.Quantity);

            var contract = _contractRepository.Get(vm.ContractId);
            var contractLine =_contractLineRepository.Get(vm.ContractLineId);
            // Must run before DueDateBase is read, because it throws on a null contract line.
            ValidContractAndLines(contract, contractLine, vm);

            GetDueDate(serverDate, contractLine.DueDateBase, out var dueDate);

            var measurement = CreateMeasurementAndFillHeader(contract, dueDate, comments);
            measurement.CardCode = vm.CardCode;
            measurement.CardName = vm.CardName;
            measurement.CreateDate = measurement.DateAdd = serverDate;

            var measurementLine = CreateMeasurementLineAndFill(vm.Value, contract, contractLine);

            measurement.Lines.Add(measurementLine);

            return measurement;
        }

        /// <summary>
        /// Takes only the day of dueDateBase and places it in the month after serverDate, clamped
        /// to that month's last day. Example: a base day of 31 with a server date in January gives
        /// February, whose last day is 28 or 29, so the due day becomes that last day. A base day
        /// of 10 stays 10.
        /// </summary>
        public void GetDueDate(DateTime serverDate, DateTime dueDateBase, out DateTime dueDate)
        {
            //ultimo dia do mês + 1
            var nextMonth = serverDate.AddMonths(1);
            var lastDayNextMonth = nextMonth.LastDayOfMonth().Day;
            var baseDueDay = dueDateBase.Day; 
            var day = baseDueDay <= lastDayNextMonth ? baseDueDay : lastDayNextMonth;
            dueDate = new DateTime(nextMonth.Year, nextMonth.Month, day);
        }

        /// <summary>
        /// Creates the header from the contract, with logging turned off for this object. The
        /// measurement is marked approved directly (SetApprove, Approved purchase order status, no
        /// approval sequence) and its source is set to Medicao.
        /// </summary>
        public Measurement CreateMeasurementAndFillHeader(Contract contract, DateTime dueDate, string comments)
        {
            var measurement = DBContractOne.CreateObject<Measurement>();
            _tableAdapterHelper.DisableLog(measurement);

            measurement.FillByContractHeaderInfo(contract);
            measurement.NotGenerateApprovalSequence = true;
            measurement.SourceEnum = MeasurementSourceEnum.Medicao;
            measurement.StatusPurchaseOrderEnum = MeasurementStatusInvoiceEnum.Approved;
            measurement.RmvCalculationTypeEnum = contract.RmvCalculationTypeEnum;
            measurement.DueDate = dueDate;
            measurement.Comments = comments;
            measurement.NotValiUserField = true;
            measurement.SetApprove();

            return measurement;
        }

        /// <summary>
        /// Builds the single measurement line from the contract line, with logging turned off. The
        /// value is rounded to 6 decimal places: for example, 10.1234567 becomes 10.123457.
        /// </summary>
        public MeasurementLine CreateMeasurementLineAndFill(decimal measurementValue, Contract contract, ContractLine contractLine)
        {
            var measurementLine = DBContractOne.CreateObject<MeasurementLine>();
            _tableAdapterHelper.DisableLog(measurementLine);

            measurementLine.FillByContractLine(contractLine);
            measurementLine.FillOcrCode(contract, contractLine);
            measurementLine.WhsCode = contractLine.WhsCode;
            measurementLine.MeasurementByEnum = MeasurementByEnum.ByValue;
            measurementLine.MeasurementValue = System.Math.Round(measurementValue, 6);
            measurementLine.NotValiUserField = true;

            return measurementLine;
        }

        /// <summary>
        /// Builds a history record whose text is the exception message. The caller sets
        /// MeasurementImportLineId.
        /// </summary>
        public MeasurementImportLineHist CreateMeasurementImportLineHist(string errorMsg)
        {
            var hist = DBContractOne.CreateObject<MeasurementImportLineHist>();
            hist.Hist = errorMsg;
            hist.SourceEnum = HistSourceEnum.MeasurementImport;

            return hist;
        }

        /// <summary>
        /// Writes the embedded resource into targetPath under a localized file name, through the
        /// directory helper.
        /// </summary>
        public void SaveXmlInDirectory(string targetPath)
        {
            var fileName = i18n("Gerador de Medições.xml");
            _directoryHelper.SaveFileInDirectory(targetPath, fileName, Resources.Gerador_de_Medições);
        }

        /// <summary>
        /// A null view model appends a message and returns at once. Otherwise the CardCode check
        /// only appends a message, so the method can be extended with more checks that add to the
        /// same output.
        /// </summary>
        public bool IsValidContractVm(MsrImportContractViewModel contractVm, string cnpj, StringBuilder sb)
        {
            var isValid = true;

            //vm não existe, contrato não encontrado
            if (contractVm == null)
            {
                sb.AppendLine(i18n("Não foi encontrado contrato ativo ou representante vinculado ao parceiro com cnpj [{0}]", cnpj));
                return false;
            }

            //card-parceiro
            if (string.IsNullOrEmpty(contractVm.CardCode))
            {
                sb.AppendLine(i18n("Código do parceiro não encontrado no contrato [{0}].", contractVm.ContractId));
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// A retry is allowed only for a line that exists, has error status and has no linked
        /// measurement yet (MeasurementId 0). Each rule throws its own message.
        /// </summary>
        public void ValidMsrImportLineBeforeUpdate(MeasurementImportLine msrImportLine)
        {
            if (msrImportLine == null)
                throw new System.Exception(i18n("Linha da importação não encontrada"));

            if (!msrImportLine.IsStatusError())
                throw new System.Exception(i18n("Possível atualizar somente registros com erro."));

            if (msrImportLine.MeasurementId != 0)
                throw new System.Exception(i18n("Registro já possui medição vinculada."));
        }

        /// <summary>
        /// After the null check returns, the remaining checks are independent and all of them can
        /// add a message, so one line can report a missing item code and both balances. A balance
        /// of exactly 0 counts as no balance.
        /// </summary>
        public bool IsValidContractLineVm(MsrImportContractLineViewModel lineVm, int contractId, string cnpj, string itemCodeDefault, StringBuilder sb)
        {
            var isValid = true;

            if (lineVm == null)
            {
                sb.AppendLine(i18n("Não foi encontrado item com código [{0}] faturado por medição e medido por valor " +
                        "vinculado ao contrato [{1}] - cnpj {2}.", itemCodeDefault, contractId, cnpj));
                return false;
            }

            //itemcode
            if (string.IsNullOrEmpty(lineVm.ItemCode))
            {
                sb.AppendLine(i18n("Não encontrado item com código [{0}] no contrato [{1}].", itemCodeDefault, contractId));
                isValid = false;
            }

            //valida quantidade disponível
            if (lineVm.QuantityBalance <= 0)
            {
                sb.AppendLine(i18n("Não a saldo quantidade disponível para o item [{0}]-[{1}] vinculado ao contrato [{2}].", lineVm.ItemCode, lineVm.ItemName, contractId));
                isValid = false;
            }

            //valida valor disponível
            if (lineVm.LineTotalBalance <= 0)
            {
                sb.AppendLine(i18n("Não a saldo valor disponível para o item [{0}]-[{1}] vinculado ao contrato [{2}].", lineVm.ItemCode, lineVm.ItemName, contractId));
                isValid = false;
            }

            return isValid;
        }

        /// <summary>
        /// The checks run in a fixed order and throw at the first failure. The value check passes
        /// when the value equals the balance: with LineTotalBalance 100, a value of 100 passes and
        /// 100.01 throws. Cancellation, billing by measurement and measurement by value are checked
        /// only after the balance.
        /// </summary>
        public void ValidContractAndLines(Contract contract, ContractLine contractLine, MeasurementImportXmlViewModel vm)
        {
            //valido o contrato
            if (contract == null)
                throw new System.Exception(i18n("Não encontrado contrato Nº [{0}]", vm.ContractId));

            //valido o item
            if (contractLine == null)
                throw new System.Exception(i18n("Não encontrada linha do contrato Nº [{0}]", vm.ContractLineId));

            //valido o saldo do contrato
            if (vm.Value > contractLine.LineTotalBalance)
                throw new System.Exception(i18n("Não há saldo suficiente para o item [{0}]-[{1}], contrato Nº [{2}]", vm.ItemCode, vm.ItemName, vm.ContractId));

            //valida distrato
            if (contractLine.IsDisagreementTotalOrConclusion())
                throw new System.Exception(i18n("Item [{0}]-[{1}] possui distrato total ou de conclusão. Contrato Nº [{2}]", vm.ItemCode, vm.ItemName, vm.ContractId));

            //valida faturamento por medição
            if (!contractLine.IsBillingByMeasurement())
                throw new System.Exception(i18n("Item [{0}]-[{1}] não possui faturamento por medição. Contrato Nº [{2}]", vm.ItemCode, vm.ItemName, vm.ContractId));

            //valida medição por valor
            if (!contractLine.IsMeasurementByValue())
                throw new System.Exception(i18n("Item [{0}]-[{1}] não é medido por valor. Contrato Nº [{2}]", vm.ItemCode, vm.ItemName, vm.ContractId));
        }

        /// <summary>
        /// Raises the start event with 0 percent. Nothing happens when no handler is attached.
        /// </summary>
        public void SetOnStartProcessDoc(string description = "", bool showProgressBar = true)
        {
            OnStartProcessDoc?.Invoke(this, new ProcessDocumentsArgs(0, description, showProgressBar));
        }

        /// <summary>
        /// Raises the end event with 100 percent, regardless of how many items were processed.
        /// </summary>
        public void SetOnEndProcessDoc(string description = "", bool showProgressBar = true)
        {
            OnEndProcessDoc?.Invoke(this, new ProcessDocumentsArgs(100, description, showProgressBar));
        }

        /// <summary>
        /// Raises OnProcessDoc with the given percent and an empty description.
        /// </summary>
        public void SetOnProcessDoc(int percent, bool showProgressBar = true, string textOnStatusBar = "")
        {
            OnProcessDoc?.Invoke(this, new ProcessDocumentsArgs(percent, string.Empty, showProgressBar));
        }
    }
}
