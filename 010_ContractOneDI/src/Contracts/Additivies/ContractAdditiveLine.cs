/*
 * Models one line of a contract additive as a database row whose columns are TableAdapterField
 * objects, exposes them as typed properties, and keeps the line's derived amounts, balances and
 * installment schedule in step as its fields change. Property setters and a PropertyChanged
 * handler recompute totals, balances and the Installments list, and the DisableCollectionChanged,
 * NotUpdateTotals and NotCreateInstalmentByDateInterval flags switch parts of that off while a
 * line is being filled. Before-add and before-update events run ValidateRequiredFields and the
 * user-field checks, which load the additive and its contract to decide which billing, calculation
 * and guarantee rules apply. After-add and after-update events stamp this line's Id into its child
 * lists and save them, and the before-remove event marks those children for removal and saves
 * them. User-defined fields are loaded lazily, added as extra columns and mirrored into the
 * UserFieldItems dictionary.
 */
using ContractOne.DI.Contracts.Additivies.AdditiveLineDistributionValues;
using ContractOne.DI.Contracts.Additivies.AdditiveLineNegotiations;
using ContractOne.DI.Contracts.Additivies.AdditiveLineSaleRepRanges;
using ContractOne.DI.Contracts.Additivies.ContractAdditiveItems;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Contracts.Readjustment;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Settings;
using ContractOne.DI.UserFieldsDoc;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.Itens;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlTypes;
using System.Dynamic;
using System.Linq;
using Obberel.Framework;

namespace ContractOne.DI.Contracts.Additivies
{
    /// <summary>
    /// Each instance is one row of the table named by Definition.TableName; the constructor hooks
    /// the base adapter's select, add, update and remove events, so validation and child saving run
    /// around the base's own database writes.
    /// </summary>
    public class ContractAdditiveLine : TableAdapter
    {
        // The line's columns, as its properties, FieldsName and FieldsDescription name them.
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_AdditiveByParticipation = new TableAdapterField(FieldsName.AdditiveByParticipation, FieldsDescription.AdditiveByParticipation, DbType.Boolean);
        private readonly TableAdapterField m_AdditiveLineRefId = new TableAdapterField(FieldsName.AdditiveLineRefId, FieldsDescription.AdditiveLineRefId, DbType.Int32);
        private readonly TableAdapterField m_AdditiveLineTotal = new TableAdapterField(FieldsName.AdditiveLineTotal, FieldsDescription.AdditiveLineTotal, DbType.Decimal, 16, 6);
        private readonly TableAdapterField m_AdditiveNewQuantityBalance = new TableAdapterField(FieldsName.AdditiveNewQuantityBalance, FieldsDescription.AdditiveNewQuantityBalance, DbType.Decimal, 16, 6);
        private readonly TableAdapterField m_AdditiveNewTotalBalance = new TableAdapterField(FieldsName.AdditiveNewTotalBalance, FieldsDescription.AdditiveNewTotalBalance, DbType.Decimal, 16, 6);
        private readonly TableAdapterField m_AdditivePercent = new TableAdapterField(FieldsName.AdditivePercent, FieldsDescription.AdditivePercent, DbType.Decimal, 16, 6);
        private readonly TableAdapterField m_AdditivePriceUnit = new TableAdapterField(FieldsName.AdditivePriceUnit, FieldsDescription.AdditivePriceUnit, DbType.Decimal, 16, 6);
        private readonly TableAdapterField m_AdditiveQuantity = new TableAdapterField(FieldsName.AdditiveQuantity, FieldsDescription.AdditiveQuantity, DbType.Decimal, 16, 6);
        private readonly TableAdapterField m_ApportionmentEffectiveId = new TableAdapterField(FieldsName.ApportionmentEffectiveId, FieldsDescription.ApportionmentEffectiveId, 200);
        private readonly TableAdapterField m_AutomaticBilling = new TableAdapterField(FieldsName.AutomaticBilling, FieldsDescription.AutomaticBilling, DbType.Boolean);
        private readonly TableAdapterField m_BillingType = new TableAdapterField(FieldsName.BillingType, FieldsDescription.BillingType, DbType.Int32);
        private readonly TableAdapterField m_BirthdayDate = new TableAdapterField(FieldsName.BirthdayDate, FieldsDescription.BirthdayDate, DbType.Date);
        private readonly TableAdapterField m_ByParticipation = new TableAdapterField(FieldsName.ByParticipation, FieldsDescription.ByParticipation, DbType.Boolean);
        private readonly TableAdapterField m_CalculationTypeId = new TableAdapterField(FieldsName.CalculationTypeId, FieldsDescription.CalculationTypeId, DbType.Int32);
        private readonly TableAdapterField m_ChargeNegativeBalance = new TableAdapterField(FieldsName.ChargeNegativeBalance, FieldsDescription.ChargeNegativeBalance, DbType.Boolean);
        private readonly TableAdapterField m_CondominiumIndexTypeId = new TableAdapterField(FieldsName.CondominiumIndexTypeId, FieldsDescription.CondominiumIndexTypeId, DbType.Int32);
        private readonly TableAdapterField m_ContractAdditiveFatherId = new TableAdapterField(FieldsName.ContractAdditiveFatherId, FieldsDescription.ContractAdditiveFatherId, DbType.Int32);
        private readonly TableAdapterField m_ContractAdditiveId = new TableAdapterField(FieldsName.ContractAdditiveId, FieldsDescription.ContractAdditiveId, DbType.Int32);
        private readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        private readonly TableAdapterField m_ContractLineId = new TableAdapterField(FieldsName.ContractLineId, FieldsDescription.ContractLineId, DbType.Int32);
        private readonly TableAdapterField m_DateBillingBase = new TableAdapterField(FieldsName.DateBillingBase, FieldsDescription.DateBillingBase, DbType.Date);
        private readonly TableAdapterField m_DateBillingBaseDay = new TableAdapterField(FieldsName.DateBillingBaseDay, FieldsDescription.DateBillingBaseDay, DbType.Int32);
        private readonly TableAdapterField m_DueDate = new TableAdapterField(FieldsName.DueDate, FieldsDescription.DueDate, DbType.DateTime);
        private readonly TableAdapterField m_DueDateBaseDay = new TableAdapterField(FieldsName.DueDateBaseDay, FieldsDescription.DueDateBaseDay, DbType.Int32);
        private readonly TableAdapterField m_FinancialIndexId = new TableAdapterField(FieldsName.FinancialIndexId, FieldsDescription.FinancialIndexId, DbType.Int32);
        private readonly TableAdapterField m_GenerateReadjustmentDiff = new TableAdapterField(FieldsName.GenerateReadjustmentDiff, FieldsDescription.GenerateReadjustmentDiff, DbType.Boolean);
        private readonly TableAdapterField m_GrossUpPercent = new TableAdapterField(FieldsName.GrossUpPercent, FieldsDescription.GrossUpPercent, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_Guaranteed = new TableAdapterField(FieldsName.Guaranteed, FieldsDescription.Guaranteed, DbType.Boolean);
        private readonly TableAdapterField m_GuaranteedMinimumType = new TableAdapterField(FieldsName.GuaranteedMinimumType, FieldsDescription.GuaranteedMinimumType, DbType.Int32);
        private readonly TableAdapterField m_GuaranteedSeq = new TableAdapterField(FieldsName.GuaranteedSeq, FieldsDescription.GuaranteedSeq, DbType.Int32);
        private readonly TableAdapterField m_InstallmentsTotal = new TableAdapterField(FieldsName.InstallmentsTotal, FieldsDescription.InstallmentsTotal, DbType.Int32);
        private readonly TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 40);
        private readonly TableAdapterField m_ItemName = new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemName, 200);
        private readonly TableAdapterField m_LineProcessType = new TableAdapterField(FieldsName.LineProcessType, FieldsDescription.LineProcessType, DbType.Int32);
        private readonly TableAdapterField m_LineTotal = new TableAdapterField(FieldsName.LineTotal, FieldsDescription.LineTotal, DbType.Decimal);
        private readonly TableAdapterField m_LineTotalBalance = new TableAdapterField(FieldsName.LineTotalBalance, FieldsDescription.LineTotalBalance, DbType.Decimal);
        private readonly TableAdapterField m_MeasureUnitId = new TableAdapterField(FieldsName.MeasureUnitId, FieldsDescription.MeasureUnitId, 20);
        /// <summary>
        /// This column backs both MeasurementById and AdditiveMeasurementById, so those two
        /// properties always read and write the same stored value.
        /// </summary>
        private readonly TableAdapterField m_MeasurementById = new TableAdapterField(FieldsName.MeasurementById, FieldsDescription.MeasurementById, DbType.Int32);
        private readonly TableAdapterField m_MinimumValue = new TableAdapterField(FieldsName.MinimumValue, FieldsDescription.MinimumValue, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_MinimumValueTypeId = new TableAdapterField(FieldsName.MinimumValueTypeId, FieldsDescription.MinimumValueTypeId, DbType.Int32);
        /// <summary>
        /// The Size declared here is the limit ValidateRequiredFields enforces on Notes, and the
        /// same value appears in its error message, so changing it changes that validation.
        /// </summary>
        private readonly TableAdapterField m_Notes = new TableAdapterField(FieldsName.Notes, FieldsDescription.Notes, 200);
        private readonly TableAdapterField m_OcrCode = new TableAdapterField(FieldsName.OcrCode, FieldsDescription.OcrCode, 10);
        private readonly TableAdapterField m_OcrCode2 = new TableAdapterField(FieldsName.OcrCode2, FieldsDescription.OcrCode2, 10);
        private readonly TableAdapterField m_OcrCode3 = new TableAdapterField(FieldsName.OcrCode3, FieldsDescription.OcrCode3, 10);
        private readonly TableAdapterField m_OcrCode4 = new TableAdapterField(FieldsName.OcrCode4, FieldsDescription.OcrCode4, 10);
        private readonly TableAdapterField m_OcrCode5 = new TableAdapterField(FieldsName.OcrCode5, FieldsDescription.OcrCode5, 10);
        private readonly TableAdapterField m_ParticipationPercent = new TableAdapterField(FieldsName.ParticipationPercent, FieldsDescription.ParticipationPercent, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_PercentageApplied = new TableAdapterField(FieldsName.PercentageApplied, FieldsDescription.PercentageApplied, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_PriceUnit = new TableAdapterField(FieldsName.PriceUnit, FieldsDescription.PriceUnit, DbType.Decimal);
        private readonly TableAdapterField m_PrjCode = new TableAdapterField(FieldsName.PrjCode, FieldsDescription.PrjCode, 20);
        private readonly TableAdapterField m_ProductPriceSource = new TableAdapterField(FieldsName.ProductPriceSource, FieldsDescription.ProductPriceSource, DbType.Int32);
        private readonly TableAdapterField m_Prorated = new TableAdapterField(FieldsName.Prorated, FieldsDescription.Prorated, DbType.Boolean);
        private readonly TableAdapterField m_ProratedBaseValue = new TableAdapterField(FieldsName.ProratedBaseValue, FieldsDescription.ProratedBaseValue, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_Quantity = new TableAdapterField(FieldsName.Quantity, FieldsDescription.Quantity, DbType.Decimal);
        private readonly TableAdapterField m_QuantityBalance = new TableAdapterField(FieldsName.QuantityBalance, FieldsDescription.QuantityBalance, DbType.Decimal);
        private readonly TableAdapterField m_QuantityHired = new TableAdapterField(FieldsName.QuantityHired, FieldsDescription.QuantityHired, DbType.Decimal);
        private readonly TableAdapterField m_QuotationLineNum = new TableAdapterField(FieldsName.QuotationLineNum, FieldsDescription.QuotationLineNum, DbType.Int32);
        private readonly TableAdapterField m_ReadJustmentApplied = new TableAdapterField(FieldsName.ReadJustmentApplied, FieldsDescription.ReadJustmentApplied, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_ReadJustmentValue = new TableAdapterField(FieldsName.ReadJustmentValue, FieldsDescription.ReadJustmentValue, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_Readjustment = new TableAdapterField(FieldsName.Readjustment, FieldsDescription.Readjustment, DbType.Boolean);
        private readonly TableAdapterField m_ReadjustmentValueType = new TableAdapterField(FieldsName.ReadjustmentValueType, FieldsDescription.ReadjustmentValueType, DbType.Int32);
        private readonly TableAdapterField m_RecurrenceType = new TableAdapterField(FieldsName.RecurrenceType, FieldsDescription.RecurrenceType, DbType.Int32);
        private readonly TableAdapterField m_ReferenceDate = new TableAdapterField(FieldsName.ReferenceDate, FieldsDescription.ReferenceDate, DbType.DateTime);
        private readonly TableAdapterField m_SaleRepRangeType = new TableAdapterField(FieldsName.SaleRepRangeType, FieldsDescription.SaleRepRangeType, DbType.Int32);
        private readonly TableAdapterField m_SaleReportValueBase = new TableAdapterField(FieldsName.SaleReportValueBase, FieldsDescription.SaleReportValueBase, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_SaleReportValueSource = new TableAdapterField(FieldsName.SaleReportValueSource, FieldsDescription.SaleReportValueSource, DbType.Int32);
        /// <summary>
        /// ValidateRequiredFields separately rejects Segment values longer than 12 characters, so
        /// that check and this declaration must be kept in agreement.
        /// </summary>
        private readonly TableAdapterField m_Segment = new TableAdapterField(FieldsName.Segment, FieldsDescription.Segment, DbType.String, 12, "", false, false);
        private readonly TableAdapterField m_SlpCode = new TableAdapterField(FieldsName.SlpCode, FieldsDescription.SlpCode, DbType.Int32);
        private readonly TableAdapterField m_SourceId = new TableAdapterField(FieldsName.SourceId, FieldsDescription.SourceId, DbType.Int32);
        private readonly TableAdapterField m_SuggestedPercentage = new TableAdapterField(FieldsName.SuggestedPercentage, FieldsDescription.SuggestedPercentage, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_SuggestedReadJustment = new TableAdapterField(FieldsName.SuggestedReadJustment, FieldsDescription.SuggestedReadJustment, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_TaxRate = new TableAdapterField(FieldsName.TaxRate, FieldsDescription.TaxRate, DbType.Decimal);
        private readonly TableAdapterField m_TypeId = new TableAdapterField(FieldsName.TypeId, FieldsDescription.TypeId, DbType.Int32);
        private readonly TableAdapterField m_UsageId = new TableAdapterField(FieldsName.UsageId, FieldsDescription.UsageId, DbType.Int32);
        private readonly TableAdapterField m_UseListItems = new TableAdapterField(FieldsName.UseListItems, FieldsDescription.UseListItems, DbType.Int32);
        private readonly TableAdapterField m_WhsCode = new TableAdapterField(FieldsName.WhsCode, FieldsDescription.WhsCode, 20);

        #region Constructor
        public ContractAdditiveLine() : base(Definition.TableName, true)
        {
            // The item service is used only by SetPriceUnitWithPriceList, to look up a business
            // partner's price for this line's item.
            _itemService = new ItemService();
            // Every field name that ContractAdditiveLine_PropertyChanged tests is in this list, so
            // a field that should trigger recalculation must be added here as well as to the
            // handler.
            PropertyChangedNotify = new List<String>()
            {
                FieldsName.AdditiveQuantity,
                FieldsName.AdditivePriceUnit,
                FieldsName.AdditivePercent,
                FieldsName.Quantity,
                FieldsName.PriceUnit,
                FieldsName.BillingType,
                FieldsName.BirthdayDate,
                FieldsName.DueDate,
                FieldsName.RecurrenceType
            };
            // UserFieldItems is used as a string-keyed dictionary of user-field values, keyed by
            // Prefix.UserFieldName; it starts empty and gets its keys when UserFields is first
            // read.
            UserFieldItems = new ExpandoObject();
            PropertyChanged += ContractAdditiveLine_PropertyChanged;
            // All child lists start empty so the save, validation and removal code can iterate
            // them before anything has been loaded from the database.
            Apportionments = new List<ContractAdditiveApportionment>();
            LineItems = new List<ContractAdditiveLineItem>();
            SaleRepRanges = new List<AdditiveLineSaleRepRange>();
            Negotiations = new List<AdditiveLineNegotiation>();
            DistributionValues = new List<AdditiveLineDistributionValue>();
            Installments = new List<InstallmentContractAdditive>();

            // Before-add and before-update validate and push user-field values into columns;
            // after-add and after-update save the children once this row has an Id; before-select
            // adds the user-field columns and after-select reads them back; before-remove deletes
            // the children.
            OnAfterAdd += ContractAdditiveLine_OnAfterAdd;
            OnAfterUpdate += ContractAdditiveLine_OnAfterUpdate;
            OnAfterSelect += ContractAdditiveLine_OnAfterSelect;
            OnBeforeSelect += ContractAdditiveLine_OnBeforeSelect;
            OnBeforeAdd += ContractAdditiveLine_OnBeforeAdd;
            OnBeforeUpdate += ContractAdditiveLine_OnBeforeUpdate;
            OnBeforeRemove += ContractAdditiveLine_OnBeforeRemove;
        }

        public bool Sel { get; set; }

        /// <summary>
        /// Line items, sale-rep ranges, negotiations and distribution values are reloaded from the
        /// database by this line's Id, but installments and apportionments are removed from
        /// whatever is already in memory, so FillInstallmentFromDb and FillApportionmentFromDb must
        /// have run first if those lists may not be loaded.
        /// </summary>
        private void ContractAdditiveLine_OnBeforeRemove(object sender, TableAdapterEventArgs e)
        {
            FillLineItems();
            FillSaleRepRanges();
            FillExpressionParams();
            FillDistributionValues();

            // Every child is marked Remove before any save, so each SaveLines call below deletes
            // its rows instead of inserting or updating them.
            Installments.ForEach(c => c.StateRecord = eState.Remove);
            Apportionments.ForEach(c => c.StateRecord = eState.Remove);
            LineItems.ForEach(c => c.StateRecord = eState.Remove);
            SaleRepRanges.ForEach(c => c.StateRecord = eState.Remove);
            Negotiations.ForEach(c => c.StateRecord = eState.Remove);
            DistributionValues.ForEach(c => c.StateRecord = eState.Remove);

            // This runs in the before-remove event, so the children are deleted before the base
            // removes this line's own row.
            SaveLines(Installments);
            SaveLines(Apportionments);
            SaveLines(LineItems);
            SaveLines(SaleRepRanges);
            SaveLines(Negotiations);
            SaveLines(DistributionValues);
        }

        /// <summary>
        /// After a select, the loaded user-field column values are copied into both the UserFieldD
        /// objects and UserFieldItems, so the dictionary reflects the database rather than the
        /// defaults seeded when the columns were added.
        /// </summary>
        private void ContractAdditiveLine_OnAfterSelect(object sender, TableAdapterEventArgs e)
        {
            FillUserFieldsByColumns();
        }

        private void FillUserFieldsByColumns()
        {
            foreach (var field in UserFields)
            {
                // A user field with no matching column is skipped instead of failing the whole
                // read.
                var column = Collumns[Prefix.UserFieldName(field.FieldName)];
                if (column == null) continue;

                field.Value = column.Value;
                ((IDictionary<string, object>)UserFieldItems)[Prefix.UserFieldName(field.FieldName)] = column.Value;
            }
        }

        /// <summary>
        /// Making sure every user field has a column before the select is what lets the query read
        /// the user-field values at all; without it FillUserFieldsByColumns would find no columns
        /// to copy.
        /// </summary>
        private void ContractAdditiveLine_OnBeforeSelect(object sender, TableAdapterEventArgs e)
        {
            AddUserFieldsToColumns();
        }

        /// <summary>
        /// Same four steps as before-add, in the same order: business validation, user-field
        /// validation, copying user-field values into their columns, then the gross-up checks; any
        /// failure throws and stops the write.
        /// </summary>
        private void ContractAdditiveLine_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            ValidateRequiredFields();
            ValidUserFields();
            FillUserFieldsInColumns();
            ValidGrossUpPercent();
        }

        /// <summary>
        /// Loads the user-field definitions matching the DocumentType filter value 1, keeps only
        /// those whose line type is Line, and registers them as columns; the UserFields getter
        /// calls this the first time it is read.
        /// </summary>
        private void SetUserFields()
        {
            var filter = new KeyValuePair<string, object>(UserFieldD.FieldsName.DocumentType, 1);
            var userFields = DBContractOne.GetAll<UserFieldD>(filter)
                .Where(c => c.DocumentLineType == UserFieldDocumentLineTypeEnum.Line);
            // Assigning through the property stores the list in _userFields before
            // AddUserFieldsToColumns reads UserFields, so the getter does not call back into this
            // method.
            UserFields = userFields.ToList();
            AddUserFieldsToColumns();
        }

        /// <summary>
        /// Safe to call repeatedly: a dictionary key is added only when missing, keeping any value
        /// already there, and a column is added only when no column with that name exists yet.
        /// </summary>
        private void AddUserFieldsToColumns()
        {
            foreach (var field in UserFields)
            {
                if (!((IDictionary<string, object>)UserFieldItems).Any(c => c.Key == Prefix.UserFieldName(field.FieldName)))
                    ((IDictionary<string, object>)UserFieldItems).Add(Prefix.UserFieldName(field.FieldName), field.Value);

                if (Collumns.Exists(c => c.Name == Prefix.UserFieldName(field.FieldName))) continue;

                // The column takes its name from Prefix.UserFieldName, its description and type
                // from the definition, and its Size from EditSize, which the initializer sets
                // after the constructor runs.
                var column = new TableAdapterField(Prefix.UserFieldName(field.FieldName), field.FieldDescription,
                    field.Type, 19, 6, this)
                {
                    Size = field.EditSize
                };
                Collumns.Add(column);
                // Registering the column with the log and subscribing to its changes means later
                // edits to the column flow back into UserFieldItems through
                // TableAdapterField_PropertyChanged.
                TableAdapterLog.AddColumn(column);
                column.PropertyChanged += TableAdapterField_PropertyChanged;
            }
        }

        /// <summary>
        /// Only changes whose property name matches a user-field column are copied into
        /// UserFieldItems; changes to the regular columns are ignored here.
        /// </summary>
        private void TableAdapterField_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (UserFields.Exists(c => Prefix.UserFieldName(c.FieldName) == e.PropertyName))
            {
                ((IDictionary<string, object>)UserFieldItems)[e.PropertyName] = Collumns[e.PropertyName].Value;
            }
        }

        /// <summary>
        /// Validation runs before user-field values are copied into columns, so a failing field
        /// throws before any column is touched; gross-up checks run last.
        /// </summary>
        private void ContractAdditiveLine_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            ValidateRequiredFields();
            ValidUserFields();
            FillUserFieldsInColumns();
            ValidGrossUpPercent();
        }

        /// <summary>
        /// A required field fails when its value is null or its string form is empty; then
        /// DateTime, Decimal and Int32 fields must parse from ToString(), so an Int32 field holding
        /// "12a" throws, while other types are not checked.
        /// </summary>
        private void ValidUserFields()
        {
            foreach (var field in UserFields)
            {
                // Reading a missing key from an ExpandoObject through IDictionary throws, so this
                // relies on AddUserFieldsToColumns having created every key when UserFields was
                // loaded through its getter.
                var value = ((IDictionary<string, object>)UserFieldItems)[Prefix.UserFieldName(field.FieldName)];
                if (field.Required && (value == null || string.IsNullOrEmpty(value.To<string>())))
                    throw new Exception(LanguageExtension.i18n("O campo {0} é obrigatório", field.FieldDescription));

                // A null value on an optional field skips the type checks below.
                if (value == null) continue;

                switch (field.Type)
                {
                    case DbType.DateTime:
                        if (!DateTime.TryParse(value.ToString(), out var _))
                            throw new Exception(LanguageExtension.i18n("Valor inválido para o campo {0}",
                                field.FieldDescription));
                        break;
                    case DbType.Decimal:
                        if (!decimal.TryParse(value.ToString(), out var _))
                            throw new Exception(LanguageExtension.i18n("Valor inválido para o campo {0}",
                                field.FieldDescription));
                        break;
                    case DbType.Int32:
                        if (!int.TryParse(value.ToString(), out var _))
                            throw new Exception(LanguageExtension.i18n("Valor inválido para o campo {0}",
                                field.FieldDescription));
                        break;
                }
            }
        }

        /// <summary>
        /// Pushes the dictionary values into their columns just before a write; a null value leaves
        /// the column's current value in place, so setting a user field to null in UserFieldItems
        /// does not blank its column.
        /// </summary>
        private void FillUserFieldsInColumns()
        {
            foreach (var field in UserFields)
            {
                var column = Collumns[Prefix.UserFieldName(field.FieldName)];
                var value = ((IDictionary<string, object>)UserFieldItems)[Prefix.UserFieldName(field.FieldName)];
                if (column == null || value == null) continue;
                column.Value = value;
            }
        }

        /// <summary>
        /// Loads this line's additive by ContractAdditiveId and that additive's contract on every
        /// call, and chooses the rules from the contract's customer or provider kind and the
        /// additive type; each check throws on the first violation, so the user sees one message at
        /// a time.
        /// </summary>
        private void ValidateRequiredFields()
        {
            var additive = new ContractAdditiveQuerys().GetAdditiveById(ContractAdditiveId);
            var contract = new ContractQuery().GetContractById(additive.ContractId);
            // These two flags are computed once and handed to the Valid* checks at the end of the
            // method.
            var isConstumerContract = contract.IsConstumerContract();
            var isProviderContract = contract.IsProviderContract();

            ValidatePriceUnit(contract, additive);

            // Readjust-type lines skip the installment, billing-type, recurrence, apportionment
            // and warehouse checks; every other check below applies to all line types.
            if (TypeEnum != ContractAdditiveTypeEnum.Readjust)
            {
                ValidateInstallmentsQuantity();
                ValidateBillingType();
                ValidBillingRecurrent();

                // Customer contracts need at least one apportionment line; provider contracts
                // instead get the measurement-by-value rules of ValidAdditiveProvider.
                if (contract.IsConstumerContract()) ValidateApportionment(contract);
                if (contract.IsProviderContract()) ValidAdditiveProvider();

                // The warehouse is required only for customer contracts whose item is
                // stock-controlled; ControlsStock queries the item table and, because of
                // short-circuiting, runs only when WhsCode is empty.
                if (string.IsNullOrEmpty(WhsCode) && ControlsStock(ItemCode) && contract.IsConstumerContract())
                    throw new ArgumentException(LanguageExtension.i18n("Depósito é obrigatório."));
            }

            if (string.IsNullOrEmpty(MeasureUnitId))
                throw new ArgumentException(LanguageExtension.i18n("Unidade de Medida é obrigatório."));

            if (MeasurementById == 0)
                throw new ArgumentException(LanguageExtension.i18n("Tipo de Medição é obrigatório"));

            // Usage is required only when Verify.IsBrCompany() returns true, the same rule
            // CheckIfUsageIsEmpty applies.
            if (UsageId == 0 && Verify.IsBrCompany())
                throw new ArgumentException(LanguageExtension.i18n("O campo utilização é obrigatório"));

            // Segment is capped at 12 characters, matching its column declaration; for example a
            // 14-character segment throws with 14 in the message.
            if (Segment.Length > 12)
                throw new Exception(LanguageExtension.i18n(
                    "Campo Segmento não pode conter mais que 12 caracteres. Total atual: [{0}]", Segment.Length));

            if (string.IsNullOrEmpty(ItemCode))
                throw new Exception(LanguageExtension.i18n("Código do item é obrigatório"));

            // Notes is capped at the Size of its column, and the message reports the field's
            // description, the limit and the current length.
            if (Notes.Length > m_Notes.Size)
            {
                throw new Exception(LanguageExtension.i18n(
                    "Campo {0} não pode conter mais que {1} caracteres. Total atual: [{2}]",
                    FieldsDescription.Notes, m_Notes.Size, Notes.Length));
            }

            // Passing false means these checks only throw and do not reset the offending value to
            // None first.
            ValidReadjustmentValueType(false);
            ValidCalculationType(false);
            ValidSaleRepType();
            ValidGuaranteedMinimumType(GuaranteedMinimumTypeEnum, isConstumerContract);
            ValidBillingCalculation(isConstumerContract);
            ValidGuaranteedFields(isConstumerContract);
            ValidChargeNegativeBalance(isConstumerContract);
            ValidNegotiatedLimit(isConstumerContract);
            ValidCalculationTypeFromSystem(isProviderContract);
            ValidDistributionValues(isProviderContract);
        }

        /// <summary>
        /// Gross-up percentages above zero cannot be combined with billing by measurement or with
        /// the distribution-investor calculation type; a zero gross-up skips both checks.
        /// </summary>
        private void ValidGrossUpPercent()
        {
            decimal grossUpPercent = GrossUpPercent;
            var isValidGrossUpPercent = grossUpPercent >= 0 || grossUpPercent <= 100;

            if (!isValidGrossUpPercent) throw new Exception(LanguageExtension.i18n("% Gross Up inválido"));

            if(GrossUpPercent > 0)
            {
                if (IsBillingByMeasuement())
                    throw new Exception(LanguageExtension.i18n("% Gross Up não utilizado em faturamento por medição"));

                if (IsCalculationTypeDistributionInvestor())
                    throw new Exception(LanguageExtension.i18n("% Gross Up não pode ser utilizado para tipo de cálculo de distribuição a investidor"));
            }
        }

        /// <summary>
        /// For a provider line, installment billing and recurrent or measured-installment billing
        /// both require measurement by value; for example installment billing measured by quantity
        /// throws the first message.
        /// </summary>
        public void ValidAdditiveProvider()
        {
            if(MeasurementByEnum != MeasurementByEnum.ByValue && IsBillingByContract())
                throw new Exception(LanguageExtension.i18n("Linha de faturamento parcelado só pode ser medido por valor"));

            if (MeasurementByEnum != MeasurementByEnum.ByValue && IsBillingByLineValue())
                throw new Exception(LanguageExtension.i18n("Linha de faturamento recorrente só pode ser medido por valor"));
        }

        /// <summary>
        /// Requires a contract and, for customer contracts, at least one apportionment in the
        /// in-memory list, including rows that may be marked for removal.
        /// </summary>
        private void ValidateApportionment(Contract contract)
        {
            if (contract == null)
                throw new Exception(LanguageExtension.i18n("Contrato não informado para linha {0}", Id));
            if (contract.IsConstumerContract() && Apportionments.IsEmpty())
                throw new ArgumentException(LanguageExtension.i18n(
                    "Deve existir ao menos uma linha de rateio para a linha do contrato!"));
        }

        /// <summary>
        /// Ties the installment count to the billing type: installment or line-value billing needs
        /// at least one installment, only those billing types may have any, and a line with no
        /// recurrence may have at most one; for example three installments on measurement billing
        /// throw the second group's message.
        /// </summary>
        private void ValidateInstallmentsQuantity()
        {
            if ((decimal)InstallmentsTotal <= 0)
            {
                if (IsBillingByContract())
                    throw new Exception(LanguageExtension.i18n("Faturamento parcelado deve conter pelo menos uma parcela"));

                if (IsBillingByLineValue())
                    throw new Exception(LanguageExtension.i18n("Faturamento recorrente/parcelado medido deve conter pelo menos uma parcela"));
            }
                

            // The cast to decimal does not change the comparison; a count above zero with any
            // other billing type, such as measurement or calculation, throws.
            if ((decimal)InstallmentsTotal > 0)
            {
                if (!(IsBillingByContract() || IsBillingByLineValue()))
                    throw new Exception(LanguageExtension.i18n("Apenas faturamento parcelado pode ter parcelas"));
            }

            // More than one installment on a NoRecurrence line throws even when the billing type
            // allows installments.
            if (InstallmentsTotal > 1)
            {
                if (IsNoRecurrence())
                    throw new Exception(LanguageExtension.i18n(
                        "faturamento sem recorrência deve conter no maximo uma parcela"));
            }
        }

        /// <summary>
        /// Checks recurrence against the billing type: installment billing needs a real recurrence,
        /// measurement may have none or NoRecurrence, and recurrent or measured-installment billing
        /// needs a real recurrence and measurement by value.
        /// </summary>
        private void ValidateBillingType()
        {
            if (IsBillingByContract())
            {
                if (!WasInformedRecurrence())
                    throw new Exception(LanguageExtension.i18n("Faturamento parcelado deve conter uma recorrência"));

                // WasInformedRecurrence already rejects None, so this second check is what rejects
                // NoRecurrence for installment billing.
                if (RecurrenceTypeEnum == RecurrenceTypeEnum.NoRecurrence)
                    throw new Exception(LanguageExtension.i18n("Faturamento parcelado deve conter uma recorrência"));
            }

            // For measurement billing both None and NoRecurrence pass; any other recurrence
            // throws.
            if (IsBillingByMeasuement())
            {
                if (WasInformedRecurrence() && !IsNoRecurrence())
                    throw new Exception(LanguageExtension.i18n(
                        "Faturamento por medição não deve conter uma recorrência"));
            }

            if (IsBillingByLineValue())
            {
                if (MeasurementByEnum != MeasurementByEnum.ByValue)
                    throw new Exception(LanguageExtension.i18n(
                        "Faturamento recorrente/parcelado medido deve ser medido por valor"));

                if (!WasInformedRecurrence() || IsNoRecurrence())
                    throw new Exception(LanguageExtension.i18n(
                        "Faturamento recorrente/parcelado medido deve conter uma recorrência"));
            }

            // A line with no billing type passes every branch above unchanged and is rejected
            // here.
            if (BillingTypeUndefined())
                throw new Exception(LanguageExtension.i18n("Informe um tipo de faturamento"));
        }

        /// <summary>
        /// Recurrent or measured-installment billing needs a birthday date unless the additive
        /// already carries a quantity or a percent; for example AdditivePercent 5 with no birthday
        /// passes.
        /// </summary>
        private void ValidBillingRecurrent()
        {
            if(IsBillingByLineValue() && !WasInformedBirthdayDate() && AdditiveQuantity == 0 && AdditivePercent == 0 )
                throw new Exception(LanguageExtension.i18n(
                        "É preciso informar o aniversário da linha para faturamento recorrente"));
        }

        /// <summary>
        /// Children are saved after the base update so they are written in the same save as this
        /// line.
        /// </summary>
        private void ContractAdditiveLine_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            SaveLines();
        }

        /// <summary>
        /// Stamps this line's Id and contract keys into every child list and saves installments
        /// first, then apportionments, sale-rep ranges, negotiations and distribution values, and
        /// list items last; each SaveLines(list) writes the rows according to their StateRecord.
        /// </summary>
        private void SaveLines()
        {
            // The additive is loaded only to be handed to AddInstallmentLines for the installment
            // keys.
            var additive = new ContractAdditiveQuerys().GetAdditiveById(ContractAdditiveId);

            Apportionments.ForEach(c =>
            {
                c.ContractAdditiveLineId = Id;
                c.ContractId = ContractId;
                c.ContractLineId = ContractLineId;
            });
            // Sale-rep ranges, negotiations and distribution values carry only the line key;
            // apportionments above also carry the contract and contract-line keys.
            SaleRepRanges.ForEach(c => c.AdditiveLineId = Id);
            Negotiations.ForEach(c => c.AdditiveLineId = Id);
            DistributionValues.ForEach(c => c.AdditiveLineId = Id);

            AddInstallmentLines(additive);
            SaveLines(Apportionments);
            SaveLines(SaleRepRanges);
            SaveLines(Negotiations);
            SaveLines(DistributionValues);
            
            // List items are saved last and only when list items are both allowed for this line
            // and switched on.
            AddLineItems();
        }

        /// <summary>
        /// Does nothing when there are no installments; otherwise stamps the keys, marks every
        /// installment Add when this line is new and billed in installments or by line value,
        /// applies the base days, saves them, and then resets them to NoChange.
        /// </summary>
        private void AddInstallmentLines(ContractAdditive additive)
        {
            if (!ListOfInstallmentsIsEmpty())
            {
                SetInstallmentIdentifields(additive);
                if (IsInstallmentToAdd()) Installments.ForEach(x => x.StateRecord = eState.Add);
                SetBaseDayInInstallments();
                SaveLines(Installments);
                // Resetting to NoChange after the save keeps a later save of this line from
                // writing the same installments again.
                Installments.ForEach(c => c.StateRecord = eState.NoChange);
            }
        }

        /// <summary>
        /// Each installment receives this line's Id as ContractAdditiveLineId, the line's
        /// ContractId, and this line's Id again as ContractLineId.
        /// </summary>
        private void SetInstallmentIdentifields(ContractAdditive additive)
        {
            Installments.ForEach(c =>
            {
                c.ContractAdditiveLineId = Id;
                c.ContractId = ContractId;
                c.ContractLineId = Id;
            });
        }

        // a row to insert: one just built (Add) or one the framework's table rows start as (New)
        private static bool IsToAdd(TableAdapter row) => row.StateRecord == eState.Add || row.StateRecord == eState.New;

        /// <summary>
        /// True only for a line that is still to be inserted and is billed in installments or by
        /// line value, the cases whose installments are all marked Add before saving.
        /// </summary>
        public bool IsInstallmentToAdd() =>
            IsToAdd(this) && (IsBillingByContract() || IsBillingByLineValue());

        /// <summary>
        /// Saving children in the after-add event means this line's Id has been produced by the
        /// base insert before it is stamped into them.
        /// </summary>
        private void ContractAdditiveLine_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            SaveLines();
        }

        /// <summary>
        /// Recalculates derived amounts when a watched field changes; service and reactivation
        /// additives update quantities, totals, balances and installments, readjust additives not
        /// by participation update price and percent, and any other additive type is left alone.
        /// </summary>
        private void ContractAdditiveLine_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // SetDisableCollectionChangedEnable turns all of this off, which lets callers fill
            // several fields without each assignment triggering recalculation.
            if (DisableCollectionChanged) return;

            if (IsServiceAdditive() || IsReactivationAdditive())
            {
                // A quantity change copies the line's price into the additive price, then derives
                // totals and balances; for example AdditiveQuantity 5, PriceUnit 100,
                // QuantityBalance 10 and LineTotalBalance 1000 give AdditiveLineTotal 500 on a
                // service additive, new quantity balance 15 and new total balance 1500.
                if (e.PropertyName == FieldsName.AdditiveQuantity)
                {
                    AdditivePriceUnit = PriceUnit;
                    RefreshAdditiveLineTotal();
                    RefreshAdditiveNewQuantityBalance();
                    RefreshAdditiveNewTotalBalance();
                    SetDefaultFieldsWhenChangeReadjustFields(e);
                }
                // A price change sets AdditiveLineTotal to quantity times price directly, for both
                // service and reactivation additives, then refreshes the new balances.
                if (e.PropertyName == FieldsName.AdditivePriceUnit)
                {
                    AdditiveLineTotal = AdditiveQuantity * AdditivePriceUnit;
                    RefreshAdditiveNewQuantityBalance();
                    RefreshAdditiveNewTotalBalance();
                }
                // NotUpdateTotals is set by FillDatesByContractLine for lines from the contract or
                // an older additive, and blocks these recomputations of line totals, balances,
                // percent and installments.
                if (!NotUpdateTotals)
                {
                    // Price or quantity changes refresh LineTotal, the balances and every
                    // installment's value, in that order, since the installment values read the
                    // refreshed balances.
                    if (e.PropertyName == FieldsName.PriceUnit || e.PropertyName == FieldsName.Quantity)
                    {
                        RefreshLineTotal();
                        UpdateBalanceLine();
                        UpdateInstallmentsValue();
                    }
                    // After the direct product computed above, this checks the price against the
                    // contract price, derives the percent and calls RefreshAdditiveLineTotal,
                    // which keeps the product for a service additive but replaces it with
                    // QuantityBalance times price minus LineTotalBalance for a reactivation
                    // additive.
                    if (e.PropertyName == FieldsName.AdditivePriceUnit)
                    {
                        CheckIfAdditivePriceIsLessThanPriceUnit();
                        RefreshAdditivePercent();
                        RefreshAdditiveLineTotal();
                    }
                    // Schedule-related fields rebuild the installments, then the balances, then
                    // the installment values.
                    if (e.PropertyName == FieldsName.BillingType || e.PropertyName == FieldsName.DueDate ||
                        e.PropertyName == FieldsName.BirthdayDate || e.PropertyName == FieldsName.RecurrenceType)
                    {
                        // When days are prorated from the last installment on installment billing,
                        // a birthday change stops here, so RefreshInstallmentsBy's schedule,
                        // balances and installment values are left as they are.
                        if(ShouldCalcCalcDaysProratedFromLastInst() && FieldsName.BirthdayDate.Equals(e.PropertyName)) return;

                        RefreshInstallments();
                        UpdateBalanceLine();
                        UpdateInstallmentsValue();                        
                    }
                }

            }
            else if (IsReadjustAdditive() && !AdditiveByParticipation)
            {
                // This runs on every notification in the readjust branch, so AdditiveQuantity
                // stays zero unless the price branch below sets it back to Quantity.
                AdditiveQuantity = 0;
                // A percent change derives the new price from the balance unit price; for example
                // LineTotalBalance 1000, QuantityBalance 10 and 10 percent give AdditivePriceUnit
                // 110 and AdditiveLineTotal 10 × 110 − 1000 = 100.
                if (e.PropertyName == FieldsName.AdditivePercent)
                {
                    RefreshAdditivePriceUnit();
                    RefreshAdditiveLineTotal();
                    RefreshAdditiveNewTotalBalance();
                    SetDefaultFieldsWhenChangeReadjustFields(e);
                }
                // A price change restores AdditiveQuantity and, with a zero quantity balance,
                // stops before any comparison, leaving percent and totals unchanged.
                if (e.PropertyName == FieldsName.AdditivePriceUnit)
                {
                    AdditiveQuantity = Quantity;
                    if (QuantityBalance == 0) return;
                    // The price may not drop below the balance unit price unless Readjustment is
                    // set; with LineTotalBalance 1000 and QuantityBalance 10 the floor is 100, so
                    // 95 throws and 110 gives a 10 percent increase.
                    if (AdditivePriceUnit < LineTotalBalance / (QuantityBalance == 0 ? 1 : QuantityBalance) && !Readjustment)
                        throw new Exception(
                            LanguageExtension.i18n("O valor do aditivo não pode ser inferior ao do contrato")
                        );

                    RefreshAdditivePercent();
                    RefreshAdditiveLineTotal();
                    RefreshAdditiveNewTotalBalance();
                }
            }
        }

        /// <summary>
        /// Clearing the percent, or the quantity, resets the derived additive amounts; a zero
        /// percent also zeroes the quantity first.
        /// </summary>
        private void SetDefaultFieldsWhenChangeReadjustFields(PropertyChangedEventArgs e)
        {
            if (e.PropertyName == FieldsName.AdditivePercent && AdditivePercent == 0)
            {
                AdditiveQuantity = 0;
                SetReadjustFieldsDefault();
            }
            else if (e.PropertyName == FieldsName.AdditiveQuantity && AdditiveQuantity == 0)
                SetReadjustFieldsDefault();
        }

        /// <summary>
        /// The chained assignment sets all four amounts to zero, starting with AdditiveLineTotal.
        /// </summary>
        private void SetReadjustFieldsDefault()
        {
            AdditiveNewTotalBalance = AdditiveNewQuantityBalance = AdditivePriceUnit = AdditiveLineTotal = 0;
        }

        /// <summary>
        /// Only installments not marked Remove are recalculated; each takes its value from
        /// GetInstallmentValue for this line, uses that value as its minimum, and is marked
        /// modified so the next save writes it.
        /// </summary>
        private void UpdateInstallmentsValue()
        {
            if (!ContainsInstallments()) return;

            foreach (var installment in Installments.Where(c => eState.Remove != c.StateRecord))
            {
                installment.DocTotal = installment.GetInstallmentValue(this);
                installment.MinimumValueOfInstallment = installment.DocTotal;
                installment.SetModifyState();
            }
        }

        private bool ContainsInstallments()    { return Installments.Count != 0; }

        /// <summary>
        /// Compares the additive price with the line's current PriceUnit, not the balance unit
        /// price used in the readjust branch; a zero percent or zero price skips the check, and
        /// Readjustment exempts the line.
        /// </summary>
        public void CheckIfAdditivePriceIsLessThanPriceUnit()
        {
            if (AdditivePercent == 0 || AdditivePriceUnit == 0) return;
            if (AdditivePriceUnit < PriceUnit && !Readjustment)
                throw new Exception(
                    LanguageExtension.i18n("O valor do aditivo não pode ser inferior ao do contrato. Item [{0}]-[{0}].", ItemCode, ItemName)
                );
        }

        #endregion

        #region Fields
        #region Id
        public Int32 SlpCode
        {
            get => m_SlpCode.GetInt32();
            set => m_SlpCode.Value = value;
        }

        /// <summary>
        /// Writes are ignored unless the row is still to be inserted; when accepted, automatic
        /// billing is reset for non-installment types and the balances are recomputed.
        /// BillingTypeEnum sets the same column without the guard and without recomputing balances.
        /// </summary>
        public Int32 BillingType
        {
            get => m_BillingType.GetInt32();
            set
            {
                if (!IsToAdd(this)) return;
                m_BillingType.Value = value;
                ResetAutomaticBillingWhenNotInstallment();
                UpdateBalanceLine();
            }
        }

        /// <summary>
        /// Every assignment tries to rebuild the schedule by date interval, which may replace
        /// Installments and InstallmentsTotal when due date, birthday and recurrence allow it.
        /// </summary>
        public DateTime BirthdayDate
        {
            get => m_BirthdayDate.GetDateTime();
            set
            {
                m_BirthdayDate.Value = value;
                CreateInstalmentListByDateInterval();
            }
        }

        /// <summary>
        /// Unlike BillingType, this setter works on rows already saved and does not recompute
        /// balances, which is why copying code such as FillByContractLine uses it.
        /// </summary>
        public BillingTypeEnum BillingTypeEnum
        {
            get => (BillingTypeEnum)m_BillingType.GetInt32();
            set
            {
                m_BillingType.Value = (int)value;
                ResetAutomaticBillingWhenNotInstallment();
            }
        }

        /// <summary>
        /// AutomaticBilling is forced to false for every billing type except installment, whose
        /// current value is kept.
        /// </summary>
        private void ResetAutomaticBillingWhenNotInstallment()
        {
            if (m_BillingType.GetInt32() != (int)BillingTypeEnum.Installment) m_AutomaticBilling.Value = false;
        }

        /// <summary>
        /// Like BillingType, writes are ignored on rows that are not being inserted;
        /// RecurrenceTypeEnum writes the same column without that guard.
        /// </summary>
        public Int32 RecurrenceType
        {
            get => m_RecurrenceType.GetInt32();
            set
            {
                if (!IsToAdd(this)) return;
                m_RecurrenceType.Value = value;
            }
        }

        public RecurrenceTypeEnum RecurrenceTypeEnum
        {
            get => (RecurrenceTypeEnum)m_RecurrenceType.GetInt32();
            set => m_RecurrenceType.Value = (int)value;
        }

        /// <summary>
        /// Every assignment calls RefreshInstallments, which may rebuild the list by quantity, so
        /// setting this on a line billed in installments replaces its unsaved installments.
        /// </summary>
        public Int32 InstallmentsTotal
        {
            get => m_InstallmentsTotal.GetInt32();
            set
            {
                m_InstallmentsTotal.Value = value;
                RefreshInstallments();
            }
        }

        public String ApportionmentEffectiveId
        {
            get => m_ApportionmentEffectiveId.GetString();
            set => m_ApportionmentEffectiveId.Value = value;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Derives the percent from the additive price against the balance unit price; with
        /// LineTotalBalance 1000, QuantityBalance 10 and AdditivePriceUnit 110 the unit price is
        /// 100 and the percent is (110 / 100 − 1) × 100 = 10. A zero balance gives zero instead of
        /// dividing by zero.
        /// </summary>
        private void RefreshAdditivePercent()
        {
            if (LineTotalBalance == default(decimal) || QuantityBalance == default(decimal))
            {
                AdditivePercent = 0;
            }
            else AdditivePercent = (AdditivePriceUnit / (LineTotalBalance / QuantityBalance) - 1) * 100;
        }

        /// <summary>
        /// The inverse of RefreshAdditivePercent: a zero percent clears price and quantity,
        /// otherwise the quantity is copied and the price is the balance unit price raised by the
        /// percent, so 1000 / 10 × 1.05 = 105 for 5 percent.
        /// </summary>
        private void RefreshAdditivePriceUnit()
        {
            if (AdditivePercent == 0)
            {
                AdditivePriceUnit = AdditiveQuantity = 0;
                return;
            }

            AdditiveQuantity = Quantity;
            AdditivePriceUnit = QuantityBalance == 0
                ? 0
                : LineTotalBalance / QuantityBalance * (1 + AdditivePercent / 100);
        }

        /// <summary>
        /// The product is rounded to six decimal places, the same rounding UpdateBalanceLine
        /// applies to the total balance; for example 2.5 × 40 gives 100.
        /// </summary>
        private void RefreshLineTotal()
        {
            LineTotal = Math.Round(Quantity * PriceUnit, 6);
        }

        /// <summary>
        /// A service additive totals its own quantity times price, such as 5 × 100 = 500; every
        /// other type totals only the increase over the current balance, such as 10 × 110 − 1000 =
        /// 100.
        /// </summary>
        private void RefreshAdditiveLineTotal()
        {
            if (TypeEnum == ContractAdditiveTypeEnum.Service)
                AdditiveLineTotal = AdditiveQuantity * AdditivePriceUnit;
            else AdditiveLineTotal = QuantityBalance * AdditivePriceUnit - LineTotalBalance;
        }

        /// <summary>
        /// Writes are ignored unless the row is still to be inserted or AlterDueDate is set; an
        /// accepted date then tries to rebuild the schedule by date interval.
        /// </summary>
        public DateTime DueDate
        {
            get => m_DueDate.GetDateTime();
            set
            {
                if (!IsToAdd(this) && !AlterDueDate) return;
                m_DueDate.Value = value;
                CreateInstalmentListByDateInterval();
            }
        }

        public decimal DifferenceValue { get; set; }
        /// <summary>
        /// When true, ContractAdditiveLine_PropertyChanged returns immediately; it is switched by
        /// SetDisableCollectionChangedEnable and SetDisableCollectionChangedNotEnable.
        /// </summary>
        public bool DisableCollectionChanged { get; private set; }
        /// <summary>
        /// Lets DueDate be changed on a row that is no longer to be inserted.
        /// </summary>
        public bool AlterDueDate;

        /// <summary>
        /// BillingMonth and BillingDay are filled by FillBillingDayAndMonth and are not columns of
        /// the row.
        /// </summary>
        public BillingMonthEnum BillingMonth { get; set; }
        public Int32 BillingDay { get; set; }
        /// <summary>
        /// Together with installment billing this blocks RefreshInstallments and birthday-driven
        /// rebuilds, leaving RefreshInstallmentsBy as the way the schedule is rebuilt.
        /// </summary>
        public bool CalcDaysProratedFromLastInst { get; set; }
        public string OcrCodeName { get; set; }
        public string OcrCode2Name { get; set; }
        public string OcrCode3Name { get; set; }
        public string OcrCode4Name { get; set; }
        public string OcrCode5Name { get; set; }
        public bool QuantityOfInstallmentsHasChanged { get; set; }
        /// <summary>
        /// Blocks only the no-argument date-interval rebuild; the overload that takes a final date
        /// ignores it.
        /// </summary>
        public bool NotCreateInstalmentByDateInterval { get; set; }
        /// <summary>
        /// When true, price, quantity and schedule changes do not recompute line totals, balances
        /// or installments in the PropertyChanged handler.
        /// </summary>
        public bool NotUpdateTotals { get; set; }
        public ContractTypeEnum ContractTypeEnum { get; set; }

        /// <summary>
        /// True for readjust additives and for lines that come from the contract or from an older
        /// additive; FillDatesByContractLine uses it to block date-interval rebuilds.
        /// </summary>
        public bool IsLineFromNewReadjust() => IsReadjustAdditive() || IsFromContractOrOldAdditive();

        /// <summary>
        /// A line counts as old when its source is the contract or when it has a father additive.
        /// </summary>
        public bool IsFromContractOrOldAdditive() => IsSourceContract() || !IsNewAdditive();

        public List<ContractAdditiveApportionment> Apportionments { get; set; }

        public List<ContractAdditiveLineItem> LineItems { get; set; }

        public List<AdditiveLineSaleRepRange> SaleRepRanges { get; set; }

        public List<AdditiveLineNegotiation> Negotiations { get; set; }

        public List<AdditiveLineDistributionValue> DistributionValues { get; set; }

        public Int32 UsageId
        {
            get => m_UsageId.GetInt32();
            set => m_UsageId.Value = value;
        }

        public Int32 TypeId
        {
            get => m_TypeId.GetInt32();
            set => m_TypeId.Value = value;
        }

        public ContractAdditiveTypeEnum TypeEnum
        {
            get => (ContractAdditiveTypeEnum) TypeId;
            set => TypeId = value.To<int>();
        }

        public Int32 SourceId
        {
            get => m_SourceId.GetInt32();
            set => m_SourceId.Value = value;
        }

        public LineSourceNum SourceEnum
        {
            get => (LineSourceNum)m_SourceId.GetInt32();
            set => m_SourceId.Value = (int)value;
        }

        /// <summary>
        /// The new quantity balance is the current balance plus the additive quantity, so 10 + 5
        /// gives 15.
        /// </summary>
        private void RefreshAdditiveNewQuantityBalance()
        {
            AdditiveNewQuantityBalance = QuantityBalance + AdditiveQuantity;
        }

        /// <summary>
        /// The new total balance is the additive total plus the current balance, so 100 + 1000
        /// gives 1100.
        /// </summary>
        private void RefreshAdditiveNewTotalBalance() => AdditiveNewTotalBalance = AdditiveLineTotal + LineTotalBalance;

        /// <summary>
        /// Runs the default constructor first, so events, lists and the item service are set up
        /// before CopyBy copies the given line's values.
        /// </summary>
        public ContractAdditiveLine(ContractAdditiveLine pContractAdditiveLine) : this()
        {
            CopyBy(pContractAdditiveLine);
        }

        #endregion

        #region Id
        public Int32 Id { get => m_Id.GetInt32(); set => m_Id.Value = value; }
        #endregion
        #region ContractAdditiveId
        public Int32 ContractAdditiveId { get => m_ContractAdditiveId.GetInt32(); set => m_ContractAdditiveId.Value = value; }
        #endregion
        #region DueDateBaseDay
        public Int32 DueDateBaseDay { get => m_DueDateBaseDay.GetInt32(); set => m_DueDateBaseDay.Value = value; }
        #endregion
        #region DateBillingBaseDay
        public Int32 DateBillingBaseDay { get => m_DateBillingBaseDay.GetInt32(); set => m_DateBillingBaseDay.Value = value; }
        #endregion
        #region ContractAdditiveFatherId
        public Int32 ContractAdditiveFatherId { get => m_ContractAdditiveFatherId.GetInt32(); set => m_ContractAdditiveFatherId.Value = value; }
        #endregion
        #region ContractLineId
        public Int32 ContractLineId { get => m_ContractLineId.GetInt32(); set => m_ContractLineId.Value = value; }
        #endregion
        #region ContractId
        public Int32 ContractId { get => m_ContractId.GetInt32(); set => m_ContractId.Value = value; }
        #endregion
        #region MeasurementById
        public Int32 MeasurementById { get => m_MeasurementById.GetInt32(); set => m_MeasurementById.Value = value; }

        public MeasurementByEnum MeasurementByEnum { 
            get => (MeasurementByEnum)MeasurementById; 
            set => MeasurementById = value.To<int>(); 
        }
        /// <summary>
        /// Reads and writes the same column as MeasurementById; there is no separate additive
        /// measurement column.
        /// </summary>
        public Int32 AdditiveMeasurementById { 
            get => m_MeasurementById.GetInt32(); 
            set => m_MeasurementById.Value = value; 
        }
        public MeasurementByEnum AdditiveMeasurementByEnum { 
            get => (MeasurementByEnum)AdditiveMeasurementById; 
            set => AdditiveMeasurementById = value.To<int>(); 
        }
        #endregion
        #region TaxRate
        public Decimal TaxRate { get => m_TaxRate.GetDecimal(); set => m_TaxRate.Value = value; }
        #endregion
        #region ItemCode
        public String ItemCode { get => m_ItemCode.GetString(); set => m_ItemCode.Value = value; }
        #endregion
        #region ItemName
        public String ItemName { get => m_ItemName.GetString(); set => m_ItemName.Value = value; }
        #endregion
        #region MeasureUnitId
        public String MeasureUnitId { get => m_MeasureUnitId.GetString(); set => m_MeasureUnitId.Value = value; }
        #endregion
        #region Quantity
        public Decimal Quantity { get => m_Quantity.GetDecimal(); set => m_Quantity.Value = value; }
        #endregion
        #region PriceUnit
        public Decimal PriceUnit { get => m_PriceUnit.GetDecimal(); set => m_PriceUnit.Value = value; }
        #endregion
        #region LineTotal
        public Decimal LineTotal { get => m_LineTotal.GetDecimal(); set => m_LineTotal.Value = value; }
        #endregion
        #region OcrCode
        public String OcrCode { get => m_OcrCode.GetString(); set => m_OcrCode.Value = value; }
        #endregion
        #region OcrCode2
        public String OcrCode2 { get => m_OcrCode2.GetString(); set => m_OcrCode2.Value = value; }
        #endregion
        #region OcrCode3
        public String OcrCode3 { get => m_OcrCode3.GetString(); set => m_OcrCode3.Value = value; }
        #endregion
        #region OcrCode4
        public String OcrCode4 { get => m_OcrCode4.GetString(); set => m_OcrCode4.Value = value; }
        #endregion
        #region OcrCode5
        public String OcrCode5 { get => m_OcrCode5.GetString(); set => m_OcrCode5.Value = value; }
        #endregion
        #region QuantityBalance
        public Decimal QuantityBalance { get => m_QuantityBalance.GetDecimal(); set => m_QuantityBalance.Value = value; }
        #endregion
        #region LineTotalBalance
        public Decimal LineTotalBalance { get => m_LineTotalBalance.GetDecimal(); set => m_LineTotalBalance.Value = value; }
        #endregion
        #region AdditivePercent
        public decimal AdditivePercent { get => m_AdditivePercent.GetDecimal(); set => m_AdditivePercent.Value = value; }
        #endregion
        #region AdditiveQuantity
        public decimal AdditiveQuantity { get => m_AdditiveQuantity.GetDecimal(); set => m_AdditiveQuantity.Value = value; }
        #endregion
        #region AdditivePriceUnit
        public decimal AdditivePriceUnit { get => m_AdditivePriceUnit.GetDecimal(); set => m_AdditivePriceUnit.Value = value; }
        #endregion
        #region AdditiveLineTotal
        public Decimal AdditiveLineTotal { get => m_AdditiveLineTotal.GetDecimal(); set => m_AdditiveLineTotal.Value = value; }
        #endregion
        #region AdditiveNewQuantityBalance
        public Decimal AdditiveNewQuantityBalance { get => m_AdditiveNewQuantityBalance.GetDecimal(); set => m_AdditiveNewQuantityBalance.Value = value; }
        #endregion
        #region AdditiveNewTotalBalance
        public Decimal AdditiveNewTotalBalance { get => m_AdditiveNewTotalBalance.GetDecimal(); set => m_AdditiveNewTotalBalance.Value = value; }
        #endregion
        #region WhsCode
        public String WhsCode { get => m_WhsCode.GetString(); set => m_WhsCode.Value = value; }
        #endregion
        /// <summary>
        /// A zero new total balance marks the line as one that should not update its contract line.
        /// </summary>
        public bool IsValidUpdateContractLine() => AdditiveNewTotalBalance != 0;
        #region FinancialIndexId
        public Int32 FinancialIndexId { get => m_FinancialIndexId.GetInt32(); set => m_FinancialIndexId.Value = value; }
        #endregion
        #region Readjustment
        public bool Readjustment { get => m_Readjustment.GetBool(); set => m_Readjustment.Value = value; }
        #endregion
        #region SuggestedPercentage
        public Decimal SuggestedPercentage { get => m_SuggestedPercentage.GetDecimal(); set => m_SuggestedPercentage.Value = value; }
        #endregion
        #region SuggestedReadJustment
        public Decimal SuggestedReadJustment { get => m_SuggestedReadJustment.GetDecimal(); set => m_SuggestedReadJustment.Value = value; }
        #endregion
        #region PercentageApplied
        public Decimal PercentageApplied { get => m_PercentageApplied.GetDecimal(); set => m_PercentageApplied.Value = value; }
        #endregion
        #region ReadJustmentApplied
        public Decimal ReadJustmentApplied { get => m_ReadJustmentApplied.GetDecimal(); set => m_ReadJustmentApplied.Value = value; }
        #endregion
        #region ReadJustmentValue
        public Decimal ReadJustmentValue { get => m_ReadJustmentValue.GetDecimal(); set => m_ReadJustmentValue.Value = value; }
        #endregion
        #region QuotationLineNum
        public Int32 QuotationLineNum { get => m_QuotationLineNum.GetInt32(); set => m_QuotationLineNum.Value = value; }
        #endregion
        #region PrjCode
        public String PrjCode { get => m_PrjCode.GetString(); set => m_PrjCode.Value = value; }
        #endregion
        #region MinimumValue
        public Decimal MinimumValue { get => m_MinimumValue.GetDecimal(); set => m_MinimumValue.Value = value; }
        #endregion
        #region MinimumValueTypeId
        public Int32 MinimumValueTypeId { get => m_MinimumValueTypeId.GetInt32(); set => m_MinimumValueTypeId.Value = value; }
        public MinimumValueTypeEnum MinimumValueTypeEnum
        {
            get => (MinimumValueTypeEnum)MinimumValueTypeId;
            set => MinimumValueTypeId = value.To<int>();
        }
        #endregion
        #region QuantityHired
        public Decimal QuantityHired { get => m_QuantityHired.GetDecimal(); set => m_QuantityHired.Value = value; }
        #endregion
        #region Segment
        public String Segment { get => m_Segment.GetString(); set => m_Segment.Value = value; }
        #endregion
        #region AdditiveByParticipation
        public Boolean AdditiveByParticipation { get => m_AdditiveByParticipation.GetBool(); set => m_AdditiveByParticipation.Value = value; }
        #endregion
        #region AdditiveLineRefId
        public Int32 AdditiveLineRefId { get => m_AdditiveLineRefId.GetInt32(); set => m_AdditiveLineRefId.Value = value; }
        #endregion
        #region DateBillingBase
        public DateTime DateBillingBase { get => m_DateBillingBase.GetDateTime(); set => m_DateBillingBase.Value = value; }
        #endregion
        #region ParticipationPercent
        public Decimal ParticipationPercent { get => m_ParticipationPercent.GetDecimal(); set => m_ParticipationPercent.Value = value; }
        #endregion
        #region ByParticipation
        public Boolean ByParticipation { get => m_ByParticipation.GetBoolean(); set => m_ByParticipation.Value = value; }
        #endregion
        #region LineProcessType
        public Int32 LineProcessType { get => m_LineProcessType.GetInt32(); set => m_LineProcessType.Value = value; }
        public LineProcessTypeEnum LineProcessTypeEnum
        {
            get => (LineProcessTypeEnum)m_LineProcessType.GetInt32();
            set => m_LineProcessType.Value = (int)value;
        }
        #endregion
        #region ReadjustmentValueType
        public Int32 ReadjustmentValueType { get => m_ReadjustmentValueType.GetInt32(); set => m_ReadjustmentValueType.Value = value; }
        public ReadjustmentValueTypeEnum ReadjustmentValueTypeEnum
        {
            get => (ReadjustmentValueTypeEnum)this.ReadjustmentValueType;
            set => this.ReadjustmentValueType = (int)value;
        }
        #endregion
        #region UseListItems
        public Int32 UseListItems { get => m_UseListItems.GetInt32(); set => m_UseListItems.Value = value; }
        public eYesNo UseListItemsEnum
        {
            get => (eYesNo)UseListItems;
            set => UseListItems = (int)value;
        }
        #endregion
        #region CalculationTypeId
        public Int32 CalculationTypeId { get => m_CalculationTypeId.GetInt32(); set => m_CalculationTypeId.Value = value; }
        public CalculationTypeEnum CalculationTypeEnum
        {
            get => (CalculationTypeEnum)CalculationTypeId;
            set => CalculationTypeId = (int)value;
        }
        #endregion
        #region ReferenceDate
        public DateTime ReferenceDate { get => m_ReferenceDate.GetDateTime(); set => m_ReferenceDate.Value = value; }
        #endregion
        #region Guaranteed
        public Boolean Guaranteed { get => m_Guaranteed.GetBoolean(); set => m_Guaranteed.Value = value; }
        #endregion
        #region GuaranteedSeq
        public Int32 GuaranteedSeq { get => m_GuaranteedSeq.GetInt32(); set => m_GuaranteedSeq.Value = value; }
        #endregion
        #region Prorated
        public Boolean Prorated { get => m_Prorated.GetBoolean(); set => m_Prorated.Value = value; }
        #endregion
        #region AutomaticBilling
        public Boolean AutomaticBilling { get => m_AutomaticBilling.GetBoolean(); set => m_AutomaticBilling.Value = value; }
        #endregion
        #region ProratedBaseValue
        public Decimal ProratedBaseValue { get => m_ProratedBaseValue.GetDecimal(); set => m_ProratedBaseValue.Value = value; }
        #endregion
        #region SaleRepRangeType
        public Int32 SaleRepRangeType { get => m_SaleRepRangeType.GetInt32(); set => m_SaleRepRangeType.Value = value; }

        public SaleRepRangeTypeEnum SaleRepRangeTypeEnum
        {
            get => (SaleRepRangeTypeEnum)this.SaleRepRangeType;
            set => this.SaleRepRangeType = (int)value;
        }
        #endregion
        #region SaleReportValueSource
        public Int32 SaleReportValueSource { get => m_SaleReportValueSource.GetInt32(); set => m_SaleReportValueSource.Value = value; }
        public SaleReportValueSourceEnum SaleReportValueSourceEnum
        {
            get => (SaleReportValueSourceEnum)this.SaleReportValueSource;
            set => this.SaleReportValueSource = (int)value;
        }
        #endregion
        #region SaleReportValueBase
        public Decimal SaleReportValueBase { get => m_SaleReportValueBase.GetDecimal(); set => m_SaleReportValueBase.Value = value; }
        #endregion
        #region ChargeNegativeBalance
        public Boolean ChargeNegativeBalance { get => m_ChargeNegativeBalance.GetBoolean(); set => m_ChargeNegativeBalance.Value = value; }
        #endregion
        #region ProductPriceSource
        public Int32 ProductPriceSource { get => m_ProductPriceSource.GetInt32(); set => m_ProductPriceSource.Value = value; }
        public ProductPriceSourceEnum ProductPriceSourceEnum
        {
            get => (ProductPriceSourceEnum) this.ProductPriceSource;
            set => this.ProductPriceSource = (int) value;
        }
        #endregion
        #region GuaranteedMinimumType
        public Int32 GuaranteedMinimumType { get => m_GuaranteedMinimumType.GetInt32(); set => m_GuaranteedMinimumType.Value = value; }
        public GuaranteedMinimumTypeEnum GuaranteedMinimumTypeEnum
        {
            get => (GuaranteedMinimumTypeEnum) this.GuaranteedMinimumType;
            set => this.GuaranteedMinimumType = (int) value;
        }
        #endregion
        #region CondominiumIndexTypeId
        public Int32 CondominiumIndexTypeId { get => m_CondominiumIndexTypeId.GetInt32(); set => m_CondominiumIndexTypeId.Value = value; }
        public CondominiumIndexTypeEnum CondominiumIndexTypeEnum
        {
            get => (CondominiumIndexTypeEnum)CondominiumIndexTypeId;
            set => CondominiumIndexTypeId = (int)value;
        }
        #endregion
        #region GrossUpPercent
        public Decimal GrossUpPercent { get => m_GrossUpPercent.GetDecimal(); set => m_GrossUpPercent.Value = value; }
        #endregion
        #region Notes
        public String Notes { get => m_Notes.GetString(); set => m_Notes.Value = value; }
        #endregion
        #region GenerateReadjustmentDiff
        public Boolean GenerateReadjustmentDiff { get => m_GenerateReadjustmentDiff.GetBoolean(); set => m_GenerateReadjustmentDiff.Value = value; }
        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Copies the contract line's item, pricing, billing, cost-center, balance and user-field
        /// values into this additive line; its Id becomes ContractLineId and its additive becomes
        /// ContractAdditiveFatherId, which is what makes IsNewAdditive false.
        /// </summary>
        public void FillByContractLine(ContractLine pContractLine)
        {

            ContractLineId = pContractLine.Id;
            ContractAdditiveFatherId = pContractLine.ContractAdditiveId;
            ItemCode = pContractLine.ItemCode;
            ItemName = pContractLine.ItemName;
            CalculationTypeEnum = pContractLine.CalculationTypeEnum;
            // An invalid reference date on the contract line leaves this line's reference date
            // unchanged.
            if (pContractLine.ReferenceDate.IsValidDate()) ReferenceDate = pContractLine.ReferenceDate;
            Guaranteed = pContractLine.Guaranteed;
            ChargeNegativeBalance = pContractLine.ChargeNegativeBalance;
            ProductPriceSourceEnum = pContractLine.ProductPriceSourceEnum;
            GuaranteedMinimumTypeEnum = pContractLine.GuaranteedMinimumTypeEnum;
            MeasureUnitId = pContractLine.MeasureUnitId;
            MeasurementById = pContractLine.MeasurementById;
            UsageId = pContractLine.UsageId;
            TaxRate = pContractLine.TaxRate;
            Quantity = pContractLine.Quantity;
            PriceUnit = pContractLine.PriceUnit;
            LineTotal = pContractLine.LineTotal;
            // The enum setters are used so the copy works on rows already saved; AutomaticBilling
            // is copied afterwards, so the reset inside BillingTypeEnum's setter does not stick.
            BillingTypeEnum = pContractLine.BillingTypeEnum;          
            RecurrenceTypeEnum = pContractLine.RecurrenceTypeEnum;
            AutomaticBilling = pContractLine.AutomaticBilling;
            OcrCode = pContractLine.OcrCode;
            OcrCode2 = pContractLine.OcrCode2;
            OcrCode3 = pContractLine.OcrCode3;
            OcrCode4 = pContractLine.OcrCode4;
            OcrCode5 = pContractLine.OcrCode5;
            ContractId = pContractLine.ContractId;
            SourceEnum = pContractLine.SourceEnum;
            SlpCode = pContractLine.SlpCode;
            PrjCode = pContractLine.PrjCode;
            WhsCode = pContractLine.WhsCode;
            Notes = pContractLine.Notes;
            FinancialIndexId = pContractLine.FinancialIndexId;
            AdditiveLineRefId = pContractLine.ContractLineRefId;
            UseListItems = pContractLine.UseListItems;
            // Balances are copied last, after quantity and price, so the contract line's stored
            // balances win over anything derived from those assignments.
            QuantityBalance = pContractLine.QuantityBalance;
            LineTotalBalance = pContractLine.LineTotalBalance;
            // Reading UserFields may load the definitions; user fields with no matching column on
            // the contract line are skipped, and matching ones are copied into both this line's
            // column and UserFieldItems.
            foreach (var field in UserFields)
            {
                var column = pContractLine.Collumns[Prefix.UserFieldName(field.FieldName)];
                if (column == null) continue;

                Collumns[Prefix.UserFieldName(field.FieldName)].Value = column.Value;
                ((IDictionary<string, object>)UserFieldItems)[Prefix.UserFieldName(field.FieldName)] = column.Value;
            }
        }

        public void FillDatesByContractLine(ContractLine pContractLine)
        {
            // The flags are set before the dates so the DueDate and BirthdayDate setters below see
            // them; old or readjust lines therefore keep their totals and get no date-interval
            // schedule.
            NotUpdateTotals = IsFromContractOrOldAdditive();
            NotCreateInstalmentByDateInterval = IsLineFromNewReadjust();
            DueDate = pContractLine.DueDateBase;
            if (pContractLine.BirthdayDate.Value.IsValidDate()) BirthdayDate = pContractLine.BirthdayDate.Value;
            // Assigning the count last calls RefreshInstallments, which may still rebuild the list
            // by quantity for installment billing.
            InstallmentsTotal = pContractLine.InstallmentsTotal;
        }

        /// <summary>
        /// A line belongs to a contract when ContractId is not zero.
        /// </summary>
        internal bool HasInContract() => ContractId != 0;

        /// <summary>
        /// Usage is required only when Verify.IsBrCompany() returns true.
        /// </summary>
        public void CheckIfUsageIsEmpty()
        {
            if (UsageId == 0 && Verify.IsBrCompany())
                throw new ArgumentException(LanguageExtension.i18n("O campo utilização é obrigatório."));
        }

        public bool ListOfInstallmentsIsEmpty() { return Installments.Count == 0; }

        /// <summary>
        /// Copies this line's item code and name into every installment, including ones marked for
        /// removal.
        /// </summary>
        public void RefreshInstallmentsItem()
        {
            foreach (var installment in Installments)
            {
                installment.ItemCode = ItemCode;
                installment.ItemName = ItemName;
            }
        }

        /// <summary>
        /// Returns false without touching the list when the billing fields do not allow a rebuild
        /// or days are prorated from the last installment; otherwise rebuilds and returns whether
        /// any installments resulted.
        /// </summary>
        public bool RefreshInstallments()
        {
            if (!WasInformedFieldsToRefresInstallment() || ShouldCalcCalcDaysProratedFromLastInst()) return false;

            CreateInstalment();
            return !Installments.IsEmpty();
        }

        /// <summary>
        /// Rebuilds the schedule: unsaved installments are dropped, saved ones are marked Remove,
        /// then new ones are generated by date interval for line-value billing or by quantity
        /// otherwise.
        /// </summary>
        public void CreateInstalment()
        {
            // Saved installments stay in the list with state Remove so the next save deletes them,
            // which is why UpdateInstallmentsValue and ValidBillingCalculation skip Remove rows.
            Installments.RemoveAll(c => IsToAdd(c));
            Installments.ForEach(c => c.StateRecord = eState.Remove);

            if (IsBillingByLineValue()) CreateInstalmentListByDateInterval();
            else CreateInstalmentListByQuantity();
        }

        /// <summary>
        /// Used only for installment billing with days prorated from the last installment and a
        /// real final date; it replaces the schedule with one that runs up to finalDate and returns
        /// whether any installments resulted.
        /// </summary>
        public bool RefreshInstallmentsBy(DateTime finalDate)
        {
            if(!IsBillingByContract() || DateTime.MinValue.Equals(finalDate) || !ShouldCalcCalcDaysProratedFromLastInst()) return false;

            Installments.RemoveAll(c => IsToAdd(c));
            Installments.ForEach(c => c.StateRecord = eState.Remove);

            CreateInstalmentListByDateInterval(finalDate);
            return !Installments.IsEmpty();
        }

        /// <summary>
        /// Starts from an installment filled from this line and keeps each one while its Sequence
        /// does not exceed InstallmentsTotal; the one whose Sequence equals InstallmentsTotal gets
        /// the last-installment total.
        /// </summary>
        private void CreateInstalmentListByQuantity()
        {
            var installment = DBContractOne.CreateObject<InstallmentContractAdditive>();
            installment.FillByContractAdditiveLine(this);

            for (; installment.Sequence <= InstallmentsTotal; installment = installment.GetNextInstallment(this))
            {
                // Only the installment whose sequence equals the count receives the
                // last-installment total.
                if (installment.Sequence == InstallmentsTotal)
                    installment.SetDocTotalOfLastInstallment(this);

                Installments.Add(installment);
            }
        }

        /// <summary>
        /// Only the date parts are compared, and equal dates count, so an installment due on the
        /// final date is included.
        /// </summary>
        private bool IsFirstDateLessOrEqualThanLastDate(DateTime firstDate, DateTime lastDate) => firstDate.Date <= lastDate.Date;

        /// <summary>
        /// Does nothing when the flag is set, either date is missing, the recurrence is None or
        /// NoRecurrence, or billing is by installment or by calculation; otherwise the list is
        /// rebuilt from scratch.
        /// </summary>
        private void CreateInstalmentListByDateInterval()
        {
            if (NotCreateInstalmentByDateInterval) return;
            if (!WasInformedDueDate() || !WasInformedBirthdayDate() || VerifyIfRecurrenceIsNoneOrNoRecurrence() ||
                IsAdditiveInstallmentFromReadjustment() || IsBillingByCalculation())
                return;

            var installment = DBContractOne.CreateObject<InstallmentContractAdditive>();
            installment.FillByContractAdditiveLine(this);
            Installments.Clear();

            // Each step asks the current installment for the next one and stops after the last
            // whose due date is on or before the birthday date.
            for (; IsFirstDateLessOrEqualThanLastDate(installment.DueDate, BirthdayDate); installment = installment.GetNextInstallment(this))
            {
                Installments.Add(installment);
            }

            // Setting the count calls RefreshInstallments, which returns without rebuilding for
            // None, measurement and line-value billing, so the list built here is kept.
            if (!Installments.IsEmpty())
            {
                InstallmentsTotal = Installments.Count;
            }

            // Balances are recomputed because for line-value billing they scale with the
            // installment count.
            UpdateBalanceLine();
        }

        /// <summary>
        /// Unlike the no-argument version, this ignores NotCreateInstalmentByDateInterval, needs no
        /// birthday date, allows installment billing and does not recompute balances.
        /// </summary>
        private void CreateInstalmentListByDateInterval(DateTime finalDate)
        {
            if (!WasInformedDueDate() || DateTime.MinValue == finalDate || VerifyIfRecurrenceIsNoneOrNoRecurrence() || IsBillingByCalculation()) return;

            var installment = DBContractOne.CreateObject<InstallmentContractAdditive>();
            installment.FillByContractAdditiveLine(this);
            Installments.Clear();

            for (; IsFirstDateLessOrEqualThanLastDate(installment.DueDate, finalDate); installment = installment.GetNextInstallment(this))
            {
                Installments.Add(installment);
            }

            // Its only caller, RefreshInstallmentsBy, requires days prorated from the last
            // installment, so the RefreshInstallments call made by this setter returns without
            // rebuilding.
            if (!Installments.IsEmpty()) InstallmentsTotal = Installments.Count;
        }

        /// <summary>
        /// Both None and NoRecurrence count as having no recurring schedule.
        /// </summary>
        public bool VerifyIfRecurrenceIsNoneOrNoRecurrence()
        {
            return RecurrenceTypeEnum == RecurrenceTypeEnum.None || RecurrenceTypeEnum == RecurrenceTypeEnum.NoRecurrence;
        }

        /// <summary>
        /// Line-value billing with a birthday date scales the balances by the installment count, so
        /// Quantity 2, LineTotal 200 and 12 installments give 24 and 2400; calculation billing
        /// zeroes them; otherwise the balance is Quantity and Quantity × PriceUnit rounded to six
        /// decimal places.
        /// </summary>
        private void UpdateBalanceLine()
        {
            if (IsBillingByLineValue() && WasInformedBirthdayDate() && BirthdayDate != SqlDateTime.MinValue)
            {
                QuantityBalance = Quantity * InstallmentsTotal;
                LineTotalBalance = LineTotal * InstallmentsTotal;
            }
            else if (IsBillingByCalculation()) SetBalanceZeroByCalculationBilling();
            else
            {
                QuantityBalance = Quantity;
                LineTotalBalance = Math.Round(QuantityBalance * PriceUnit, 6);
            }
        }

        /// <summary>
        /// The inner check repeats the caller's, so this only zeroes balances for calculation
        /// billing.
        /// </summary>
        private void SetBalanceZeroByCalculationBilling()
        {
            if (IsBillingByCalculation()) LineTotalBalance = QuantityBalance = 0;
        }

        /// <summary>
        /// DateTime.MinValue is treated as no date entered.
        /// </summary>
        private bool WasInformedDueDate() { return DueDate != DateTime.MinValue; }

        private bool WasInformedBirthdayDate() { return BirthdayDate != DateTime.MinValue; }

        /// <summary>
        /// A rebuild by RefreshInstallments is allowed only when billing and recurrence are set and
        /// the count is positive, and never for line-value or measurement billing, whose schedules
        /// come from dates or do not exist.
        /// </summary>
        private bool WasInformedFieldsToRefresInstallment()
        {
            if (BillingTypeEnum == BillingTypeEnum.None || RecurrenceTypeEnum == RecurrenceTypeEnum.None ||
                InstallmentsTotal <= 0)
                return false;
            if (IsBillingByLineValue() && RecurrenceTypeEnum != RecurrenceTypeEnum.None)
                return false;
            if (IsBillingByMeasuement()) return false;

            return true;
        }

        public bool IsBillingByMeasuement() => BillingTypeEnum == BillingTypeEnum.Measurement;

        /// <summary>
        /// Line-value billing covers both recurrent and measured-installment billing, and most
        /// installment and recurrence rules test this pair together.
        /// </summary>
        public bool IsBillingByLineValue() => IsBillingByRecurrence() || IsBillingByMeasuredInstallment();

        /// <summary>
        /// Billing by contract means installment billing.
        /// </summary>
        public bool IsBillingByContract() => BillingTypeEnum == BillingTypeEnum.Installment;

        public bool IsBillingByCalculation() => BillingTypeEnum.Calculation.Equals(BillingTypeEnum);

        public bool IsBillingByRecurrence() => BillingTypeEnum.Recurrence.Equals(BillingTypeEnum);

        public bool IsBillingByMeasuredInstallment() => BillingTypeEnum.MeasuredInstallment.Equals(BillingTypeEnum);

        private bool BillingTypeUndefined() => BillingTypeEnum == BillingTypeEnum.None;

        public bool IsProductPriceSourceNone() => ProductPriceSourceEnum.None.Equals(ProductPriceSourceEnum);

        public bool IsProductPriceSourceCalculationFactor() => ProductPriceSourceEnum.CalculationFactor.Equals(ProductPriceSourceEnum);

        public bool IsProductPriceSourceAreaTotal() => ProductPriceSourceEnum.AreaTotal.Equals(ProductPriceSourceEnum);
        
        public bool IsCondominiumIndexTypeNone() => CondominiumIndexTypeEnum.None.Equals(CondominiumIndexTypeEnum);
        
        public bool IsCondominiumIndexTypeCommonCharges() => CondominiumIndexTypeEnum.CommonCharges.Equals(CondominiumIndexTypeEnum);
        
        public bool IsCondominiumIndexTypeCondominiumFee() => CondominiumIndexTypeEnum.CondominiumFee.Equals(CondominiumIndexTypeEnum);
        
        public bool IsSaleRepRangeTypeNone() => SaleRepRangeTypeEnum.None.Equals(SaleRepRangeTypeEnum);

        public bool IsSaleRepRangeTypeOneValueRange() => SaleRepRangeTypeEnum.OneValueRange.Equals(SaleRepRangeTypeEnum);

        public bool IsSaleRepTypeRangeEachValueRange() => SaleRepRangeTypeEnum.EachValueRange.Equals(SaleRepRangeTypeEnum);

        public bool IsSaleRepValueSourceNone() => SaleReportValueSourceEnum.None.Equals(this.SaleReportValueSourceEnum);

        /// <summary>
        /// These three test the value passed in, not this line's own SaleReportValueSourceEnum.
        /// </summary>
        public bool IsSaleRepValueSourcePercAboutSaleReport(SaleReportValueSourceEnum saleReportValueSourceEnum) =>
            SaleReportValueSourceEnum.PercentageAboutSaleReport.Equals(saleReportValueSourceEnum);

        public bool IsSaleRepValueSourceFixedValue(SaleReportValueSourceEnum saleReportValueSourceEnum) =>
            SaleReportValueSourceEnum.FixedValue.Equals(saleReportValueSourceEnum);

        public bool IsSaleRepValueSourceHighestValue(SaleReportValueSourceEnum saleReportValueSourceEnum) =>
            SaleReportValueSourceEnum.HighestValue.Equals(saleReportValueSourceEnum);

        /// <summary>
        /// Sale-rep range types apply when the value source is a percentage of the sale report or
        /// the highest value.
        /// </summary>
        public bool UseSaleRepRangeType(SaleReportValueSourceEnum valueSource)
        {
            return this.IsSaleRepValueSourcePercAboutSaleReport(valueSource)
                || this.IsSaleRepValueSourceHighestValue(valueSource);
        }

        /// <summary>
        /// A base value applies when the value source is a fixed value or the highest value, so the
        /// highest-value source uses both.
        /// </summary>
        public bool UseSaleReportValueBase(SaleReportValueSourceEnum valueSource)
        {
            return this.IsSaleRepValueSourceFixedValue(valueSource)
                || this.IsSaleRepValueSourceHighestValue(valueSource);
        }

        public List<InstallmentContractAdditive> Installments { get; set; }

        /// <summary>
        /// Measurement billing may have None or NoRecurrence; any other recurrence throws.
        /// </summary>
        public void AssertRecurrenceType()
        {
            if (IsBillingByMeasuement() && !IsNoRecurrence() && WasInformedRecurrence())
                throw new Exception(LanguageExtension.i18n("Faturamento por medição não possue recorrência."));
        }

        private bool WasInformedRecurrence() { return RecurrenceTypeEnum != RecurrenceTypeEnum.None; }

        private bool IsNoRecurrence() { return RecurrenceTypeEnum == RecurrenceTypeEnum.NoRecurrence; }

        private bool InstallmentsIsGreaterOne() { return InstallmentsTotal > 1; }

        /// <summary>
        /// A NoRecurrence line may have at most one installment.
        /// </summary>
        public void AssertInstallmentsQuantityForSingleInstallment()
        {
            if (IsNoRecurrence() && InstallmentsIsGreaterOne())
                throw new Exception(LanguageExtension.i18n("Itens sem recorrência devem conter apenas uma parcela"));
        }

        private IItemService _itemService;
        private bool _isDefaultApportionment;

        /// <summary>
        /// Setting the flag fills an empty DueDate with the server date, which the DueDate setter
        /// accepts only on rows still to be inserted or with AlterDueDate, and then adds a default
        /// apportionment if none exists.
        /// </summary>
        public bool IsDefaultApportionment
        {
            get => _isDefaultApportionment;
            set
            {
                _isDefaultApportionment = value;
                if (DueDate == DateTime.MinValue) DueDate = DataBaseAdapter.GetServerDate();
                SetApportionmentDefault();
            }
        }

        /// <summary>
        /// Adds one apportionment carrying the line's item, usage, quantity, price and warehouse,
        /// only when the flag is set and no apportionment exists yet.
        /// </summary>
        private void SetApportionmentDefault()
        {
            if (IsDefaultApportionment && Apportionments.Count == 0)
                Apportionments.Add(new ContractAdditiveApportionment()
                {
                    ItemCode = ItemCode,
                    ItemName = ItemName,
                    Usages = UsageId,
                    Quantity = Quantity,
                    PriceUnit = PriceUnit,
                    WhsCode = WhsCode
                });
        }

        /// <summary>
        /// Updates only the first apportionment, and only when the default flag is set, to 100
        /// percent of the line's quantity and total balances for the given partner and company.
        /// </summary>
        public void RefreshDefaultApportionment(string cardCode, int companyId)
        {
            if (IsDefaultApportionment && Apportionments.Count > 0)
            {
                var apportionment = Apportionments.First();
                apportionment.ItemCode = ItemCode;
                apportionment.ItemName = ItemName;
                apportionment.CardCode = cardCode;
                apportionment.Usages = UsageId;
                apportionment.Quantity = QuantityBalance;
                apportionment.PriceUnit = PriceUnit;
                apportionment.Percentage = 100;
                apportionment.Value = LineTotalBalance;
                apportionment.CompanyId = companyId;
                apportionment.WhsCode = WhsCode;
            }
        }

        /// <summary>
        /// Replaces the in-memory list with the rows stored for this line's Id; unsaved
        /// apportionments are discarded.
        /// </summary>
        internal void FillApportionmentFromDb()
        {
            this.Apportionments = DBContractOne.GetAll<ContractAdditiveApportionment>(
                new KeyValuePair<string, dynamic>(ContractAdditiveApportionment.FieldsName.ContractAdditiveLineId, Id)
            );
        }

        /// <summary>
        /// Replaces the in-memory list with the rows stored for this line's Id, as OnBeforeRemove
        /// expects before deleting them.
        /// </summary>
        internal void FillInstallmentFromDb()
        {
            this.Installments = DBContractOne.GetAll<InstallmentContractAdditive>(
                new KeyValuePair<string, dynamic>(InstallmentContractAdditive.FieldsName.ContractAdditiveLineId, Id)
            );
        }

        /// <summary>
        /// Reads the billing type from the given line and resets that line's installment count and
        /// recurrence, but clears and rebuilds this instance's Installments; calculation billing
        /// applies SetFieldsBillingByCalculation to this instance.
        /// </summary>
        public void SetFields(ContractAdditiveLine line)
        {
            if (line.IsBillingByLineValue())
            {
                line.InstallmentsTotal = 0;
                Installments.Clear();
                line.RecurrenceTypeEnum = RecurrenceTypeEnum.Monthly;
                CreateInstalmentListByDateInterval();
            }

            if (line.IsBillingByMeasuement())
            {
                line.InstallmentsTotal = 0;
                line.RecurrenceTypeEnum = RecurrenceTypeEnum.NoRecurrence;
                Installments.Clear();
            }

            if (line.IsBillingByCalculation()) SetFieldsBillingByCalculation();
        }

        /// <summary>
        /// Looks the item up in the company database's item table and returns true only when a row
        /// with this code has InvntItem equal to "Y".
        /// </summary>
        public bool ControlsStock(string itemCode)
        {
            var item = new Obberel.DI.B1.Itens.Item(Connection.Instance.ConnectionParameter.CompanyDb);

            var query = new TableQuery(item, false);
            query.Where.Add(new QueryParam(item.Collumns[Obberel.DI.B1.Itens.Item.FieldsName.ItemCode], itemCode));
            query.Where.Add(new QueryParam(item.Collumns[Obberel.DI.B1.Itens.Item.FieldsName.InvntItem],
                eCondition.Equal, "Y"));
            return item.FillCollection<Obberel.DI.B1.Itens.Item>(query).Count > 0;
        }
        #endregion

        /// <summary>
        /// The first read loads the definitions and adds their columns; assigning a list directly
        /// skips that step, including creation of the UserFieldItems keys.
        /// </summary>
        public List<UserFieldD> UserFields
        {
            get
            {
                if (_userFields == null)
                    SetUserFields();

                return _userFields;
            }
            set => _userFields = value;
        }

        public ExpandoObject UserFieldItems { get; set; }
        private List<UserFieldD> _userFields;

        /// <summary>
        /// Both sides are rounded to six decimal places before comparing, so 99.9999999 and 100 are
        /// equal while 99.99 and 100 throw.
        /// </summary>
        public void VerifyTotalInstallments(decimal totalInstallments)
        {
            if (Math.Round(totalInstallments, 6) != Math.Round(LineTotalBalance, 6))
                throw new Exception(
                    LanguageExtension.i18n("Acumulado do total de parcelas é diferente do valor do item")
                );
        }

        /// <summary>
        /// For measurement billing only, clears recurrence, count and installments, matching the
        /// rules ValidateBillingType and ValidateInstallmentsQuantity enforce.
        /// </summary>
        public void SetFieldsBillingMeasurement()
        {
            if(!IsBillingByMeasuement()) return;
            RecurrenceTypeEnum = RecurrenceTypeEnum.NoRecurrence;
            InstallmentsTotal = 0;
            Installments.Clear();
        }

        /// <summary>
        /// Returns true for installment billing; the no-argument date-interval rebuild skips such
        /// lines.
        /// </summary>
        public bool IsAdditiveInstallmentFromReadjustment()
        {
            return BillingTypeEnum == BillingTypeEnum.Installment;
        }

        /// <summary>
        /// Unsaved apportionments are dropped from the list, saved ones are marked Remove so the
        /// next save deletes them, and then a fresh default apportionment is added.
        /// </summary>
        public void DeleteApportionmentsAndCreateDefault(string cardCode, int companyId)
        {
            List<ContractAdditiveApportionment> toBeDeleted = new List<ContractAdditiveApportionment>();
            foreach (var apportionmentLine in Apportionments)
            {
                if (IsToAdd(apportionmentLine))
                {
                    toBeDeleted.Add(apportionmentLine);
                }
                else apportionmentLine.StateRecord = eState.Remove;
            }

            // Removal happens in a second loop because changing a List while enumerating it with
            // foreach throws.
            foreach (var apportionmentLine in toBeDeleted)
                Apportionments.Remove(apportionmentLine);

            CreateDefaultApportionment(cardCode, companyId);
        }

        /// <summary>
        /// The new apportionment takes 100 percent, the quantity balance and the total balance, so
        /// it satisfies the sums that ValidApportionments checks.
        /// </summary>
        private void CreateDefaultApportionment(string cardCode, int companyId)
        {
            var apportionment = new ContractAdditiveApportionment
            {
                ItemCode = ItemCode,
                ItemName = ItemName,
                CardCode = cardCode,
                Usages = UsageId,
                Quantity = QuantityBalance,
                PriceUnit = PriceUnit,
                Percentage = 100,
                Value = LineTotalBalance,
                CompanyId = companyId,
                WhsCode = WhsCode,
            };

            Apportionments.Add(apportionment);
        }

        /// <summary>
        /// For an editable service additive with installments, stored installments missing from
        /// memory are marked Remove and saved here; matching in-memory ones that are not being
        /// removed are marked Update, and the line itself is marked Update so it counts as changed.
        /// </summary>
        public void UpdateInstallmentIfAdditiveIsEditable(ContractAdditive additive)
        {
            if (additive.IsEditable() && additive.IsServiceAdditive() && InstallmentsTotal > 0)
            {
                if (StateRecord == eState.NoChange) StateRecord = eState.Update;

                var installmentsDb = DBContractOne.GetAll<InstallmentContractAdditive>(
                    new KeyValuePair<string, dynamic>(
                        InstallmentContractAdditive.FieldsName.ContractAdditiveLineId, Id)
                );

                foreach (var installmentDb in installmentsDb)
                {
                    // An installment in the database with no in-memory counterpart by Id is
                    // deleted by the save below.
                    if (Installments.All(c => c.Id != installmentDb.Id)) installmentDb.StateRecord = eState.Remove;
                    
                    foreach (var installment in Installments)
                        if (installment.Id == installmentDb.Id &&
                            !Verify.IsEqualStateRecord(installment, eState.Remove))
                            installment.StateRecord = eState.Update;
                }

                // Only the database copies are saved here; the in-memory installments marked
                // Update are written when this line's own save runs.
                SaveLines(installmentsDb);
            }
        }

        /// <summary>
        /// Same reconciliation as for installments, applied to apportionments and only for editable
        /// service additives of customer contracts.
        /// </summary>
        public void UpdateApportionmentIfAdditiveIsEditable(ContractAdditive additive)
        {
            if (additive.IsEditable() && additive.IsConstumerContract() && additive.IsServiceAdditive())
            {
                if (StateRecord == eState.NoChange) StateRecord = eState.Update;

                var apportionmentsDb = DBContractOne.GetAll<ContractAdditiveApportionment>(
                    new KeyValuePair<string, dynamic>(
                        ContractAdditiveApportionment.FieldsName.ContractAdditiveLineId, Id)
                );

                foreach (var apportionmentDb in apportionmentsDb)
                {
                    if (Apportionments.All(c => c.Id != apportionmentDb.Id))
                        apportionmentDb.StateRecord = eState.Remove;

                    foreach (var apportionment in Apportionments)
                        if (apportionment.Id == apportionmentDb.Id &&
                            !Verify.IsEqualStateRecord(apportionment, eState.Remove))
                            apportionment.StateRecord = eState.Update;
                }

                SaveLines(apportionmentsDb);
            }
        }

        /// <summary>
        /// Only required user fields of the contract line are checked and copied; a missing
        /// required value throws with the contract id, and optional values are not copied into this
        /// line.
        /// </summary>
        public void ValidUserFieldFromAutomaticAdditive(ContractLine contractLine)
        {
            foreach (var field in contractLine.UserFields)
            {
                var value = ((IDictionary<string, object>)contractLine.UserFieldItems)[Prefix.UserFieldName(field.FieldName)];
                if (field.Required)
                {
                    if (value == null || string.IsNullOrEmpty(value.To<string>()))
                        throw new Exception(
                            LanguageExtension.i18n(
                                "O campo {0} é obrigatório na linha do contrato [{1}]{2}Informe o valor na tela de contrato.", 
                                field.FieldDescription, contractLine.ContractId, Environment.NewLine)
                        );
                    ((IDictionary<string, object>)UserFieldItems)[Prefix.UserFieldName(field.FieldName)] = value;
                }
            }
        }

        /// <summary>
        /// Reads only user fields flagged OnSap from the document line and converts each by its
        /// declared type; DateTime, Decimal, Int32, Boolean and String values are converted, a null
        /// value skips the field, and every non-null field's Value is then written into
        /// UserFieldItems.
        /// </summary>
        public void FillUserFieldsByDocument(SAPbobsCOM.Document_Lines docLine)
        {
            var userFields = UserFields.Where(c => c.OnSap);

            foreach (var userField in userFields)
            {
                var value = docLine.UserFields.Fields.Item(Prefix.UserFieldName(userField.FieldName)).Value;
                if (value == null) continue;

                switch (userField.Type)
                {
                    case DbType.DateTime:
                        userField.Value = value.To<DateTime>();
                        break;
                    case DbType.Decimal:
                        userField.Value = value.To<decimal>();
                        break;
                    case DbType.Int32:
                        userField.Value = value.To<int>();
                        break;
                    case DbType.Boolean:
                        userField.Value = value.To<bool>();
                        break;
                    case DbType.String:
                        userField.Value = value.To<string>();
                        break;
                    // Currency and Date fields keep their previous Value, which is still copied
                    // into UserFieldItems below.
                    case DbType.Currency:
                        break;
                    case DbType.Date:
                        break;
                }
                ((IDictionary<string, object>)UserFieldItems)[Prefix.UserFieldName(userField.FieldName)] = userField.Value;
            }
        }

        /// <summary>
        /// The source tells whether a line came from the contract or from an additive, and several
        /// rules above branch on it.
        /// </summary>
        public bool IsSourceContract() => SourceEnum == LineSourceNum.Contract;

        public bool IsSourceAdditive() => SourceEnum == LineSourceNum.Additive;

        public bool IsSourceNewAdditive() => IsSourceAdditive() && IsNewAdditive();

        /// <summary>
        /// A line with no father additive, null or zero, belongs to a new additive.
        /// </summary>
        public bool IsNewAdditive() => ContractAdditiveFatherId.IsNullOrZero();

        /// <summary>
        /// Participation fields are editable only for installment billing on an editable customer
        /// additive.
        /// </summary>
        public bool EditFieldByParticipation(ContractAdditive contractAdditive) =>
            IsBillingByContract() && contractAdditive.IsEditable() && contractAdditive.IsConstumerContract();

        /// <summary>
        /// Provider contracts check the price for installment and line-value billing, and customer
        /// contracts only for line-value billing, using ThowExceptionIfLessOrEqualZero on
        /// PriceUnit.
        /// </summary>
        public void ValidatePriceUnit(Contract contract, ContractAdditive additive)
        {
            if(contract.IsProviderContract() && (IsBillingByContract() || IsBillingByLineValue())) PriceUnit.ThowExceptionIfLessOrEqualZero();
            if(contract.IsConstumerContract() && IsBillingByLineValue()) PriceUnit.ThowExceptionIfLessOrEqualZero();
        }

        /// <summary>
        /// Lines being removed and lines billed by calculation may have a zero or negative
        /// quantity.
        /// </summary>
        public void ValidQuantity()
        {
            if(Quantity <= 0 && !IsBillingByCalculation() && !eState.Remove.Equals(StateRecord))
                throw new Exception( LanguageExtension.i18n("Quantidade inválida ou não informada"));
        }

        public bool IsPriceGuarantee() => LineProcessTypeEnum == LineProcessTypeEnum.PriceGuarantee;

        /// <summary>
        /// Lines being removed skip both checks; usage is checked only when Verify.IsBrCompany()
        /// returns true.
        /// </summary>
        public void CheckImpeditiveLineItensForApportionment()
        {
            if (Decimal.Zero.Equals(Quantity) && !Verify.IsEqualStateRecord(this, eState.Remove)) 
                throw new Exception(LanguageExtension.i18n("Quantidade não informada"));
            if (Decimal.Zero.Equals(UsageId) && !Verify.IsEqualStateRecord(this, eState.Remove) && Verify.IsBrCompany()) 
                throw new Exception(LanguageExtension.i18n("Utilização não informada")); 
        }

        /// <summary>
        /// Overwrites every apportionment's usage with the line's, including rows marked for
        /// removal.
        /// </summary>
        public void SetUsageInApportionments()
        {
            foreach (var apportionmentLine in Apportionments)
                apportionmentLine.Usages = UsageId;
        }

        /// <summary>
        /// Overwrites every apportionment's warehouse with the line's, including rows marked for
        /// removal.
        /// </summary>
        public void SetWhsCodeInApportionments()
        {
            foreach (var apportionmentLine in Apportionments)
                apportionmentLine.WhsCode = WhsCode;
        }

        /// <summary>
        /// Reads the line's settings from document user fields, using zero when a value is null;
        /// the order matters because measurement and recurrence read the billing type just set, and
        /// the birthday date needs the due date for the date-interval rebuild.
        /// </summary>
        public void FillByUserFieldsSbo(SAPbobsCOM.Fields fieldsSbo)
        {
            MinimumValue = fieldsSbo.Item("U_"+ QueryUserService.UserFieldsName.MinimumValue).Value != null ? fieldsSbo.Item("U_"+ QueryUserService.UserFieldsName.MinimumValue).Value.To<decimal>() : 0;
            MinimumValueTypeId = fieldsSbo.Item("U_"+ QueryUserService.UserFieldsName.MinimumValueTypeId).Value != null ? fieldsSbo.Item("U_"+ QueryUserService.UserFieldsName.MinimumValueTypeId).Value.To<int>() : 0;
            FinancialIndexId = fieldsSbo.Item("U_"+ QueryUserService.UserFieldsName.FinancialIndexId).Value != null ? fieldsSbo.Item("U_"+ QueryUserService.UserFieldsName.FinancialIndexId).Value.To<int>() : 0;
            // This goes through the guarded BillingType setter, so on a row no longer to be
            // inserted the billing type stays unchanged.
            BillingType = fieldsSbo.Item("U_BillingType").Value != null ? fieldsSbo.Item("U_BillingType").Value.To<int>() : 0;
            // A null or zero measurement value from the document falls back to measurement by
            // value.
            var measurementByContract = fieldsSbo.Item("U_MeasurementById").Value != null && fieldsSbo.Item("U_MeasurementById").Value.To<int>() != 0 ? fieldsSbo.Item("U_MeasurementById").Value.To<int>() : (int)MeasurementByEnum.ByValue;
            // Only measurement billing keeps the document's measurement type; every other billing
            // type is forced to measurement by value.
            MeasurementById = BillingType == (int)BillingTypeEnum.Measurement ? measurementByContract : (int)MeasurementByEnum.ByValue;
            // A null value gives zero; measurement billing gets NoRecurrence whatever the document
            // holds; otherwise the document value is used, still subject to the RecurrenceType
            // guard.
            RecurrenceType = fieldsSbo.Item("U_RecurrenceType").Value != null ? IsBillingByMeasuement() ? (int)RecurrenceTypeEnum.NoRecurrence : fieldsSbo.Item("U_RecurrenceType").Value.To<int>() : 0;
            InstallmentsTotal = fieldsSbo.Item("U_InstallmentsTotal").Value != null ? fieldsSbo.Item("U_InstallmentsTotal").Value.To<int>() : 0;
            // A missing due date, or one not after the fixed cutoff date in the code, is replaced
            // by the server date.
            DueDate = fieldsSbo.Item("U_DueDateBase").Value != null && fieldsSbo.Item("U_DueDateBase").Value.To<DateTime>() > new DateTime(1900, 1, 1) ? fieldsSbo.Item("U_DueDateBase").Value.To<DateTime>() : DataBaseAdapter.GetServerDate();
            // Line-value billing requires a birthday date; the count is set to one and the
            // birthday assignment then rebuilds the schedule, which replaces the count with the
            // number of installments generated.
            if (IsBillingByLineValue())
            {
                if (fieldsSbo.Item("U_BirthdayDate").Value == null) throw new Exception(LanguageExtension.i18n("Data de aniversário é obrigatório em faturamento recorrente/faturado medido"));
                InstallmentsTotal = 1;
                BirthdayDate = fieldsSbo.Item("U_BirthdayDate").Value.To<DateTime>();
            }
            // A birthday date after the fixed cutoff is assigned again for every billing type,
            // which rebuilds the date-interval schedule where the guards in that method allow it.
            if (!DBNull.Value.Equals(fieldsSbo.Item("U_BirthdayDate").Value) && fieldsSbo.Item("U_BirthdayDate").Value.To<DateTime>() > new DateTime(1900, 1, 1))
                BirthdayDate = fieldsSbo.Item("U_BirthdayDate").Value.To<DateTime>();
            ReadjustmentValueType = fieldsSbo.Item("U_"+ QueryUserService.UserFieldsName.ReadjustmentValueType).Value != null ? fieldsSbo.Item("U_"+ QueryUserService.UserFieldsName.ReadjustmentValueType).Value.To<int>() : 0;
            FillBillingDayAndMonth(fieldsSbo);
        }

        /// <summary>
        /// A null month or day becomes zero, and a zero month is cast to BillingMonthEnum as it
        /// stands.
        /// </summary>
        public void FillBillingDayAndMonth(SAPbobsCOM.Fields fieldsSbo)
        {
            BillingMonth = (BillingMonthEnum)(fieldsSbo.Item("U_"+ QueryUserService.UserFieldsName.BillingMonth).Value != null ? fieldsSbo.Item("U_"+ QueryUserService.UserFieldsName.BillingMonth).Value.To<int>() : 0);
            BillingDay = fieldsSbo.Item("U_"+ QueryUserService.UserFieldsName.BillingDay).Value != null ? fieldsSbo.Item("U_"+ QueryUserService.UserFieldsName.BillingDay).Value.To<int>() : 0;
        }

        /// <summary>
        /// The price is replaced only for a provider contract with provider price lists enabled or
        /// a customer contract with customer price lists enabled; otherwise PriceUnit is left as it
        /// is.
        /// </summary>
        public void SetPriceUnitWithPriceList(string companyDb, Contract contract, Setting setting)
        {
            if ((!contract.IsProviderContract() || !setting.UsePriceListToAddProviderAdditives) &&
                (!contract.IsConstumerContract() || !setting.UsePriceListToAddCustomerAdditives)) return;

            var price = _itemService.GetItemPriceByBusinessPartner(companyDb, contract.CardCode, ItemCode);
            PriceUnit = price;
        }

        public bool IsMeasurementByValue() => MeasurementByEnum.ByValue.Equals(MeasurementByEnum);

        public bool IsMeasurementByQuantity() => MeasurementByEnum.ByQuantity.Equals(MeasurementByEnum);

        public bool IsServiceAdditive() => ContractAdditiveTypeEnum.Service.Equals(this.TypeEnum);

        public bool IsReactivationAdditive() => ContractAdditiveTypeEnum.ReactivationAdditive.Equals(TypeEnum);

        public bool IsReadjustAdditive() => ContractAdditiveTypeEnum.Readjust.Equals(TypeEnum);

        /// <summary>
        /// Applies the billing month and day to every installment, but only when a month is given
        /// and billing is by installment or line value.
        /// </summary>
        public void SetDateBillingFromInstallments(BillingMonthEnum billMonthEnum, int dayOfMonth)
        {
            if (BillingMonthEnum.None.Equals(billMonthEnum) || (!this.IsBillingByContract() && !this.IsBillingByLineValue())) return;

            foreach (var installment in Installments)
                installment.SetDateBillingByBillingMonth(billMonthEnum, dayOfMonth);
        }

        /// <summary>
        /// Replaces LineItems with the rows found for this line's Id.
        /// </summary>
        internal void FillLineItems()
        {
            IContractAdditiveLineItemQueries query = new ContractAdditiveLineItemQueries();
            this.LineItems =  query.GetLineItemsByContractLineId(Id);
        }

        /// <summary>
        /// Builds a query filtered on this line's Id and replaces SaleRepRanges with the result.
        /// </summary>
        internal void FillSaleRepRanges()
        {
            var tableAdapter = DBContractOne.CreateObject<AdditiveLineSaleRepRange>();
            var tableQuery = new TableQuery(tableAdapter, false);
            tableQuery.Where.Add(new QueryParam(tableAdapter.Collumns[AdditiveLineSaleRepRange.FieldsName.AdditiveLineId], Id));
            List<AdditiveLineSaleRepRange> list = tableAdapter.FillCollection<AdditiveLineSaleRepRange>(tableQuery);
            this.SaleRepRanges = list;
        }

        /// <summary>
        /// Loads the negotiation rows for this line's Id into Negotiations, which
        /// ValidNegotiatedLimit checks.
        /// </summary>
        internal void FillExpressionParams()
        {
            Negotiations = DBContractOne.GetAll<AdditiveLineNegotiation>(
                new KeyValuePair<string, dynamic>(AdditiveLineNegotiation.FieldsName.AdditiveLineId, Id)
            );
        }

        /// <summary>
        /// Loads the distribution-value rows for this line's Id into DistributionValues, which
        /// ValidDistributionValues checks.
        /// </summary>
        internal void FillDistributionValues()
        {
            DistributionValues = DBContractOne.GetAll<AdditiveLineDistributionValue>(
                new KeyValuePair<string, dynamic>(AdditiveLineDistributionValue.FieldsName.AdditiveLineId, Id)
            );
        }

        /// <summary>
        /// List items are stamped with this line's Id and saved only when they are both allowed and
        /// switched on; otherwise they are not written at all.
        /// </summary>
        private void AddLineItems()
        {
            if (!CanAddListItems() || !UseListItem()) return;

            LineItems.ForEach(c => c.AdditiveLineId = Id);
            SaveLines(LineItems);
        }

        public void SetNotUseListItem()
        {
            UseListItemsEnum = eYesNo.N;
        }

        /// <summary>
        /// Switches list items off when the line has them on but its type, measurement or billing
        /// no longer allows them.
        /// </summary>
        internal void SetNotUseListItemIfNotAllowed()
        {
            if(UseListItem() && !CanAddListItems()) SetNotUseListItem();
        }

        public bool CanAddListItems(Contract contract) => contract.IsProviderContract() && CanAddListItems();

        /// <summary>
        /// List items are allowed for service and reactivation additives measured by value and
        /// billed by measurement or measured installment.
        /// </summary>
        public bool CanAddListItems() => (IsServiceAdditive() || IsReactivationAdditive()) && (IsMeasurementByValue() && (IsBillingByMeasuement() || IsBillingByMeasuredInstallment()));

        public bool UseListItem() => eYesNo.Y.Equals(UseListItemsEnum);

        public bool IsReadjustmentValueTypeNone() => ReadjustmentValueTypeEnum.None.Equals(ReadjustmentValueTypeEnum);

        /// <summary>
        /// A readjustment value type is allowed only for recurrent or measured-installment billing;
        /// with setNone true the value is reset to None before the exception is thrown.
        /// </summary>
        public void ValidReadjustmentValueType(bool setNone)
        {
            if (!IsBillingByLineValue() && !IsReadjustmentValueTypeNone())
            {
                if (setNone) ReadjustmentValueTypeEnum = ReadjustmentValueTypeEnum.None;
                throw new Exception(LanguageExtension.i18n("Tipo do valor do reajuste não deve ser informado quando tipo de faturamento não for recorrente."));
            }
        }

        /// <summary>
        /// Each installment recomputes its date terms from this line's ReferenceDate.
        /// </summary>
        public void RefreshInstallmentDateTerms()
        {
            foreach(var installment in Installments)
                installment.RefreshInstallmentDateTerms(ReferenceDate);
        }

        /// <summary>
        /// The user flag only takes effect for installment billing.
        /// </summary>
        public bool ShouldCalcCalcDaysProratedFromLastInst() { return CalcDaysProratedFromLastInst && IsBillingByContract(); }

        public bool IsCalculationTypeNone() => CalculationTypeEnum.None.Equals(CalculationTypeEnum);

        public bool IsCalculationTypeSpreadSheet() => CalculationTypeEnum.SpreadSheet.Equals(CalculationTypeEnum);

        public bool IsCalculationTypeExpression() => CalculationTypeEnum.Expression.Equals(CalculationTypeEnum);
        
        public bool IsCalculationTypeReport() => CalculationTypeEnum.Report.Equals(CalculationTypeEnum);

        /// <summary>
        /// Negotiated limits need calculation billing with an expression calculation type on a line
        /// that does not charge a negative balance.
        /// </summary>
        public bool CanUseExpressionParam() => IsBillingByCalculation() && IsCalculationTypeExpression() && !ChargeNegativeBalance;
        /// <summary>
        /// Distribution values need calculation billing with the distribution-investor calculation
        /// type.
        /// </summary>
        public bool CanUseDistributionValue() => IsBillingByCalculation() && IsCalculationTypeDistributionInvestor();

        public bool IsCalculationTypeExpenseApportionment() => CalculationTypeEnum.ExpenseApportionment.Equals(CalculationTypeEnum);

        public bool IsCalculationTypeMinimumValue() => CalculationTypeEnum.MinimumValue.Equals(CalculationTypeEnum);

        public bool IsCalculationTypeDistributionInvestor() => CalculationTypeEnum.DistributionInvestor.Equals(CalculationTypeEnum);

        public bool IsGuaranteedMinimumTypeNone() => GuaranteedMinimumTypeEnum.None.Equals(this.GuaranteedMinimumTypeEnum);

        public bool IsGuaranteedMinimumTypeMinimumValue() => GuaranteedMinimumTypeEnum.MinimumValue.Equals(this.GuaranteedMinimumTypeEnum);

        /// <summary>
        /// For calculation billing, clears the count, sets a monthly recurrence and drops or marks
        /// for removal every installment, which is what ValidBillingCalculation requires.
        /// </summary>
        public void SetFieldsBillingByCalculation()
        {
            if (!IsBillingByCalculation()) return;
            InstallmentsTotal = 0;
            RecurrenceTypeEnum = RecurrenceTypeEnum.Monthly;
            Installments.RemoveAll(c => IsToAdd(c));
            Installments.ForEach(c => c.StateRecord = eState.Remove);
        }

        /// <summary>
        /// Sets the measurement type that ValidBillingCalculation demands: quantity for
        /// spreadsheets, value for reports and expressions; other calculation types leave it
        /// unchanged.
        /// </summary>
        public void SetFieldsByCalculationType()
        {
            switch (CalculationTypeEnum)
            {
                case CalculationTypeEnum.None:                    
                    break;
                case CalculationTypeEnum.SpreadSheet:
                    MeasurementByEnum = MeasurementByEnum.ByQuantity;
                    break;
                case CalculationTypeEnum.Report:
                case CalculationTypeEnum.Expression:
                    MeasurementByEnum = MeasurementByEnum.ByValue;
                    break;
            }
        }

        /// <summary>
        /// Installment billing may use the minimum-value type only on guaranteed lines; otherwise
        /// that type is refused for calculation billing, and any type other than None is refused
        /// unless billing is by calculation, so an expression type on installment billing throws
        /// the last message.
        /// </summary>
        public void ValidCalculationType(bool setNone)
        {
            if (IsBillingByContract() && IsCalculationTypeMinimumValue())
            {
                if(!Guaranteed)
                {
                    if (setNone) CalculationTypeEnum = CalculationTypeEnum.None;
                    throw new Exception(LanguageExtension.i18n("Tipo de cálculo \"Valor Mínimo\" disponível apenas para faturamento parcelado e garantido."));
                }
            }      
            else
            {
                var calcTypeDesc = GetCalculationTypeDesc();
                if(IsBillingByCalculation() && IsCalculationTypeMinimumValue())
                {
                    if (setNone) CalculationTypeEnum = CalculationTypeEnum.None;
                    throw new Exception(LanguageExtension.i18n("Tipo de cálculo \"Valor Mínimo\" disponível apenas para faturamento parcelado."));
                }

                if (!IsBillingByCalculation() && !IsCalculationTypeNone())
                {
                    if (setNone) CalculationTypeEnum = CalculationTypeEnum.None;
                    throw new Exception(LanguageExtension.i18n("Tipo de cálculo {0} disponível apenas para faturamento calculado.", calcTypeDesc));
                }
            }
        }

        /// <summary>
        /// Sale-rep ranges apply to calculation billing with a report type, or to any manual
        /// calculation type.
        /// </summary>
        public bool CanUseSaleRepRange()
        {
            return (IsBillingByCalculation() && IsCalculationTypeReport())
                || IsCalculationTypeManual();
        }

        /// <summary>
        /// A calculation type id not defined in CalculationTypeEnum counts as manual.
        /// </summary>
        public bool IsCalculationTypeManual()
        {
            bool isDefined = Enum.IsDefined(typeof(CalculationTypeEnum), CalculationTypeId);
            return !isDefined;
        }

        /// <summary>
        /// A range type other than None is refused when CanUseSaleRepRange is false.
        /// </summary>
        public void ValidSaleRepType()
        {
            if (!this.IsSaleRepRangeTypeNone() && !this.CanUseSaleRepRange())
                throw new Exception(LanguageExtension.i18n("Tipo de intervalo de valor disponível apenas para itens faturados por \"Cálculo\" e tipo de cálculo \"Informativo de Venda\""));
        }

        /// <summary>
        /// Negotiation rows are allowed only on customer lines that meet CanUseExpressionParam; an
        /// empty or null list passes.
        /// </summary>
        public void ValidNegotiatedLimit(bool isCustomerContract)
        {
            if (Negotiations != null && Negotiations.Any())
            {
                if (!isCustomerContract)
                    throw new Exception(LanguageExtension.i18n("Definição de limite negociado disponível apenas para aditivos de cliente."));
                
                if (!CanUseExpressionParam()) 
                    throw new Exception(LanguageExtension.i18n("Definição de limite negociado permitido apenas para faturamento calculado, com tipo de cálculo expressão e que não cobre saldo negativo"));
            }
        }

        /// <summary>
        /// The minimum-value guarantee is for customer lines billed by calculation with an
        /// expression type and marked Guaranteed; the type to check is passed in rather than read
        /// from this line.
        /// </summary>
        public void ValidGuaranteedMinimumType(GuaranteedMinimumTypeEnum guaranteedMinimumTypeEnum, bool isCustomerContract)
        {
            if(GuaranteedMinimumTypeEnum.MinimumValue.Equals(guaranteedMinimumTypeEnum))
            {
                if(!isCustomerContract)
                    throw new Exception(LanguageExtension.i18n("Garantido mínimo (Valor mínimo) disponível apenas para aditivos de cliente."));
                if (!IsBillingByCalculation() || !IsCalculationTypeExpression() || !Guaranteed)
                    throw new Exception(LanguageExtension.i18n("Garantido mínimo (Valor mínimo) disponível apenas para faturamento calculado e tipo de cálculo expressão garantido."));
            }
        }

        /// <summary>
        /// Provider contracts may use only calculation types that CalculationType.IsFromSystem
        /// accepts.
        /// </summary>
        public void ValidCalculationTypeFromSystem(bool isProviderContract)
        {
            if (isProviderContract && !CalculationType.IsFromSystem(CalculationTypeId))
                throw new Exception(LanguageExtension.i18n("Tipo de cálculo criado pelo usuário disponível apenas para contratos de cliente."));
        }

        /// <summary>
        /// For calculation billing only: no installment count and no installment not marked Remove,
        /// a real recurrence, a calculation type, the measurement and price or quantity each type
        /// needs, a reference date, and the minimum-value type only for customers.
        /// </summary>
        public void ValidBillingCalculation(bool isCustomerContract)
        {
            if (!IsBillingByCalculation()) return;
            // Installments already marked Remove are ignored, so a line switched to calculation
            // billing by SetFieldsBillingByCalculation passes this check.
            if (!0m.Equals(InstallmentsTotal) || Installments.Any(c => !eState.Remove.Equals(c.StateRecord)))
                throw new Exception(LanguageExtension.i18n("Faturamento por cálculo não pode ter parcelas"));
            if (IsNoRecurrence()) throw new Exception(LanguageExtension.i18n("Faturamento por cálculo deve conter recorrência"));
            if (IsCalculationTypeNone()) throw new Exception(LanguageExtension.i18n("É necessário informar tipo de cálculo quando faturamento for calculado."));
            if (IsCalculationTypeSpreadSheet())
            {
                if (!IsMeasurementByQuantity())
                    throw new Exception(LanguageExtension.i18n("É necessário informar tipo de medição [Quantidade] quando tipo de cálculo for [Planilha]"));

                if (0m.Equals(PriceUnit)) 
                    throw new Exception(LanguageExtension.i18n("É necessário informar preço quando tipo de cálculo for planilha."));
            }

            if (IsCalculationTypeExpression())
            {
                if (!IsMeasurementByValue())
                    throw new Exception(LanguageExtension.i18n("É necessário informar tipo de medição [Valor] quando tipo de cálculo for [Expressão]"));
                
                if (0m.Equals(PriceUnit))
                    throw new Exception(LanguageExtension.i18n("É necessário informar preço quando tipo de cálculo for expressão."));
            }

            if (IsCalculationTypeReport())
            {
                if (!IsMeasurementByValue())
                    throw new Exception(LanguageExtension.i18n("É necessário informar tipo de medição [Valor] quando tipo de cálculo for [Informativo de Venda]"));

                if (Quantity <= 0)
                    throw new Exception(LanguageExtension.i18n("É necessário informar quantidade quando tipo de cálculo for informativo de venda."));
            }

            if (IsCalculationTypeExpenseApportionment())
            {
                if(!isCustomerContract)
                    throw new Exception(LanguageExtension.i18n("Tipo de cálculo [Rateio de Despesas] disponível apenas para aditivos de cliente"));

                if (!IsMeasurementByValue())
                    throw new Exception(LanguageExtension.i18n("É necessário informar tipo de medição [Valor] quando tipo de cálculo for [Rateio de Despesas]"));
            }

            // An unset reference date, DateTime.MinValue, is refused for calculation billing.
            if(DateTime.MinValue.Equals(ReferenceDate))
                throw new Exception(LanguageExtension.i18n("É necessário informar vigência inicial quando tipo de faturamento é por cálculo"));
            
            if(!isCustomerContract && IsCalculationTypeMinimumValue())
                throw new Exception(LanguageExtension.i18n("Tipo de cálculo \"Valor Mínimo\" disponível apenas para aditivos de cliente"));
        }

        /// <summary>
        /// Guaranteed lines must belong to customer contracts and may not use the report
        /// calculation type.
        /// </summary>
        public void ValidGuaranteedFields(bool isCustomerContract)
        {
            if(Guaranteed)
            {
                if(!isCustomerContract)
                    throw new Exception(LanguageExtension.i18n("Linha garantida disponível apenas para aditivos de cliente."));
                if(IsCalculationTypeReport())
                    throw new Exception(LanguageExtension.i18n("Linha com tipo de cálculo \"Informativo de Venda\" não pode ser \"Garantida\""));
            }
        }

        /// <summary>
        /// Charging a negative balance requires a customer contract and a guaranteed line, and is
        /// refused for measurement billing.
        /// </summary>
        public void ValidChargeNegativeBalance(bool isCustomerContract)
        {
            if (ChargeNegativeBalance)
            {
                if (!isCustomerContract)
                    throw new Exception(LanguageExtension.i18n("Parâmetro \"Cobrar saldo negativo\" disponível apenas para aditivos de cliente."));
                if (!Guaranteed)
                    throw new Exception(LanguageExtension.i18n("Parâmetro \"Cobrar saldo negativo\" permitido apenas para itens garantidos"));
                if (IsBillingByMeasuement())
                    throw new Exception(LanguageExtension.i18n("Parâmetro \"Cobrar saldo negativo\" não é permitido para itens faturados por medição"));
            }
        }

        /// <summary>
        /// Returns the localized label for the line's calculation type; types without a case of
        /// their own, including None, fall through to the undefined label.
        /// </summary>
        public string GetCalculationTypeDesc()
        {
            switch (CalculationTypeEnum)
            {
                case CalculationTypeEnum.SpreadSheet:
                    return LanguageExtension.i18n("Planilha");
                case CalculationTypeEnum.Report:
                    return LanguageExtension.i18n("Informativo de Venda");
                case CalculationTypeEnum.Expression:
                    return LanguageExtension.i18n("Expressão");
                case CalculationTypeEnum.ExpenseApportionment:
                    return LanguageExtension.i18n("Rateio de Despesas");
                case CalculationTypeEnum.MinimumValue:
                    return LanguageExtension.i18n("Valor Mínimo");
                case CalculationTypeEnum.None:
                    break;
                default:
                    break;
            }
            return LanguageExtension.i18n("Não Definido");
        }

        /// <summary>
        /// Prorating requires the line flag, a non-zero installment count and a positive line
        /// total.
        /// </summary>
        public void ValidProrated()
        {
            if (!Prorated) throw new Exception(LanguageExtension.i18n("Pro rata não habilitado para o item [{0}]-[{1}]", ItemCode, ItemName));
            if (InstallmentsTotal == 0) throw new Exception(LanguageExtension.i18n("Informe uma quantidade de parcelas"));
            if (LineTotal <= 0) throw new Exception(LanguageExtension.i18n("Informe a quantidade e o preço do item na linha do contrato para cálculo pro rata"));
        }

        /// <summary>
        /// A zero base is replaced by the per-installment value for installment billing, such as
        /// 1200 / 12 = 100, or by the whole line total for line-value billing; any other base, or
        /// other billing types, is returned unchanged.
        /// </summary>
        public decimal GetProratedBaseValue(decimal proratedBaseValue)
        {
            if (0m.Equals(proratedBaseValue))
            {
                if (IsBillingByContract()) return Math.Round(LineTotal / InstallmentsTotal, 6);
                if (IsBillingByLineValue()) return LineTotal;
            }
            return proratedBaseValue;
        }

        /// <summary>
        /// Does nothing unless the additive is editable; at most one helper acts, since installment
        /// billing and line-value billing exclude each other.
        /// </summary>
        public void SetInstFromProrated(List<InstallmentProrated> prorateds, decimal proratedBaseValue, ContractAdditive additive)
        {
            if (!additive.IsEditable()) return;

            SetInstallmentsFromProratedsByLineInstallment(prorateds, proratedBaseValue);
            SetInstallmentsFromProratedsByLineRecurrent(prorateds, proratedBaseValue);
        }

        /// <summary>
        /// For installment billing, the price becomes the prorated installment total divided by the
        /// quantity, so 900 over quantity 3 gives 300, and the total balance becomes that total;
        /// each prorated entry then updates its installment.
        /// </summary>
        private void SetInstallmentsFromProratedsByLineInstallment(List<InstallmentProrated> prorateds, decimal proratedBaseValue)
        {
            if (!IsBillingByContract() || !Prorated || 0.Equals(prorateds.Count)) return;

            var docTotalProrated = prorateds.Sum(c => c.DocTotal);
            var priceUnit = docTotalProrated / Quantity;

            SetModifyState();
            PriceUnit = priceUnit;
            ProratedBaseValue = proratedBaseValue;
            LineTotalBalance = docTotalProrated;

            foreach(var prorated in prorateds) prorated.InstallmentAdditive.SetProratedValues(prorated);
        }

        /// <summary>
        /// For line-value billing the total is divided by quantity times the number of prorated
        /// entries, so 900 over quantity 3 and 3 entries gives 100; the balance is again the
        /// prorated total.
        /// </summary>
        private void SetInstallmentsFromProratedsByLineRecurrent(List<InstallmentProrated> prorateds, decimal proratedBaseValue)
        {
            if (!IsBillingByLineValue() || !Prorated || 0.Equals(prorateds.Count)) return;

            var docTotalProrated = prorateds.Sum(c => c.DocTotal);
            var priceUnit = docTotalProrated / (Quantity * prorateds.Count);

            SetModifyState();
            PriceUnit = priceUnit;
            ProratedBaseValue = proratedBaseValue;
            LineTotalBalance = docTotalProrated;

            foreach(var prorated in prorateds) prorated.Installment.SetProratedValues(prorated);
        }

        /// <summary>
        /// When the line is not prorated and the additive is editable, every installment's prorated
        /// days are reset to zero.
        /// </summary>
        public void CleanProratedValuesFromInstallments(ContractAdditive additive)
        {
            if (Prorated || !additive.IsEditable()) return;
            var installments = Installments.Where(c => 0m != c.DaysForProrated);
            foreach (var installment in installments) installment.DaysForProrated = 0;
        }

        /// <summary>
        /// For report calculation types, a reference date shared by more than one line in the given
        /// set throws; this line is expected to be in the set, so a count of two means another line
        /// has the same date.
        /// </summary>
        public void CheckIfExistDuplicateReferenceDate(IEnumerable<ContractAdditiveLine> linesNotDeleteds)
        {
            if (!IsCalculationTypeReport()) return;

            if (linesNotDeleteds.Count(c => c.ReferenceDate == ReferenceDate) > 1)
                throw new Exception(
                    LanguageExtension.i18n("A referência inicial [{0}] está duplicada e deve existir somente uma vez quando a definição de informativo de venda padrão for contrato e o item com tipo de cálculo informativo de venda.", $"{ReferenceDate:dd/MM/yyyy}")
                );
        }

        /// <summary>
        /// Same rule as the reference-date check, applied to birthday dates.
        /// </summary>
        public void CheckIfExistDuplicateBirthdayDate(IEnumerable<ContractAdditiveLine> linesNotDeleteds)
        {
            if (!IsCalculationTypeReport()) return;

            if (linesNotDeleteds.Count(c => c.BirthdayDate == BirthdayDate) > 1)
                throw new Exception(
                    LanguageExtension.i18n("A data de aniversário [{0}] está duplicada e deve existir somente uma vez quando a definição de informativo de venda padrão for contrato e o item com tipo de cálculo informativo de venda.", $"{BirthdayDate:dd/MM/yyyy}")
                );
        }

        /// <summary>
        /// For report calculation types, the next report line by reference date must start exactly
        /// the day after this line's birthday; a birthday on day 10 therefore requires the next
        /// line to start on day 11.
        /// </summary>
        public void CheckIfExistOverlappedReferenceDate(IEnumerable<ContractAdditiveLine> linesNotDeleteds)
        {
            if (!IsCalculationTypeReport()) return;

            var nextLine = linesNotDeleteds.Where(c => c.IsCalculationTypeReport())
                .OrderBy(c => c.ReferenceDate).FirstOrDefault(c => c.ReferenceDate.Date > ReferenceDate.Date);

            if (nextLine == null) return;
            
            var expectedDate = BirthdayDate.AddDays(1);

            // This compares full DateTime values, so a time part on either date makes the check
            // fail.
            if (nextLine.ReferenceDate != expectedDate)
                throw new Exception(
                    LanguageExtension.i18n("A referência inicial do intervalo subsequente ao aniversário [{0}] deve ser [{1}].", $"{BirthdayDate:dd/MM/yyyy}", $"{expectedDate:dd/MM/yyyy}")
            );
        }

        /// <summary>
        /// Throws when the reference date's day is later than the birthday date's day.
        /// </summary>
        public void ValidIfReferenceDateisSmallerThanBirthDate()
        {
            if (ReferenceDate.Date > BirthdayDate.Date)
                throw new Exception(
                    LanguageExtension.i18n("Referência inicial não pode ser inferior ao aniversário da linha.")
                );
        }

        /// <summary>
        /// Paired with SetDisableCollectionChangedNotEnable to pause and resume the PropertyChanged
        /// recalculation.
        /// </summary>
        public void SetDisableCollectionChangedEnable() => DisableCollectionChanged = true;

        public void SetDisableCollectionChangedNotEnable() => DisableCollectionChanged = false;

        /// <summary>
        /// Distribution values are allowed only on provider lines that meet
        /// CanUseDistributionValue; an empty or null list passes.
        /// </summary>
        public void ValidDistributionValues(bool isProviderContract)
        {
            if (DistributionValues != null && DistributionValues.Any())
            {
                if (!isProviderContract) 
                    throw new Exception("Valores para distribuição disponível apenas para aditivos de fornecedor.");
                if (!CanUseDistributionValue())
                    throw new Exception("Valores para distribuição disponível apenas para faturamento calculado e tipo de cálculo distribuição a investidores.");
            }
        }

        /// <summary>
        /// Apportionments not marked Remove must total exactly 100 percent, such as 60 and 40; for
        /// a line still to be inserted their values and quantities must also equal the line's
        /// balances exactly.
        /// </summary>
        public void ValidApportionments()
        {
            var validApportionments = Apportionments.Where(c => !Verify.IsEqualStateRecord(c, eState.Remove));

            if (validApportionments.Sum(c => c.Percentage) != 100)
                throw new Exception(
                    $"Somatório do percentual das linhas de rateio referente ao item [{ItemCode}]-[{ItemName}] é diferente de 100%"
                );

            if (IsToAdd(this))
            {
                if (validApportionments.Sum(c => c.Value) != LineTotalBalance)
                    throw new Exception(LanguageExtension.i18n("Valor do rateio não deve ser diferente do saldo da linha!"));

                if (validApportionments.Sum(c => c.Quantity) != QuantityBalance)
                    throw new Exception(LanguageExtension.i18n("Quantidade do rateio não deve ser diferente da quantidade da linha!"));
            }
        }

        /// <summary>
        /// Applies the due-date and billing-date base days to every installment when they are
        /// non-zero; installments already marked Update are written at once, and the rest are saved
        /// by the caller afterwards.
        /// </summary>
        public void SetBaseDayInInstallments()
        {
            if (0m != DueDateBaseDay)
            {
                foreach (var item in Installments)
                {
                    item.SetDueDateDay(DueDateBaseDay);
                    if (eState.Update.Equals(item.StateRecord))
                        item.Update();
                }
            }
            if (0m != DateBillingBaseDay)
            {
                foreach (var item in Installments)
                {
                    item.SetBillingDateDay(DateBillingBaseDay);
                    if (eState.Update.Equals(item.StateRecord))
                        item.Update();
                }
            }
        }

        #region Definition

        /// <summary>
        /// The table name is built by Prefix.DefaultTableName from the class's own name.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ContractAdditiveLine");
        }

        #endregion

        #region FieldsName

        /// <summary>
        /// Column names shared by the field declarations, the PropertyChanged handler and the
        /// foreign-key filters; user-field columns are named separately through
        /// Prefix.UserFieldName.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractAdditiveId = "ContractAdditiveId";
            public static readonly string ContractAdditiveFatherId = "ContractAdditiveFatherId";
            public static readonly string ContractLineId = "ContractLineId";
            public static readonly string ContractId = "ContractId";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
            public static readonly string MeasureUnitId = "MeasureUnitId";
            public static readonly string Quantity = "Quantity";
            public static readonly string PriceUnit = "PriceUnit";
            public static readonly string LineTotal = "LineTotal";
            public static readonly string QuantityBalance = "QuantityBalance";
            public static readonly string LineTotalBalance = "LineTotalBalance";
            public static readonly string SlpCode = "SlpCode";
            public static readonly string TaxRate = "TaxRate";
            public static readonly string OcrCode = "OcrCode";
            public static readonly string OcrCode2 = "OcrCode2";
            public static readonly string OcrCode3 = "OcrCode3";
            public static readonly string OcrCode4 = "OcrCode4";
            public static readonly string OcrCode5 = "OcrCode5";
            public static readonly string MeasurementById = "MeasurementById";

            public static readonly string BillingType = "BillingType";
            public static readonly string RecurrenceType = "RecurrenceType";
            public static readonly string InstallmentsTotal = "InstallmentsTotal";
            public static readonly string UsageId = "UsageId";
            public static readonly string ApportionmentEffectiveId = "ApportionmentEffectiveId";
            public static readonly string DueDate = "DueDate";
            public static readonly string BirthdayDate = "BirthdayDate";

            public static readonly string AdditivePercent = "AdditivePercent";
            public static readonly string AdditiveQuantity = "AdditiveQuantity";
            public static readonly string AdditivePriceUnit = "AdditivePriceUnit";
            public static readonly string AdditiveLineTotal = "AdditiveLineTotal";
            public static readonly string AdditiveNewQuantityBalance = "AdditiveNewQuantityBalance";
            public static readonly string AdditiveNewTotalBalance = "AdditiveNewTotalBalance";

            public static readonly string TypeId = "TypeId";
            public static readonly string SourceId = "SourceId";
            public static readonly string WhsCode = "WhsCode";
            public static readonly string QuantityHired = "QuantityHired";
            public static readonly string Segment = "Segment";
            public static readonly string FinancialIndexId = "FinancialIndexId";
            public static readonly string Readjustment = "Readjustment";
            public static readonly string SuggestedPercentage = "SuggestedPercentage";
            public static readonly string SuggestedReadJustment = "SuggestedReadJustment";
            public static readonly string PercentageApplied = "PercentageApplied";
            public static readonly string ReadJustmentApplied = "ReadJustmentApplied";
            public static readonly string ReadJustmentValue = "ReadJustmentValue";
            public static readonly string QuotationLineNum = "QuotationLineNum";
            public static readonly string PrjCode = "PrjCode";
            public static readonly string MinimumValue = "MinimumValue";
            public static readonly string MinimumValueTypeId = "MinimumValueTypeId";
            public static readonly string AdditiveByParticipation = "AdditiveByParticipation";
            public static readonly string AdditiveLineRefId = "AdditiveLineRefId";
            public static readonly string DateBillingBase = "DateBillingBase";
            public static readonly string ParticipationPercent = "ParticipationPercent";
            public static readonly string ByParticipation = "ByParticipation";
            public static readonly string LineProcessType = "LineProcessType";
            public static readonly string ReadjustmentValueType = "ReadjustmentValueType";
            public static readonly string UseListItems = "UseListItems";
            public static readonly string CalculationTypeId = "CalculationTypeId";
            public static readonly string ReferenceDate = "ReferenceDate";
            public static readonly string Guaranteed = "Guaranteed";
            public static readonly string GuaranteedSeq = "GuaranteedSeq";
            public static readonly string Prorated = "Prorated";
            public static readonly string AutomaticBilling = "AutomaticBilling";
            public static readonly string ProratedBaseValue = "ProratedBaseValue";
            public static readonly string SaleRepRangeType = "SaleRepRangeType";
            public static readonly string SaleReportValueSource = "SaleReportValueSource";
            public static readonly string SaleReportValueBase = "SaleReportValueBase";
            public static readonly string ChargeNegativeBalance = "ChargeNegativeBalance";
            public static readonly string ProductPriceSource = "ProductPriceSource";
            public static readonly string GuaranteedMinimumType = "GuaranteedMinimumType";
            public static readonly string CondominiumIndexTypeId = "CondominiumIndexTypeId";
            public static readonly string GrossUpPercent = "GrossUpPercent";
            public static readonly string Notes = "Notes";
            public static readonly string GenerateReadjustmentDiff = "GenerateReadjustmentDiff";
            public static readonly string DueDateBaseDay = "DueDateBaseDay";
            public static readonly string DateBillingBaseDay = "DateBillingBaseDay";
        }

        #endregion

        #region FieldsDescription

        /// <summary>
        /// Localized column labels; being static readonly, each is translated once when the struct
        /// is first used, so a later change of language does not change them.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = LanguageExtension.i18n("Nº");
            public static readonly string ContractAdditiveId = LanguageExtension.i18n("Nº Aditivo");
            public static readonly string ContractAdditiveFatherId = LanguageExtension.i18n("Nº Ad. Pai");
            public static readonly string ContractId = LanguageExtension.i18n("Nº contrato");
            public static readonly string ContractLineId = LanguageExtension.i18n("Nº linha do Contrato");
            public static readonly string ItemCode = LanguageExtension.i18n("Nº do Item");
            public static readonly string ItemName = LanguageExtension.i18n("Descrição");
            public static readonly string MeasureUnitId = LanguageExtension.i18n("Unidade");
            public static readonly string Quantity = LanguageExtension.i18n("Quantidade");
            public static readonly string PriceUnit = LanguageExtension.i18n("Preço Unitário");
            public static readonly string LineTotal = LanguageExtension.i18n("Total da Linha");
            public static readonly string QuantityBalance = LanguageExtension.i18n("Saldo (Quantidade)");
            public static readonly string LineTotalBalance = LanguageExtension.i18n("Saldo ($)");
            public static readonly string UsageId = LanguageExtension.i18n("Utilização Padrão");
            public static readonly string TaxRate = LanguageExtension.i18n("% Tributável");
            public static readonly string OcrCode = LanguageExtension.i18n("Centro de Lucro 1");
            public static readonly string OcrCode2 = LanguageExtension.i18n("Centro de Lucro 2");
            public static readonly string OcrCode3 = LanguageExtension.i18n("Centro de Lucro 3");
            public static readonly string OcrCode4 = LanguageExtension.i18n("Centro de Lucro 4");
            public static readonly string OcrCode5 = LanguageExtension.i18n("Centro de Lucro 5");
            public static readonly string SlpCode = LanguageExtension.i18n("Responsável");
            public static readonly string MeasurementById = LanguageExtension.i18n("Tipo de Medição");
            public static readonly string BillingType = LanguageExtension.i18n("Faturamento");
            public static readonly string RecurrenceType = LanguageExtension.i18n("Recorrência");
            public static readonly string InstallmentsTotal = LanguageExtension.i18n("Nº Parcelas");
            public static readonly string ApportionmentEffectiveId = LanguageExtension.i18n("Rateio");
            public static readonly string DueDate = LanguageExtension.i18n("Vencimento 1ª parcela");
            public static readonly string BirthdayDate = LanguageExtension.i18n("Aniversário(Renovação)");
            public static readonly string AdditivePercent = LanguageExtension.i18n("% Aditivo");
            public static readonly string AdditiveQuantity = LanguageExtension.i18n("Qtd. Aditivo");
            public static readonly string AdditivePriceUnit = LanguageExtension.i18n("Novo valor ($)");
            public static readonly string AdditiveLineTotal = LanguageExtension.i18n("Total Aditivo ($)");
            public static readonly string AdditiveLineTotalBalance = LanguageExtension.i18n("Saldo aditivo ($)");
            public static readonly string AdditiveNewQuantityBalance = LanguageExtension.i18n("Novo saldo Qtd.");
            public static readonly string AdditiveNewTotalBalance = LanguageExtension.i18n("Novo saldo ($)");
            public static readonly string TypeId = LanguageExtension.i18n("Tipo");
            public static readonly string SourceId = LanguageExtension.i18n("Origem");
            public static readonly string WhsCode = LanguageExtension.i18n("Depósito");
            public static readonly string QuantityHired = LanguageExtension.i18n("Quantidade de itens (entrega)");
            public static readonly string Segment = LanguageExtension.i18n("Segmento");
            public static readonly string FinancialIndexId = LanguageExtension.i18n("Índice Financeiro");
            public static readonly string Readjustment = LanguageExtension.i18n("Reajuste");
            public static readonly string SuggestedPercentage = LanguageExtension.i18n("% Sugerido");
            public static readonly string SuggestedReadJustment = LanguageExtension.i18n("Reajuste Sugerido");
            public static readonly string PercentageApplied = LanguageExtension.i18n("% Aplicado");
            public static readonly string ReadJustmentApplied = LanguageExtension.i18n("Reajuste Aplicado");
            public static readonly string ReadJustmentValue = LanguageExtension.i18n("Valor do Reajuste");
            public static readonly string QuotationLineNum = LanguageExtension.i18n("Nº linha cotação");
            public static readonly string PrjCode = LanguageExtension.i18n("Projeto");
            public static readonly string MinimumValue = LanguageExtension.i18n("Valor Mínimo");
            public static readonly string MinimumValueTypeId = LanguageExtension.i18n("Tipo do Valor Mínimo");
            public static readonly string AdditiveByParticipation = LanguageExtension.i18n("Aditivo de Participação");
            public static readonly string AdditiveLineRefId = LanguageExtension.i18n("Linha de Ref.");
            public static readonly string DateBillingBase = LanguageExtension.i18n("Data de faturamento base");
            public static readonly string ParticipationPercent = LanguageExtension.i18n("% Participação");
            public static readonly string ByParticipation = LanguageExtension.i18n("Por Participação");
            public static readonly string PriceGuarantee = LanguageExtension.i18n("Garantia de Preço");
            public static readonly string LineProcessType = LanguageExtension.i18n("Processo");
            public static readonly string ReadjustmentValueType = LanguageExtension.i18n("Tipo do valor do reajuste");
            public static readonly string UseListItems = LanguageExtension.i18n("Utiliza Lista de Itens");
            public static readonly string CalculationTypeId = LanguageExtension.i18n("Tipo de Cálculo");
            public static readonly string ReferenceDate = LanguageExtension.i18n("Referência Inicial");
            public static readonly string Guaranteed = LanguageExtension.i18n("Garantido");
            public static readonly string GuaranteedSeq = LanguageExtension.i18n("Sequência Gar.");
            public static readonly string Prorated = LanguageExtension.i18n("Pro Rata");
            public static readonly string AutomaticBilling = LanguageExtension.i18n("Faturamento Automático?");
            public static readonly string ProratedBaseValue = LanguageExtension.i18n("Valor base pro rata");
            public static readonly string SaleRepRangeType = LanguageExtension.i18n("Tipo de intervalo de valor");
            public static readonly string SaleReportValueSource = LanguageExtension.i18n("Origem do valor do inf. de venda");
            public static readonly string SaleReportValueBase = LanguageExtension.i18n("Valor base do inf. de venda");
            public static readonly string ChargeNegativeBalance = LanguageExtension.i18n("Cobrar saldo negativo");
            public static readonly string ProductPriceSource = LanguageExtension.i18n("Origem Preço Produto");
            public static readonly string GuaranteedMinimumType = LanguageExtension.i18n("Garantido Mínimo");
            public static readonly string CondominiumIndexTypeId = LanguageExtension.i18n("Índice de Cál. do Condomínio");
            public static readonly string GrossUpPercent = LanguageExtension.i18n("% Gross Up");
            public static readonly string Notes = LanguageExtension.i18n("Notas");
            public static readonly string GenerateReadjustmentDiff = LanguageExtension.i18n("Gerar Dif. Reajuste");
            public static readonly string DueDateBaseDay = LanguageExtension.i18n("Dia base para vencimento");
            public static readonly string DateBillingBaseDay = LanguageExtension.i18n("Dia base para faturamento");
        }

        #endregion
    }
}
