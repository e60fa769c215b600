/*
 * Edits a formatted query record: a name, an undertaking, a reference period, a financial report
 * template id and the query text typed into a syntax-highlighted rich editor. The constructor runs
 * a fixed sequence: build the controls, translate the captions, set up the editor, apply the form
 * mode, bind the name field, load or create the record, wire the two pick lists, then fill the
 * controls. In add mode a fresh record is created, while in other modes the stored record is
 * loaded by the argument's Id. OK copies the controls back through FillClass and then calls Add or
 * Update according to the mode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ContractOne.DI;
using ContractOne.DI.CondominiumStatements;
using Obberel.DI;
using Obberel.DI.B1.FinancialTemplates;
using ContractOne.DI.Undertakings;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.FormHelpers.SyntaxHighlight;
using System.Globalization;
using ContractOne.UI.ExtentionsUI;
using ContractOne.Common.Localizations;
using Obberel.DI.SqlDialects;
using Factory = ContractOne.DI.Factory;

namespace ContractOne.UI.CondominiumStatements
{
    public class FormattedQueryForm : Obberel.UI.Form, IFormLanguage
    {
	    /// <summary>
	    /// Set once in the constructor. It decides whether CreateUserValidation creates or loads
	    /// the record, which caption the OK button gets, and whether OK calls Add or Update.
	    /// </summary>
	    private BoFormMode _formMode;
	    /// <summary>
	    /// Maps a FormattedQuery field name to the control that shows it, and FillControls and
	    /// FillClass walk this map. Only Name is registered, so every other field is copied by
	    /// hand.
	    /// </summary>
	    private readonly Dictionary<string, Control> _binds = new Dictionary<string, Control>();
	    /// <summary>
	    /// The record being edited. CreateUserValidation assigns it, and that must happen before
	    /// FillControls, FillClass or the OK handler read it.
	    /// </summary>
	    private FormattedQuery _formattedQuery;

	    private Obberel.UI.Button cmdOk;
	    private Obberel.UI.Button btnCancel;
	    private Obberel.UI.GroupBox groupBox1;
	    private Obberel.UI.StaticText staticText2;
	    private Obberel.UI.EditText txtUserValidationName;
	    private DevExpress.Utils.DefaultToolTipController defaultToolTipController1;
	    private DevExpress.XtraRichEdit.RichEditControl richEditQuery;
	    private Obberel.UI.StaticText lbCaracters;
	    private Obberel.UI.LinkedButton lnkContract;
	    public Obberel.UI.EditText txtUndertaking;
	    private Obberel.UI.StaticText lblContract;
	    public Obberel.UI.EditTextButton txtUndertakingName;
	    private Obberel.UI.PictureBox pictureInfo;
	    private Obberel.UI.StaticText staticText3;
	    private Obberel.UI.EditDateTime txtStartDate;
	    private Obberel.UI.EditDateTime txtEndDate;
	    private Obberel.UI.StaticText lblEndDate;
	    private Obberel.UI.StaticText lbDreId;
	    public Obberel.UI.EditText txtCodeDre;
	    public Obberel.UI.EditTextButton txtCodeDreName;
	    private System.ComponentModel.IContainer components = null;

	    /// <summary>
	    /// Order matters here. SetAllText needs the controls built by InitializeComponent, and
	    /// _formMode must be set before SetFormMode and CreateUserValidation read it. FillControls
	    /// comes last because it reads the _formattedQuery that CreateUserValidation assigns.
	    /// </summary>
	    public FormattedQueryForm(FormattedQuery formattedQuery, BoFormMode formMode, int? id)
        {
            InitializeComponent();
            SetAllText();

            _formMode = formMode;
            FormatRicheEdit();
            SetFormMode();
            SetBinds();
            SetEvents();
            CreateUserValidation(formattedQuery);
	        FormatUndertaking();
	        FormatCodeDre();
            FillControls();
        }

	    private void FormatRicheEdit()
	    {
		    richEditQuery.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Draft;
		    // Replaces the editor's highlighting service with the project's
		    // SyntaxHighlightService, bound to this editor's document. The TextChanged hook keeps
		    // the character counter label current.
		    richEditQuery.ReplaceService<DevExpress.XtraRichEdit.Services.ISyntaxHighlightService>(new SyntaxHighlightService(richEditQuery.Document));
		    richEditQuery.TextChanged += RichEditQuery_TextChanged;
	    }

	    private void SetEvents()
	    {
		    pictureInfo.MouseEnter += PictureInfo_MouseEnter;
		    pictureInfo.MouseLeave += PictureInfo_MouseLeave;
		    pictureInfo.Click += PictureInfo_Click;
	    }

	    /// <summary>
	    /// Hovering stretches the info icon to fill its box, and MouseLeave puts Clip back.
	    /// </summary>
	    private void PictureInfo_MouseEnter(object sender, EventArgs e)
	    {
		    pictureInfo.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
	    }

	    private void PictureInfo_MouseLeave(object sender, EventArgs e)
	    {
		    pictureInfo.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Clip;
	    }

	    private void PictureInfo_Click(object sender, EventArgs e)
	    {
		    try
		    {
			    // The help text comes from CalculationTypeQueryColumn and opens in a non-modal
			    // InformationForm. Any exception is shown as an error message instead of
			    // propagating.
			    string Information = CalculationTypeQueryColumn.GetInformation();
			    InformationForm informationForm = new InformationForm(Information);
			    informationForm.Show();
		    }
		    catch (Exception ex)
		    {
			    ShowMessageError(ex);
		    }
	    }

	    private void RichEditQuery_TextChanged(object sender, EventArgs e)
	    {
		    try
		    {
			    FormatLabelCaracters();
		    }
		    catch (Exception ex)
		    {
			    ShowMessageError(ex);
		    }
	    }

	    private void FillControls()
	    {
		    // Copies the bound fields into controls (only Name is bound), then loads Query into
		    // the editor.
		    _binds.FillControls(_formattedQuery, null);
		    richEditQuery.Text = _formattedQuery.Query;
	    }

        private void SetBinds()
	    {
		    _binds.Add(FormattedQuery.FieldsName.Name, txtUserValidationName);
	    }

	    private void CreateUserValidation(FormattedQuery formattedQuery)
	    {
		    if (_formMode == BoFormMode.fm_ADD_MODE)
		    {
			    // In add mode a fresh object is created. The argument is used only for its
			    // UndertakingId, to preset the undertaking and look up the displayed name.
			    _formattedQuery = Factory.DBContractOne.CreateObject<FormattedQuery>();

			    var undertakingName = Factory.DBContractOne.GetByKey<Undertaking>(formattedQuery.UndertakingId).Name;
			    txtUndertaking.Text = formattedQuery.UndertakingId.To<string>();
			    txtUndertakingName.Text = undertakingName;
			    // The dates and template id come from the newly created object's own values, not
			    // from the argument.
			    txtStartDate.DateTime = _formattedQuery.ReferenceDateInitial;
				txtEndDate.DateTime = _formattedQuery.ReferenceDateFinal;
				txtCodeDre.Text = _formattedQuery.DreId.To<string>();

            }
		    else
		    {
			    // Loads the record by the argument's Id, so the form edits the instance returned
			    // by GetByKey rather than the caller's object.
			    _formattedQuery = Factory.DBContractOne.GetByKey<FormattedQuery>(formattedQuery.Id.To<int>(), "Consulta Formatada".i18n());
			    _binds.FillControls(_formattedQuery, null);
			    txtUndertaking.Text = _formattedQuery.UndertakingId.To<string>();
			    txtStartDate.DateTime = _formattedQuery.ReferenceDateInitial;
			    txtEndDate.DateTime = _formattedQuery.ReferenceDateFinal;
			    txtCodeDre.Text = _formattedQuery.DreId.To<string>();
			    var undertakingname = Factory.DBContractOne.GetByKey<Undertaking>(_formattedQuery.UndertakingId).Name;
			    txtUndertakingName.Text = undertakingname;

			}
	    }

	    private void SetFormMode()
	    {
		    // UpdateFormMode runs only when the requested mode differs from the inherited
		    // FormMode. The OK caption is set in either case.
		    if (_formMode != FormMode)
			    UpdateFormMode(cmdOk, _formMode);
		    SetTextButtonTranslation(cmdOk, _formMode);
	    }

	    private void FillClass()
	    {
		    // Bound fields are copied first, then each remaining field is read from its control;
		    // Name is written twice from the same text box. The dates keep only their date part,
		    // so 05/03 14:30 is stored as 05/03 00:00.
		    _binds.FillClass(_formattedQuery);
		    _formattedQuery.Query = richEditQuery.Text;
		    _formattedQuery.UndertakingId = txtUndertaking.EditValue.To<int>();
		    _formattedQuery.Name = txtUserValidationName.Text;
		    _formattedQuery.ReferenceDateInitial = txtStartDate.DateTime.Date;
		    _formattedQuery.ReferenceDateFinal = txtEndDate.DateTime.Date;
		    _formattedQuery.DreId = txtCodeDre.EditValue.To<int>();
		    // Marks the record as changed before the caller runs Add, Update or Validate on it.
		    _formattedQuery.SetModifyState();
	    }

    	private void cmdOk_Click(object sender, EventArgs e)
	    {
		    try
		    {
			    FillClass();
			    // The constructor's mode picks insert or update. On success the dialog returns OK
			    // and closes; on any exception the error is shown and the form stays open with the
			    // typed values.
			    if (_formMode == BoFormMode.fm_ADD_MODE)
				    _formattedQuery.Add();
			    else
				    _formattedQuery.Update();
			    ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
			    DialogResult = DialogResult.OK;
			    Close();
		    }
		    catch (Exception ex)
		    {
			    ShowMessageError(ex);
		    }
	    }

	    private void btnCancel_Click(object sender, EventArgs e)
	    {
		    try
		    {
			    DialogResult = DialogResult.Cancel;
			    Close();
		    }
		    catch (Exception ex)
		    {
			    ShowMessageError(ex);
		    }
	    }

	    private void btnTestQuery_Click(object sender, EventArgs e)
	    {
		    try
		    {
			    FillClass();
				_formattedQuery.Validate();
				SetTextOnStatusBar("Operação realizada com sucesso!".i18n(), BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Success);
		    }
		    catch(Exception ex)
		    {
			    SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Long, BoStatusBarMessageType.smt_Error);
		    }
	    }

	    /// <summary>
	    /// Counts every character in the editor and shows the count against 4000. Only counts above
	    /// 4000 turn red, so 4001 shows "4001/4000" in red while 4000 stays black. Nothing here
	    /// blocks saving.
	    /// </summary>
	    private void FormatLabelCaracters()
	    {
		    int TotalCaracters = richEditQuery.Text.Length;

		    lbCaracters.Text = $"{TotalCaracters}/4000";
		    lbCaracters.ForeColor = TotalCaracters > 4000
			    ? System.Drawing.Color.Red
			    : System.Drawing.Color.Black;
	    }

	    private void FormatUndertaking()
	    {
		    var DBUndertaking = Factory.DBContractOne.CreateObject<Undertaking>();
		    // Only undertakings with status Available are offered in the pick list.
		    var SqlUndertaking = new TableQuery(DBUndertaking, false);
		    // Only undertakings whose status is Available can be picked.
		    SqlUndertaking.Where.Add(new QueryParam(DBUndertaking.Collumns[Undertaking.FieldsName.Status],
			    UndertakingStatusEnum.Available));
		    // Connects the id box and the name box to the filtered query, keyed by Id and showing
		    // Name, under a localized title.
		    var ChooseFromListHelper =
			    new ChooseFromListHelper(txtUndertaking, txtUndertakingName, SqlUndertaking,
				    Undertaking.FieldsName.Id, Undertaking.FieldsName.Name, "Empreendimentos".i18n());

		    // The columns shown in the undertaking pick list, in this order.
		    ChooseFromListHelper.VisbleColumns.Add(Undertaking.FieldsName.Id);
		    ChooseFromListHelper.VisbleColumns.Add(Undertaking.FieldsName.Code);
		    ChooseFromListHelper.VisbleColumns.Add(Undertaking.FieldsName.Name);
		    ChooseFromListHelper.VisbleColumns.Add(Undertaking.FieldsName.Status);
		    ChooseFromListHelper.VisbleColumns.Add(Undertaking.FieldsName.Country);
		    ChooseFromListHelper.VisbleColumns.Add(Undertaking.FieldsName.State);
		    ChooseFromListHelper.VisbleColumns.Add(Undertaking.FieldsName.County);
		}

	    private void FormatCodeDre()
	    {
		    // Same pattern for report templates, keyed by AbsId. This query has no filter, so
		    // every template is offered.
		    var DBFinancialReportTemplate = Factory.DBContractOne.CreateObject<FinancialReportTemplate>();
		    var SqlFinancialReportTemplate = new TableQuery(DBFinancialReportTemplate, false);
		    var DrestSyntax = SqlDialectFactory.Generator.GetSelectStatment(SqlFinancialReportTemplate).Item1;
		    var ChooseFromListHelper =
			    new ChooseFromListHelper(txtCodeDre, txtCodeDreName, SqlFinancialReportTemplate,
				    FinancialReportTemplate.FieldsName.AbsId, FinancialReportTemplate.FieldsName.Name,
				    "Procurando Contas do Relatório Financeiro".i18n());
		    ChooseFromListHelper.VisbleColumns.Add(FinancialReportTemplate.FieldsName.AbsId);
		    ChooseFromListHelper.VisbleColumns.Add(FinancialReportTemplate.FieldsName.Name);
	    }
		/// <summary>
		/// Translates the form and label captions, then sets both date masks from the current
		/// culture's name. Each date editor gets the format in both MaskSettings and Mask.EditMask,
		/// replacing the masks set in InitializeComponent.
		/// </summary>
		public void SetAllText()
	    {
		    this.SetText();
		    staticText2.SetText();
		    lblContract.SetText();
		    lblEndDate.SetText();
		    staticText3.SetText();
		    btnCancel.SetText();
		    lbDreId.SetText();


		    // Mascaras de data para corrigir medida do controle
		    var pais = CultureInfo.CurrentCulture.Name;
		    txtStartDate.Properties.MaskSettings.Set("mask", LocalizedDateFormat.ObterFormatoDeDataPara(pais));
		    txtStartDate.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(pais);
		    txtEndDate.Properties.Mask.EditMask = LocalizedDateFormat.ObterFormatoDeDataPara(pais);
		    txtEndDate.Properties.MaskSettings.Set("mask", LocalizedDateFormat.ObterFormatoDeDataPara(pais));

		}
	    private void SetTextButtonTranslation(Obberel.UI.Button pButton, BoFormMode pBoFormMode)
	    {
		    // Only edit and add modes get a caption. Any other mode keeps the "Ok" text set in
		    // InitializeComponent.
		    switch (pBoFormMode)
		    {
			    case BoFormMode.fm_EDIT_MODE:
				    pButton.Text = "&OK".i18n();
				    break;
			    case BoFormMode.fm_ADD_MODE:
				    pButton.Text = "&Inserir".i18n();
				    break;
		    }
	    }

	    /// <summary>
	    /// Disposes the container that owns the tooltip controller created in InitializeComponent.
	    /// </summary>
	    protected override void Dispose(bool disposing)
	    {
		    if (disposing && components != null)
		    {
			    components.Dispose();
		    }
		    base.Dispose(disposing);
	    }

	    /// <summary>
	    /// Builds and lays out all controls and wires the OK and Cancel click handlers. The regex
	    /// date masks set here are replaced later by SetAllText.
	    /// </summary>
	    private void InitializeComponent()
	    {
		    components = new System.ComponentModel.Container();
		    cmdOk = new Obberel.UI.Button();
		    btnCancel = new Obberel.UI.Button();
		    groupBox1 = new Obberel.UI.GroupBox();
		    txtCodeDre = new Obberel.UI.EditText();
		    txtCodeDreName = new Obberel.UI.EditTextButton();
		    lbDreId = new Obberel.UI.StaticText();
		    staticText3 = new Obberel.UI.StaticText();
		    txtStartDate = new Obberel.UI.EditDateTime();
		    txtEndDate = new Obberel.UI.EditDateTime();
		    lblEndDate = new Obberel.UI.StaticText();
		    lnkContract = new Obberel.UI.LinkedButton();
		    txtUndertaking = new Obberel.UI.EditText();
		    lblContract = new Obberel.UI.StaticText();
		    txtUndertakingName = new Obberel.UI.EditTextButton();
		    txtUserValidationName = new Obberel.UI.EditText();
		    staticText2 = new Obberel.UI.StaticText();
		    defaultToolTipController1 = new DevExpress.Utils.DefaultToolTipController(components);
		    lbCaracters = new Obberel.UI.StaticText();
		    richEditQuery = new DevExpress.XtraRichEdit.RichEditControl();
		    pictureInfo = new Obberel.UI.PictureBox();
		    groupBox1.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)txtCodeDre.Properties).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)txtCodeDreName.Properties).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)txtStartDate.Properties.CalendarTimeProperties).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)txtStartDate.Properties).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)txtEndDate.Properties.CalendarTimeProperties).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)txtEndDate.Properties).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)txtUndertaking.Properties).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)txtUndertakingName.Properties).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)txtUserValidationName.Properties).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)pictureInfo.Properties).BeginInit();
		    SuspendLayout();
		    // 
		    // cmdOk
		    // 
		    cmdOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
		    cmdOk.Location = new Point(9, 336);
		    cmdOk.Name = "cmdOk";
		    cmdOk.Size = new Size(75, 23);
		    cmdOk.TabIndex = 2;
		    cmdOk.Text = "Ok";
		    cmdOk.Click += cmdOk_Click;
		    // 
		    // btnCancel
		    // 
		    btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
		    btnCancel.Location = new Point(90, 336);
		    btnCancel.Name = "btnCancel";
		    btnCancel.Size = new Size(75, 23);
		    btnCancel.TabIndex = 3;
		    btnCancel.Text = "Cancelar";
		    btnCancel.Click += btnCancel_Click;
		    // 
		    // groupBox1
		    // 
		    defaultToolTipController1.SetAllowHtmlText(groupBox1, DevExpress.Utils.DefaultBoolean.Default);
		    groupBox1.Controls.Add(txtCodeDre);
		    groupBox1.Controls.Add(txtCodeDreName);
		    groupBox1.Controls.Add(lbDreId);
		    groupBox1.Controls.Add(staticText3);
		    groupBox1.Controls.Add(txtEndDate);
		    groupBox1.Controls.Add(lblEndDate);
		    groupBox1.Controls.Add(txtStartDate);
		    groupBox1.Controls.Add(lnkContract);
		    groupBox1.Controls.Add(lblContract);
		    groupBox1.Controls.Add(txtUndertaking);
		    groupBox1.Controls.Add(txtUndertakingName);
		    groupBox1.Controls.Add(txtUserValidationName);
		    groupBox1.Controls.Add(staticText2);
		    groupBox1.Location = new Point(9, 0);
		    groupBox1.Name = "groupBox1";
		    groupBox1.Size = new Size(740, 100);
		    groupBox1.TabIndex = 4;
		    groupBox1.TabStop = false;
		    // 
		    // txtCodeDre
		    // 
		    txtCodeDre.DataSourceInformation = null;
		    txtCodeDre.DataType = BoDataType.dt_LONG_NUMBER;
		    txtCodeDre.Location = new Point(122, 72);
		    txtCodeDre.Name = "txtCodeDre";
		    txtCodeDre.Properties.AllowMouseWheel = false;
		    txtCodeDre.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
		    txtCodeDre.Properties.Appearance.Options.UseFont = true;
		    txtCodeDre.Properties.Appearance.Options.UseTextOptions = true;
		    txtCodeDre.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		    txtCodeDre.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
		    txtCodeDre.Properties.AppearanceDisabled.Options.UseBackColor = true;
		    txtCodeDre.Properties.AppearanceDisabled.Options.UseForeColor = true;
		    txtCodeDre.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
		    txtCodeDre.Properties.AppearanceFocused.Options.UseBackColor = true;
		    txtCodeDre.Properties.AppearanceFocused.Options.UseForeColor = true;
		    txtCodeDre.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
		    txtCodeDre.Properties.AppearanceReadOnly.Options.UseBackColor = true;
		    txtCodeDre.Properties.AppearanceReadOnly.Options.UseForeColor = true;
		    txtCodeDre.Properties.AutoHeight = false;
		    txtCodeDre.Properties.DisplayFormat.FormatString = "f0";
		    txtCodeDre.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
		    txtCodeDre.Properties.EditFormat.FormatString = "f0";
		    txtCodeDre.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
		    txtCodeDre.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
		    txtCodeDre.Properties.MaskSettings.Set("mask", "f0");
		    txtCodeDre.Size = new Size(86, 17);
		    txtCodeDre.TabIndex = 220;
		    // 
		    // txtCodeDreName
		    // 
		    txtCodeDreName.DataSourceInformation = null;
		    txtCodeDreName.Location = new Point(210, 72);
		    txtCodeDreName.Name = "txtCodeDreName";
		    txtCodeDreName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
		    txtCodeDreName.Properties.Appearance.Options.UseFont = true;
		    txtCodeDreName.Properties.Appearance.Options.UseTextOptions = true;
		    txtCodeDreName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
		    txtCodeDreName.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
		    txtCodeDreName.Properties.AppearanceDisabled.Options.UseBackColor = true;
		    txtCodeDreName.Properties.AppearanceDisabled.Options.UseForeColor = true;
		    txtCodeDreName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
		    txtCodeDreName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
		    txtCodeDreName.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
		    txtCodeDreName.Properties.AppearanceFocused.Options.UseBackColor = true;
		    txtCodeDreName.Properties.AppearanceFocused.Options.UseForeColor = true;
		    txtCodeDreName.Properties.AppearanceFocused.Options.UseTextOptions = true;
		    txtCodeDreName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
		    txtCodeDreName.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
		    txtCodeDreName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
		    txtCodeDreName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
		    txtCodeDreName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
		    txtCodeDreName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
		    txtCodeDreName.Properties.AutoHeight = false;
		    txtCodeDreName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
		    txtCodeDreName.Properties.DisplayFormat.FormatString = "f0";
		    txtCodeDreName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
		    txtCodeDreName.Properties.EditFormat.FormatString = "f0";
		    txtCodeDreName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
		    txtCodeDreName.Size = new Size(264, 17);
		    txtCodeDreName.TabIndex = 219;
		    // 
		    // lbDreId
		    // 
		    defaultToolTipController1.SetAllowHtmlText(lbDreId, DevExpress.Utils.DefaultBoolean.Default);
		    lbDreId.Font = new System.Drawing.Font("Tahoma", 8.25F);
		    lbDreId.LinkedTo = txtCodeDre;
		    lbDreId.Location = new Point(7, 72);
		    lbDreId.Name = "lbDreId";
		    lbDreId.Size = new Size(115, 17);
		    lbDreId.TabIndex = 216;
		    lbDreId.Text = "Código DRE";
		    // 
		    // staticText3
		    // 
		    defaultToolTipController1.SetAllowHtmlText(staticText3, DevExpress.Utils.DefaultBoolean.Default);
		    staticText3.FlatStyle = FlatStyle.Popup;
		    staticText3.Font = new System.Drawing.Font("Tahoma", 8.25F);
		    staticText3.ForeColor = Color.FromArgb(40, 40, 40);
		    staticText3.LinkedTo = txtStartDate;
		    staticText3.Location = new Point(7, 50);
		    staticText3.Name = "staticText3";
		    staticText3.Size = new Size(115, 20);
		    staticText3.TabIndex = 214;
		    staticText3.Text = "Período Referência";
		    // 
		    // txtStartDate
		    // 
		    txtStartDate.DataSourceInformation = null;
		    txtStartDate.EditValue = null;
		    txtStartDate.Location = new Point(122, 50);
		    txtStartDate.Name = "txtStartDate";
		    txtStartDate.Properties.Appearance.Options.UseTextOptions = true;
		    txtStartDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
		    txtStartDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
		    txtStartDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
		    txtStartDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
		    txtStartDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
		    txtStartDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
		    txtStartDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
		    txtStartDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
		    txtStartDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(), new DevExpress.XtraEditors.Controls.EditorButton() });
		    txtStartDate.Properties.Mask.UseMaskAsDisplayFormat = true;
		    txtStartDate.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
		    txtStartDate.Properties.MaskSettings.Set("allowBlankInput", true);
		    txtStartDate.Properties.MaskSettings.Set("showPlaceholders", false);
		    txtStartDate.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
		    txtStartDate.Size = new Size(150, 20);
		    txtStartDate.TabIndex = 211;
		    // 
		    // txtEndDate
		    // 
		    txtEndDate.DataSourceInformation = null;
		    txtEndDate.EditValue = null;
		    txtEndDate.Location = new Point(310, 50);
		    txtEndDate.Name = "txtEndDate";
		    txtEndDate.Properties.Appearance.Options.UseTextOptions = true;
		    txtEndDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
		    txtEndDate.Properties.AppearanceDisabled.Options.UseTextOptions = true;
		    txtEndDate.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
		    txtEndDate.Properties.AppearanceFocused.Options.UseTextOptions = true;
		    txtEndDate.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
		    txtEndDate.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
		    txtEndDate.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
		    txtEndDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
		    txtEndDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(), new DevExpress.XtraEditors.Controls.EditorButton() });
		    txtEndDate.Properties.Mask.UseMaskAsDisplayFormat = true;
		    txtEndDate.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
		    txtEndDate.Properties.MaskSettings.Set("allowBlankInput", true);
		    txtEndDate.Properties.MaskSettings.Set("showPlaceholders", false);
		    txtEndDate.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
		    txtEndDate.Size = new Size(163, 20);
		    txtEndDate.TabIndex = 212;
		    // 
		    // lblEndDate
		    // 
		    defaultToolTipController1.SetAllowHtmlText(lblEndDate, DevExpress.Utils.DefaultBoolean.Default);
		    lblEndDate.Font = new System.Drawing.Font("Tahoma", 8.25F);
		    lblEndDate.ForeColor = Color.FromArgb(40, 40, 40);
		    lblEndDate.LinkedTo = txtEndDate;
		    lblEndDate.Location = new Point(278, 50);
		    lblEndDate.Name = "lblEndDate";
		    lblEndDate.Size = new Size(32, 20);
		    lblEndDate.TabIndex = 213;
		    lblEndDate.Text = "até";
		    // 
		    // lnkContract
		    // 
		    defaultToolTipController1.SetAllowHtmlText(lnkContract, DevExpress.Utils.DefaultBoolean.Default);
		    lnkContract.LinkedTo = txtUndertaking;
		    lnkContract.Location = new Point(96, 33);
		    lnkContract.Name = "lnkContract";
		    lnkContract.Size = new Size(20, 14);
		    lnkContract.TabIndex = 192;
		    lnkContract.Text = "linkedButton2";
		    // 
		    // txtUndertaking
		    // 
		    txtUndertaking.DataSourceInformation = null;
		    txtUndertaking.DataType = BoDataType.dt_LONG_NUMBER;
		    txtUndertaking.DecimalPlaces = 0;
		    txtUndertaking.Location = new Point(122, 32);
		    txtUndertaking.Name = "txtUndertaking";
		    txtUndertaking.Properties.AllowMouseWheel = false;
		    txtUndertaking.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
		    txtUndertaking.Properties.Appearance.Options.UseFont = true;
		    txtUndertaking.Properties.Appearance.Options.UseTextOptions = true;
		    txtUndertaking.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		    txtUndertaking.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
		    txtUndertaking.Properties.AppearanceDisabled.Options.UseBackColor = true;
		    txtUndertaking.Properties.AppearanceDisabled.Options.UseForeColor = true;
		    txtUndertaking.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
		    txtUndertaking.Properties.AppearanceFocused.Options.UseBackColor = true;
		    txtUndertaking.Properties.AppearanceFocused.Options.UseForeColor = true;
		    txtUndertaking.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
		    txtUndertaking.Properties.AppearanceReadOnly.Options.UseBackColor = true;
		    txtUndertaking.Properties.AppearanceReadOnly.Options.UseForeColor = true;
		    txtUndertaking.Properties.AutoHeight = false;
		    txtUndertaking.Properties.DisplayFormat.FormatString = "f0";
		    txtUndertaking.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
		    txtUndertaking.Properties.EditFormat.FormatString = "f0";
		    txtUndertaking.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
		    txtUndertaking.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.NumericMaskManager));
		    txtUndertaking.Properties.MaskSettings.Set("mask", "f0");
		    txtUndertaking.Size = new Size(86, 17);
		    txtUndertaking.TabIndex = 189;
		    // 
		    // lblContract
		    // 
		    defaultToolTipController1.SetAllowHtmlText(lblContract, DevExpress.Utils.DefaultBoolean.Default);
		    lblContract.Font = new System.Drawing.Font("Tahoma", 8.25F);
		    lblContract.ForeColor = Color.FromArgb(40, 40, 40);
		    lblContract.LinkedTo = txtUndertaking;
		    lblContract.Location = new Point(7, 32);
		    lblContract.Name = "lblContract";
		    lblContract.Size = new Size(115, 17);
		    lblContract.TabIndex = 191;
		    lblContract.Text = "Empreendimento";
		    // 
		    // txtUndertakingName
		    // 
		    txtUndertakingName.DataSourceInformation = null;
		    txtUndertakingName.Location = new Point(210, 32);
		    txtUndertakingName.Name = "txtUndertakingName";
		    txtUndertakingName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
		    txtUndertakingName.Properties.Appearance.Options.UseFont = true;
		    txtUndertakingName.Properties.Appearance.Options.UseTextOptions = true;
		    txtUndertakingName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
		    txtUndertakingName.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
		    txtUndertakingName.Properties.AppearanceDisabled.Options.UseBackColor = true;
		    txtUndertakingName.Properties.AppearanceDisabled.Options.UseForeColor = true;
		    txtUndertakingName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
		    txtUndertakingName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
		    txtUndertakingName.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
		    txtUndertakingName.Properties.AppearanceFocused.Options.UseBackColor = true;
		    txtUndertakingName.Properties.AppearanceFocused.Options.UseForeColor = true;
		    txtUndertakingName.Properties.AppearanceFocused.Options.UseTextOptions = true;
		    txtUndertakingName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
		    txtUndertakingName.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
		    txtUndertakingName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
		    txtUndertakingName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
		    txtUndertakingName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
		    txtUndertakingName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
		    txtUndertakingName.Properties.AutoHeight = false;
		    txtUndertakingName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
		    txtUndertakingName.Properties.DisplayFormat.FormatString = "f0";
		    txtUndertakingName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
		    txtUndertakingName.Properties.EditFormat.FormatString = "f0";
		    txtUndertakingName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
		    txtUndertakingName.Size = new Size(264, 17);
		    txtUndertakingName.TabIndex = 190;
		    // 
		    // txtUserValidationName
		    // 
		    txtUserValidationName.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		    txtUserValidationName.DataSourceInformation = null;
		    txtUserValidationName.Location = new Point(122, 14);
		    txtUserValidationName.Name = "txtUserValidationName";
		    txtUserValidationName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
		    txtUserValidationName.Properties.Appearance.Options.UseFont = true;
		    txtUserValidationName.Properties.Appearance.Options.UseTextOptions = true;
		    txtUserValidationName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
		    txtUserValidationName.Properties.AppearanceDisabled.BackColor = Color.FromArgb(217, 229, 242);
		    txtUserValidationName.Properties.AppearanceDisabled.Options.UseBackColor = true;
		    txtUserValidationName.Properties.AppearanceDisabled.Options.UseForeColor = true;
		    txtUserValidationName.Properties.AppearanceFocused.BackColor = Color.FromArgb(255, 243, 156);
		    txtUserValidationName.Properties.AppearanceFocused.Options.UseBackColor = true;
		    txtUserValidationName.Properties.AppearanceFocused.Options.UseForeColor = true;
		    txtUserValidationName.Properties.AppearanceReadOnly.BackColor = Color.FromArgb(217, 229, 242);
		    txtUserValidationName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
		    txtUserValidationName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
		    txtUserValidationName.Properties.AutoHeight = false;
		    txtUserValidationName.Properties.DisplayFormat.FormatString = "f0";
		    txtUserValidationName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
		    txtUserValidationName.Properties.EditFormat.FormatString = "f0";
		    txtUserValidationName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
		    txtUserValidationName.Size = new Size(352, 17);
		    txtUserValidationName.TabIndex = 15;
		    // 
		    // staticText2
		    // 
		    defaultToolTipController1.SetAllowHtmlText(staticText2, DevExpress.Utils.DefaultBoolean.Default);
		    staticText2.Font = new System.Drawing.Font("Tahoma", 8.25F);
		    staticText2.LinkedTo = txtUserValidationName;
		    staticText2.Location = new Point(7, 14);
		    staticText2.Name = "staticText2";
		    staticText2.Size = new Size(115, 17);
		    staticText2.TabIndex = 8;
		    staticText2.Text = "Nome";
		    // 
		    // lbCaracters
		    // 
		    defaultToolTipController1.SetAllowHtmlText(lbCaracters, DevExpress.Utils.DefaultBoolean.Default);
		    lbCaracters.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		    lbCaracters.Font = new System.Drawing.Font("Tahoma", 8.25F);
		    lbCaracters.LinkedTo = null;
		    lbCaracters.Location = new Point(690, 338);
		    lbCaracters.Name = "lbCaracters";
		    lbCaracters.Size = new Size(59, 13);
		    lbCaracters.TabIndex = 9;
		    lbCaracters.Text = "0000/4000";
		    lbCaracters.TextAlign = ContentAlignment.MiddleRight;
		    // 
		    // richEditQuery
		    // 
		    richEditQuery.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Draft;
		    richEditQuery.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		    richEditQuery.LayoutUnit = DevExpress.XtraRichEdit.DocumentLayoutUnit.Pixel;
		    richEditQuery.Location = new Point(9, 105);
		    richEditQuery.Margin = new Padding(2, 2, 2, 2);
		    richEditQuery.Name = "richEditQuery";
		    richEditQuery.Options.HorizontalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
		    richEditQuery.Size = new Size(740, 219);
		    richEditQuery.TabIndex = 8;
		    // 
		    // pictureInfo
		    // 
		    pictureInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
		    pictureInfo.Cursor = Cursors.Default;
		    pictureInfo.EditValue = global::ContractOne.UI.Properties.Resources.Info_24x24;
		    pictureInfo.Location = new Point(651, 329);
		    pictureInfo.Name = "pictureInfo";
		    pictureInfo.Properties.Appearance.BackColor = Color.Transparent;
		    pictureInfo.Properties.Appearance.Options.UseBackColor = true;
		    pictureInfo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		    pictureInfo.Size = new Size(33, 30);
		    pictureInfo.TabIndex = 15;
		    // 
		    // FormattedQueryForm
		    // 
		    defaultToolTipController1.SetAllowHtmlText(this, DevExpress.Utils.DefaultBoolean.Default);
		    Appearance.Options.UseFont = true;
		    AutoScaleDimensions = new SizeF(6F, 12F);
		    AutoScaleMode = AutoScaleMode.Font;
		    ClientSize = new Size(757, 371);
		    Controls.Add(pictureInfo);
		    Controls.Add(lbCaracters);
		    Controls.Add(richEditQuery);
		    Controls.Add(groupBox1);
		    Controls.Add(btnCancel);
		    Controls.Add(cmdOk);
		    IconOptions.ShowIcon = false;
		    Margin = new Padding(4, 4, 4, 4);
		    Name = "FormattedQueryForm";
		    Text = "Consulta Formatada - Demonstrativo de Condomínio";
		    groupBox1.ResumeLayout(false);
		    ((System.ComponentModel.ISupportInitialize)txtCodeDre.Properties).EndInit();
		    ((System.ComponentModel.ISupportInitialize)txtCodeDreName.Properties).EndInit();
		    ((System.ComponentModel.ISupportInitialize)txtStartDate.Properties.CalendarTimeProperties).EndInit();
		    ((System.ComponentModel.ISupportInitialize)txtStartDate.Properties).EndInit();
		    ((System.ComponentModel.ISupportInitialize)txtEndDate.Properties.CalendarTimeProperties).EndInit();
		    ((System.ComponentModel.ISupportInitialize)txtEndDate.Properties).EndInit();
		    ((System.ComponentModel.ISupportInitialize)txtUndertaking.Properties).EndInit();
		    ((System.ComponentModel.ISupportInitialize)txtUndertakingName.Properties).EndInit();
		    ((System.ComponentModel.ISupportInitialize)txtUserValidationName.Properties).EndInit();
		    ((System.ComponentModel.ISupportInitialize)pictureInfo.Properties).EndInit();
		    ResumeLayout(false);
	    }
	}
}
