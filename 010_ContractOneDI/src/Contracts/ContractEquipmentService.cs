/*
 * Turns imported spreadsheet rows into validated contract equipment, saves equipment through a
 * repository, and folds a set of equipment into one grouped, monthly-billed contract line.
 * CreateEquipment reads a DataRow, converts Excel-style date cells, checks the item and status,
 * rejects serial numbers already stored, and can run full field validation. SetDateAndToralAmount
 * adds the active equipment values and the earliest start and billing dates into instance fields,
 * which GroupItem then reads to price the line and decide on proration. Those fields keep their
 * values between calls, so ClearDateAndToralAmount must run before a new set is added up.
 * SaveEquipments sends each record to Add, Update or Delete according to its state.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Contracts.Billings.Services;
using ContractOne.DI.Contracts.Equipments;
using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.DI.Helpers.DirectoryManagementHelper;
using ContractOne.DI.Sbo.SerialNumbers;
using ContractOne.Domain;
using Obberel.DI;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.Linq;

namespace ContractOne.DI.Contracts
{
    public class ContractEquipmentService : IContractEquipmentService
    {
        IContractEquipmentRepository _equipmentRepository;
        ITableAdapterHelper _tableAdapterHelper;
        IInstallmentProratedService _instProratedServ;
        IDirectoryHelper _directoryHelper;
        ISerialNumbersQuantitiesRepository _serialNumbersQuantitiesRepository;

        /// <summary>
        /// Running sum of InitialValue over active equipment; GroupItem divides it by the line
        /// quantity.
        /// </summary>
        decimal _total = decimal.Zero;
        /// <summary>
        /// Earliest StartDate seen; MaxValue means nothing has been added yet, so the first real
        /// date always replaces it. It becomes the grouped line's DueDateBase.
        /// </summary>
        DateTime _inicialDate = DateTime.MaxValue;
        /// <summary>
        /// Earliest BillingStartDate seen; it becomes DateBillingBase and is the lower bound for
        /// the birthday date in validateGrouItem.
        /// </summary>
        DateTime _inicialDateBilling = DateTime.MaxValue;

        public ContractEquipmentService(
            IContractEquipmentRepository equipmentRepository,
            ITableAdapterHelper tableAdapterHelper,
            IDirectoryHelper directoryHelper,
            ISerialNumbersQuantitiesRepository serialNumbersQuantitiesRepository)
        {

            // The prorated-installment service is created here, not passed in, so it cannot be
            // replaced through the constructor.
            _instProratedServ = new InstallmentProratedService();

            _equipmentRepository = equipmentRepository;
            _tableAdapterHelper = tableAdapterHelper;
            _directoryHelper = directoryHelper;
            _serialNumbersQuantitiesRepository = serialNumbersQuantitiesRepository;
        }

        /// <summary>
        /// Column names of the import sheet; CreateEquipment reads these same columns from each
        /// row. Each access builds a new list.
        /// </summary>
        public List<string> EquipmentColumns => new List<string>() {
            ContractEquipment.FieldsName.ItemCode, ContractEquipment.FieldsName.ItemName, ContractEquipment.FieldsName.BusinessLine, ContractEquipment.FieldsName.InitialValue,
            ContractEquipment.FieldsName.CurrentValue, ContractEquipment.FieldsName.InvoicedValue, ContractEquipment.FieldsName.Model, ContractEquipment.FieldsName.SLA,
            ContractEquipment.FieldsName.SerialNumber, ContractEquipment.FieldsName.MachineLocation, ContractEquipment.FieldsName.Base,
            ContractEquipment.FieldsName.StartDate, ContractEquipment.FieldsName.EndDate, ContractEquipment.FieldsName.BillingStartDate,
            ContractEquipment.FieldsName.Status, ContractEquipment.FieldsName.ServiceCallNumber, ContractEquipment.FieldsName.SalesforceId
        };

        /// <summary>
        /// Appends to the contract's own Equipments list in place and returns that same list, so
        /// the caller gets the contract's list itself.
        /// </summary>
        public List<ContractEquipment> addoncontrctEquipmentLine(Contract contract, List<ContractEquipment> lista)
        {
            contract.Equipments.AddRange(lista);
            return contract.Equipments;
        }
        /// <summary>
        /// Turns a sheet cell into a date without a time part. Null or DBNull gives
        /// DateTime.MinValue, which validateLines reports as missing. Doubles are read as OLE
        /// Automation serial dates, the form Excel stores, so 2.0 becomes 1900-01-01. Numeric
        /// strings are parsed with the invariant culture and treated the same way; other values go
        /// through To&lt;DateTime&gt;.
        /// </summary>
        private static DateTime ConvertExcelValue(object value)
        {
            return value switch
            {
                null or DBNull => DateTime.MinValue,
                DateTime dt => dt.Date,
                double num => DateTime.FromOADate(num).Date,
                string str when double.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) => DateTime.FromOADate(d).Date,
                _ => value.To<DateTime>().Date
            };
        }

        /// <summary>
        /// Loads the serial numbers registered for the item, then rejects a null serial and any
        /// serial that is not in that list by exact string match.
        /// </summary>
        private void ValidSerialNumber(string itenCode, string serialNumber)
        {
            var items = _equipmentRepository.GetSerialNumber(itenCode);

            if (serialNumber == null) throw new Exception("Numero de serie não cadastrado");
            if (!items.Any(x => x.IntrSerial == serialNumber)) throw new Exception("Numero de serie não esta vinculado para esse item " + itenCode);
        }
        /// <summary>
        /// Builds one equipment record from an import row. After mapping, the item-existence check
        /// runs first, then the required Status, then the check that no stored equipment has the
        /// same serial, then field validation unless isQuerySapStdItemSerial is set. Each failure
        /// throws, so a bad row yields no record.
        /// </summary>
        public ContractEquipment CreateEquipment(DataRow row, String companyDb, bool isQuerySapStdItemSerial = false)
        {
            var e = _tableAdapterHelper.CreateObject<ContractEquipment>();

            e.Item = row[ContractEquipment.FieldsName.ItemCode].To<string>();
            e.ItemDescription = row[ContractEquipment.FieldsName.ItemName].To<string>();
            e.BusinessLine = row[ContractEquipment.FieldsName.BusinessLine].To<string>();
            e.InitialValue = row[ContractEquipment.FieldsName.InitialValue].To<decimal>();
            e.CurrentValue = row[ContractEquipment.FieldsName.CurrentValue].To<decimal>();
            e.InvoicedValue = row[ContractEquipment.FieldsName.InvoicedValue].To<decimal>();
            e.Model = row[ContractEquipment.FieldsName.Model].To<string>();
            e.SLA = row[ContractEquipment.FieldsName.SLA].To<string>();
            e.SerialNumber = row[ContractEquipment.FieldsName.SerialNumber].To<string>();
            e.Base = row[ContractEquipment.FieldsName.Base].To<string>();
            e.MachineLocation = row[ContractEquipment.FieldsName.MachineLocation].To<string>();
            e.StartDate = ConvertExcelValue(row[ContractEquipment.FieldsName.StartDate]);
            e.EndDate = ConvertExcelValue(row[ContractEquipment.FieldsName.EndDate]);
            e.BillingStartDate = ConvertExcelValue(row[ContractEquipment.FieldsName.BillingStartDate]);
            e.Status = row[ContractEquipment.FieldsName.Status].ToInt32();
            e.ServiceCallNumber = row[ContractEquipment.FieldsName.ServiceCallNumber].To<string>();
            e.SalesforceId = row[ContractEquipment.FieldsName.SalesforceId].To<string>();
            
            _equipmentRepository.checkItemExistenceInDatabase(e.Item, companyDb);

            
            // Status is the one field checked even when full validation is skipped.
            if (e.Status == 0)
                throw new Exception(LanguageExtension.i18n("O campo Status é obrigatorio"));
            // Searches every stored equipment record, so a serial already saved under any contract
            // rejects the row.
            ValidIfSerialNumberIsVinculedDataBaseImport(e.SerialNumber);
            // In serial-query mode the field checks are skipped; SaveEquipments instead checks the
            // serial against the item's registered serials.
            if (!isQuerySapStdItemSerial)
                validateLines(e);
            return e;
        }

        /// <summary>
        /// Builds the single grouped line from the values added up earlier, so
        /// SetDateAndToralAmount must run first. For example, a total of 3000 with quantity 3 gives
        /// a PriceUnit of 1000. The line has one installment, is billed monthly by value, and uses
        /// the earliest dates as its bases.
        /// </summary>
        public ContractLine GroupItem(int quantity, string ItemCode, string ItemName, string unit, DateTime birthday, int user, Contract currContract)
        {
            validateGrouItem(ItemCode, ItemName, unit, user, birthday);
            var line = _tableAdapterHelper.CreateObject<ContractLine>();
            // Decimal division, so a quantity of zero throws DivideByZeroException.
            var prcUnit = _total / quantity;
            line.InstallmentsTotal = 1;
            line.LineNum = 1;
            line.Quantity = quantity;
            line.ItemCode = ItemCode;
            line.ItemName = ItemName;
            line.MeasureUnitId = unit;
            line.PriceUnit = prcUnit;
            line.UsageId = user;
            line.MeasurementByEnum = MeasurementByEnum.ByValue;
            line.RecurrenceTypeEnum = RecurrenceTypeEnum.Monthly;
            line.BillingTypeEnum = BillingTypeEnum.MeasuredInstallment;
            line.DateBillingBase = _inicialDateBilling;
            line.DueDateBase = _inicialDate;
            line.BirthdayDate = birthday;
            // Prorates only when the earliest start is not the first of a month; a start on the
            // 15th produces a partial first period.
            if (_inicialDate.Day != 1)
            {
                CreateProrata(currContract, line);
            }
            return line;
        }

        /// <summary>
        /// Replaces the existing lines with the given one. Lines created and never saved are
        /// removed outright, saved lines are marked Deleted so a later save can remove them from
        /// storage, and all are flagged as having changed installments. Removal happens after the
        /// loop because changing a collection during foreach throws.
        /// </summary>
        public void FillContractLine(ObservableCollection<ContractLine> contractLinesList, ContractLine contractLine)
        {
            if (contractLinesList.Count != 0)
            {
                var lines = new List<ContractLine>();
                foreach (var cline in contractLinesList)
                {
                    cline.QuantityOfInstallmentsHasChanged = true;
                    if (cline.StateRecord == eState.Created)
                        lines.Add(cline);
                    else
                        cline.StateRecord = eState.Deleted;
                }
                foreach (var l in lines)
                    contractLinesList.Remove(l);
            }
            contractLinesList.Add(contractLine);
        }

        /// <summary>
        /// Adds to the fields without resetting them, so a second call counts everything twice.
        /// Only Active equipment adds to the total, but every record counts for the earliest dates:
        /// an active 500 and an inactive 300 give 500, while the inactive one's earlier start still
        /// counts.
        /// </summary>
        public void SetDateAndToralAmount(List<ContractEquipment> list)
        {
            foreach (ContractEquipment equip in list)
            {
                if (equip.Status == StatusEnum.Active.ToInt32())
                    _total += equip.InitialValue;
                if (equip.StartDate < _inicialDate)
                    _inicialDate = equip.StartDate;
                if (equip.BillingStartDate < _inicialDateBilling)
                    _inicialDateBilling = equip.BillingStartDate;
            }
        }
        /// <summary>
        /// A birthday before the earliest billing start throws at once, before the item and unit
        /// errors are reported. Those errors are joined with newlines into one exception.
        /// </summary>
        private void validateGrouItem(string ItemCode, string ItemName, string unit, int user, DateTime birthday)
        {
            var errors = new List<string>();
            if (String.IsNullOrEmpty(ItemCode) || String.IsNullOrEmpty(ItemName))
                errors.Add(LanguageExtension.i18n("Campo Item não preenchido"));
            if (String.IsNullOrEmpty(unit))
                errors.Add(LanguageExtension.i18n("Campo Unidade não preenchido"));
            if (birthday < _inicialDateBilling)
                throw new Exception(LanguageExtension.i18n("A data de aniversário não pode ser anterior à menor data presente no campo 'valor inicial' da linha"));

            if (errors.Count != 0)
            {
                var msgs = string.Join(Environment.NewLine, errors);
                errors.Clear();
                throw new Exception(msgs);
            }
        }

        /// <summary>
        /// Collects every failed check and then throws one exception listing them on separate
        /// lines, so the user sees all gaps at once. InitialValue must be above zero, while current
        /// and invoiced values may be zero. A date equal to MinValue, as produced by
        /// ConvertExcelValue for empty cells, counts as missing.
        /// </summary>
        public void validateLines(ContractEquipment equipment)
        {
            var errors = new List<string>();
            if (String.IsNullOrEmpty(equipment.Item))
                errors.Add(LanguageExtension.i18n("Campo Item não preenchido"));
            if (String.IsNullOrEmpty(equipment.ItemDescription))
                errors.Add(LanguageExtension.i18n("Campo Descrição do item não preenchido"));
            if (String.IsNullOrEmpty(equipment.BusinessLine))
                errors.Add(LanguageExtension.i18n("Campo Linha de negócio não preenchido"));
            if (equipment.InitialValue <= decimal.Zero)
                errors.Add(LanguageExtension.i18n("Campo Valor inicial não preenchido ou inválido"));
            if (equipment.CurrentValue < decimal.Zero)
                errors.Add(LanguageExtension.i18n("Campo Valor atual não preenchido ou inválido"));
            if (equipment.InvoicedValue < decimal.Zero)
                errors.Add(LanguageExtension.i18n("Campo Valor faturado não preenchido ou inválido"));
            if (String.IsNullOrEmpty(equipment.Model))
                errors.Add(LanguageExtension.i18n("Campo Modelo não preenchido"));
            if (String.IsNullOrEmpty(equipment.SLA))
                errors.Add(LanguageExtension.i18n("Campo SLA não preenchido"));
            if (String.IsNullOrEmpty(equipment.SerialNumber))
                errors.Add(LanguageExtension.i18n("Campo Número de série não preenchido"));
            if (String.IsNullOrEmpty(equipment.MachineLocation))
                errors.Add(LanguageExtension.i18n("Campo Local da máquina não preenchido"));
            if (String.IsNullOrEmpty(equipment.Base))
                errors.Add(LanguageExtension.i18n("Campo Base não preenchido"));
            if (equipment.StartDate == DateTime.MinValue)
                errors.Add(LanguageExtension.i18n("Campo Início de vigência não preenchido ou inválido"));
            if (equipment.EndDate == DateTime.MinValue)
                errors.Add(LanguageExtension.i18n("Campo Término de vigência não preenchido ou inválido"));
            if (equipment.BillingStartDate == DateTime.MinValue)
                errors.Add(LanguageExtension.i18n("Campo Início de faturamento não preenchido ou inválido"));
            if (String.IsNullOrEmpty(equipment.ServiceCallNumber))
                errors.Add(LanguageExtension.i18n("Campo Número chamado serviço não preenchido"));
            if (String.IsNullOrEmpty(equipment.SalesforceId))
                errors.Add(LanguageExtension.i18n("Campo ID Salesforce não preenchido"));
            if (errors.Count != 0)
            {
                var msgs = string.Join(Environment.NewLine, errors);
                errors.Clear();
                throw new Exception(msgs);
            }
        }

        /// <summary>
        /// Finds the first stored record for which some other entry in the edited grid has the same
        /// serial, and throws naming that serial.
        /// </summary>
        public void ValidIfSerialNumberIsVinculedDataBase(List<ContractEquipment> gridEditEquipment)
        {
            var equipments = GetAll();
            var equipment = equipments.FirstOrDefault(obj => gridEditEquipment.Any(o => o != obj && o.SerialNumber == obj.SerialNumber));

            if (equipment != null)
                throw new Exception(LanguageExtension.i18n("Não é possível salvar as alterações. Número de série {0} já vinculado a um contrato.", equipment.SerialNumber));
        }


        /// <summary>
        /// Import check: any stored record whose serial equals the given one raises; a null serial
        /// matches stored records that have no serial.
        /// </summary>
        public void ValidIfSerialNumberIsVinculedDataBaseImport(string serialNumber)
        {
            var equipments = GetAll();
            var equipment = equipments.FirstOrDefault(obj => obj.SerialNumber == serialNumber);

            if (equipment != null)
                throw new Exception(LanguageExtension.i18n("Não é possível salvar as alterações. Número de série {0} já vinculado a um contrato.", equipment.SerialNumber));
        }

        /// <summary>
        /// Marks the line prorated, takes its base value, and builds prorated entries from its
        /// current installments. The last entry's total is then set from the due-date base. Values
        /// are written back and prorated amounts cleaned from the installments. The summed DocTotal
        /// is checked before the installments taken from the prorated entries replace the line's
        /// own.
        /// </summary>
        void CreateProrata(Contract currContract, ContractLine _line)
        {
            _line.Prorated = true;

            var baseValue = _line.GetProratedBaseValue(0);

            var prorateds = _instProratedServ.CreateInstProrateds(_line.GetInstallments());

            _instProratedServ.SetLastProratedDocTotalFromDateStart(prorateds, baseValue, _line.DueDateBase, _line.InstallmentsTotal);

            var installments = prorateds.Select(c => c.Installment).ToList();

            _line.SetInstFromProrated(prorateds, baseValue, currContract);
            _line.CleanProratedValuesFromInstallments(currContract);
            _line.VerifyTotalInstallments(installments.Sum(c => c.DocTotal));
            _line.SetInstallments(installments);
        }

        /// <summary>
        /// Resets the fields to zero and MaxValue so the next add-up starts fresh.
        /// </summary>
        public void ClearDateAndToralAmount()
        {
            _total = decimal.Zero;
            _inicialDate = DateTime.MaxValue;
            _inicialDateBilling = DateTime.MaxValue;
        }

        /// <summary>
        /// For each record, created and updated ones are validated unless in serial-query mode. In
        /// that mode every record, deleted ones included, must have a serial registered for its
        /// item. A missing DBName is taken from the contract, and new records get the contract's Id
        /// before Add. Any state other than Created, Updated or Deleted is not saved.
        /// </summary>
        public void SaveEquipments(IList<ContractEquipment> lines, Contract contract, bool isQuerySapStdItemSerial = false)
        {
            foreach (ContractEquipment e in lines)
            {
                if ((e.StateRecord == eState.Created || e.StateRecord == eState.Updated) && !isQuerySapStdItemSerial)
                    validateLines(e);
                
                if (isQuerySapStdItemSerial)
                    ValidSerialNumber(e.Item, e.SerialNumber);

                if (String.IsNullOrEmpty(e.DBName))
                {
                    e.DBName = contract.DBName;
                }
                switch (e.StateRecord)
                {
                    case eState.Created:
                        e.ContractId = contract.Id;
                        Add(e);
                        break;
                    case eState.Updated:
                        Update(e);
                        break;
                    case eState.Deleted:
                        Delete(e);
                        break;
                }
            }
        }

        /// <summary>
        /// Writes the embedded equipment workbook template into targetPath, named from the
        /// localized label plus .xlsx.
        /// </summary>
        public void SaveSheetInDirectory(string targetPath)
        {

            var name = LanguageExtension.i18n("Planilha de Equipamento");
            var extension = ".xlsx";
            var fileName = $"{name}{extension}";
            var equipmentPlanilla = Properties.Resources.Planilha_de_Equipamentos_xlsx;
            _directoryHelper.SaveFileInDirectory(targetPath, fileName, equipmentPlanilla);
        }

        /// <summary>
        /// Add, Update and Delete pass the record straight to the repository.
        /// </summary>
        public void Add(ContractEquipment equipment)
        {
            _equipmentRepository.Add(equipment);
        }
        public void Update(ContractEquipment equipment)
        {
            _equipmentRepository.Update(equipment);
        }
        public void Delete(ContractEquipment equipment)
        {
            _equipmentRepository.Delete(equipment);
        }
        public List<ContractEquipment> Get(int id)
        {
            return _equipmentRepository.Get(id);
        }

        /// <summary>
        /// Loads all stored equipment; both serial-uniqueness checks call this on every use.
        /// </summary>
        public List<ContractEquipment> GetAll()
        {
            return _equipmentRepository.GetAll();
        }
        /// <summary>
        /// Passes straight to the repository; the rule for a match is defined there.
        /// </summary>
        public bool ExistSerialNumber(ContractEquipment equipment)
        {
            return _equipmentRepository.ExistSerialNumber(equipment);
        }
    }
}
