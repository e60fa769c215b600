/*
 * Holds a contract header row as a TableAdapter, with one TableAdapterField per column, and hooks
 * the adapter's select, add and update events to validate, fill and post-process that row. Before
 * a select, the header-level user-defined fields are loaded lazily from DBContractOne and added as
 * extra columns. Their values are mirrored into the UserFieldItems expando, and column changes
 * flow back into it. Add and update share one before-save routine: it runs the full validation
 * chain unless the contract is a draft, then copies UserFieldItems back into the columns and fills
 * dates and the alternate number. After an update of an editable contract, line and discount
 * balances are rebuilt and the recomputed totals are written to the row again.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.ContractProducts;
using ContractOne.DI.Contracts.ContractStatusChanges;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Exceptions;
using ContractOne.DI.Extentions;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.SettingViewModels;
using ContractOne.DI.UserFieldsDoc;
using Obberel.DI;
using Obberel.Framework;
using SAPbobsCOM;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Dynamic;
using System.Linq;

using System.Text.RegularExpressions;

namespace ContractOne.DI.Contracts
{
    public partial class Contract : TableAdapter
    {
        /// <summary>
        /// Each TableAdapterField is one column: string columns pass only a size after the
        /// description (100 here), numeric columns pass a DbType, and decimal amounts also pass
        /// precision 18 and scale 6.
        /// </summary>
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_AlternateNumber = new TableAdapterField(FieldsName.AlternateNumber, FieldsDescription.AlternateNumber, 100);
        private TableAdapterField m_ContractStatusId = new TableAdapterField(FieldsName.ContractStatusId, FieldsDescription.ContractStatusId, DbType.Int32);
        private TableAdapterField m_ClassificationId = new TableAdapterField(FieldsName.ClassificationId, FieldsDescription.ClassificationId, DbType.Int32);
        private TableAdapterField m_CompanyId = new TableAdapterField(FieldsName.CompanyId, FieldsDescription.CompanyId, DbType.Int32);
        private TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, 15);
        private TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, FieldsDescription.CardName, 100);
        private TableAdapterField m_CardFName = new TableAdapterField(FieldsName.CardFName, FieldsDescription.CardFName, 100);
        private TableAdapterField m_GroupNum = new TableAdapterField(FieldsName.GroupNum, FieldsDescription.GroupNum, DbType.Int16);
        private TableAdapterField m_ContractTypeId = new TableAdapterField(FieldsName.ContractTypeId, FieldsDescription.ContractTypeId, DbType.Int32);
        private TableAdapterField m_DateStart = new TableAdapterField(FieldsName.DateStart, FieldsDescription.DateStart, DbType.DateTime);
        private TableAdapterField m_DateEnd = new TableAdapterField(FieldsName.DateEnd, FieldsDescription.DateEnd, DbType.DateTime);
        private TableAdapterField m_DateConclusion = new TableAdapterField(FieldsName.DateConclusion, FieldsDescription.DateConclusion, DbType.DateTime);
        private TableAdapterField m_DocTotal = new TableAdapterField(FieldsName.DocTotal, FieldsDescription.DocTotal, DbType.Decimal, 18, 6);
        private TableAdapterField m_MeasurementTotal = new TableAdapterField(FieldsName.MeasurementTotal, FieldsDescription.MeasurementTotal, DbType.Decimal, 18, 6);
        private TableAdapterField m_Balance = new TableAdapterField(FieldsName.Balance, FieldsDescription.Balance, DbType.Decimal, 18, 6);
        private TableAdapterField m_AdditiveTotal = new TableAdapterField(FieldsName.AdditiveTotal, FieldsDescription.AdditiveTotal, DbType.Decimal, 18, 6);
        private TableAdapterField m_TaxTotal = new TableAdapterField(FieldsName.TaxTotal, FieldsDescription.TaxTotal, DbType.Decimal, 18, 6);
        private TableAdapterField m_PurposeContract = new TableAdapterField(FieldsName.PurposeContract, FieldsDescription.PurposeContract, 254);
        /// <summary>
        /// The 4000 size here matches the 4000-character limit that ValidFields enforces on
        /// Comments; Fine, ObjectOfTheContract, RoyaltiesDesc, Header and Footer are declared and
        /// checked the same way.
        /// </summary>
        private TableAdapterField m_Comments = new TableAdapterField(FieldsName.Comments, FieldsDescription.Comments, 4000);
        private TableAdapterField m_EngineerId = new TableAdapterField(FieldsName.EngineerId, FieldsDescription.EngineerId, DbType.Int32);
        private TableAdapterField m_Guarantee = new TableAdapterField(FieldsName.Guarantee, FieldsDescription.Guarantee, DbType.Decimal, 18, 6);
        private TableAdapterField m_AllowChangePartner = new TableAdapterField(FieldsName.AllowChangePartner, FieldsDescription.AllowChangePartner, DbType.Boolean);
        private TableAdapterField m_CurrentValue = new TableAdapterField(FieldsName.CurrentValue, FieldsDescription.CurrentValue, DbType.Decimal, 18, 6);
        private TableAdapterField m_OcrCode = new TableAdapterField(FieldsName.OcrCode, FieldsDescription.OcrCode, 8);
        private TableAdapterField m_OcrCode2 = new TableAdapterField(FieldsName.OcrCode2, FieldsDescription.OcrCode2, 8);
        private TableAdapterField m_OcrCode3 = new TableAdapterField(FieldsName.OcrCode3, FieldsDescription.OcrCode3, 8);
        private TableAdapterField m_OcrCode4 = new TableAdapterField(FieldsName.OcrCode4, FieldsDescription.OcrCode4, 8);
        private TableAdapterField m_OcrCode5 = new TableAdapterField(FieldsName.OcrCode5, FieldsDescription.OcrCode5, 8);
        private TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);


        private TableAdapterField m_QuotationId = new TableAdapterField(FieldsName.QuotationId, FieldsDescription.QuotationId, DbType.Int32);
        private TableAdapterField m_ProjectId = new TableAdapterField(FieldsName.ProjectId, FieldsDescription.ProjectId, 20);
        private TableAdapterField m_ProBonoRelationShip = new TableAdapterField(FieldsName.ProBonoRelationShip, FieldsDescription.ProBonoRelationShip, DbType.Boolean);
        private TableAdapterField m_ExpensesRefund = new TableAdapterField(FieldsName.ExpensesRefund, FieldsDescription.ExpensesRefund, DbType.Boolean);
        private TableAdapterField m_Fine = new TableAdapterField(FieldsName.Fine, FieldsDescription.Fine, 4000);
        private TableAdapterField m_AllowAdvance = new TableAdapterField(FieldsName.AllowAdvance, FieldsDescription.AllowAdvance, DbType.Boolean);
        private TableAdapterField m_Royalties = new TableAdapterField(FieldsName.Royalties, FieldsDescription.Royalties, DbType.Boolean);
        private TableAdapterField m_OrderId = new TableAdapterField(FieldsName.OrderId, FieldsDescription.OrderId, DbType.Int32);
        private TableAdapterField m_ObjectOfTheContract = new TableAdapterField(FieldsName.ObjectOfTheContract, FieldsDescription.ObjectOfTheContract, 4000);
        private TableAdapterField m_RoyaltiesDesc = new TableAdapterField(FieldsName.RoyaltiesDesc, FieldsDescription.RoyaltiesDesc, 4000);
        private TableAdapterField m_SlpCode = new TableAdapterField(FieldsName.SlpCode, FieldsDescription.SlpCode, DbType.Int32);
        private TableAdapterField m_Header = new TableAdapterField(FieldsName.Header, FieldsDescription.Header, 4000);
        private TableAdapterField m_Footer = new TableAdapterField(FieldsName.Footer, FieldsDescription.Footer, 4000);
        private TableAdapterField m_Currency = new TableAdapterField(FieldsName.Currency, FieldsDescription.Currency, 3);
        private TableAdapterField m_CloseWhenBalanceIsZero = new TableAdapterField(FieldsName.CloseWhenBalanceIsZero, FieldsDescription.CloseWhenBalanceIsZero, DbType.Boolean);
        private TableAdapterField m_PaymentMethod = new TableAdapterField(FieldsName.PaymentMethod, FieldsDescription.PaymentMethod, 15);
        private TableAdapterField m_TypeDocumentId = new TableAdapterField(FieldsName.TypeDocumentId, FieldsDescription.TypeDocumentId, DbType.Int32);
        private TableAdapterField m_BlockingReason = new TableAdapterField(FieldsName.BlockingReason, FieldsDescription.BlockingReason, 30);
        private TableAdapterField m_ObjTypeSbo = new TableAdapterField(FieldsName.ObjTypeSbo, FieldsDescription.ObjTypeSbo, DbType.Int32);
        private TableAdapterField m_DocEntrySbo = new TableAdapterField(FieldsName.DocEntrySbo, FieldsDescription.DocEntrySbo, DbType.Int32);
        private TableAdapterField m_TermInMonths = new TableAdapterField(FieldsName.TermInMonths, FieldsDescription.TermInMonths, DbType.Int32);
        private TableAdapterField m_RmvCalculationTypeId = new TableAdapterField(FieldsName.RmvCalculationTypeId, FieldsDescription.RmvCalculationTypeId, DbType.Int32);
        private TableAdapterField m_StoreId = new TableAdapterField(FieldsName.StoreId, FieldsDescription.StoreId, DbType.Int32);
        private TableAdapterField m_ShipToCode = new TableAdapterField(FieldsName.ShipToCode, FieldsDescription.ShipToCode, 50);
        private TableAdapterField m_ProductOwnerCode = new TableAdapterField(FieldsName.ProductOwnerCode, FieldsDescription.ProductOwnerCode, 15);
        private TableAdapterField m_ProductOwnerName = new TableAdapterField(FieldsName.ProductOwnerName, FieldsDescription.ProductOwnerName, 100);
        private TableAdapterField m_PayToCode = new TableAdapterField(FieldsName.PayToCode, FieldsDescription.PayToCode, 50);
        private TableAdapterField m_AvailableProduct = new TableAdapterField(FieldsName.AvailableProduct, FieldsDescription.AvailableProduct, DbType.Boolean);
        private TableAdapterField m_MeldeVelInterest = new TableAdapterField(FieldsName.MeldeVelInterest, FieldsDescription.MeldeVelInterest, DbType.Decimal, 18, 6);
        private TableAdapterField m_MeldeVelFine = new TableAdapterField(FieldsName.MeldeVelFine, FieldsDescription.MeldeVelFine, DbType.Decimal, 18, 6);
        private TableAdapterField m_ProductSaleReportType = new TableAdapterField(FieldsName.ProductSaleReportType, FieldsDescription.ProductSaleReportType, DbType.Int32);

        private TableAdapterField m_ContractGroupingParameter = new TableAdapterField(FieldsName.ContractGroupingParameter, FieldsDescription.ContractGroupingParameter, DbType.Boolean);
        private TableAdapterField m_AccountsForParticipation = new TableAdapterField(FieldsName.AccountsForParticipation, FieldsDescription.AccountsForParticipation, DbType.Boolean);
        private TableAdapterField m_BillinginSystemCurrency = new TableAdapterField(FieldsName.BillinginSystemCurrency, FieldsDescription.BillinginSystemCurrency, DbType.Boolean);
        private TableAdapterField m_UserName = new TableAdapterField(FieldsName.UserName, FieldsDescription.UserName, 150);

        private readonly TableAdapterField m_CreatedBy = new TableAdapterField(FieldsName.CreatedBy, FieldsDescription.CreatedBy, DbType.Int32);
        private readonly TableAdapterField m_ApprovalBy = new TableAdapterField(FieldsName.ApprovalBy, FieldsDescription.ApprovalBy, DbType.Int32);

        /// <summary>
        /// Lower bound used by ValidFields: a ClassificationId of 0 or less counts as not set.
        /// </summary>
        private const int ZERO = 0;

        /// <summary>
        /// Used only by ValidUserFields, which passes it both the current UserFieldItems values and
        /// the UserFields definitions.
        /// </summary>
        readonly UserFieldHelper _userFieldHelper;

        #region [Properties Private]

        /// <summary>
        /// Backing lists for the lazy UserFields and LinesUserFields getters; null means not loaded
        /// yet, so assigning null through a setter forces a reload on the next read.
        /// </summary>
        private List<UserFieldD> _userFields;
        private List<UserFieldD> _linesUserFields;
        /// <summary>
        /// These collections get their CollectionChanged handlers in the constructor; they are
        /// separate instances from the public Lines and Discounts collections.
        /// </summary>
        private readonly ObservableCollection<ContractLine> _contractLines = new ObservableCollection<ContractLine>();
        private readonly ObservableCollection<ContractDiscountLine> _discountLines = new ObservableCollection<ContractDiscountLine>();
        private ObservableCollection<ContractTax> contractTaxes = new ObservableCollection<ContractTax>();

        #endregion [Properties Private]

        private const string NOT_CANCELED = "N";

        #region [Properties]

        /// <summary>
        /// When true, Lines_CollectionChanged returns before touching an added line, so lines added
        /// in bulk do not get SetLineTree called on them.
        /// </summary>
        public bool DisableCollectionChanged { get; private set; }
        #endregion

        /// <summary>
        /// Every collection is created before any handler is attached, and the Lines handler is
        /// attached last, to the instance assigned just above; assigning a new collection to Lines
        /// later would leave that handler on the old one.
        /// </summary>
        public Contract() : base(Definition.TableName, true)
        {
            ObjetcTypeDocumentEnum = ObjectTypeDocumentEnum.Contract;
            _userFieldHelper = new UserFieldHelper();

            SettingViewContractLine = new SettingViewContractLine();
            ContactCodes = new List<int>();
            Additives = new List<ContractAdditive>();
            Discounts = new ObservableCollection<ContractDiscountLine>();
            Lines = new ObservableCollection<ContractLine>();
            Documents = new List<ContractDocument>();
            Deliveries = new List<ContractLineDelivery>();
            Undertakings = new List<ContractUndertaking>();
            ContractCompanySources = new List<ContractCompanySource>();
            Representatives = new ObservableCollection<ContractRepresentative>();
            UserFieldItems = new ExpandoObject();
            UserFieldsTemp = new List<UserFieldD>();
            Equipments = new List<ContractEquipment>();

            // Guarantee is the only field in both notify lists, so it is the only field whose
            // changes reach Contract_PropertyChanging for the percentage check.
            PropertyChangedNotify = new List<string>()
                {
                    FieldsName.Guarantee
                };

            PropertyChangingNotify = new List<string>()
                {
                    FieldsName.Guarantee
                };

            PropertyChanging += Contract_PropertyChanging;

            _contractLines.CollectionChanged += contractLines_CollectionChanged;
            contractTaxes.CollectionChanged += ContractTaxesCollectionChanged;
            _discountLines.CollectionChanged += DiscountLinesCollectionChanged;

            // Add and update both run Contract_OnBeforeSave, so a new contract and an edited one
            // pass the same validation; update also records the status change and rebuilds
            // balances afterwards.
            OnAfterSelect += Contract_OnAfterSelect;
            OnBeforeSelect += Contract_OnBeforeSelect;
            OnAfterAdd += Contract_OnAfterAdd;
            OnBeforeAdd += Contract_OnBeforeSave;
            OnBeforeUpdate += Contract_OnBeforeUpdate;
            OnAfterUpdate += Contract_OnAfterUpdate;

            // A freshly built contract starts in PendingApproval with no contract type, and
            // ValidFields rejects the None type on a non-draft save.
            ContractStatusEnum = ContractStatusEnum.PendingApproval;
            ContractTypeEnum = ContractTypeEnum.None;
            Lines.CollectionChanged += Lines_CollectionChanged;
        }

        /// <summary>
        /// Adding the user-field columns before the select lets the select read their values along
        /// with the fixed columns.
        /// </summary>
        private void Contract_OnBeforeSelect(object sender, TableAdapterEventArgs e)
        {
            AddUserFieldsToColumns();
        }

        /// <summary>
        /// Safe to call repeatedly: an expando key or a column is added only when missing. On the
        /// very first call, reading UserFields runs SetUserFields, which calls this method and adds
        /// everything, so the outer loop then finds all keys and columns present and adds nothing.
        /// </summary>
        public void AddUserFieldsToColumns()
        {
            foreach (var field in UserFields)
            {
                // The expando key starts with the definition's Value; the key must exist before
                // FillColumnsbyUserFields reads it through the dictionary indexer.
                if (!UserFieldItems.Any(c => c.Key == Prefix.UserFieldName(field.FieldName)))
                    ((IDictionary<string, object>)UserFieldItems).Add(Prefix.UserFieldName(field.FieldName), field.Value);

                if (!Collumns.Exists(c => c.Name == Prefix.UserFieldName(field.FieldName)))
                {
                    // User-field columns take precision 19 and scale 6, and their Size comes from
                    // the definition's EditSize. They are logged in TableAdapterLog and subscribed
                    // so column edits reach the expando.
                    var f = new TableAdapterField(Prefix.UserFieldName(field.FieldName), field.FieldDescription, field.Type, 19, 6, this) { Size = field.EditSize };
                    Collumns.Add(f);
                    TableAdapterLog.AddColumn(f);
                    f.PropertyChanged += TableAdapterField_PropertyChanged;
                }
            }
        }
        /// <summary>
        /// PropertyName is the prefixed column name; only names that belong to a header user field
        /// are copied into UserFieldItems, so this is the column-to-expando direction, and
        /// FillColumnsbyUserFields does the reverse on save.
        /// </summary>
        private void TableAdapterField_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (UserFields.Exists(c => Prefix.UserFieldName(c.FieldName) == e.PropertyName))
            {
                ((IDictionary<string, object>)UserFieldItems)[e.PropertyName] = Collumns[e.PropertyName].Value;
            }
        }

        /// <summary>
        /// Loads every user field defined for the contract document type, keeps the header-level
        /// ones, and then adds their columns at once.
        /// </summary>
        private void SetUserFields()
        {
            var allFields = DBContractOne.GetAll<UserFieldD>(new KeyValuePair<string, object>(UserFieldD.FieldsName.DocumentType, UserFieldDocumentTypeEnum.Contract));
            var filteredFields = allFields.Where(c => c.DocumentLineType == UserFieldDocumentLineTypeEnum.Header);
            UserFields = filteredFields.ToList();
            AddUserFieldsToColumns();
        }

        /// <summary>
        /// Runs the same query as SetUserFields but keeps only line-level definitions; unlike the
        /// header fields, no columns are added to this row for them.
        /// </summary>
        private void SetLinesUserFields()
        {
            var allFields = DBContractOne.GetAll<UserFieldD>(new KeyValuePair<string, object>(UserFieldD.FieldsName.DocumentType, UserFieldDocumentTypeEnum.Contract));
            var filteredFields = allFields.Where(c => c.DocumentLineType == UserFieldDocumentLineTypeEnum.Line);
            LinesUserFields = filteredFields.ToList();
        }

        /// <summary>
        /// Reacts only to Add actions; removals, replaces and resets pass through untouched.
        /// </summary>
        private void Lines_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                if (DisableCollectionChanged)
                    return;

                // ObservableCollection.Add raises one event per item, so the single added line is
                // NewItems[0].
                var contractLine = e.NewItems[0] as ContractLine;

                // A line that already has a database Id and is not marked deleted is left as it
                // is; a line with Id 0 or less, or one marked deleted, gets SetLineTree.
                if (contractLine.Id > 0 && contractLine.StateRecord != eState.Deleted)
                {
                }
                else
                {
                    contractLine.SetLineTree();

                }
            }
        }
        public List<int> ContactCodes { get; set; }
        public KeyValuePair<bool, short> MeasurementGroupNum { get; set; }
        public string OcrCodeName { get; set; }
        public string OcrCode2Name { get; set; }
        public string OcrCode3Name { get; set; }
        public string OcrCode4Name { get; set; }
        public string OcrCode5Name { get; set; }
        public string State1 { get; set; }
        /// <summary>
        /// Keyed by the prefixed user-field name, as produced by Prefix.UserFieldName. It holds the
        /// values that FillColumnsbyUserFields copies into the matching columns before saving.
        /// </summary>
        public ExpandoObject UserFieldItems { get; set; }
        /// <summary>
        /// The first read queries the database and also adds the user-field columns, so even a
        /// read-only use of this property can change Collumns.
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
        /// Loaded on the first read only; unlike UserFields, loading it adds no columns.
        /// </summary>
        public List<UserFieldD> LinesUserFields
        {
            get
            {
                if (_linesUserFields == null)
                    SetLinesUserFields();
                return _linesUserFields;
            }
            set
            {
                _linesUserFields = value;
            }
        }
        public List<UserFieldD> UserFieldsTemp { get; set; }
        public int SlpCode
        {
            get
            {
                return m_SlpCode.GetInt32();
            }
            set
            {
                m_SlpCode.Value = value;
            }
        }
        /// <summary>
        /// Runs the same checks as an add first, so a failing validation throws before
        /// ContractStatusChange.AddIfChanged receives the current Id and ContractStatusEnum.
        /// </summary>
        private void Contract_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            Contract_OnBeforeSave(sender, e);
            ContractStatusChange.AddIfChanged(this.Id, this.ContractStatusEnum);
        }

        /// <summary>
        /// Balances are rebuilt only while the contract is editable, and this happens after the
        /// update so they reflect the values just saved; the row then takes the totals they give.
        /// ActiveNewContract and the shared after-save handler run in every case.
        /// </summary>
        private void Contract_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            if (IsEditbale())
            {
                UpdateBalanceLastContractDiscountLine();
                UpdateBalanceLastContractLine();
            }

            ActiveNewContract(Id);
            Contract_OnAfterSave(sender, e);

            // An editable contract's balances were built again after its row was written: the row takes the totals they give.
            if (IsEditbale())
            {
                // RefreshTotal runs first because the update statement built next takes its values
                // from this row.
                RefreshTotal();
                // The statement and its values come back as a pair and run straight through the
                // connection, not through the adapter's update path.
                var totals = Obberel.DI.SqlDialects.SqlDialectFactory.Generator.GetUpdateStatment(this);
                Connection.Instance.SqlServerExecute(totals.Item1, totals.Item2);
            }
        }

        /// <summary>
        /// Only discount lines in the Updated state are passed on, one at a time; new and deleted
        /// discount lines are not touched here.
        /// </summary>
        private void UpdateBalanceLastContractDiscountLine()
        {
            //Feito update dos valores de ContractDiscountLineBalance;
            foreach (var discountline in Discounts.Where(c => c.StateRecord == eState.Updated))
            {
                ContractDiscountLineBalance.AppendOrDeductedByDiscount(discountline);
            }
        }

        /// <summary>
        /// For each updated line, the existing balances are deleted before new ones are added, so
        /// rerunning after an update does not leave duplicate balance rows for that line id.
        /// </summary>
        private void UpdateBalanceLastContractLine()
        {
            //Feito update dos valores de ContractLineBalance;
            foreach (var item in Lines.Where(c => c.StateRecord == eState.Updated))
            {
                ContractLineBalance.DeleteBalancesByContractLineId(item.Id);
                ContractLineBalance.AddContractLineBalance(item);
            }
        }

        /// <summary>
        /// The sender is the Guarantee field itself, and the check reads ValueNew, which is the
        /// incoming value converted to decimal, not the value currently stored.
        /// </summary>
        private void Contract_PropertyChanging(object sender, PropertyChangingEventArgs e)
        {
            if (e.PropertyName == FieldsName.Guarantee)
            {
                TableAdapterField guarantee = sender as TableAdapterField;
                ValidationExtention.ThowExceptionIfNotPercentValue(guarantee.ValueNew.To<decimal>());
            }
        }

        /// <summary>
        /// The Setting is read once here and passed to every check that needs it. Drafts skip every
        /// validation but still get user-field copying, the conclusion date and the automatic
        /// alternate number.
        /// </summary>
        private void Contract_OnBeforeSave(object Sender, TableAdapterEventArgs e)
        {
            Setting setting = Setting.GetSetting();

            if (!IsDraft())
            {
                ValidFields(setting);
                ValidPriceGuarantee();
                ValidCalculationTypeMinimumValue();
                ValidDistributionPrctFromUndertakings();
                ValidSaleReportTypeByItem();
                ValidWhenHasCalculationTypeReport();
            }
   
            // UserName is stamped only on a new record, from the connection's login user, so later
            // updates keep the creating user.
            if (Verify.IsEqualStateRecord(this, eState.New))
            {
                UserName = Obberel.DI.Connection.Instance.ConnectionParameter.UserName;
                string databaseName = Obberel.DI.Connection.Instance.ConnectionParameter.CompanyDb;
                ContractQuery contractQuery = new ContractQuery();

                // Partner, alternate-number format, classification permission and user-field
                // checks apply only to a new contract that is not a draft.
                if (!IsDraft())
                {
                    contractQuery.ValidActiveBusinessPartner(databaseName, setting, ContractTypeEnum, CardCode);
                    ValidateAlternativeNumber();
                    ValidateClassificationUser(setting, ClassificationId, Obberel.DI.Connection.Instance.ConnectionParameter.UserName);
                    ValidUserFields();
                    SetCreateByContractPlus();
                }
            }

            CheckIfItemCodeExist();

            // Installment numbering is checked here even for drafts; for non-drafts ValidFields
            // has already run the same check.
            if (Discounts.Count > 0)
                CheckIfExistPreviousInstallment();

            // Must run before the row is written, since otherwise edits made in UserFieldItems
            // would never reach their columns.
            FillColumnsbyUserFields();

            UpdateDateConclusionOfContract(setting);

            // This runs after ValidFields, which is why ValidFields does not demand an alternate
            // number when automatic numbering applies to the contract.
            SetAutomaticAlternativeNumberIfNecessary(setting);

            // Reference dates on lines are checked only when the setting allows editing in the
            // current status and the contract is not a draft; due dates are checked only for new
            // non-draft contracts.
            if (CanEditContractPendingWithStatus(setting) && !IsDraft())
                ValidReferenceDateFromLines();

            if (eState.New.Equals(StateRecord) && !IsDraft())
                ValidDueDateBaseOnLines();
        }

        /// <summary>
        /// Throws as soon as AlternateNumber contains any character from the set matched in
        /// ThereIsSpecialCharacter.
        /// </summary>
        public void ValidateAlternativeNumber()
        {
            if (ThereIsSpecialCharacter()) throw new Exception(LanguageExtension.i18n("Não é permitido utilizar caracteres especiais no número alternativo."));
        }

        public void ValidUserFields()
        {
            _userFieldHelper.ValidUserFields(this.UserFieldItems, this.UserFields);
        }

        /// <summary>
        /// Copies each header user field's expando value into its column, skipping a field whose
        /// column is missing or whose value is null, so a null value leaves the column's previous
        /// value in place. Each field's key must already be in UserFieldItems, which
        /// AddUserFieldsToColumns ensures.
        /// </summary>
        private void FillColumnsbyUserFields()
        {
            if (UserFields.Count == 0)
                return;

            foreach (var field in UserFields)
            {
                var column = Collumns[Prefix.UserFieldName(field.FieldName)];
                var value = ((IDictionary<string, object>)UserFieldItems)[Prefix.UserFieldName(field.FieldName)];
                if (column is null || value is null)
                    continue;

                column.Value = value;
            }
        }

      
        /// <summary>
        /// Checks run in order and the first failure throws, so only one problem is reported per
        /// save.
        /// </summary>
        public void ValidFields(Setting setting)
        {
            bool shouldCheckValidUntil = false;

            ContractQuery contractQuery = new ContractQuery();

            if (Currency == "##")
                throw new Exception(LanguageExtension.i18n("É necessário selecionar uma moeda especifica"));

            if (string.IsNullOrWhiteSpace(CardCode))
                throw new NotPartnerSettedException();

            if (ClassificationId <= ZERO)
                throw new NotClassificationSettedException();

            if (ContractTypeEnum == ContractTypeEnum.None)
                throw new NotContractTypeException();

            // Non-customer contracts need an alternate number unless automatic numbering is on and
            // UseAlternativeNumber returns true for the Provider type. With automatic numbering
            // off, an empty AlternateNumber always throws here.
            if (!IsConstumerContract() && (!setting.EnableAutomaticAlternativeNumber || !UseAlternativeNumber(setting, ContractTypeEnum.Provider)))
            {
                if (string.IsNullOrWhiteSpace(AlternateNumber))
                    throw new NotAlternateNumberSettedException();
            }

            // For customer contracts an alternate number is required only on a new record and only
            // when ForceCustomerAltNumber is set.
            if (StateRecord == eState.New && IsConstumerContract() && string.IsNullOrEmpty(AlternateNumber) && setting.ForceCustomerAltNumber)
                throw new NotAlternateNumberSettedException();

            // Duplicate customer numbers are looked up only on a new record, only when a number is
            // given and only when NotRepeatCustAltNumber is set.
            if (StateRecord == eState.New
                && IsConstumerContract()
                && !string.IsNullOrEmpty(AlternateNumber) && setting.NotRepeatCustAltNumber)
            {
                if (contractQuery.ExistContractWithAlternativeNumber(AlternateNumber, ContractTypeEnum, Id))
                    throw new Exception(LanguageExtension.i18n("Existe contrato de cliente criado com o número alternativo [{0}] informado.", AlternateNumber));
            }

            // A provider number is checked for duplicates only when it was typed by hand, that is,
            // when automatic numbering is off.
            if (StateRecord == eState.New
                && IsProviderContract()
                && !string.IsNullOrEmpty(AlternateNumber)
                && !setting.EnableAutomaticAlternativeNumber)
            {
                if (contractQuery.ExistContractWithAlternativeNumber(AlternateNumber, ContractTypeEnum, Id))
                    throw new AlternativeNumberAlreadyUsedException();
            }

            // A nonzero StoreId must not already be used by another contract when adding; a
            // StoreId of 0 is never checked.
            if (StateRecord == eState.New
                && StoreId != 0
                && contractQuery.ExistContractWithStoreIdWhenAdd(StoreId))
                throw new Exception(LanguageExtension.i18n("Existe contrato com Cód. Loja [{0}]", StoreId));

            // DateTime.MinValue is how an unset date shows up for DateStart, DateEnd and
            // DateConclusion.
            if (shouldCheckValidUntil || DateStart == DateTime.MinValue)
                throw new NotDateStartSettedException();

            if (shouldCheckValidUntil || DateEnd == DateTime.MinValue)
                throw new NotDateEndSettedException();

            if (DateConclusion == DateTime.MinValue)
                throw new Exception(LanguageExtension.i18n("Informe a data de conclusão."));


            // At least one line not marked deleted is required, so a contract whose lines were all
            // deleted cannot be saved.
            if (Lines.Where(c => c.StateRecord != eState.Deleted).Any() == false)
                throw new NotAnyValidLineException();

            // Validation also fills DateAdd from the server clock when it is unset; through
            // Contract_OnBeforeSave this happens only for non-draft contracts.
            if (DateAdd == DateTime.MinValue)
                DateAdd = DataBaseAdapter.GetServerDate();

            // Only customer contracts must carry a nonzero GroupNum.
            if (ContractTypeEnum == ContractTypeEnum.Customer)
                if (GroupNum == 0)
                    throw new GroupNumNotFoundException();

            CheckIfItemCodeExist();

            if (setting.ProjectInContract && string.IsNullOrEmpty(ProjectId))
                throw new Exception(LanguageExtension.i18n("É obrigatório preenchimento do campo projeto."));

            if (Discounts.Count > 0)
                CheckIfExistPreviousInstallment();

            // The main-representative rule applies only when at least one representative is not
            // deleted.
            if (Representatives.ToList().NotDeleteds().IsEmpty() == false && Representatives.Any(c => c.Main) == false)
                throw new Exception(LanguageExtension.i18n("Informe o representante principal"));

            // With the 4000 size declared for the column, a 4001-character text throws, and the
            // message carries the current length of 4001.
            if (Comments.Length > 4000)
                throw new Exception(LanguageExtension.i18n("Campo Observações do Contrato não pode conter mais que 4000 caracteres. Total atual: [{0}]", Comments.Length));

            if (Fine.Length > 4000)
                throw new Exception(LanguageExtension.i18n("Campo Multa não pode conter mais que 4000 caracteres. Total atual: [{0}]", Fine.Length));

            if (ObjectOfTheContract.Length > 4000)
                throw new Exception(LanguageExtension.i18n("Campo Objeto do contrato não pode conter mais que 4000 caracteres. Total atual: [{0}]", ObjectOfTheContract.Length));

            if (RoyaltiesDesc.Length > 4000)
                throw new Exception(LanguageExtension.i18n("Campo Royalties descrição não pode conter mais que 4000 caracteres. Total atual: [{0}]", RoyaltiesDesc.Length));

            if (ContractTypeId == 0)
                throw new Exception(LanguageExtension.i18n("Tipo do contrato não informado."));

            if (Header.Length > 4000)
                throw new Exception(LanguageExtension.i18n("Campo Observações Iniciais não pode conter mais que 4000 caracteres. Total atual: [{0}]", Header.Length));

            if (Footer.Length > 4000)
                throw new Exception(LanguageExtension.i18n("Campo Observações Finais não pode conter mais que 4000 caracteres. Total atual: [{0}]", Footer.Length));

            ValidAvailableProduct(AvailableProduct);
        }

        /// <summary>
        /// Matches when any single character of the bracketed set appears anywhere, so "CT-100"
        /// passes while "CT/100" or "CT#100" match. Regex.IsMatch throws ArgumentNullException on a
        /// null input.
        /// </summary>
        private bool ThereIsSpecialCharacter()
        {
            return Regex.IsMatch(AlternateNumber, @"[/?#&=;%@{}\[\]\\|^~<>`]");
        }

        private void CheckIfItemCodeExist()
        {

        }

        /// <summary>
        /// Ignores deleted discount lines and those with InstallmentId 0. Every remaining
        /// installment above 1 must have its predecessor: {1,2,4} throws at 4 since 3 is absent,
        /// {2,3} throws at 2 since 1 is absent, and duplicates such as {1,1,2} pass.
        /// </summary>
        private void CheckIfExistPreviousInstallment()
        {
            var discountsLine = Discounts.Where(c => c.StateRecord != eState.Deleted && c.InstallmentId != 0).OrderBy(c => c.InstallmentId);
            foreach (var discountLine in discountsLine.Where(c => c.InstallmentId > 1))
            {
                if (!discountsLine.Any(c => c.InstallmentId == discountLine.InstallmentId - 1))
                    throw new Exception(LanguageExtension.i18n("Numero da Parcela é inválido. Deve existir uma parcela anterior a esta."));
            }
        }

        /// <summary>
        /// Stored through an Int16 column, matching the DbType.Int16 declared for m_GroupNum.
        /// </summary>
        public Int16 GroupNum
        {
            get
            {
                return m_GroupNum.GetInt16();
            }
            set
            {
                m_GroupNum.Value = value;
            }
        }

        /// <summary>
        /// Does nothing unless dimensions are mandatory for contracts and the cost center is not
        /// hidden. Otherwise each of the five dimensions is checked in turn with the same message:
        /// if dimension 2 is active and OcrCode2 is empty, it throws even when OcrCode is filled.
        /// </summary>
        public void CheckIfDimensionNeededIfTaxPresent(ContractOne.DI.Settings.Setting setting, DimensionService dimensionService) 
        {
            if (!setting.IsMandatoryDimensionContract || setting.HideCostCenter) return;

            string messageException = LanguageExtension.i18n("Obrigatório informar centro de custo no cabeçalho do contrato.");

                CheckDimension(dimensionService, 1, OcrCode, messageException);
                CheckDimension(dimensionService, 2, OcrCode2, messageException);
                CheckDimension(dimensionService, 3, OcrCode3, messageException);
                CheckDimension(dimensionService, 4, OcrCode4, messageException);
                CheckDimension(dimensionService, 5, OcrCode5, messageException);
        }

        /// <summary>
        /// Throws only when the dimension is active and its code is null or empty; an inactive
        /// dimension with an empty code passes.
        /// </summary>
        internal static void CheckDimension(DimensionService pService, int pDimenstionId, string pOcrCode, string messageException) 
        {
            if (pService.IsActive(pDimenstionId) && string.IsNullOrEmpty(pOcrCode)) throw new Exception(messageException);
        }
    }
}
