/*
 * Shows one distribution release type record in a dialog for creating or editing it. The
 * constructor first builds the controls, then FormatControls sets up three code/name lookups, maps
 * record field names to controls in _binds, loads every combo from the database and sets which
 * fields start enabled. After that FillControls copies the record into the controls. Changing the
 * type or calculation method re-runs EnableDisableFields to switch which fields can be edited. OK
 * copies the controls back into the same record through _binds, then adds it if it is new and
 * updates it otherwise.
 */
using ContractOne.DI;
using ContractOne.DI.DistributionInvestors.ReleaseTypes;
using Obberel.DI;
using Obberel.UI;
using Obberel.UI.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ContractOne.Common.Localizations;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using Obberel.DI.B1.Itens;
using Obberel.DI.B1.Usages;
using Obberel.DI.B1.WithholdingTaxes;
using Obberel.Framework;
using Obberel.UI.Helpers.Extentions;
using Factory = ContractOne.DI.Factory;

namespace ContractOne.UI.DistributionInvestors.ReleaseTypes;

public partial class DistributionReleaseTypeForm : Obberel.UI.Form
{ 

    /// <summary>
    /// Order matters here. _binds is empty until FormatControls calls SetBinds, so FillControls
    /// must run after it. The combos also need their ValidValues before a stored ID can be shown.
    /// New records open in New mode and all others open in View.
    /// </summary>
    public DistributionReleaseTypeForm(DistributionReleaseType distributionReleaseType)
    {
        InitializeComponent();

        _distributionReleaseType = distributionReleaseType;

        FormatControls();
        FillControls();

        UpdateFormMode(cmdOk,
            distributionReleaseType.StateRecord == eState.New ? BoFormMode.New : BoFormMode.View);

        SetAllText();
    }

    void FillControls()
    {
        // For each entry in _binds, the record's value under that field-name key goes into the
        // mapped control. Record fields with no entry are left out.
        _binds.FillControls(_distributionReleaseType);
    }

    void FormatControls()
    {
        FormatWithholdingTaxChoose();
        FormatItemChoose();
        FormatUsageChoose();

        SetBinds();

        // For a non-system record, any ReleaseType whose ID, cast to BaseReleaseTypeEnum, appears
        // in this list is dropped from the type combo. A system record lists every type, so the
        // type it already has can still be displayed.
        var listTypeEnum = new ReleaseType().GetBaseTypeEnums();

        var releaseTypes = _distributionReleaseType.System
            ? Factory.DBContractOne.GetAll<ReleaseType>()
            : Factory.DBContractOne.GetAll<ReleaseType>().Where(x => !listTypeEnum.Contains((BaseReleaseTypeEnum)x.ID)).ToList();

        // Each combo stores the record ID as an int with its description as the text. The bound
        // values are these IDs.
        releaseTypes.ForEach(t => { cboType.ValidValues.Add(t.ID.To<int>(), t.Description); });

        // These handlers are attached before FillControls runs. Any change event raised while the
        // stored values are filled in will therefore run the enable/disable logic against those
        // values.
        cboType.SelectedValueChanged += CboTypeOnSelectedValueChanged;
        cbCalcMethod.SelectedValueChanged += CbCalcMethod_SelectedValueChanged;

        var releaseSubTypes = Factory.DBContractOne.GetAll<ReleaseSubType>();
        releaseSubTypes.ForEach(t => { cbSubType.ValidValues.Add(t.ID.To<int>(), t.Description); });

        var calcMethods = Factory.DBContractOne.GetAll<ReleaseCalcMethod>();
        calcMethods.ForEach(t => { cbCalcMethod.ValidValues.Add(t.ID.To<int>(), t.Description); });

        var baseReleaseTypes = Factory.DBContractOne.GetAll<BaseReleaseType>();
        baseReleaseTypes.ForEach(t => { cbCalcOrigin.ValidValues.Add(t.ID.To<int>(), t.Description); });
 
        var systemValueOrigin = new List<ReleaseValueOriginEnum>()
        {
            ReleaseValueOriginEnum.PreviousBase,
            ReleaseValueOriginEnum.CalculatedBase,
        };

        // The same rule applies to value origins: the two origins only 010's seeded system records
        // take (previous base, calculated base) are listed only when the record is a system record.
        var valuesOrigins = _distributionReleaseType.System
            ? Factory.DBContractOne.GetAll<ReleaseValueOrigin>()
            : Factory.DBContractOne.GetAll<ReleaseValueOrigin>().Where(x => !systemValueOrigin.Contains(x.ID)).ToList();

        valuesOrigins.ForEach(t => { cbValueOrigin.ValidValues.Add(t.ID.To<int>(), t.Description); });

        // System records lock the fields that define them. Calculation percent, withholding tax,
        // item and usage are not part of this chain, so they stay governed by the rules below.
        nameEd.Enabled = chkInactive.Enabled = cboType.Enabled = cbSubType.Enabled = cbCalcMethod.Enabled = cbCalcOrigin.Enabled = cbValueOrigin.Enabled =
            !_distributionReleaseType.System;
        
        // This is the starting state, taken from the stored type. Item and usage open only for the
        // fixed and minimum rent types (which 010 saves with an item and a usage) until the type
        // combo changes.
        itemCodeEd.Enabled = itemNameEd.Enabled = usageCodeEd.Enabled = usageNameEd.Enabled =
            _distributionReleaseType.TypeEnum is ReleaseTypeEnum.FixedRent or ReleaseTypeEnum.MinimumRent;
    }

    /// <summary>
    /// A change of calculation method is checked against the type that is currently selected. With
    /// no type selected, 0 is cast to ReleaseTypeEnum and falls to whatever case 0 matches.
    /// </summary>
    void CbCalcMethod_SelectedValueChanged(object? sender, EventArgs e)
    {
        try
        {
            var selected = (ReleaseTypeEnum)((cboType.Selected?.Value ?? 0).To<int>());
            EnableDisableFields(selected);
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }

    void CboTypeOnSelectedValueChanged(object? sender, EventArgs e)
    {
        try
        {
            // The pattern variable shadows the cboType field. Only cboType subscribes to this
            // handler, so both refer to the same control.
            if (!(sender is Obberel.UI.ComboBox cboType)) return;
            
            // Resets to defaults first: withholding tax on, item and usage off, value origin
            // editable unless System. EnableDisableFields only overrides these for certain types.
            withholdingTaxEd.Enabled = withholdingTaxNameEd.Enabled = true;
            cbValueOrigin.Enabled = !_distributionReleaseType.System;
            itemCodeEd.Enabled = itemNameEd.Enabled = usageCodeEd.Enabled = usageNameEd.Enabled = false;
            
            var selected = (ReleaseTypeEnum)((cboType.Selected?.Value ?? 0).To<int>());
            EnableDisableFields(selected);
        }
        catch (Exception ex)
        {
            ShowMessageError(ex);
        }
    }

    /// <summary>
    /// Only the fixed and minimum rent types and Others change fields, as 010's
    /// DistributionReleaseType checks them on save. The other types, and any other method for
    /// Others, leave the fields as the caller set them.
    /// </summary>
    void EnableDisableFields(ReleaseTypeEnum selected)
    {
        // With no method selected this is 0, which matches neither inner case for Others. The
        // defaults then stay as they were.
        var calcMethod = (cbCalcMethod.Selected?.Value ?? 0).To<int>();
        
        switch (selected)
        {
            case ReleaseTypeEnum.FixedRent:
                // Here the value origin is locked even for non-system records. A later change to
                // another type re-enables it only through the reset in
                // CboTypeOnSelectedValueChanged.
                withholdingTaxEd.Enabled =  withholdingTaxNameEd.Enabled = cbValueOrigin.Enabled = false;
                // For this type the value origin is forced (the contract, as 010 saves it) and
                // locked, and item and usage are opened instead of withholding tax.
                cbValueOrigin.Select(((int)ReleaseValueOriginEnum.Contract).To<int>());
                itemCodeEd.Enabled = itemNameEd.Enabled = usageCodeEd.Enabled = usageNameEd.Enabled = true;
                break;
            
            case ReleaseTypeEnum.MinimumRent:
                // Unlike the fixed rent case, the value origin keeps whatever enabled state and
                // value the caller left.
                withholdingTaxEd.Enabled =  withholdingTaxNameEd.Enabled = false;
                itemCodeEd.Enabled = itemNameEd.Enabled = usageCodeEd.Enabled = usageNameEd.Enabled = true;
                break;
            
            case ReleaseTypeEnum.Others:
                // Add swaps withholding tax for item and usage. ShootDown does the
                // reverse.
                switch (calcMethod)
                {
                    case (int)ReleaseCalcMethodEnum.Add:
                        withholdingTaxEd.Enabled =  withholdingTaxNameEd.Enabled = false;
                        cbValueOrigin.Enabled = !_distributionReleaseType.System;
                        itemCodeEd.Enabled = itemNameEd.Enabled = usageCodeEd.Enabled = usageNameEd.Enabled = true;
                        break;
                    
                    case (int)ReleaseCalcMethodEnum.ShootDown:
                        withholdingTaxEd.Enabled =  withholdingTaxNameEd.Enabled = true;
                        cbValueOrigin.Enabled = !_distributionReleaseType.System;
                        itemCodeEd.Enabled = itemNameEd.Enabled = usageCodeEd.Enabled = usageNameEd.Enabled = false;
                        break;
                }
                break;
        }
    }

    void FormatWithholdingTaxChoose()
    {
        // Each lookup pairs a code editor with a name editor over a query on the company database
        // table. The helper is not stored in a field.
        var bl = new WithholdingTax(Program.GetCompanyDb());
        var query = new TableQuery(bl);

        var chooseFormHelper = new ChooseFromListHelper(withholdingTaxEd, withholdingTaxNameEd, query,
            WithholdingTax.FieldsName.WTCode,
            WithholdingTax.FieldsName.WTName, "Imposto Retido".i18n());

        chooseFormHelper.VisbleColumns.Add(WithholdingTax.FieldsName.WTCode);
        chooseFormHelper.VisbleColumns.Add(WithholdingTax.FieldsName.WTName);
    }

    void FormatItemChoose()
    {
        var bl = new Item(Program.GetCompanyDb());
        var query = new TableQuery(bl);

        var chooseFormHelper = new ChooseFromListHelper(itemCodeEd, itemNameEd, query,
            Item.FieldsName.ItemCode, Item.FieldsName.ItemName, "Itens".i18n());

        chooseFormHelper.VisbleColumns.Add(Item.FieldsName.ItemCode);
        chooseFormHelper.VisbleColumns.Add(Item.FieldsName.ItemName);
    }

    void FormatUsageChoose()
    {
        var bl = new Usage(Program.GetCompanyDb());
        var query = new TableQuery(bl);

        var chooseFormHelper = new ChooseFromListHelper(usageCodeEd, usageNameEd, query,
            Usage.FieldsName.ID,
            Usage.FieldsName.Usage, "Utilização".i18n());

        chooseFormHelper.VisbleColumns.Add(Usage.FieldsName.ID);
        chooseFormHelper.VisbleColumns.Add(Usage.FieldsName.Usage);
        chooseFormHelper.VisbleColumns.Add(Usage.FieldsName.Descr);
    }
    
    void SetBinds()
    {
        // Keys are record field names. Dictionary.Add throws on a duplicate key, so SetBinds can
        // only run once per form.
        _binds.Add(DistributionReleaseType.FieldsName.Name, nameEd);
        _binds.Add(DistributionReleaseType.FieldsName.Inactive, chkInactive);
        _binds.Add(DistributionReleaseType.FieldsName.Type, cboType);
        _binds.Add(DistributionReleaseType.FieldsName.SubType, cbSubType);
        _binds.Add(DistributionReleaseType.FieldsName.CalcPercent, calcPercentEd);
        _binds.Add(DistributionReleaseType.FieldsName.CalcMethod, cbCalcMethod);
        _binds.Add(DistributionReleaseType.FieldsName.CalcOrigin, cbCalcOrigin);
        _binds.Add(DistributionReleaseType.FieldsName.ValueOrigin, cbValueOrigin);
        _binds.Add(DistributionReleaseType.FieldsName.WithholdingTax, withholdingTaxEd);
        _binds.Add(DistributionReleaseType.FieldsName.ItemCode, itemCodeEd);
        _binds.Add(DistributionReleaseType.FieldsName.UsageCode, usageCodeEd);


        // New records skip change tracking and stay in New mode. Existing records move from View
        // to Update on the first change to any bound control.
        if (_distributionReleaseType.StateRecord == eState.New) return;

        _binds.OnChangeValue((s, e) => UpdateFormMode(cmdOk, BoFormMode.Update));
    }

    void FillClass()
    {
        _binds.FillClass(_distributionReleaseType);
    }

    void Save()
    {
        // In View mode nothing was edited, so the dialog just reports OK without writing anything.
        if (FormMode == BoFormMode.View)
        {
            DialogResult = DialogResult.OK;
            return;
        }

        FillClass();

        // StateRecord chooses between Add and Update. If either throws, nothing below runs:
        // DialogResult is not set and the form stays in its current mode.
        if (_distributionReleaseType.StateRecord == eState.New)
            _distributionReleaseType.Add();
        else
            _distributionReleaseType.Update();

        DialogResult = DialogResult.OK;

        // After a successful write the form goes back to View, so a second OK would not write
        // again.
        UpdateFormMode(cmdOk, BoFormMode.View);

        ShowSucessfullMessage("Operação realizada com sucesso.");
    }

    private void cmdOk_Click(object sender, EventArgs e)
    {
        try
        {
            // The cursor is restored in finally even when Save throws. Close is reached only after
            // Save succeeds, so on an error the dialog stays open with the user's edits.
            CursorHelper.SetCursor(this, Cursors.WaitCursor);

            Save();

            Close();
        }
        catch (Exception exce)
        {
            ShowMessageError(exce);
        }
        finally
        {
            CursorHelper.SetCursor(this, Cursors.Default);
        }
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
        try
        {
            // Closing with Cancel skips FillClass. Edits made in the controls never reach the
            // record.
            DialogResult = DialogResult.Cancel;

            Close();
        }
        catch (Exception exce)
        {
            ShowMessageError(exce);
        }
    }

    private void DistributionReleaseTypeForm_Load(object sender, EventArgs e)
    {

    }

    void SetAllText()
    {
        // Localizes the form caption and only the labels, checkbox and buttons listed here.
        // Editors and combos keep their own text.
        this.SetText();
        this.staticText4.SetText();
        this.chkInactive.SetText();
        this.staticText7.SetText();
        this.staticText5.SetText();
        this.staticText6.SetText();
        this.staticText8.SetText();
        this.staticText9.SetText();
        this.staticText1.SetText();
        this.staticText2.SetText();
        this.staticText10.SetText();
        this.staticText11.SetText();
        this.btnCancel.SetText();
        this.cmdOk.SetText();
    }
}
