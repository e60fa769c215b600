/*
 * Part of the Contract class that copies user-defined field values from an SAP document or a
 * DataRow into the contract. It also pushes record-state changes down to child collections and
 * keeps the contract's undertakings in sync with a chosen list. Most of the rest are validations
 * that throw an Exception with a localized message at the first broken rule, rather than returning
 * a result. Several methods reload related rows through DBContractOne by this contract's Id and
 * replace the in-memory collection, so unsaved edits to that collection are lost. Undertaking sync
 * relies on those loaded rows and their StateRecord values to decide what to add, restore or
 * delete.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.ContractProducts;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Extentions;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.AlternativeNumbers;
using ContractOne.DI.Settings.ClassificationsUsers;
using ContractOne.DI.UserFieldsDoc;
using Obberel.DI;
using Obberel.Framework;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;

namespace ContractOne.DI.Contracts;

public partial class Contract : TableAdapter
{
    /// <summary>
    /// Only fields flagged OnSap are read. Each value is looked up in the SAP document under the
    /// prefixed field name and converted to the CLR type that matches the field's DbType. It is
    /// then mirrored into the UserFieldItems dynamic object under that same prefixed key. A null
    /// document value skips the field, leaving both its Value and its dictionary entry untouched.
    /// </summary>
    public void FillUserFieldsByDocument(Documents document)
    {
        foreach (var userField in UserFields.Where(c => c.OnSap))
        {
            var docuentUserField = document.UserFields.Fields.Item(Prefix.UserFieldName(userField.FieldName)).Value;

            if (docuentUserField == null) continue;

            // Currency and Date have no conversion, so Value keeps whatever it held before, and
            // that earlier value is still written to UserFieldItems below.
            switch (userField.Type)
            {
                case System.Data.DbType.DateTime:
                    userField.Value = docuentUserField.To<DateTime>();
                    break;
                case System.Data.DbType.Decimal:
                    userField.Value = docuentUserField.To<decimal>();
                    break;
                case System.Data.DbType.Int32:
                    userField.Value = docuentUserField.To<int>();
                    break;
                case System.Data.DbType.Boolean:
                    userField.Value = docuentUserField.To<bool>();
                    break;
                case System.Data.DbType.String:
                    userField.Value = docuentUserField.To<string>();
                    break;
                case System.Data.DbType.Currency:
                    break;
                case System.Data.DbType.Date:
                    break;
            }

            ((IDictionary<string, object>)UserFieldItems)[Prefix.UserFieldName(userField.FieldName)] = userField.Value;
        }
    }

    /// <summary>
    /// Unlike the SAP overload, this one walks every user field, not only the OnSap ones. It reads
    /// the column by the bare FieldName, while the UserFieldItems key stays prefixed.
    /// </summary>
    public void FillUserFieldsByDocument(System.Data.DataRow document)
    {
        foreach (var userField in this.UserFields)
        {
            var docuentUserField = document[userField.FieldName];

            if (docuentUserField == null) throw new Exception(LanguageExtension.i18n("Campo de usuário [{0}] não encontrado", userField.FieldName));

            // A database NULL skips the field, so its previous Value and dictionary entry are kept
            // rather than cleared.
            if (System.DBNull.Value.Equals(docuentUserField)) continue;

            switch (userField.Type)
            {
                case System.Data.DbType.DateTime:
                    userField.Value = docuentUserField.To<DateTime>();
                    break;
                case System.Data.DbType.Decimal:
                    userField.Value = docuentUserField.To<decimal>();
                    break;
                case System.Data.DbType.Int32:
                    userField.Value = docuentUserField.To<int>();
                    break;
                case System.Data.DbType.Boolean:
                    userField.Value = docuentUserField.To<bool>();
                    break;
                case System.Data.DbType.String:
                    userField.Value = docuentUserField.To<string>();
                    break;
                case System.Data.DbType.Currency:
                    break;
                case System.Data.DbType.Date:
                    break;
            }

            ((IDictionary<string, object>)UserFieldItems)[Prefix.UserFieldName(userField.FieldName)] = userField.Value;
        }
    }

    /// <summary>
    /// Runs only while the contract is editable. Existing lines and apportionments are flagged
    /// Modified so the new CardCode and CardName are persisted. Created or Deleted rows keep their
    /// state but still receive the contract's current partner.
    /// </summary>
    public void RefreshCardCodeInApportionment()
    {
        if (!IsEditbale()) return;

        foreach (var item in Lines)
        {
            if (Verify.IsEqualStateRecord(item, eState.Existing))
                item.SetModifyState();

            foreach (var ItemApportionment in item.Apportionments)
            {
                if (Verify.IsEqualStateRecord(ItemApportionment, eState.Existing))
                    ItemApportionment.SetModifyState();

                ItemApportionment.CardCode = CardCode;
                ItemApportionment.CardName = CardName;
            }
        }
    }

    /// <summary>
    /// Lines in Existing or Created state take the new state and cascade it to their own children.
    /// Discounts, documents, taxes and representatives change only when Existing, so their Created
    /// and Deleted rows keep their state.
    /// </summary>
    public void ChangeStateRecordForNewLines(eState state)
    {
        foreach (var item in Lines)
        {
            if (item.StateRecord == eState.Existing || item.StateRecord == eState.Created)
            {
                item.StateRecord = state;
                item.ChangeStateRecordForNewLines(state);
            }
        }

        foreach (var discount in Discounts)
            if (discount.StateRecord == eState.Existing) discount.StateRecord = state;

        foreach (var document in Documents)
            if (document.StateRecord == eState.Existing) document.StateRecord = state;

        foreach (var tax in Taxes)
            if (tax.StateRecord == eState.Existing) tax.StateRecord = state;

        foreach (var representative in Representatives)
            if (representative.StateRecord == eState.Existing) representative.StateRecord = state;
    }

    public void ValidCardCode()
    {
        if ((CardCode.IsNullOrEmpty())) throw new Exception(LanguageExtension.i18n("Parceiro de negócio não informado"));
    }

    public void ValidContractId()
    {
        if ((Id.IsNullOrZero())) throw new Exception(LanguageExtension.i18n("Adicione o contrato para criar serviço ou atividade vinculada ao mesmo."));
    }

    /// <summary>
    /// Adds GetBalanceToValidMsrInitial over non-deleted lines. For example, lines with balances
    /// 100 and 50 plus a deleted line of 30 give 150.
    /// </summary>
    public decimal GetSumLineTotal()
    {
        var lines = Lines.Where(c => !Verify.IsEqualStateRecord(c, eState.Deleted));
        decimal msrInitialBalance = 0;
        foreach (var line in lines)
            msrInitialBalance += line.GetBalanceToValidMsrInitial();

        return msrInitialBalance;
    }

    /// <summary>
    /// Unlike GetSumLineTotal, this sums the stored InicialBalance property directly, again
    /// skipping deleted lines.
    /// </summary>
    public decimal GetTotalInitialMeasurement()
    {
        return Lines.Where(c => !Verify.IsEqualStateRecord(c, eState.Deleted)).Sum(c => c.InicialBalance);
    }

    public void SetDefaultUserFields()
    {
        // Defaults are applied only to a new contract, so loading an existing one never overwrites
        // its stored user-field values.
        if (Verify.IsEqualStateRecord(this, eState.Created))
        {
            UserFieldHelper userFieldHelper = new UserFieldHelper();
            userFieldHelper.SetDefaultValue(UserFields, UserFieldItems);
        }
    }

    /// <summary>
    /// With the restriction setting on, the user needs at least one ClassificationUser row matching
    /// both the classification and the user code. If none exists, the error names the operation
    /// (create for a new contract, update/view otherwise) and the classification loaded by key.
    /// </summary>
    public void ValidateClassificationUser(Setting setting, int classificationId, string userCode)
    {
        if (setting.RestrictContractByClassification)
        {
            var classificationsUsers = DBContractOne.GetAll<ClassificationUser>(
                   new KeyValuePair<string, object>(ClassificationUser.FieldsName.ClassificationId, classificationId),
                   new KeyValuePair<string, object>(ClassificationUser.FieldsName.UserCode, userCode)
                   );

            if (classificationsUsers.Count == 0)
            {
                var operation = Verify.IsEqualStateRecord(this, eState.Created) ? LanguageExtension.i18n("criar") : LanguageExtension.i18n("atualizar/visualizar");
                var classification = DBContractOne.GetByKey<Classification>(classificationId, LanguageExtension.i18n("Classificação"));
                throw new Exception(LanguageExtension.i18n("Usuário não tem permissão para {0} contratos com a classificação [{1}]", operation, classification.Name));
            }
        }
    }

    public void ValidPriceGuarantee()
    {
        // A price-guarantee line is allowed only on a supplier contract, so a consumer contract
        // with any such line throws.
        if (IsConstumerContract() && Lines.ToList().Exists(c => c.IsPriceGuarantee()))
        {
            throw new Exception(LanguageExtension.i18n("Processo de preço garantido é possível apenas para contrato de fornecedor"));
        }
    }

    public void FillLineItemsOnLines()
    {
        Lines.ToList().ForEach(c => c.FillLineItems());
    }

    public void FillLineTreesOnLines()
    {
        Lines.ToList().ForEach(c => c.FillLineTrees());
    }

    public void FillSaleRepRangesOnLines()
    {
        Lines.ToList().ForEach(c => c.FillSaleRepRanges());
    }

    public void FillLimitValuesOnLines()
    {
        // For each line, expression parameters are filled before distribution values.
        Lines.ToList().ForEach(c =>
        {
            c.FillExpressionParams();
            c.FillDistributionValues();
        });
    }

    public void FillContractCompanySources()
    {
        // Replaces ContractCompanySources with every row whose ContractId equals this contract's
        // Id.
        ContractCompanySources = DBContractOne.GetAll<ContractCompanySource>(new KeyValuePair<string, object>(ContractCompanySource.FieldsName.ContractId, this.Id));
    }

    public bool UseAlternativeNumber(Setting setting, ContractTypeEnum contractType)
    {
        var alternativeNumberQueries = new AlternativeNumberQueries();
        // Both the global setting and the per-contract-type query must allow it. Because of the &&
        // short-circuit, the query runs only when the setting is on.
        return setting.EnableAutomaticAlternativeNumber && alternativeNumberQueries.UseAutomaticAlternativeNumber(contractType);
    }

    public bool UseAlternativeNumber(Setting setting)
    {
        return UseAlternativeNumber(setting, this.ContractTypeEnum);
    }

    /// <summary>
    /// Called after the current number has been read, so the counter is incremented and saved for
    /// the next contract.
    /// </summary>
    private void UpdateAlternativeNumber(AlternativeNumberContract alternativeNumber)
    {
        alternativeNumber.IncrementNextNumber();
        alternativeNumber.Update();
    }

    /// <summary>
    /// Only a newly created contract with automatic numbering gets a number. The counter for its
    /// contract type supplies AlternateNumber and is then advanced and saved, so the next contract
    /// of that type receives a different value.
    /// </summary>
    private void SetAutomaticAlternativeNumberIfNecessary(Setting setting)
    {
        if (!Verify.IsEqualStateRecord(this, eState.Created) || !UseAlternativeNumber(setting)) return;

        var alternativeNumberQueries = new AlternativeNumberQueries();
        var alternativeNumber = alternativeNumberQueries.GetAlternativeNumber(ContractTypeEnum);
        AlternateNumber = alternativeNumber.GetAlternativeNumberContract();
        UpdateAlternativeNumber(alternativeNumber);
    }

    private void SetNotUseListItemIfNotAllowed()
    {
        Lines.ToList().ForEach(c => c.SetNotUseListItemIfNotAllowed());
    }

    public void SetCenterCostInContractByLine(Setting setting)
    {
        if (setting.SetCenterCostInContractWhenSetInLine)
        {
            foreach (var item in Lines)
            {
                if (string.IsNullOrEmpty(this.OcrCode))
                    this.OcrCode = item.OcrCode;

                if (string.IsNullOrEmpty(this.OcrCode2))
                    this.OcrCode2 = item.OcrCode2;

                if (string.IsNullOrEmpty(this.OcrCode3))
                    this.OcrCode3 = item.OcrCode3;

                if (string.IsNullOrEmpty(this.OcrCode4))
                    this.OcrCode4 = item.OcrCode4;

                if (string.IsNullOrEmpty(this.OcrCode5))
                    this.OcrCode5 = item.OcrCode5;
            }
        }
    }

    public short GetGroupNumToSalesOrder()
    {
        // MeasurementGroupNum is a pair whose Key says whether its Value applies; otherwise the
        // contract's own GroupNum is used.
        if (MeasurementGroupNum.Key) return MeasurementGroupNum.Value;
        return GroupNum;
    }

    public bool CanEditContractPending(Setting setting)
    {
        // Editable when pending approval and the setting permits updating such contracts, when
        // pending correction, or when a draft.
        return ((IsPendingApproval() && setting.UpdateContractPendingApproval) || IsPendingCorrection()) || IsDraft();
    }

    public bool CanEditContractPendingWithStatus(Setting setting)
    {
        // A contract still being created also counts as editable.
        return CanEditContractPending(setting) || Verify.IsEqualStateRecord(this, eState.Created);
    }

    public void FillContractUndertakings()
    {
        // Any unsaved additions or state changes in the previous Undertakings list are discarded
        // by this reload.
        this.Undertakings = DBContractOne.GetAll<ContractUndertaking>(
            new KeyValuePair<string, object>(ContractUndertaking.FieldsName.ContractId, this.Id)
            );
    }

    /// <summary>
    /// Matches the incoming undertakings against current rows by UndertakingId. Incoming ones with
    /// no row are created, rows missing from the input are removed, and rows in both that were
    /// marked Deleted go back to Existing. For example, current {1, 2 deleted} and incoming {2, 3}:
    /// 3 is created, 1 is removed, 2 is restored. Restoring alone does not set the contract's
    /// modify state.
    /// </summary>
    public void AddOrRemoveContractUndertakings(List<Undertakings.Undertaking> undertakings)
    {
        // ToList snapshots both diffs before Undertakings is changed below. A lazy query would be
        // re-evaluated against the altered collection, and removing rows while it enumerates
        // Undertakings would fail.
        var undertakingsToCreate = undertakings
            .Where(p => !this.Undertakings.Any(cp => cp.UndertakingId.Equals(p.Id)))
            .ToList();

        var undertakingsToRemove = this.Undertakings
            .Where(cp => !undertakings.Any(p => p.Id.Equals(cp.UndertakingId)))
            .ToList();

        foreach (var cntUndertaking in this.Undertakings)
        {
            if (undertakings.Any(p => p.Id.Equals(cntUndertaking.UndertakingId)) && eState.Deleted.Equals(cntUndertaking.StateRecord))
                cntUndertaking.StateRecord = eState.Existing;
        }

        this.CreateUndertakings(undertakingsToCreate);
        this.RemoveUndertakings(undertakingsToRemove);

        if (undertakingsToCreate.Any() || undertakingsToRemove.Any())
            base.SetModifyState();
    }

    /// <summary>
    /// New rows carry only the undertaking's Id and Code; fields such as DistributionPrct keep the
    /// defaults from CreateObject.
    /// </summary>
    private void CreateUndertakings(List<Undertakings.Undertaking> undertakings)
    {
        foreach (var undertaking in undertakings)
        {
            var cntUndertaking = DBContractOne.CreateObject<ContractUndertaking>();
            cntUndertaking.UndertakingId = undertaking.Id;
            cntUndertaking.UndertakingCode = undertaking.Code;
            this.Undertakings.Add(cntUndertaking);
        }
    }

    /// <summary>
    /// Rows still in Created state were never saved, so they are dropped from the list. Saved rows
    /// must first pass the rent and condominium provisioning checks and are then marked Deleted. If
    /// a check throws, rows already handled in this loop stay removed or marked.
    /// </summary>
    private void RemoveUndertakings(List<ContractUndertaking> cntUndertakings)
    {
        foreach (var cntUndertaking in cntUndertakings)
        {
            if (eState.Created.Equals(cntUndertaking.StateRecord))
                this.Undertakings.Remove(cntUndertaking);
            else
            {
                this.ValidIfHasRentMeasurementLinkedWhenRemove(cntUndertaking);
                this.ValidIfHasCondominiumMeasurementLinkedWhenRemove(cntUndertaking);
                cntUndertaking.StateRecord = eState.Deleted;
            }
        }
    }

    public void SetProductsAvailable()
    {
        // Only a closed contract releases products, and it reloads its undertakings from the
        // database first.
        if (!IsClosed()) return;

        this.FillContractUndertakings();

        foreach (var undertaking in this.Undertakings)
            undertaking.SetProductsAvailable();
    }

    public void SetProductsUnavailable()
    {
        // Unlike SetProductsAvailable, this runs whatever the contract status and always reloads
        // the undertakings before marking products unavailable.
        this.FillContractUndertakings();

        foreach (var undertaking in this.Undertakings)
            undertaking.SetProductsUnavailable();
    }

    public bool IsOneHundredDistributionPrct()
    {
        // The decimal sum of non-deleted rows must equal 100 exactly, so three rows of 33.33
        // (99.99) fail.
        var sumTotalDistributionPrct = this.Undertakings
           .Where(c => !eState.Deleted.Equals(c.StateRecord))
           .Sum(c => c.DistributionPrct);

        return sumTotalDistributionPrct == 100;
    }

    /// <summary>
    /// First rejects the same UndertakingId appearing twice among non-deleted rows, naming the
    /// first duplicate's code. The 100% sum is then required only when AvailableProduct is off and
    /// at least one undertaking remains.
    /// </summary>
    public void ValidDistributionPrctFromUndertakings()
    {
        var undertakings = this.Undertakings.NotDeleteds();

        var groupUndertakings = undertakings.GroupBy(c => c.UndertakingId);
        foreach (var undertaking in groupUndertakings)
        {
            if (undertaking.Count() > 1)
            {
                var cntUndertaking = undertaking.FirstOrDefault();
                throw new Exception(LanguageExtension.i18n("Não é possível cadastrar empreendimentos duplicados. Emp: {0}", cntUndertaking.UndertakingCode));
            }
        }

        if (!this.AvailableProduct && undertakings.Any() && !this.IsOneHundredDistributionPrct())
            throw new Exception(LanguageExtension.i18n("Somatório do \"% para distribuição\" dos empreendimentos deve ser igual a 100%."));
    }

    /// <summary>
    /// Blocks removing an undertaking while a rent measurement for this contract and undertaking is
    /// in provisioning. The message shows the undertaking code and id, then the reason on a new
    /// line.
    /// </summary>
    public void ValidIfHasRentMeasurementLinkedWhenRemove(ContractUndertaking contractUndertaking)
    {
        var contractQuery = new ContractQuery();
        var hasMeasurements = contractQuery.HasRentMeasurementInProvisionProcess(this.Id, contractUndertaking.UndertakingId);
        if (hasMeasurements)
            throw new Exception(LanguageExtension.i18n("Não é possível remover empreendimento com código [{0}]-[{1}]{2}Existe distribuição em processo de provisionamento",
                contractUndertaking.UndertakingCode,
                contractUndertaking.UndertakingId,
                Environment.NewLine));
    }

    /// <summary>
    /// Same check as the rent variant, but for condominium measurements in provisioning.
    /// </summary>
    public void ValidIfHasCondominiumMeasurementLinkedWhenRemove(ContractUndertaking contractUndertaking)
    {
        var contractQuery = new ContractQuery();
        var hasMeasurements = contractQuery.HasCondominiumMeasurementInProvisionProcess(this.Id, contractUndertaking.UndertakingId);
        if (hasMeasurements)
            throw new Exception(LanguageExtension.i18n("Não é possível remover empreendimento com código [{0}]-[{1}]{2}Existe distribuição de condomínio em processo de provisionamento",
                contractUndertaking.UndertakingCode,
                contractUndertaking.UndertakingId,
                Environment.NewLine));
    }

    /// <summary>
    /// Loads the classification by ClassificationId and runs the line-calculation, provision and
    /// condominium checks in that order; the first failure throws.
    /// </summary>
    public void ValidByClassification()
    {
        var classification = DBContractOne.GetByKey<Classification>(this.ClassificationId, LanguageExtension.i18n("Classificação"));
        ValidLinesCalculation(classification);
        ValidClassificationByBeneficiaryProvision(classification);
        ValidClassificationByCondominium(classification);
    }

    /// <summary>
    /// Skipped when any line bills by calculation. For a provider contract whose classification has
    /// a provision type, it allows at most one undertaking, and each one needs at least one linked
    /// product.
    /// </summary>
    public void ValidClassificationByBeneficiaryProvision(Classification classification)
    {
        if (this.Lines.Any(c => c.IsBillingByCalculation())) return;

        if (this.IsProviderContract() && !classification.IsClassificationProvisionNone())
        {

            if (this.Undertakings.Count > 1)
                throw new Exception(LanguageExtension.i18n("Contratos de compra com classificação com tipo de provisionamento (Distribuição) podem ter apenas um (1) empreendimento."));

            foreach (var Undertaking in this.Undertakings)
                if (!Undertaking.ContractProducts.Any())
                    throw new Exception(LanguageExtension.i18n("Contratos de compra com classificação com tipo de provisionamento (Distribuição) devem ter ao menos um produto vinculado ao empreendimento do contrato."));
        }
    }

    public void ValidLinesCalculation(Classification classification)
    {
        // With a provision-type classification that allows linked products, a provider contract's
        // calculated lines must use a user-created or distribution calculation type.
        if (this.IsProviderContract() && !classification.IsClassificationProvisionNone())
        {
            if (classification.AllowLinkedProduct)
                if (this.Lines.Any(c => c.IsBillingByCalculation() && !c.CalculationTypeIsFromuUserOrDistribution()))
                    throw new Exception(LanguageExtension.i18n("Contratos de compra com classificação que tenha a opção 'Permitir produto vinculado' ativada só podem conter linhas calculadas com tipos de cálculo criados pelo usuário ou do tipo Distribuição a Investidores."));
        }
    }

    /// <summary>
    /// A condominium classification needs at least one undertaking. Each line must pass the
    /// billing-type check and have a condominium index. Lines using an expression calculation need
    /// Quantity and PriceUnit of at least 1, so a Quantity of 0.5 fails.
    /// </summary>
    public void ValidClassificationByCondominium(Classification classification)
    {
        if (!classification.IsTypeCondominium()) return;

        if (!this.Undertakings.Any())
            throw new Exception(LanguageExtension.i18n("Contratos com tipo de classificação condomínio devem ter ao menos um empreendimento cadastrado."));

        foreach (var line in this.Lines)
        {
            line.ValidBillingTypeByClassification(line.BillingTypeEnum, true);

            if (line.IsCondominiumIndexTypeNone())
                throw new Exception(LanguageExtension.i18n("É necessário informar o índice de cálculo do condomínio quando a classificação do contrato é do tipo condomínio."));

            if (line.IsBillingByCalculation() && line.IsCalculationTypeExpression() && (line.Quantity < 1 || line.PriceUnit < 1))
                throw new Exception(LanguageExtension.i18n("Contratos com classificação do tipo condomínio, faturamento calculado e tipo de cálculo expressão, devem ter quantidade e preço unitário maior ou igual a 1 (um)."));
        }
    }

    public void ValidIfExistContractWithStoreIdWhenUpdate()
    {
        // Only modified contracts with a nonzero StoreId are checked. The query receives this
        // contract's own Id along with the store id.
        if (this.StateRecord != eState.Modified || StoreId == 0) return;

        var contractQuery = new ContractQuery();
        if (contractQuery.ExistContractWithStoreIdWhenUpdate(this.StoreId, Id))
            throw new Exception(LanguageExtension.i18n("Existe contrato com Cód. Loja [{0}]", StoreId));
    }

    public bool CanEditShipOrPayToCode()
    {
        // Partner ship-to and pay-to codes may change while the contract is editable, active or
        // approved.
        return (IsEditbale() || IsActived()) || IsApproved();
    }

    /// <summary>
    /// True only when no non-deleted undertaking has linked products and every non-deleted line
    /// allows available products. Empty collections satisfy All, so a contract with neither returns
    /// true.
    /// </summary>
    public bool CanUseAvailableProduct()
    {
        return this.Undertakings
               .NotDeleteds().All(u => u.ContractProducts.IsEmpty())
               && Lines.ToList().NotDeleteds().All(c => c.CanUseAvailableProduct());
    }

    /// <summary>
    /// Compares dates only, ignoring time of day. A non-deleted line due one day before the
    /// contract start fails, while one due on the start day passes.
    /// </summary>
    public void ValidDueDateBaseOnLines()
    {
        var anyLineWithDueDateLessThanDateStart = this.Lines
            .Where(c => c.StateRecord != eState.Deleted)
            .Any(c => (c.DueDateBase.Date < DateStart.Date));

        if (anyLineWithDueDateLessThanDateStart)
            throw new Exception(LanguageExtension.i18n("Vencimento base das linhas (itens) deve ser igual ou superior a data de início do contrato"));
    }

    /// <summary>
    /// When the available-product process is requested, at least one non-deleted undertaking must
    /// be linked.
    /// </summary>
    public void ValidIfAvailableProductHasUndertaking(bool availableProduct)
    {
        if (availableProduct)
        {
            var undertakings = this.Undertakings.NotDeleteds();
            if (undertakings.IsEmpty())
                throw new Exception(LanguageExtension.i18n("Processo de produtos disponíveis deve ter um empreendimento vinculado."));
        }
    }
}
