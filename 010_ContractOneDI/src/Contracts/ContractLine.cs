/*
 * Represents one contract line as a table adapter whose lifecycle events drive validation and the
 * saving of its child records. The constructor subscribes handlers for before and after add,
 * update, select and remove. Before add, dates, billing, price guarantee, user fields and gross up
 * are checked. After add and after update, the parent contract is loaded and installments,
 * apportionments, trees, weight definitions, sale report ranges, negotiations, distribution
 * records and list items are saved, each stamped with this line's Id. User-defined fields live
 * both in the UserFieldItems expando and as extra columns, and the handlers copy values between
 * the two.
 */
using ContractOne.Common;
using ContractOne.Common.Enums;
using ContractOne.Common.Helpers;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.ContractLineDistributionValues;
using ContractOne.DI.Contracts.ContractLineItems;
using ContractOne.DI.Contracts.ContractLineNegotiations;
using ContractOne.DI.Contracts.ContractLineSaleRepRanges;
using ContractOne.DI.Contracts.ContractLineWeightDefs;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers.QueryHelpers;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Settings;
using ContractOne.DI.UserFieldsDoc;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.Framework;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Dynamic;
using System.Linq;

namespace ContractOne.DI.Contracts
{
    public class ContractLine : ContractLineAbstract
    {
        /// <summary>
        /// Used only by SetPriceUnitWithPriceList to look up the partner's price for this line's
        /// item.
        /// </summary>
        private readonly IItemService _itemService;
        private readonly UserFieldHelper _userFieldHelper;
        /// <summary>
        /// Passed to ContractLineBalance.Append in the after-add handler when IsAdditive is set;
        /// otherwise it is not read here.
        /// </summary>
        public ContractAdditiveLine AdditiveService;
        /// <summary>
        /// Starts every child collection empty, so the save and fill paths can iterate without null
        /// checks, then subscribes the lifecycle handlers before any add, update, select or remove
        /// can run.
        /// </summary>
        public ContractLine() : base(ContractLine.Definition.TableName)
        {
            _userFieldHelper = new UserFieldHelper();
            _itemService = new ItemService();
            Apportionments = new List<Apportionment>();
            Lines = new List<ContractLineTree>();
            UserFieldItems = new ExpandoObject();
            LineItems = new List<ContractLineItem>();
            WeightDefs = new List<ContractLineWeightDef>();
            SaleRepRanges = new List<ContractLineSaleRepRange>();
            Negotiations = new List<ContractLineNegotiation>();
            DistributionValues = new List<ContractLineDistributionValue>();
            DistributionAccountings = new List<ContractLineDistributionAccounting>();
            OnAfterAdd += ContractLine_OnAfterAdd;
            OnBeforeAdd += ContractLine_OnBeforeAdd;
            OnAfterUpdate += ContractLine_OnAfterUpdate;
            OnBeforeUpdate += ContractLine_OnBeforeUpdate;
            OnAfterSelect += ContractLine_OnAfterSelect;
            OnBeforeSelect += ContractLine_OnBeforeSelect;
            OnBeforeRemove += ContractLine_OnBeforeRemove;

            ByParticipation = false;
        }

        /// <summary>
        /// Registers the user field columns before a select, so the selected row can fill them and
        /// the after-select handler can copy their values back.
        /// </summary>
        private void ContractLine_OnBeforeSelect(object sender, TableAdapterEventArgs e)
        {
            AddUserFieldsToColumns();
        }

        /// <summary>
        /// Moves expando values into their columns so the update writes what callers set in
        /// UserFieldItems.
        /// </summary>
        private void ContractLine_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            UserValuesToColumns();
        }

        /// <summary>
        /// Loads the user field definitions for the contract line document type that are of line
        /// type. Assigning through the UserFields setter makes _userFields non-null first, so the
        /// following AddUserFieldsToColumns call reads the list without triggering this load again.
        /// </summary>
        private void SetUserFields()
        {
            var list = DBContractOne.GetAll<UserFieldD>(new KeyValuePair<string, object>(UserFieldD.FieldsName.DocumentType,
                (int)UserFieldDocumentTypeEnum.ContractLine)).Where(c => c.DocumentLineType ==
                                                                         UserFieldDocumentLineTypeEnum.Line);

            UserFields = list.ToList();
            AddUserFieldsToColumns();
        }

        /// <summary>
        /// Safe to call repeatedly. A key is added to the expando, holding the definition's value,
        /// only when it is missing. A column is created only when none has that name, so repeated
        /// selects add no duplicate columns or duplicate PropertyChanged subscriptions.
        /// </summary>
        private void AddUserFieldsToColumns()
        {
            foreach (UserFieldD field in UserFields)
            {
                if (!this.UserFieldItems.Any(c => c.Key == Prefix.UserFieldName(field.FieldName)))
                    ((IDictionary<string, object>)UserFieldItems).Add(Prefix.UserFieldName(field.FieldName),
                        field.Value);

                if (!Collumns.Exists(c => c.Name == Prefix.UserFieldName(field.FieldName)))
                {
                    var newcol = new TableAdapterField(Prefix.UserFieldName(field.FieldName), field.FieldDescription,
                        field.Type, 19, 6, this) { Size = field.EditSize };
                    Collumns.Add(newcol);
                    // Each new column is logged and hooked, so later changes to its value flow
                    // back into UserFieldItems.
                    TableAdapterLog.AddColumn(newcol);
                    newcol.PropertyChanged += TableAdapterField_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Keeps the expando in step with column edits, but only for properties whose names match a
        /// prefixed user field name; other column changes are ignored.
        /// </summary>
        private void TableAdapterField_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (UserFields.Exists(c => Prefix.UserFieldName(c.FieldName) == e.PropertyName))
            {
                ((IDictionary<string, object>)UserFieldItems)[e.PropertyName] = Collumns[e.PropertyName].Value;
            }
        }
        /// <summary>
        /// The order matters. User fields are validated on the expando values before
        /// UserValuesToColumns copies them, so a rejected value never reaches a column. Gross up is
        /// checked after the copy, and Readjusted is reset last, only once every check has passed.
        /// </summary>
        private void ContractLine_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            ValidDueDateBase();
            ValidBillingInstallment();
            ValidBillingRecurrence();
            ValidatePriceGuarantee();
            ValidUserFields();
            UserValuesToColumns();
            ValidGrossUpPercent();
            SetReajustedDefaltValue();
        }

        /// <summary>
        /// Every newly added line starts as not readjusted. UpdateBirthdayDate is the path that
        /// sets the flag to true.
        /// </summary>
        private void SetReajustedDefaltValue()
        {
            this.Readjusted = false; 
        }

        public void ValidUserFields()
        {
            _userFieldHelper.ValidUserFields(UserFieldItems, UserFields);
        }

        /// <summary>
        /// The expando indexer needs the key to exist; AddUserFieldsToColumns adds one key per
        /// definition. A missing column or a null value is skipped, so a null in the expando leaves
        /// the column's current value in place.
        /// </summary>
        private void UserValuesToColumns()
        {
            foreach (var userfield in UserFields)
            {
                var col = Collumns[Prefix.UserFieldName(userfield.FieldName)];
                var value = ((IDictionary<string, object>)UserFieldItems)[Prefix.UserFieldName(userfield.FieldName)];

                if (col == null || value == null)
                    continue;

                col.Value = value;
            }
        }

        /// <summary>
        /// Rejects the line unless Verify accepts DueDateBase as a date, with a localized message.
        /// </summary>
        public void ValidDueDateBase()
        {
            if (!Verify.IsValidDate(DueDateBase))
                throw new Exception("Vencimento base não informado".i18n());
        }

        /// <summary>
        /// Billing by contract or by line value needs installments; any other billing type passes
        /// without them.
        /// </summary>
        private void ValidBillingInstallment()
        {
            if (IsBillingByContract() || IsBillingByLineValue())
            {
                if (!ContainsInstallments())
                    throw new Exception("Parcelas não definidas para tipo de faturamento selecionado no item {0}".i18n([ItemName]));
            }
        }

        /// <summary>
        /// For line-value billing, a null birthday and DateTime.MinValue are both treated as
        /// missing. Measurement must also be by value, so by-quantity measurement is rejected.
        /// </summary>
        private void ValidBillingRecurrence()
        {
            if (IsBillingByLineValue())
            {
                if ((BirthdayDate ?? DateTime.MinValue) == DateTime.MinValue)
                    throw new Exception("Informe o aniversário da linha".i18n());

                if (MeasurementByEnum != MeasurementByEnum.ByValue)
                    throw new Exception("Para faturamento recorrente/parcelado medido só é permitido tipo de medição por valor".i18n());
            }
        }

        /// <summary>
        /// The allowed range is 0 to 100 inclusive, so 150 or -1 throws. Zero passes with no
        /// further check. Any positive percentage is rejected when billing is by measurement or
        /// when the calculation type is investor distribution.
        /// </summary>
        private void ValidGrossUpPercent()
        {
            var grossUpPercent = GrossUpPercent;
            var isGrossValid = grossUpPercent >= 0 && grossUpPercent <= 100;

            if (!isGrossValid)
                throw new Exception("% Gross Up inválido".i18n());

            if (GrossUpPercent > 0)
            {
                if (IsBillingByMeasurement())
                    throw new Exception("% Gross Up não utilizado em faturamento por medição".i18n());
                if (IsCalculationTypeDistributionInvestor())
                    throw new Exception("% Gross Up não pode ser utilizado para tipo de cálculo de distribuição a investidor".i18n());
            }
        }
        /// <summary>
        /// Reloads the installments and every child collection from the database for this line's
        /// Id, so the removal has the persisted children in memory rather than whatever was edited
        /// since.
        /// </summary>
        private void ContractLine_OnBeforeRemove(object sender, TableAdapterEventArgs e)
        {
            InstallmentList =
                DBContractOne.GetAll<Installment>(new KeyValuePair<string, object>(Installment.FieldsName.ContractLineId,
                    Id));
            FillLineTrees();
            FillLineItems();
            FillWeightDefs();
            FillSaleRepRanges();
            FillExpressionParams();
            FillDistributionValues();
            FillDistributionAccountings();
        }

        /// <summary>
        /// After a select, loads the apportionments effective on the server's current date and this
        /// line's installments, then copies the selected column values into the user fields.
        /// </summary>
        private void ContractLine_OnAfterSelect(object sender, TableAdapterEventArgs e)
        {
            var svc = new ApportionmentService();
            Apportionments = svc.GetEffectiveApportionments(this.ContractId, Id, ServerDate.GetServerDate().Date);
            InstallmentList =
                DBContractOne.GetAll<Installment>(new KeyValuePair<string, object>(Installment.FieldsName.ContractLineId,
                    Id));
            FillUserFieldsByColumns();
        }

        /// <summary>
        /// Recupera as linhas da tabela de itens filhos
        /// </summary>
        public void FillLineTrees()
        {
            Lines = DBContractOne.GetAll<ContractLineTree>(new KeyValuePair<string, object>(
                 ContractLineTree.FieldsName.ContractLineId,
                 Id));
        }

        /// <summary>
        /// Null columns or null values are skipped, which leaves the definition's existing value
        /// and the expando entry unchanged for that field.
        /// </summary>
        private void FillUserFieldsByColumns()
        {
            foreach (var item in UserFields)
            {
                var col = Collumns[Prefix.UserFieldName(item.FieldName)];
                if (col == null || col.Value == null)
                    continue;

                item.Value = col.Value;
                ((IDictionary<string, object>)UserFieldItems)[Prefix.UserFieldName(item.FieldName)] = col.Value;
            }
        }

        /// <summary>
        /// JustUpdateHead skips every child save. Installments are handled before apportionments,
        /// then the child collections, then list items. The parent contract is fetched once and
        /// shared by the installment and list item steps.
        /// </summary>
        private void ContractLine_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            if (JustUpdateHead)
                return;

            var contract = new ContractQuery().GetContractById(ContractId);
            UpdateInstallmentsLine(contract);
            UpdateApportionments();
            SaveLines();
            AddLineItems(contract);
        }
        /// <summary>
        /// Every tree gets its contract and line Ids and runs Validate before SaveLines is called,
        /// so a Validate failure stops the save of the whole tree list.
        /// </summary>
        private void SaveLines()
        {
            Lines.ForEach(c =>
            {
                c.ContractId = ContractId;
                c.ContractLineId = Id;
                c.Validate();
            });
            SaveLines(Lines);
            Lines.ForEach(c => c.StateRecord = eState.None);

            // The remaining collections only need this line's Id stamped before saving.
            // Distribution values also carry ContractId, matching the two-key filter in
            // FillDistributionValues.
            WeightDefs.ForEach(c => c.ContractLineId = Id);
            SaleRepRanges.ForEach(c => c.ContractLineId = Id);
            Negotiations.ForEach(c => c.ContractLineId = Id);
            DistributionValues.ForEach(c =>
            {
                c.ContractId = ContractId;
                c.ContractLineId = Id;
            });
            DistributionAccountings.ForEach(c =>
            {
                c.ContractLineId = Id;
            });
            SaveLines(WeightDefs);
            SaveLines(SaleRepRanges);
            SaveLines(Negotiations);
            SaveLines(DistributionValues);
            SaveLines(DistributionAccountings);
            // States are reset to None after saving, marking every record in these lists as
            // already handled.
            WeightDefs.ForEach(c => c.StateRecord = eState.None);
            SaleRepRanges.ForEach(c => c.StateRecord = eState.None);
            Negotiations.ForEach(c => c.StateRecord = eState.None);
            DistributionValues.ForEach(c => c.StateRecord = eState.None);
            DistributionAccountings.ForEach(c => c.StateRecord = eState.None);
        }

        /// <summary>
        /// Does nothing when the installment list is empty. Persisted installments may be removed
        /// first, then identifiers are set. The saving step runs only for contract or line-value
        /// billing, but every installment's state is reset to None in any case.
        /// </summary>
        private void UpdateInstallmentsLine(Contract contract)
        {
            if (!ListOfInstallmentsIsEmpty())
            {
                var installments = GetInstallments();
                RemoveInstallmentsIfNeed(contract);
                SetInstallmentIdentifields(contract);

                if (IsBillingByContract() || IsBillingByLineValue())
                    SaveLines(installments);

                installments.ForEach(c => c.StateRecord = eState.None);
            }
        }

        /// <summary>
        /// Runs only on an editable contract. When the installment count has changed, every
        /// installment stored for this line is marked for removal and saved, so the current list
        /// can replace it.
        /// </summary>
        private void RemoveInstallmentsIfNeed(Contract contract)
        {
            if (!contract.IsEditbale())
                return;

            if (QuantityOfInstallmentsHasChanged)
            {
                var installmentsDb = GetAllInstallmentsFromDB();
                installmentsDb.ForEach(c => c.StateRecord = eState.remove);
                SaveLines(installmentsDb);
            }
        }

        /// <summary>
        /// Installments are saved first, then apportionments, child collections and list items. The
        /// line balance is then appended, through AdditiveService for additive lines. Either
        /// initial balance being non-zero marks an initial measurement and deducts it; for example,
        /// a value of 0 with a quantity of 5 still deducts.
        /// </summary>
        private void ContractLine_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            var contract = new ContractQuery().GetContractById(ContractId);
            var setting = Setting.GetSetting();
            AddInstallmentLines(contract);
            ProcessContractApportionments(contract, setting);
            SaveLines();
            AddLineItems(contract);
            if (IsAdditive)
            {
                ContractLineBalance.Append(AdditiveService, this);
            }
            else
            {
                ContractLineBalance.Append(this);
            }

            if (InicialBalance != 0 || InicialBalanceQuantity != 0)
            {
                IsInitialMeasurement = true;
                ContractLineBalance.DeductedInicialBalance(this);
            }
        }

        /// <summary>
        /// Only consumer contracts get apportionments here. A single 100% default is built when
        /// CanAddDefatulApportionment allows it; otherwise the caller's apportionments are
        /// completed and saved.
        /// </summary>
        private void ProcessContractApportionments(Contract contract, Setting setting)
        {
            if (!contract.IsConstumerContract())
                return;

            if (CanAddDefatulApportionment(setting))
                AddApportionmentsDefault(contract);
            else AddApportionments(contract);
        }

        /// <summary>
        /// Iterates over a snapshot and fills only empty or zero fields from the line. For example,
        /// a quantity of 0 with QuantityBalance 10 becomes 10, while an explicit 4 stays 4. When
        /// CardCode is empty and contract is null, only the card assignment is skipped, since the
        /// other fields are already set.
        /// </summary>
        private void AddApportionments(Contract contract)
        {
            foreach (var apt in Apportionments.ToList())
            {

                apt.ContractLineId = Id;
                apt.LineNum = LineNum;
                apt.ContractId = ContractId;
                apt.PriceUnit = PriceUnit;
                apt.Usages = (decimal)apt.Usages == 0 ? UsageId : apt.Usages;
                apt.Quantity = apt.Quantity == 0 ? QuantityBalance : apt.Quantity;
                apt.Value = apt.Value == 0 ? LineTotalBalance : apt.Value;
                apt.WhsCode = string.IsNullOrEmpty(apt.WhsCode) ? WhsCode : apt.WhsCode;
                apt.ItemCode = string.IsNullOrEmpty(apt.ItemCode) ? ItemCode : apt.ItemCode;
                apt.ItemName = string.IsNullOrEmpty(apt.ItemName) ? ItemName : apt.ItemName;

                if (string.IsNullOrEmpty(apt.CardCode))
                {
                    if (contract == null)
                        continue;

                    apt.CardCode = contract.CardCode;
                    apt.CardName = contract.CardName;
                }
            }

            SaveLines(Apportionments);
            // Only records that were new are reset; records in other states keep theirs after
            // SaveLines.
            Apportionments.ForEach(c => { if (c.StateRecord == eState.new_record) c.StateRecord = eState.None; });
        }

        /// <summary>
        /// Only new apportionments need parent identifiers, because stored ones already carry them.
        /// After SaveLines every state is reset to None.
        /// </summary>
        private void UpdateApportionments()
        {
            Apportionments.Where(c => c.StateRecord == eState.new_record)
                .ToList()
                .ForEach(c =>
                {
                    c.ContractLineId = Id;
                    c.LineNum = LineNum;
                    c.ContractId = ContractId;
                });

            SaveLines(Apportionments);
            Apportionments.ForEach(c => c.StateRecord = eState.None);
        }

        /// <summary>
        /// Replaces any apportionments in memory with one record that takes 100% of the line's
        /// balance quantity and value, effective on the server's current date, and takes card and
        /// company from the contract.
        /// </summary>
        private void AddApportionmentsDefault(Contract contract)
        {
            Apportionments.Clear();
            var appDefault = DBContractOne.CreateObject<Apportionment>();
            appDefault.EffectiveDate = DataBaseAdapter.GetServerDate().Date;
            appDefault.ContractLineId = Id;
            appDefault.LineNum = LineNum;
            appDefault.ItemCode = ItemCode;
            appDefault.ItemName = ItemName;
            appDefault.Percentage = 100;
            appDefault.PriceUnit = PriceUnit;
            appDefault.Quantity = QuantityBalance;
            appDefault.Value = LineTotalBalance;
            appDefault.Usages = UsageId;
            appDefault.WhsCode = WhsCode;
            appDefault.ContractId = contract.Id;
            appDefault.CardCode = contract.CardCode;
            appDefault.CardName = contract.CardName;
            appDefault.CompanyId = contract.CompanyId;
            Apportionments.Add(appDefault);
            SaveLines(Apportionments);
            Apportionments.Where(c => eState.new_record.Equals(c.StateRecord)).ToList().ForEach(x => x.StateRecord = eState.None);
        }

        /// <summary>
        /// All three conditions must hold: the line is not from an additive, the line itself is a
        /// new record, and the setting copies contract lines to apportionments. An additive line
        /// always takes the AddApportionments path.
        /// </summary>
        public bool CanAddDefatulApportionment(Setting setting)
        {
            return !IsSourceAdditive() && eState.new_record == this.StateRecord && setting.CopyContractLineToApportionment;
        }

        public ExpandoObject UserFieldItems { get; set; }

        /// <summary>
        /// Identifiers are set before the list is fetched. When IsInstallmentToAdd holds, every
        /// installment is marked new so SaveLines receives them as new records. Base days are
        /// applied before the save, and states are reset to None afterwards.
        /// </summary>
        private void AddInstallmentLines(Contract contract)
        {
            if (!ListOfInstallmentsIsEmpty())
            {
                SetInstallmentIdentifields(contract);
                var installments = GetInstallments();

                if (IsInstallmentToAdd())
                    installments.ForEach(x => x.StateRecord = eState.new_record);

                SetBaseDayInInstallments();

                SaveLines(installments);
                installments.ForEach(c => c.StateRecord = eState.None);
            }
        }

        private List<Installment> GetAllInstallmentsFromDB()
        {
            var list = new List<Installment>();

            list = DBContractOne.GetAll<Installment>(new KeyValuePair<string, object>(
                Installment.FieldsName.ContractLineId,
                Id));
            return list;
        }

        /// <summary>
        /// Runs only when the line uses a list of items and the list is allowed, which means
        /// by-value measurement with measurement or measured-installment billing.
        /// </summary>
        private void AddLineItems(Contract contract)
        {
            if (!UseListItem() || !CanAddListItems())
                return;

            LineItems.ForEach(c => c.ContractLineId = Id);
            SaveLines(LineItems);
            LineItems.Where(c => eState.new_record.Equals(c.StateRecord)).ToList().ForEach(x => x.StateRecord = eState.None);
        }

        internal void FillLineItems()
        {
            IContractLineItemQueries svc = new ContractLineItemQueries();
            LineItems = svc.GetLineItemsByContractLineId(Id);
        }

        /// <summary>
        /// Busca do banco a definição de peso da linha
        /// </summary>
        public void FillWeightDefs()
        {
            WeightDefs = DBContractOne.GetAll<ContractLineWeightDef>(new KeyValuePair<string, object>(
                ContractLineWeightDef.FieldsName.ContractLineId,
                Id));
        }

        /// <summary>
        /// Busca do banco a faixa de relatorio da linha
        /// </summary>
        public void FillSaleRepRanges()
        {
            SaleRepRanges = DBContractOne.GetAll<ContractLineSaleRepRange>(new KeyValuePair<string, object>(
                ContractLineSaleRepRange.FieldsName.ContractLineId,
                Id));
        }

        /// <summary>
        /// Preenche os parâmetros de cálculo de expressão da linha
        /// </summary>
        public void FillExpressionParams()
        {
            Negotiations = DBContractOne.GetAll<ContractLineNegotiation>(new KeyValuePair<string, object>(
                ContractLineNegotiation.FieldsName.ContractLineId,
                Id));
        }

        /// <summary>
        /// Filters on both the contract Id and the line Id.
        /// </summary>
        public void FillDistributionValues()
        {
            DistributionValues = DBContractOne.GetAll<ContractLineDistributionValue>(
                new KeyValuePair<string, object>(
                    ContractLineDistributionValue.FieldsName.ContractId,
                    ContractId),
                new KeyValuePair<string, object>(
                    ContractLineDistributionValue.FieldsName.ContractLineId,
                    Id));
        }

        public void FillDistributionAccountings()
        {
            DistributionAccountings = DBContractOne.GetAll<ContractLineDistributionAccounting>(
                new KeyValuePair<string, object>(
                    ContractLineDistributionAccounting.FieldsName.ContractLineId,
                    Id));
        }

        /// <summary>
        /// Runs the default constructor first, so collections and event handlers are in place
        /// before CopyBy copies the source line.
        /// </summary>
        public ContractLine(ContractLine pContractLine) : this()
        {
            CopyBy(pContractLine);
        }

        public bool IsInitialMeasurement { get; set; }

        public bool IsAdditive { get; set; }

        public bool SourceDocumentSheet { get; set; }

        public BillingMonthEnum BillingMonth { get; set; }

        public int BillingDay { get; set; }
        public bool IsBillingByMeasurement()
        {
            return BillingTypeEnum == BillingTypeEnum.Measurement;
        }

        public bool IsToBilling()
        {
            return BillingTypeEnum != BillingTypeEnum.NotBilling;
        }

        /// <summary>
        /// Marks every tree and installment for removal. InstallmentsTotal ends at 0 for
        /// measurement billing and at 1 for any other billing type.
        /// </summary>
        public void SetNoRecurrence()
        {
            RecurrenceTypeEnum = RecurrenceTypeEnum.NoRecurrence;
            InstallmentsTotal = 0;
            Lines.ForEach(c => c.StateRecord = eState.remove);
            InstallmentList.ForEach(c => { c.StateRecord = eState.remove; });

            if (BillingTypeEnum != BillingTypeEnum.Measurement)
                InstallmentsTotal = 1;
        }

        public struct Definition
        {
            /// <summary>
            /// Built through Prefix.DefaultTableName, and passed to the base by the default
            /// constructor.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("ContractLine");
        }

        private List<UserFieldD> _userFields;
        /// <summary>
        /// Loaded lazily on first read. Assigning null makes the next read reload the definitions
        /// from the database and register their columns again.
        /// </summary>
        public List<UserFieldD> UserFields
        {
            get
            {
                if (_userFields == null)
                    SetUserFields();

                return _userFields;
            }
            set
            {
                _userFields = value;
            }
        }

        /// <summary>
        /// Sets the readjusted flag and the new birthday, then calls Update at once, so the change
        /// is persisted in the same call.
        /// </summary>
        public void UpdateBirthdayDate(DateTime newBirthdayDate, bool isReadjusted = true)
        {
            this.Readjusted = isReadjusted;
            BirthdayDate = newBirthdayDate;
            Update();
        }

        /// <summary>
        /// For measurement billing, clears recurrence and sets the installment count to 0; other
        /// billing types are left unchanged.
        /// </summary>
        public void SetFieldsBillingMeasurement()
        {
            if (this.BillingTypeEnum != BillingTypeEnum.Measurement)
                return;

            this.RecurrenceTypeEnum = RecurrenceTypeEnum.NoRecurrence;
            this.InstallmentsTotal = 0;
        }

        /// <summary>
        /// Treated as additive when either the source is Additive or a non-zero additive Id is
        /// present.
        /// </summary>
        public bool IsSourceAdditive()
        {
            return SourceEnum == LineSourceNum.Additive || ContractAdditiveId != 0;
        }

        /// <summary>
        /// Reads only the definitions flagged OnSap, by their prefixed name on the SAP document
        /// line. Null values are skipped. Currency, Date and unlisted types are not converted, so
        /// the definition's previous value is what gets written to the expando.
        /// </summary>
        public void FillUserFieldsByDocument(Document_Lines docLine)
        {
            var userFields = UserFields.Where(c => c.OnSap);

            foreach (var userfield in userFields)
            {
                object value = docLine.UserFields.Fields.Item(Prefix.UserFieldName(userfield.FieldName)).Value;
                if (value == null)
                    continue;

                switch (userfield.Type)
                {
                    case DbType.DateTime:
                        userfield.Value = value.To<DateTime>();
                        break;
                    case DbType.Decimal:
                        userfield.Value = value.To<decimal>();
                        break;
                    case DbType.Int32:
                        userfield.Value = value.To<int>();
                        break;
                    case DbType.Boolean:
                        userfield.Value = value.To<bool>();
                        break;
                    case DbType.String:
                        userfield.Value = value.To<string>();
                        break;
                    case DbType.Currency:
                        break;
                    case DbType.Date:
                        break;
                    default:
                        break;
                }

                ((IDictionary<string, object>)UserFieldItems)[Prefix.UserFieldName(userfield.FieldName)] = userfield.Value;
            }
        }

        /// <summary>
        /// Reads the column by the unprefixed FieldName but writes the expando under the prefixed
        /// name. A null value throws a localized error, while DBNull skips the field and leaves its
        /// current value.
        /// </summary>
        public void FillUserFieldsByDocument(DataRow docLine)
        {
            foreach (var userfield in UserFields)
            {
                var value = docLine[userfield.FieldName];

                if (value == null)
                    throw new Exception("Campo de usuário [{0}] não encontrado".i18n([userfield.FieldName]));

                if (value == DBNull.Value)
                    continue;

                switch (userfield.Type)
                {
                    case DbType.DateTime:
                        userfield.Value = value.To<DateTime>();
                        break;
                    case DbType.Decimal:
                        userfield.Value = value.To<decimal>();
                        break;
                    case DbType.Int32:
                        userfield.Value = value.To<int>();
                        break;
                    case DbType.Boolean:
                        userfield.Value = value.To<bool>();
                        break;
                    case DbType.String:
                        userfield.Value = value.To<string>();
                        break;
                    case DbType.Currency:
                        break;
                    case DbType.Date:
                        break;
                    default:
                        break;
                }

                ((IDictionary<string, object>)UserFieldItems)[Prefix.UserFieldName(userfield.FieldName)] = userfield.Value;
            }
        }

        /// <summary>
        /// Missing SBO values default to 0 or an empty string. IsBillingByLineValue is checked only
        /// after BillingType and RecurrenceType are set from the fields, so it sees the imported
        /// values.
        /// </summary>
        public void FillByUserFieldsSbo(Fields fieldsSbo)
        {
            Segment = ((object)fieldsSbo.Item("U_SegRecDLO").Value) == null ? "" : ((object)fieldsSbo.Item("U_SegRecDLO").Value).ToString();
            FinancialIndexId = ((object)fieldsSbo.Item($"U_{QueryUserService.UserFieldsName.FinancialIndexId}").Value) != null ? ((object)fieldsSbo.Item($"U_{QueryUserService.UserFieldsName.FinancialIndexId}").Value).To<int>() : 0;
            // Missing or zero measurement values fall back to by value. This value is used only
            // when billing is by measurement; any other billing type forces by quantity.
            var measurementById = ((object)fieldsSbo.Item("U_MeasurementById").Value) != null && ((object)fieldsSbo.Item("U_MeasurementById").Value).To<int>() != 0 ? ((object)fieldsSbo.Item("U_MeasurementById").Value).To<int>() : (int)MeasurementByEnum.ByValue;
            BillingType = ((object)fieldsSbo.Item("U_BillingType").Value) != null ? ((object)fieldsSbo.Item("U_BillingType").Value).To<int>() : 0;
            MeasurementById = BillingType == (int)BillingTypeEnum.Measurement ? measurementById : (int)MeasurementByEnum.ByQuantity;
            RecurrenceType = ((object)fieldsSbo.Item("U_RecurrenceType").Value) != null ? ((object)fieldsSbo.Item("U_RecurrenceType").Value).To<int>() : 0;
            InstallmentsTotal = ((object)fieldsSbo.Item("U_InstallmentsTotal").Value) != null ? ((object)fieldsSbo.Item("U_InstallmentsTotal").Value).To<int>() : 0;
            // A missing date, or one not later than 1900-01-01, falls back to the server date.
            DueDateBase = ((object)fieldsSbo.Item("U_DueDateBase").Value) != null && ((object)fieldsSbo.Item("U_DueDateBase").Value).To<DateTime>() > new DateTime(1900, 1, 1) ? ((object)fieldsSbo.Item("U_DueDateBase").Value).To<DateTime>() : DataBaseAdapter.GetServerDate();
            if (IsBillingByLineValue())
            {
                if (((object)fieldsSbo.Item("U_BirthdayDate").Value) == null)
                    throw new Exception("Data de aniversário é obrigatório em faturamento recorrente/parcelado medido".i18n());

                // Line-value billing requires a birthday and forces exactly one installment,
                // whatever U_InstallmentsTotal held.
                InstallmentsTotal = 1;
                BirthdayDate = ((object)fieldsSbo.Item("U_BirthdayDate").Value).To<DateTime>();
            }
            // Applies to any billing type: a birthday later than 1900-01-01 overwrites
            // BirthdayDate.
            if (!DBNull.Value.Equals((object)fieldsSbo.Item("U_BirthdayDate").Value) && ((object)fieldsSbo.Item("U_BirthdayDate").Value).To<DateTime>() > new DateTime(1900, 1, 1))
                BirthdayDate = ((object)fieldsSbo.Item("U_BirthdayDate").Value).To<DateTime>();

            InicialBalance = ((object)fieldsSbo.Item("U_InicialBalance").Value) != null ? ((object)fieldsSbo.Item("U_InicialBalance").Value).To<decimal>() : 0;

            ReadjustmentValueType = ((object)fieldsSbo.Item($"U_{QueryUserService.UserFieldsName.ReadjustmentValueType}").Value) != null ? ((object)fieldsSbo.Item($"U_{QueryUserService.UserFieldsName.ReadjustmentValueType}").Value).To<int>() : 0;
            BillingMonth = (BillingMonthEnum)(((object)fieldsSbo.Item($"U_{QueryUserService.UserFieldsName.BillingMonth}").Value) != null ? ((object)fieldsSbo.Item($"U_{QueryUserService.UserFieldsName.BillingMonth}").Value).To<int>() : 0);
            BillingDay = ((object)fieldsSbo.Item($"U_{QueryUserService.UserFieldsName.BillingDay}").Value) != null ? ((object)fieldsSbo.Item($"U_{QueryUserService.UserFieldsName.BillingDay}").Value).To<int>() : 0;
        }

        /// <summary>
        /// New lines return without saving; their apportionments are saved by the after-add handler
        /// for consumer contracts.
        /// </summary>
        public void SaveApportionments()
        {
            if (eState.new_record.Equals(StateRecord)) return;
            SaveLines(Apportionments);
        }

        /// <summary>
        /// Removed lines are not checked. Provider contracts need a positive unit price for
        /// contract or line-value billing, and consumer contracts need one only for line-value
        /// billing. The exception is rethrown with its message localized.
        /// </summary>
        public void ValidatePriceUnit(Contract contract)
        {
            try
            {
                if (eState.remove.Equals(StateRecord))
                    return;

                if (contract.IsProviderContract() && (IsBillingByContract() || IsBillingByLineValue()))
                    PriceUnit.ThowExceptionIfLessOrEqualZero();

                if (contract.IsConstumerContract() && IsBillingByLineValue())
                    PriceUnit.ThowExceptionIfLessOrEqualZero();
            }
            catch (LessOrEqualZeroException ex)
            {
                throw new LessOrEqualZeroException(ex.Message.i18n());
            }
        }

        /// <summary>
        /// A price guarantee line needs a non-zero unit price, measurement billing and measurement
        /// by quantity. The checks run in that order, so the first rule broken decides the message.
        /// </summary>
        public void ValidatePriceGuarantee()
        {
            if (IsPriceGuarantee())
            {
                if (0m.Equals(PriceUnit))
                    throw new Exception("Preço unitário dever ser informado em item com \"Garantia de Preço\"".i18n());

                if (!IsBillingByMeasurement())
                    throw new Exception(
                        "Linha com \"Garantia de Preço\" deve ter tipo de faturamento por Medição".i18n());

                if (IsNotMeasurementByQuantity())
                    throw new Exception("Linha com \"Garantia de Preço\" só pode ser medida por quantidade".i18n());
            }
        }

        /// <summary>
        /// Applies default values only to new lines, so values on stored lines are never
        /// overwritten.
        /// </summary>
        public void SetDefaultUserField()
        {
            if (Verify.IsEqualStateRecord(this, eState.new_record))
            {
                var userfieldService = new UserFieldHelper();
                userfieldService.SetDefaultValue(UserFields, UserFieldItems);
            }
        }

        /// <summary>
        /// Prices from the list only when the matching setting is on for the contract's side. For
        /// example, a provider contract with UsePriceListToAddProviderContracts off returns with
        /// PriceUnit unchanged.
        /// </summary>
        public void SetPriceUnitWithPriceList(string companyDb, Contract contract, Setting setting)
        {
            if ((!contract.IsProviderContract() || !setting.UsePriceListToAddProviderContracts) && (!contract.IsConstumerContract() || !setting.UsePriceListToAddCustomerContracts))
                return;

            //Realiza query para buscar o preco do item pela lista de preco
            var price = _itemService.GetItemPriceByBusinessPartner(companyDb, contract.CardCode, ItemCode);
            PriceUnit = price;
        }

        /// <summary>
        /// The query is deferred and runs again for each loop, over open installments only. A base
        /// day of 0 leaves that date alone. Installments left in the modify state are updated
        /// immediately.
        /// </summary>
        public void SetBaseDayInInstallments()
        {
            var installmensToProcess = InstallmentList.Where(c => c.IsOpen && !(eState.remove).Equals(StateRecord));

            if (!0.Equals(DueDateBaseDay))
            {
                foreach (var installment in installmensToProcess)
                {
                    installment.SetDueDateDay(DueDateBaseDay);

                    if (eState.modify.Equals(installment.StateRecord))
                        installment.Update();
                }
            }

            if (!0.Equals(DateBillingBaseDay))
            {
                foreach (var installment in installmensToProcess)
                {
                    installment.SetBillingDateDay(DateBillingBaseDay);

                    if (eState.modify.Equals(installment.StateRecord))
                        installment.Update();
                }
            }
        }

        /// <summary>
        /// Skipped when no billing month is given, or when billing is neither by contract nor by
        /// line value.
        /// </summary>
        public void SetDateBillingFromInstallments(BillingMonthEnum billMonthEnum, int dayOfMonth)
        {
            if (BillingMonthEnum.None.Equals(billMonthEnum) || (!IsBillingByContract() && !IsBillingByLineValue()))
                return;

            foreach (var inst in InstallmentList)
                inst.SetDateBillingByBillingMonth(billMonthEnum, dayOfMonth);
        }

        /// <summary>
        /// Applies only to report calculation lines. A count above one means another line in the
        /// given set shares this reference date.
        /// </summary>
        public void CheckIfExistDuplicateReferenceDate(IEnumerable<ContractLine> linesNotDeleteds)
        {
            //só deve existir uma linha do tipo de cálculo informativo com a referência inical específica
            //quando a defiinição de informativo for contrato e o item for do tipo c informativo
            if (!IsCalculationTypeReport())
                return;

            if (linesNotDeleteds.Count(c => c.ReferenceDate == ReferenceDate) > 1)
                throw new Exception(
                    "A referência inicial [{0}] está duplicada e deve existir somente uma vez quando a definição de informativo de venda padrão for contrato e o item com tipo de cálculo informativo de venda."
                        .i18n([$"{ReferenceDate:dd/MM/yyyy}"]));
        }

        public void CheckIfExistDuplicateBirthdayDate(IEnumerable<ContractLine> linesNotDeleteds)
        {
            //só deve existir uma linha do tipo de cálculo informativo com a birthday específica
            //quando a defiinição de informativo for contrato e o item for do tipo c informativo
            if (!IsCalculationTypeReport())
                return;

            // Compares nullable birthdays, so two lines without a birthday also count as
            // duplicates.
            if (linesNotDeleteds.Count(c => c.BirthdayDate == BirthdayDate) > 1)
                throw new Exception(
                    "A data de aniversário [{0}] está duplicada e deve existir somente uma vez quando a definição de informativo de venda padrão for contrato e o item com tipo de cálculo informativo de venda."
                        .i18n([$"{BirthdayDate:dd/MM/yyyy}"]));
        }

        /// <summary>
        /// Finds the report line with the earliest reference date after this one; when there is
        /// none, the check passes.
        /// </summary>
        public void CheckIfExistOverlappedReferenceDate(IEnumerable<ContractLine> linesNotDeleteds)
        {
            if (!IsCalculationTypeReport())
                return;

            var contractLine = linesNotDeleteds.Where(c => c.IsCalculationTypeReport()).OrderBy(c => c.ReferenceDate).FirstOrDefault(c => c.ReferenceDate.Date > ReferenceDate.Date);

            if (contractLine == null)
                return;

            //A próxima referência inicial após o aniversário deve obrigatoriamente iniciar um dia após o aniversário para evitar sobreposição de períodos de redução.
            var reference = (BirthdayDate ?? DateTime.MinValue).AddDays(1);

            if (contractLine.ReferenceDate != reference)
                throw new Exception("A referência inicial do intervalo subsequente ao aniversário [{0}] deve ser [{1}]."
                    .i18n([
                        $"{BirthdayDate:dd/MM/yyyy}",
                        $"{reference:dd/MM/yyyy}"
                        ]));
        }

        public void SetNotUseListItem()
        {
            UseListItemsEnum = eYesNo.No;
        }

        public void SetYesUseListItem()
        {
            UseListItemsEnum = eYesNo.Yes;
        }

        /// <summary>
        /// Turns off the item list when it is on but CanAddListItems rejects the current billing or
        /// measurement.
        /// </summary>
        internal void SetNotUseListItemIfNotAllowed()
        {
            if (UseListItem() && !CanAddListItems())
                SetNotUseListItem();
        }

        public bool CanAddListItems()
        {
            return IsMeasurementByValue() &&
                   (IsBillingByMeasurement() || IsBillingByMeasuredInstallment());
        }

        public bool UseListItem()
        {
            return eYesNo.Yes.Equals(UseListItemsEnum);
        }

        /// <summary>
        /// Checks run in order: pro rata enabled, a non-zero installment count, then a positive
        /// line total.
        /// </summary>
        public void ValidProrated()
        {
            if (!Prorated)
                throw new Exception("Pro rata não habilitado para o item [{0}]-[{1}]".i18n([ItemCode, ItemName]));

            if (InstallmentsTotal == 0)
                throw new Exception("Informe uma quantidade de parcelas".i18n());

            if (LineTotal <= 0)
                throw new Exception(
                    "Informe a quantidade e o preço do item na linha do contrato para cálculo pro rata".i18n());
        }

        /// <summary>
        /// A non-zero base is returned unchanged. A zero base derives from the line: for contract
        /// billing, LineTotal over InstallmentsTotal rounded to 6 places (1000 over 3 gives
        /// 333.333333); for line-value billing, the whole LineTotal; for other billing, zero.
        /// </summary>
        public decimal GetProratedBaseValue(decimal proratedBaseValue)
        {
            if (0m.Equals(proratedBaseValue))
            {
                if (IsBillingByContract())
                    return Math.Round(LineTotal / InstallmentsTotal, 6);

                if (IsBillingByLineValue())
                    return LineTotal;
            }

            return proratedBaseValue;
        }

        /// <summary>
        /// Runs only on editable contracts. At most one of the two branches acts, because each
        /// checks a different billing type.
        /// </summary>
        public void SetInstFromProrated(List<InstallmentProrated> prorateds, decimal proratedBaseValue, Contract contract)
        {
            if (!contract.IsEditbale())
                return;

            SetInstallmentsFromProratedsByLineInstallment(prorateds, proratedBaseValue);
            SetInstallmentsFromProratedsByLineRecurrent(prorateds, proratedBaseValue);
        }

        /// <summary>
        /// Applies only to contract billing with pro rata and a non-empty list. The line is marked
        /// modified, its balance becomes the summed totals, and each installment takes its own
        /// prorated values.
        /// </summary>
        private void SetInstallmentsFromProratedsByLineInstallment(List<InstallmentProrated> prorateds, decimal proratedBaseValue)
        {
            if ((!IsBillingByContract() || !Prorated) || 0m.Equals(prorateds.Count))
                return;

            var sumByDoctoTotal = prorateds.Sum(c => c.DocTotal);
            // Installment pro rata divides the summed installment totals by quantity alone, e.g.
            // 1200 over quantity 4 gives a unit price of 300; a zero quantity keeps the unit price.
            var priceCalculated = Quantity != 0 ? sumByDoctoTotal / Quantity : PriceUnit;
            SetModifyState();
            PriceUnit = priceCalculated;
            ProratedBaseValue = proratedBaseValue;
            LineTotalBalance = sumByDoctoTotal;
            foreach (var proratd in prorateds)
                proratd.Installment.SetProratedValues(proratd);
        }

        /// <summary>
        /// The unit price spreads the summed totals over quantity times the number of installments.
        /// For example, 900 with quantity 3 and 3 installments gives 100.
        /// </summary>
        private void SetInstallmentsFromProratedsByLineRecurrent(List<InstallmentProrated> prorateds, decimal proratedBaseValue)
        {
            if ((!IsBillingByLineValue() || !Prorated) || 0m.Equals(prorateds.Count))
                return;

            var sumByDoctoTotal = prorateds.Sum(c => c.DocTotal);
            var priceCalculated = sumByDoctoTotal / (Quantity * prorateds.Count);
            SetModifyState();
            PriceUnit = priceCalculated;
            ProratedBaseValue = proratedBaseValue;
            LineTotalBalance = sumByDoctoTotal;
            foreach (var proratd in prorateds)
                proratd.Installment.SetProratedValues(proratd);
        }

        /// <summary>
        /// Only when pro rata is off and the contract is editable, clears the prorated day count on
        /// each installment that has one.
        /// </summary>
        public void CleanProratedValuesFromInstallments(Contract contract)
        {
            if (Prorated || !contract.IsEditbale())
                return;

            var installmentsProrated = InstallmentList.Where(c => 0m != c.DaysForProrated);
            foreach (var installment in installmentsProrated)
                installment.DaysForProrated = 0;
        }

        /// <summary>
        /// Weight definitions are usable only for calculation billing with the expression
        /// apportionment calculation type.
        /// </summary>
        public bool CanUseWeightDef()
        {
            return IsBillingByCalculation() && IsCalculationTypeExpApportionment();
        }

        public bool CanUseAvailableProduct()
        {
            return IsBillingByCalculation() && IsCalculationTypeExpression();
        }

        public void ValidBillingTypeByClassification(BillingTypeEnum billingType, bool isClassificationWithTypeCondominium)
        {
            if (BillingTypeEnum.Measurement.Equals(billingType) && isClassificationWithTypeCondominium)
                throw new Exception("Contratos com classificação do tipo condomínio não podem ter faturamento por medição.".i18n());
        }

        /// <summary>
        /// Ranges are used when the source is a percentage of the sale report or the highest value.
        /// </summary>
        public bool UseSaleRepRangeType(SaleReportValueSourceEnum valueSource)
        {
            return IsSaleRepValueSourcePercAboutSaleReport(valueSource) || IsSaleRepValueSourceHighestValue(valueSource);
        }

        /// <summary>
        /// A base value is used when the source is a fixed value or the highest value, so the
        /// highest value source uses both ranges and a base value.
        /// </summary>
        public bool UseSaleReportValueBase(SaleReportValueSourceEnum valueSource)
        {
            return IsSaleRepValueSourceFixedValue(valueSource) || IsSaleRepValueSourceHighestValue(valueSource);
        }

        /// <summary>
        /// Define uma nova ordem
        /// </summary>
        /// <param name="lineNum"></param>
        public void SetLineNum(ref int lineNum)
        {
            lineNum++;
            this.LineNum = lineNum;
        }

        /// <summary>
        /// Ignores apportionments marked for removal. Their percentages must total exactly 100, for
        /// example 60 and 40. For new lines, their values and quantities must also equal the line's
        /// balances exactly.
        /// </summary>
        public void ValidApportionments()
        {
            var apsToProcces = Apportionments.Where(c => !Verify.IsEqualStateRecord(c, eState.remove));

            if (apsToProcces.Sum(c => c.Percentage) != 100)
                throw new Exception($"Somatório do percentual das linhas de rateio referente ao item [{ItemCode}]-[{ItemName}] é diferente de 100%");

            if (StateRecord == eState.new_record)
            {
                if (apsToProcces.Sum(c => c.Value) != LineTotalBalance)
                    throw new Exception("Valor do rateio não deve ser diferente do saldo da linha!".i18n());

                if (apsToProcces.Sum(c => c.Quantity) != QuantityBalance)
                    throw new Exception("Quantidade do rateio não deve ser diferente da quantidade da linha!".i18n());
            }
        }
    }
}
