/*
 * Persists and reloads a contract header with its child collections, and keeps its totals in step
 * with edits to those children. After a select, the handler loads the lines (filtered by view
 * settings), additives, discounts, documents, taxes, representatives, company sources and
 * undertakings, then recomputes CurrentValue and copies column values into the user fields. On
 * save, each child in the handled collections is stamped with the contract Id and written, lines
 * first. After an add, the header totals are rewritten, approval is requested for non-drafts, the
 * contract is reselected and add validations run. Lines, discounts and taxes live in observable
 * collections whose setters refill the same instance, and the change handlers subscribe to each
 * added item so that edits to listed properties call RefreshTotal.
 */
using ContractOne.Common;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.ContractProducts;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings.Validations;
using ContractOne.DI.UserFieldsDoc;
using Obberel.DI;
using Obberel.Framework;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using ContractOne.DI.Contracts.Additivies;

namespace ContractOne.DI.Contracts
{
    public partial class Contract : TableAdapter
    {
        /// <summary>
        /// Rebuilds every child collection from storage after the header row is read, so the
        /// in-memory contract matches the database. Contract_OnAfterAdd also calls it, to reload
        /// children after they are first saved.
        /// </summary>
        private void Contract_OnAfterSelect(object sender, TableAdapterEventArgs e)
        {
            ApportionmentService service = new ApportionmentService();

            // The classification object is fetched by key from ClassificationId, so it reflects
            // the stored id, not any object assigned earlier.
            Classification = DBContractOne.GetByKey<Classification>(ClassificationId);

            // Lines are loaded first, with the view-setting filters applied in FillContractLines,
            // and then each one is re-read by its own key below.
            FillContractLines();

            foreach (ContractLine line in Lines)
            {
                line.GetByKey();
            }

            // Additives is a plain List and is replaced outright, so anything holding the previous
            // list keeps the old contents.
            Additives = DBContractOne.GetAll<ContractAdditive>(new KeyValuePair<string, object>(ContractAdditive.FieldsName.ContractId, Id));
            // Assigning Discounts goes through its setter, which clears and refills the existing
            // observable collection rather than swapping the instance.
            Discounts = new ObservableCollection<ContractDiscountLine>(DBContractOne.GetAll<ContractDiscountLine>(new KeyValuePair<string, object>(ContractTax.FieldsName.ContractId, Id)));

            Documents = DBContractOne.GetAll<ContractDocument>(new KeyValuePair<string, object>(ContractDocument.FieldsName.ContractId, Id));
            // Attachments are loaded per document only after the documents themselves have been
            // read.
            Documents.ForEach(c => c.FillAttachments());

            Taxes = new ObservableCollection<ContractTax>(DBContractOne.GetAll<ContractTax>(new KeyValuePair<string, object>(ContractTax.FieldsName.ContractId, Id)));
            Representatives = new ObservableCollection<ContractRepresentative>(DBContractOne.GetAll<ContractRepresentative>(new KeyValuePair<string, object>(ContractRepresentative.FieldsName.ContractId, Id)));
            // Company sources and undertakings are filled before the next line, because the
            // products are loaded per undertaking that is already in the list.
            FillContractCompanySources();
            FillContractUndertakings();
            Undertakings.ForEach(c => c.FillContractProducts());

            // CurrentValue is derived, not stored separately: with DocTotal 1000 and AdditiveTotal
            // 250, it becomes 1250.
            CurrentValue = DocTotal + AdditiveTotal;

            // Runs last, so the user fields take the column values as they stand after the whole
            // load.
            FillUserFieldsByColumns();
        }

        /// <summary>
        /// Queries the lines of this contract ordered by LineNum, then optionally narrows them by
        /// disagreement status in SQL and by remaining balance in memory.
        /// </summary>
        private void FillContractLines()
        {
            // The model object only supplies the column metadata that the query and FillCollection
            // use; it is not one of the returned lines.
            var lineModel = DBContractOne.CreateObject<ContractLine>();

            TableQuery query = new TableQuery(lineModel)
            {
                Where = { new QueryParam(lineModel.Collumns[ContractLine.FieldsName.ContractId], Id) },
                OrderBy =
                    {
                        new OrderBy(new QueryParam(lineModel.Collumns[ContractLine.FieldsName.LineNum]))
                    }
            };

            // When this setting is on, an extra where group is added whose conditions on
            // DisagreedStatusId are joined with OR, letting lines with status None or Parcial
            // through.
            if (SettingViewContractLine.DoNotViewCntLineDisTotal)
            {
                query.Wheres.Add(new WhereCollection()
                {
                    new QueryParam(lineModel.Collumns[ContractLine.FieldsName.DisagreedStatusId], eCondition.NotEquals),
                    new QueryParam(lineModel.Collumns[ContractLine.FieldsName.DisagreedStatusId], DisagreementContractTypeEnum.None) { Relationship = eRelationship.OR },
                    new QueryParam(lineModel.Collumns[ContractLine.FieldsName.DisagreedStatusId], DisagreementContractTypeEnum.Parcial) { Relationship = eRelationship.OR },
                });
            }

            var allLines = lineModel.FillCollection<ContractLine>(query);

            // Balance filtering happens in memory after the query, because it depends on
            // IsBillingByCalculation as well as on LineTotalBalance.
            if (SettingViewContractLine.DoNotViewCntLineWithoutBalance)
            {
                List<ContractLine> filteredLines = new List<ContractLine>();

                foreach (ContractLine line in allLines)
                {
                    // Lines billed by calculation are kept whatever their balance. Any other line
                    // is kept only when LineTotalBalance is strictly positive, so a balance of 0
                    // or -10 drops it.
                    if (line.IsBillingByCalculation())
                        filteredLines.Add(line);
                    else
                    if (line.LineTotalBalance > decimal.Zero)
                        filteredLines.Add(line);
                }

                // Both branches assign through the Lines setter, so the existing collection
                // instance is cleared and refilled.
                Lines = new ObservableCollection<ContractLine>(filteredLines);
            }
            else
                Lines = new ObservableCollection<ContractLine>(allLines);
        }

        /// <summary>
        /// Copies stored column values into the user-field objects and the UserFieldItems map,
        /// matching each field by its prefixed column name.
        /// </summary>
        private void FillUserFieldsByColumns()
        {

            foreach (var field in UserFields)
            {
                // The column name is built with Prefix.UserFieldName, and the same prefixed name
                // is used as the dictionary key below, so lookups into UserFieldItems must use the
                // prefixed form.
                var currentColumn = Collumns.Where(c => c.Name == Prefix.UserFieldName(field.FieldName)).FirstOrDefault();

                // A user field with no matching column keeps its current value and gets no
                // dictionary entry.
                if (currentColumn == null)
                    continue;

                // The dictionary indexer adds the key or overwrites it, so a duplicate field name
                // leaves the last column value in place.
                field.Value = currentColumn.Value;
                ((IDictionary<string, object>)UserFieldItems)[Prefix.UserFieldName(field.FieldName)] = currentColumn.Value;
            }
        }

        /// <summary>
        /// Completes an add: saves the children, rewrites the header totals, requests approval for
        /// non-drafts, reloads everything and runs the add validations, in that order.
        /// </summary>
        private void Contract_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            // The child collections are stamped with Id and saved exactly as on an update.
            Contract_OnAfterSave(sender, e);

            // The row takes the DocTotal and Balance of the balances the line saves wrote (a line typed with its balance
            // already worked out tells no change when its save writes the same balance) before the approval reads its
            // stored total.
            RefreshTotal();
            // The update statement is generated from this contract's own columns, so the totals
            // just set by RefreshTotal reach the stored row. The first tuple item is executed as
            // the statement and the second as its arguments.
            var totals = Obberel.DI.SqlDialects.SqlDialectFactory.Generator.GetUpdateStatment(this);
            Connection.Instance.SqlServerExecute(totals.Item1, totals.Item2);

            // Drafts skip approval, so approval is requested only once the contract is not a
            // draft, and only after the stored totals have been written.
            if (!IsDraft())
            {
                CreateApproval();
            }

            // Reselecting rebuilds every collection from what was actually saved, including the
            // line filters from the view settings.
            Contract_OnAfterSelect(sender, e);

            // Validation runs after the reload, against contract Id with the Add transaction type.
            UserValidationService.ExecuteValidation(ValidationPlaceEnum.Contract, Id, UserValidation.TransactionType.Add);
        }

        /// <summary>
        /// Sends this contract to approval through the contract approval service, passing its Id, a
        /// default second argument, the user name of the current connection and the contract type.
        /// </summary>
        public void CreateApproval()
        {
            ApprovalService service = ApprovalServiceFactory.CreateApprovalForContract();
            service.SendDocToApproval(Id, default, Connection.Instance.ConnectionParameter.UserName, ContractTypeEnum);
        }

        /// <summary>
        /// Copies each approval sequence configured for the Contract place into a
        /// ContractApprovalSequence tied to this contract, then saves them in one call. With no
        /// configured sequences, an empty list is passed to SaveLines.
        /// </summary>
        private void CreateApprovalSequenceIfExists()
        {
            List<ContractOne.DI.Approvals.ApprovalSequence> sequences = DBContractOne.GetAll<ContractOne.DI.Approvals.ApprovalSequence>
                       (new KeyValuePair<string, object>(ContractOne.DI.Approvals.ApprovalSequence.FieldsName.PlaceId, ((int)ApprovalPlaceEnum.Contract).ToInteger()));

            List<ContractApprovalSequence> approvalSequences = new List<ContractApprovalSequence>();

            // Sequences are processed in ascending SeqId order, so the saved rows follow that
            // order.
            foreach (var sequence in sequences.OrderBy(c => c.SeqId))
            {
                ContractApprovalSequence approvalSequence = DBContractOne.CreateObject<ContractApprovalSequence>();

                approvalSequence.FillBySequence(sequence);
                // ContractId is set after FillBySequence, so the contract's Id wins even if the
                // fill writes that field.
                approvalSequence.ContractId = Id;

                approvalSequences.Add(approvalSequence);
            }

            DBContractOne.SaveLines(approvalSequences);
        }

        /// <summary>
        /// Prepares and writes every child collection handled here. It runs on each save and,
        /// through Contract_OnAfterAdd, on adds.
        /// </summary>
        private void Contract_OnAfterSave(object sender, TableAdapterEventArgs e)
        {
            foreach (var line in Lines)
            {
                // Each line's unit price is validated against this contract before anything is
                // written.
                line.ValidatePriceUnit(this);

                line.ContractId = Id;

                // ApportionmentEffectiveId is rebuilt from scratch on each save, so apportionments
                // removed since the last save drop out of it.
                line.ApportionmentEffectiveId = string.Empty;

                string approporationCardCodeLine = "";

                // Builds a string of card codes, each followed by ';', from the apportionments
                // that are not marked Removed. For codes A1 and B2 it yields "A1;B2;".
                foreach (Apportionment apportionment in line.Apportionments)
                {
                    if (apportionment.StateRecord == eState.Removed)
                        continue;

                    // The string is capped at 200 characters. A code that would overflow is
                    // skipped, but later shorter codes can still fit: at 195 characters, a
                    // 5-character code needs 201 and is skipped, while a 3-character code needs
                    // 199 and is added.
                    if (approporationCardCodeLine.Length + apportionment.CardCode.Length + 1 > 200)
                        continue;

                    approporationCardCodeLine += (apportionment.CardCode + ';');
                }

                line.ApportionmentEffectiveId = approporationCardCodeLine;
            }

            // Runs after the apportionment string is built and before currency is set and anything
            // is saved.
            SetNotUseListItemIfNotAllowed();

            // ToList takes a snapshot, so the iteration runs over a copy of the observable
            // collection.
            Lines.ToList().ForEach(c => c.SetCurrency(Currency));
            // Every child collection receives the contract Id before any save, so no child is
            // written without its parent key.
            Discounts.ToList().ForEach(c => c.ContractId = Id);
            Documents.ForEach(c => c.ContractId = Id);
            Taxes.ToList().ForEach(c => c.ContractId = Id);
            Representatives.ToList().ForEach(c => c.ContractId = Id);
            Undertakings.ForEach(c => c.ContractId = Id);
            ContractCompanySources.ForEach(c => c.ContractId = Id);

            // Lines are saved first, then discounts, documents, taxes, representatives,
            // undertakings and company sources. Additives, equipments and deliveries are not
            // written here.
            SaveLines(Lines);
            SaveLines(Discounts);
            SaveLines(Documents);
            SaveLines(Taxes);
            SaveLines(Representatives);
            SaveLines(Undertakings);
            SaveLines(ContractCompanySources);
        }

        /// <summary>
        /// Builds a contract from another one. CopyBy copies the header, and then lines, discounts,
        /// additives and documents are added as new child objects built by their own copy
        /// constructors, not shared references.
        /// </summary>
        public Contract(Contract pContract) : this()
        {
            CopyBy(pContract);

            // Adding to Lines raises the collection's Add events, so any handler subscribed to it
            // sees each copied line.
            pContract.Lines.ToList().ForEach(item => Lines.Add(new ContractLine(item)));
            pContract.Discounts.ToList().ForEach(item => Discounts.Add(new ContractDiscountLine(item)));
            // Additives and Documents are used directly here, so they must already be non-null
            // after this().
            pContract.Additives.ForEach(c => Additives.Add(new ContractAdditive(c)));
            pContract.Documents.ForEach(c => Documents.Add(new ContractDocument(c)));
        }

        #region Fields [ FieldsName ]

        [NoUpdateFields]
        public int Id
        {
            get
            {
                return m_Id.GetInt32();
            }
            set
            {
                m_Id.Value = value;
            }
        }

        [NoUpdateFields]
        public int CompanyId
        {
            get
            {
                return m_CompanyId.GetInt32();
            }
            set
            {
                m_CompanyId.Value = value;
            }
        }

        /// <summary>
        /// SourceDocumentSheet is a plain auto-property, unlike its neighbours, which read and
        /// write m_ backing column objects.
        /// </summary>
        public bool SourceDocumentSheet { get; set; }

        [SizeField(50)]
        public string AlternateNumber
        {
            get
            {
                return m_AlternateNumber.GetString();
            }
            set
            {
                m_AlternateNumber.Value = value;
            }
        }

        /// <summary>
        /// The setter is private, so outside this class the status changes only through
        /// ContractStatusEnum, whose setter is internal.
        /// </summary>
        public int ContractStatusId
        {
            get
            {
                return m_ContractStatusId.GetInt32();
            }
            private set
            {
                m_ContractStatusId.Value = value;
            }
        }

        /// <summary>
        /// An enum view over ContractStatusId. Casting an int that no member defines does not
        /// throw; the enum simply holds the raw number.
        /// </summary>
        public ContractStatusEnum ContractStatusEnum
        {
            get
            {
                return (ContractStatusEnum)ContractStatusId;
            }
            internal set
            {
                ContractStatusId = value.To<int>();
            }
        }

        public int ClassificationId
        {
            get
            {
                return m_ClassificationId.GetInt32();
            }
            set
            {
                m_ClassificationId.Value = value;
            }
        }

        [SizeField(15)]
        public string CardCode
        {
            get
            {
                return m_CardCode.GetString();
            }
            set
            {
                m_CardCode.Value = value;
            }
        }

        [SizeField(100)]
        public string CardName
        {
            get
            {
                return m_CardName.GetString();
            }
            set
            {
                m_CardName.Value = value;
            }
        }

        [SizeField(100)]
        public string CardFName
        {
            get
            {
                return m_CardFName.GetString();
            }
            set
            {
                m_CardFName.Value = value;
            }
        }

        public int ContractTypeId
        {
            get
            {
                return m_ContractTypeId.GetInt32();

            }
            set
            {
                m_ContractTypeId.Value = value;
            }
        }

        /// <summary>
        /// Reading and writing go through ContractTypeId, so both properties always reflect one
        /// stored value.
        /// </summary>
        public ContractTypeEnum ContractTypeEnum
        {
            get
            {
                return (ContractTypeEnum)this.ContractTypeId;
            }
            set
            {
                this.ContractTypeId = value.To<int>();
            }
        }

        public DateTime DateStart
        {
            get
            {
                return m_DateStart.GetDateTime();
            }
            set
            {
                m_DateStart.Value = value;
            }
        }

        public DateTime DateEnd
        {
            get
            {
                return m_DateEnd.GetDateTime();
            }
            set
            {
                m_DateEnd.Value = value;
            }
        }

        public DateTime DateConclusion
        {
            get
            {
                return m_DateConclusion.GetDateTime();
            }
            set
            {
                m_DateConclusion.Value = value;
            }
        }

        /// <summary>
        /// The header Balance is described by the comment in Contract_OnAfterAdd as being refreshed
        /// by RefreshTotal before the totals are written back.
        /// </summary>
        public decimal Balance
        {
            get
            {
                return m_Balance.GetDecimal();
            }
            set
            {
                m_Balance.Value = value;
            }
        }

        /// <summary>
        /// The setter clears and refills the same collection instance instead of replacing it, so
        /// any handler subscribed to it keeps receiving events. The values are copied with ToList
        /// first, and a null value throws.
        /// </summary>
        public ObservableCollection<ContractLine> Lines
        {
            get
            {
                return _contractLines;
            }
            set
            {
                _contractLines.Clear();
                value.ToList().ForEach(c => _contractLines.Add(c));
            }
        }

        /// <summary>
        /// Same refill-in-place pattern as Lines. Each added discount raises an Add event.
        /// </summary>
        public ObservableCollection<ContractDiscountLine> Discounts
        {
            get
            {
                return _discountLines;
            }
            set
            {
                _discountLines.Clear();
                value.ToList().ForEach(c => _discountLines.Add(c));
            }
        }

        /// <summary>
        /// Same refill-in-place pattern. Each tax added this way raises an Add event and is
        /// subscribed to by ContractTaxesCollectionChanged.
        /// </summary>
        public ObservableCollection<ContractTax> Taxes
        {
            get
            {
                return contractTaxes;
            }
            set
            {
                contractTaxes.Clear();
                value.ToList().ForEach(c => contractTaxes.Add(c));
            }
        }

        /// <summary>
        /// These list properties have no change notification, so adding or removing their items
        /// does not trigger RefreshTotal.
        /// </summary>
        public List<ContractAdditive> Additives { get; set; }

        public List<ContractEquipment> Equipments { get; set; }

        public List<ContractDocument> Documents { get; set; }

        public List<ContractLineDelivery> Deliveries { get; set; }

        public List<ContractUndertaking> Undertakings { get; set; }

        public List<ContractCompanySource> ContractCompanySources { get; set; }

        /// <summary>
        /// Representatives is an observable collection, but its setter replaces the instance
        /// instead of refilling it as Lines does.
        /// </summary>
        public ObservableCollection<ContractRepresentative> Representatives { get; set; }

        [SizeField(254)]
        public string PurposeContract
        {
            get
            {
                return m_PurposeContract.GetString();
            }
            set
            {
                m_PurposeContract.Value = value;
            }
        }

        [SizeField(512)]
        public string Comments
        {
            get
            {
                return m_Comments.GetString();
            }
            set
            {
                m_Comments.Value = value;
            }
        }

        public decimal MeasurementTotal
        {
            get
            {
                return m_MeasurementTotal.GetDecimal();
            }
            set
            {
                m_MeasurementTotal.Value = value;
            }
        }

        /// <summary>
        /// AdditiveTotal is added to DocTotal to give CurrentValue when the contract is selected.
        /// </summary>
        public decimal AdditiveTotal
        {
            get
            {
                return m_AdditiveTotal.GetDecimal();
            }
            set
            {
                m_AdditiveTotal.Value = value;
            }
        }

        public decimal DocTotal
        {
            get
            {
                return m_DocTotal.GetDecimal();
            }
            set
            {
                m_DocTotal.Value = value;
            }
        }

        /// <summary>
        /// The private setter keeps TaxTotal writable only inside this class.
        /// </summary>
        public decimal TaxTotal
        {
            get
            {
                return m_TaxTotal.GetDecimal();
            }
            private set
            {
                m_TaxTotal.Value = value;
            }
        }

        public int QuotationId
        {
            get
            {
                return m_QuotationId.GetInt32();
            }
            set
            {
                m_QuotationId.Value = value;
            }
        }

        public int EngineerId
        {
            get
            {
                return m_EngineerId.GetInt32();
            }
            set
            {
                m_EngineerId.Value = value;
            }
        }

        public decimal Guarantee
        {
            get
            {
                return m_Guarantee.GetDecimal();
            }
            set
            {
                m_Guarantee.Value = value;
            }
        }

        [SizeField(8)]
        public string OcrCode
        {
            get
            {
                return m_OcrCode.GetString();
            }
            set
            {
                m_OcrCode.Value = value;
            }
        }

        [SizeField(8)]
        public string OcrCode2
        {
            get
            {
                return m_OcrCode2.GetString();
            }
            set
            {
                m_OcrCode2.Value = value;
            }
        }

        [SizeField(8)]
        public string OcrCode3
        {
            get
            {
                return m_OcrCode3.GetString();
            }
            set
            {
                m_OcrCode3.Value = value;
            }
        }

        [SizeField(8)]
        public string OcrCode4
        {
            get
            {
                return m_OcrCode4.GetString();
            }
            set
            {
                m_OcrCode4.Value = value;
            }
        }

        [SizeField(8)]
        public string OcrCode5
        {
            get
            {
                return m_OcrCode5.GetString();
            }
            set
            {
                m_OcrCode5.Value = value;
            }
        }

        /// <summary>
        /// CurrentValue is overwritten with DocTotal + AdditiveTotal on every select, so a value
        /// set directly lasts only until the next reload.
        /// </summary>
        public decimal CurrentValue
        {
            get
            {
                return m_CurrentValue.GetDecimal();
            }
            set
            {
                m_CurrentValue.Value = value;
            }
        }

        public bool AllowChangePartner
        {
            get
            {
                return m_AllowChangePartner.GetBoolean();
            }
            set
            {
                m_AllowChangePartner.Value = value;
            }
        }

        [NoUpdateFields]
        public DateTime DateAdd
        {
            get
            {
                return m_DateAdd.GetDateTime();
            }
            set
            {
                m_DateAdd.Value = value;
            }
        }

        [SizeField(20)]
        public string ProjectId
        {
            get
            {
                return m_ProjectId.GetString();
            }
            set
            {
                m_ProjectId.Value = value;
            }
        }

        public bool ProBonoRelationShip
        {
            get
            {
                return m_ProBonoRelationShip.GetBoolean();
            }
            set
            {
                m_ProBonoRelationShip.Value = value;
            }
        }

        public bool ExpensesRefund
        {
            get
            {
                return m_ExpensesRefund.GetBoolean();
            }
            set
            {
                m_ExpensesRefund.Value = value;
            }
        }

        [SizeField(50)]
        public string Fine
        {
            get
            {
                return m_Fine.GetString();
            }
            set
            {
                m_Fine.Value = value;
            }
        }

        public bool AllowAdvance
        {
            get
            {
                return m_AllowAdvance.GetBoolean();
            }
            set
            {
                m_AllowAdvance.Value = value;
            }
        }

        public bool Royalties
        {
            get
            {
                return m_Royalties.GetBoolean();
            }
            set
            {
                m_Royalties.Value = value;
            }
        }

        public int OrderId
        {
            get
            {
                return m_OrderId.GetInt32();
            }
            set
            {
                m_OrderId.Value = value;
            }
        }

        [SizeField(500)]
        public string ObjectOfTheContract
        {
            get
            {
                return m_ObjectOfTheContract.GetString();
            }
            set
            {
                m_ObjectOfTheContract.Value = value;
            }
        }

        [SizeField(50)]
        public string RoyaltiesDesc
        {
            get
            {
                return m_RoyaltiesDesc.GetString();
            }
            set
            {
                m_RoyaltiesDesc.Value = value;
            }
        }

        [SizeField(4000)]
        public string Header
        {
            get
            {
                return m_Header.GetString();
            }
            set
            {
                m_Header.Value = value;
            }
        }

        [SizeField(4000)]
        public string Footer
        {
            get
            {
                return m_Footer.GetString();
            }
            set
            {
                m_Footer.Value = value;
            }
        }

        /// <summary>
        /// Currency is pushed to every line through SetCurrency on each save.
        /// </summary>
        public string Currency
        {
            get
            {
                return m_Currency.GetString();
            }
            set
            {
                m_Currency.Value = value;
            }
        }

        public bool CloseWhenBalanceIsZero
        {
            get
            {
                return m_CloseWhenBalanceIsZero.GetBoolean();
            }
            set
            {
                m_CloseWhenBalanceIsZero.Value = value;
            }
        }

        public string PaymentMethod
        {
            get
            {
                return m_PaymentMethod.GetString();
            }
            set
            {
                m_PaymentMethod.Value = value;
            }
        }

        /// <summary>
        /// TypeDocumentId and ObjetcTypeDocumentEnum share m_TypeDocumentId, and both setters are
        /// private.
        /// </summary>
        public int TypeDocumentId
        {
            get
            {
                return m_TypeDocumentId.GetInt32();
            }
            private set
            {
                m_TypeDocumentId.Value = value;
            }
        }

        [SizeField(30)]
        public string BlockingReason
        {
            get
            {
                return m_BlockingReason.GetString();
            }
            set
            {
                m_BlockingReason.Value = value;
            }
        }

        /// <summary>
        /// Reads the same backing value as TypeDocumentId, so changing either property changes
        /// both.
        /// </summary>
        public ObjectTypeDocumentEnum ObjetcTypeDocumentEnum
        {
            get
            {
                return (ObjectTypeDocumentEnum)m_TypeDocumentId.GetInt32();
            }
            private set
            {
                m_TypeDocumentId.Value = value.To<int>();
            }
        }

        [NoUpdateFields]
        public int ObjTypeSbo
        {
            get
            {
                return m_ObjTypeSbo.GetInt32();

            }
            set
            {
                m_ObjTypeSbo.Value = value;
            }
        }

        /// <summary>
        /// An enum view over ObjTypeSbo using the BoObjectTypes type from SAPbobsCOM, converted
        /// with To&lt;int&gt; when set.
        /// </summary>
        public BoObjectTypes ObjTypeSboEnum
        {
            get
            {
                return (BoObjectTypes)ObjTypeSbo;
            }
            set
            {
                ObjTypeSbo = value.To<int>();
            }
        }

        [NoUpdateFields]
        public int DocEntrySbo
        {
            get
            {
                return m_DocEntrySbo.GetInt32();
            }
            set
            {
                m_DocEntrySbo.Value = value;
            }
        }

        public int TermInMonths
        {
            get
            {
                return m_TermInMonths.GetInt32();
            }
            set
            {
                m_TermInMonths.Value = value;
            }
        }

        [SizeField(8)]
        public string ShipToCode
        {
            get
            {
                return m_ShipToCode.GetString();
            }
            set
            {
                m_ShipToCode.Value = value;
            }
        }

        [SizeField(8)]
        public string PayToCode
        {
            get
            {
                return m_PayToCode.GetString();
            }
            set
            {
                m_PayToCode.Value = value;
            }
        }

        public int RmvCalculationTypeId
        {
            get
            {
                return m_RmvCalculationTypeId.GetInt32();
            }
            set
            {
                m_RmvCalculationTypeId.Value = value;
            }
        }

        /// <summary>
        /// Writes through RmvCalculationTypeId with a plain int cast, so both properties always
        /// reflect one stored value.
        /// </summary>
        public RmvCalculationTypeEnum RmvCalculationTypeEnum
        {
            get
            {
                return (RmvCalculationTypeEnum)RmvCalculationTypeId;
            }
            set
            {
                RmvCalculationTypeId = (int)value;
            }
        }

        public int StoreId
        {
            get
            {
                return m_StoreId.GetInt32();
            }
            set
            {
                m_StoreId.Value = value;
            }
        }

        [SizeField(15)]
        public string ProductOwnerCode
        {
            get
            {
                return m_ProductOwnerCode.GetString();
            }
            set
            {
                m_ProductOwnerCode.Value = value;
            }
        }

        [SizeField(100)]
        public string ProductOwnerName
        {
            get
            {
                return m_ProductOwnerName.GetString();
            }
            set
            {
                m_ProductOwnerName.Value = value;
            }
        }

        public bool AvailableProduct
        {
            get
            {
                return m_AvailableProduct.GetBoolean();
            }
            set
            {
                m_AvailableProduct.Value = value;
            }
        }

        public decimal MeldeVelInterest
        {
            get
            {
                return m_MeldeVelInterest.GetDecimal();
            }
            set
            {
                m_MeldeVelInterest.Value = value;
            }
        }

        public decimal MeldeVelFine
        {
            get
            {
                return m_MeldeVelFine.GetDecimal();
            }
            set
            {
                m_MeldeVelFine.Value = value;
            }
        }

        public int ProductSaleReportType
        {
            get
            {
                return m_ProductSaleReportType.GetInt32();
            }
            set
            {
                m_ProductSaleReportType.Value = value;
            }
        }

        public ContractOne.DI.Undertakings.Products.ProductSaleReports.ProductSaleReportTypeEnum ProductSaleReportTypeEnum
        {
            get
            {
                return (ContractOne.DI.Undertakings.Products.ProductSaleReports.ProductSaleReportTypeEnum)ProductSaleReportType;
            }
            set
            {
                ProductSaleReportType = (int)value;
            }
        }

        [NoUpdateFields]
        public int CreatedBy
        {
            get
            {
                return m_CreatedBy.GetInt32();
            }
            set
            {
                m_CreatedBy.Value = value;
            }
        }

        /// <summary>
        /// CreatedBy and CreatedByEnum share one stored int, as do ApprovalBy and ApprovalByEnum
        /// below.
        /// </summary>
        public SourceApplicationEnum CreatedByEnum
        {
            get
            {
                return (SourceApplicationEnum)CreatedBy;
            }
            set
            {
                CreatedBy = (int)value;
            }
        }

        public int ApprovalBy
        {
            get
            {
                return m_ApprovalBy.GetInt32();
            }
            set
            {
                m_ApprovalBy.Value = value;
            }
        }

        public SourceApplicationEnum ApprovalByEnum
        {
            get
            {
                return (SourceApplicationEnum)ApprovalBy;
            }
            set
            {
                ApprovalBy = (int)value;
            }
        }

        public bool ContractGroupingParameter
        {
            get
            {
                return m_ContractGroupingParameter.GetBoolean();
            }
            set
            {
                m_ContractGroupingParameter.Value = value;
            }
        }

        public bool AccountsForParticipation
        {
            get
            {
                return m_AccountsForParticipation.GetBoolean();
            }
            set
            {
                m_AccountsForParticipation.Value = value;
            }
        }

        public bool BillinginSystemCurrency
        {
            get
            {
                return m_BillinginSystemCurrency.GetBoolean();
            }
            set
            {
                m_BillinginSystemCurrency.Value = value;
            }
        }

        [SizeField(150)]
        public string UserName
        {
            get
            {
                return m_UserName.GetString();
            }
            set
            {
                m_UserName.Value = value;
            }
        }

        #region Methods [ private/public ]

        /// <summary>
        /// Reacts only to Add events on the lines. It subscribes each new line so edits to listed
        /// properties refresh the totals, and it gives new lines default values from the header.
        /// </summary>
        private void contractLines_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (ContractLine item in e.NewItems)
                {
                    // The subscription happens before the DisableCollectionChanged check, so the
                    // added line is tracked for totals even when the defaults are suppressed.
                    item.PropertyChanged += item_PropertyChanged;
                    // The return exits the whole handler, so no defaults are applied while
                    // DisableCollectionChanged is set.
                    if (DisableCollectionChanged) return;

                    // Only lines in the New state with a zero guarantee inherit the header's
                    // Guarantee. With a header value of 5, a new line at 0 gets 5, and a new line
                    // at 3 keeps 3.
                    if (item.StateRecord == eState.New && item.Guarantee == decimal.Zero)
                        item.Guarantee = Guarantee;

                    // For customer contracts, a new line with no apportionments gets a single
                    // apportionment of 100 percent to the contract's own partner, dated on the
                    // server date with the time stripped.
                    if (ContractTypeEnum == Contracts.ContractTypeEnum.Customer)
                        if (item.StateRecord == eState.New && item.Apportionments.Count == 0)
                        {
                            var appor = DBContractOne.CreateObject<Apportionment>();
                            appor.ContractId = this.Id;
                            appor.EffectiveDate = DataBaseAdapter.GetServerDate().Date;
                            appor.CardCode = this.CardCode;
                            appor.CardName = this.CardName;
                            appor.Percentage = 100;
                            appor.ItemCode = item.ItemCode;
                            appor.ItemName = item.ItemName;
                            appor.CompanyId = this.CompanyId;
                            appor.Usages = item.UsageId;
                            appor.WhsCode = item.WhsCode;

                            item.Apportionments.Add(appor);
                        }
                }
            }
        }

        /// <summary>
        /// Subscribes each added discount line, then recalculates totals on every change action,
        /// including removals and resets.
        /// </summary>
        private void DiscountLinesCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (ContractDiscountLine item in e.NewItems)
                {
                    item.PropertyChanged += discountLine_PropertyChanged;
                }
            }

            RefreshTotal();
        }

        /// <summary>
        /// Subscribes each added tax to property changes and to record-state changes, and
        /// recalculates totals on every change action.
        /// </summary>
        private void ContractTaxesCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add)
            {
                foreach (ContractTax item in e.NewItems)
                {
                    item.PropertyChanged += tax_PropertyChanged;
                    item.OnStateRecordChanged += tax_OnStateRecordChanged;
                }
            }
            RefreshTotal();
        }

        /// <summary>
        /// A change of record state, such as marking a tax Removed, triggers a recalculation even
        /// though the tax stays in the collection.
        /// </summary>
        private void tax_OnStateRecordChanged(object Sender, ChangeStateEventArgs e)
        {
            RefreshTotal();
        }

        /// <summary>
        /// Only changes to Rate or WtCode trigger a recalculation. Other tax properties are
        /// ignored.
        /// </summary>
        private void tax_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            List<string> propertiesToRefresTotal = new List<string>()
            {
                ContractTax.FieldsName.Rate,
                ContractTax.FieldsName.WtCode
            };

            if (propertiesToRefresTotal.Contains(e.PropertyName))
                RefreshTotal();
        }

        /// <summary>
        /// Only changes to the listed line properties call RefreshTotal. The list covers amounts,
        /// quantities, balances, tax rate, billing type and the date and recurrence fields, so
        /// edits to any other property leave the totals alone.
        /// </summary>
        private void item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            List<string> propertiesToRefresTotal = new List<string>()
            {
                ContractLine.FieldsName.LineTotal,
                ContractLine.FieldsName.Quantity,
                ContractLine.FieldsName.PriceUnit,
                ContractLine.FieldsName.QuantityBalance,
                ContractLine.FieldsName.LineTotalBalance,
                ContractLine.FieldsName.InicialBalance,
                ContractLine.FieldsName.InicialBalanceQuantity,
                ContractLine.FieldsName.TaxRate,
                ContractLine.FieldsName.BillingType,
                ContractLine.FieldsName.DueDateBase,
                ContractLine.FieldsName.BirthdayDate,
                ContractLine.FieldsName.RecurrenceType
            };

            if (propertiesToRefresTotal.Contains(e.PropertyName))
                RefreshTotal();
        }

        /// <summary>
        /// Only changes to DiscTotal, DocTotal or DiscValue on a discount line trigger a
        /// recalculation.
        /// </summary>
        private void discountLine_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            List<string> propertiesToRefresTotal = new List<string>()
            {
                ContractDiscountLine.FieldsName.DiscTotal,
                ContractDiscountLine.FieldsName.DocTotal,
                ContractDiscountLine.FieldsName.DiscValue
            };

            if (propertiesToRefresTotal.Contains(e.PropertyName))
                RefreshTotal();
        }
        #endregion
        #endregion
    }
}
