/*
 * Shows a dialog that collects a grouping item for a contract: an item code and name picked from a
 * customer-item list, a unit of measure, a date and a default usage. The constructor builds the
 * controls, resolves the item repository, fills the lookups and then applies localized text. The
 * OK handler copies the control values into properties with private setters and sets DialogResult
 * to OK, so those properties are only filled when the dialog closes with OK.
 */
using ContractOne.DependencyInjection;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo.Repositories;
using ContractOne.DI.UnitMeasures;
using ContractOne.UI.ExtentionsUI;
using DevExpress.XtraEditors;
using Obberel.DI.B1.Itens;
using Obberel.DI.B1.Usages;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Obberel.UI.Helpers.Extentions;

namespace ContractOne.UI.Contracts
{
    public class GroupContractItemForm : global::Obberel.UI.Form
    {
        private readonly global::ContractOne.DI.Sbo.Repositories.IItemRepository _itemRepository;

        public GroupContractItemForm()
        {
            this.InitializeComponent();
            // Must run before IniciazeForm, because FormatCustomerItem builds its item query from
            // this repository.
            _itemRepository = AppContractOneKernel.Resolve<IItemRepository>(this);

            this.IniciazeForm();
            this.SetAllText();

        }

        #region Properties

        public string ItemCode { get; private set; }
        
        public string ItemName { get; private set; }

        public string Unit { get; private set; }

        public int User { get; private set; }

        public DateTime date { get; private set; }
        #endregion

        #region Private Methods
        private void IniciazeForm()
        {
            // The company database name selects which database the customer-item query runs
            // against.
            string companyDb = Program.GetCompanyDb();
            DBContractOne dBContractOne = new DBContractOne();

            this.FormatCustomerItem(companyDb);

            //Preenchimento das Unidades de Medidas existentes.
            UnitBox.FillValues<UnitMeasure>(dBContractOne, UnitMeasure.FieldsName.Symbol, UnitMeasure.FieldsName.Name);

            //Preenchimento de Utilizações
            UsageBox.FillValues<Usage>(dBContractOne, Usage.FieldsName.ID, Usage.FieldsName.Usage);
        }

        private void FormatCustomerItem(string companyDb)
        {

            // Links the code box and the name box to one lookup over the customer-item query, with
            // ItemCode and ItemName as the two bound fields and a localized list title.
            ChooseFromListHelper ItemCustomerCFL = new ChooseFromListHelper(this.txtItemCodeCustomer, this.txtItemNameCustomer,
                this._itemRepository.GetItemsTableQuery(companyDb, ContractTypeEnum.Customer, true), Obberel.DI.B1.Itens.Item.FieldsName.ItemCode,
                Obberel.DI.B1.Itens.Item.FieldsName.ItemName, ContractOne.Common.Localizations.LanguageExtension.i18n("Itens"));

            ItemCustomerCFL.VisbleColumns.Add(Item.FieldsName.ItemCode);
            ItemCustomerCFL.VisbleColumns.Add(Item.FieldsName.ItemName);

        }



        #region Events

        private void OnClickOk(object sender, EventArgs e)
        {
            this.ItemCode = this.txtItemCodeCustomer.Text;
            this.ItemName = this.txtItemNameCustomer.Text;
            this.Unit = this.UnitBox.Selected.Value.ToString();
            this.date = this.txtBirthday.DateTime;
            // User stores the selected usage entry's value converted to an integer.
            this.User = this.UsageBox.Selected.Value.ToInt32();

            // The designer sets cmdOK.DialogResult to Cancel, and WinForms applies that before
            // raising Click. This line overrides it, so without it the caller would see Cancel
            // even after OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void OnClickCancel(object sender, EventArgs e)
        {
            // Closing without setting OK leaves every output property unassigned.
            this.Close();
        }

        #endregion Events

        #endregion Private Methods

        #region Set All Text

        /// <summary>
        /// Replaces the designer's Portuguese captions with localized text for the form title and
        /// the listed labels and button.
        /// </summary>
        public void SetAllText()
        {


            this.SetText();

            this.staticText3.SetText();
            this.staticText1.SetText();

            this.cmdCancel.SetText();
            this.staticText2.SetText();

        }


        #endregion  Set All Text


        /// <summary>
        /// 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The date mask accepts day/month/year with a two- or four-digit year and
        /// also allows blank input.
        /// </summary>
        private void InitializeComponent()
        {
            this.staticText3 = new Obberel.UI.StaticText();
            this.txtItemNameCustomer = new global::Obberel.UI.EditTextButton();
            this.staticText1 = new Obberel.UI.StaticText();
            this.txtItemCodeCustomer = new global::Obberel.UI.EditText();
            this.txtBirthday = new global::Obberel.UI.EditDateTime();
            this.cmdOK = new global::Obberel.UI.Button();
            this.UnitBox = new global::Obberel.UI.ComboBox();
            this.cmdCancel = new global::Obberel.UI.Button();
            this.staticText2 = new Obberel.UI.StaticText();
            this.groupBox1 = new Obberel.UI.GroupBox();
            this.staticText4 = new Obberel.UI.StaticText();
            this.UsageBox = new global::Obberel.UI.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemNameCustomer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCodeCustomer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBirthday.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBirthday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UnitBox.Properties)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UsageBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // staticText3
            // 
            this.staticText3.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.staticText3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText3.LinkedTo = null;
            this.staticText3.Location = new System.Drawing.Point(6, 53);
            this.staticText3.Name = "staticText3";
            this.staticText3.Size = new System.Drawing.Size(104, 17);
            this.staticText3.TabIndex = 33;
            this.staticText3.Text = "Data de Aniversário";
            // 
            // txtItemNameCustomer
            // 
            this.txtItemNameCustomer.DataSourceInformation = null;
            this.txtItemNameCustomer.Location = new System.Drawing.Point(210, 10);
            this.txtItemNameCustomer.Name = "txtItemNameCustomer";
            this.txtItemNameCustomer.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtItemNameCustomer.Properties.Appearance.Options.UseFont = true;
            this.txtItemNameCustomer.Properties.Appearance.Options.UseTextOptions = true;
            this.txtItemNameCustomer.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtItemNameCustomer.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtItemNameCustomer.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtItemNameCustomer.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtItemNameCustomer.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtItemNameCustomer.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtItemNameCustomer.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtItemNameCustomer.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtItemNameCustomer.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtItemNameCustomer.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtItemNameCustomer.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtItemNameCustomer.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtItemNameCustomer.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtItemNameCustomer.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtItemNameCustomer.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtItemNameCustomer.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtItemNameCustomer.Properties.AutoHeight = false;
            this.txtItemNameCustomer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtItemNameCustomer.Properties.DisplayFormat.FormatString = "f0";
            this.txtItemNameCustomer.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtItemNameCustomer.Properties.EditFormat.FormatString = "f0";
            this.txtItemNameCustomer.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtItemNameCustomer.Size = new System.Drawing.Size(262, 17);
            this.txtItemNameCustomer.TabIndex = 34;
            // 
            // staticText1
            // 
            this.staticText1.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.staticText1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText1.LinkedTo = null;
            this.staticText1.Location = new System.Drawing.Point(6, 12);
            this.staticText1.Name = "staticText1";
            this.staticText1.Size = new System.Drawing.Size(91, 17);
            this.staticText1.TabIndex = 31;
            this.staticText1.Text = "Item Agrupador";
            // 
            // txtItemCodeCustomer
            // 
            this.txtItemCodeCustomer.DataSourceInformation = null;
            this.txtItemCodeCustomer.Location = new System.Drawing.Point(116, 10);
            this.txtItemCodeCustomer.Name = "txtItemCodeCustomer";
            this.txtItemCodeCustomer.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtItemCodeCustomer.Properties.Appearance.Options.UseFont = true;
            this.txtItemCodeCustomer.Properties.Appearance.Options.UseTextOptions = true;
            this.txtItemCodeCustomer.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtItemCodeCustomer.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtItemCodeCustomer.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtItemCodeCustomer.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtItemCodeCustomer.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtItemCodeCustomer.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtItemCodeCustomer.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtItemCodeCustomer.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtItemCodeCustomer.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtItemCodeCustomer.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtItemCodeCustomer.Properties.AutoHeight = false;
            this.txtItemCodeCustomer.Properties.DisplayFormat.FormatString = "f0";
            this.txtItemCodeCustomer.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtItemCodeCustomer.Properties.EditFormat.FormatString = "f0";
            this.txtItemCodeCustomer.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtItemCodeCustomer.Size = new System.Drawing.Size(88, 17);
            this.txtItemCodeCustomer.TabIndex = 35;
            // 
            // txtBirthday
            // 
            this.txtBirthday.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.txtBirthday.DataSourceInformation = null;
            this.txtBirthday.EditValue = null;
            this.txtBirthday.Location = new System.Drawing.Point(116, 50);
            this.txtBirthday.Name = "txtBirthday";
            this.txtBirthday.Properties.Appearance.Options.UseTextOptions = true;
            this.txtBirthday.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBirthday.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Black;
            this.txtBirthday.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtBirthday.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtBirthday.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBirthday.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtBirthday.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBirthday.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtBirthday.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtBirthday.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtBirthday.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtBirthday.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtBirthday.Properties.MaskSettings.Set("MaskManagerType", typeof(DevExpress.Data.Mask.RegExpMaskManager));
            this.txtBirthday.Properties.MaskSettings.Set("allowBlankInput", true);
            this.txtBirthday.Properties.MaskSettings.Set("mask", "([012]?[1-9]|[123]0|31)/(0?[1-9]|1[012])/([123][0-9])?[0-9][0-9]");
            this.txtBirthday.Properties.MaskSettings.Set("showPlaceholders", false);
            this.txtBirthday.Size = new System.Drawing.Size(121, 20);
            this.txtBirthday.TabIndex = 30;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.cmdOK.DialogResult = DialogResult.Cancel;
            this.cmdOK.Location = new System.Drawing.Point(10, 108);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 28;
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new System.EventHandler(this.OnClickOk);
            // 
            // UnitBox
            // 
            this.UnitBox.DataSourceInformation = null;
            this.UnitBox.Location = new System.Drawing.Point(116, 30);
            this.UnitBox.Name = "UnitBox";
            this.UnitBox.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.UnitBox.Properties.Appearance.Options.UseFont = true;
            this.UnitBox.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.UnitBox.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.UnitBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.UnitBox.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.UnitBox.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.UnitBox.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.UnitBox.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.UnitBox.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.UnitBox.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.UnitBox.Properties.AutoHeight = false;
            this.UnitBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.UnitBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.UnitBox.ShowTextCombo = Obberel.UI.eShowTextCombo.TextCodeHidden;
            this.UnitBox.Size = new System.Drawing.Size(121, 17);
            this.UnitBox.TabIndex = 36;
            this.UnitBox.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(99, 108);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 29;
            this.cmdCancel.Text = "Cancelar";
            this.cmdCancel.Click += new System.EventHandler(this.OnClickCancel);
            // 
            // staticText2
            // 
            this.staticText2.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.staticText2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText2.LinkedTo = null;
            this.staticText2.Location = new System.Drawing.Point(6, 33);
            this.staticText2.Name = "staticText2";
            this.staticText2.Size = new System.Drawing.Size(62, 17);
            this.staticText2.TabIndex = 32;
            this.staticText2.Text = "Unidade";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.UsageBox);
            this.groupBox1.Controls.Add(this.staticText4);
            this.groupBox1.Controls.Add(this.staticText2);
            this.groupBox1.Controls.Add(this.cmdCancel);
            this.groupBox1.Controls.Add(this.UnitBox);
            this.groupBox1.Controls.Add(this.cmdOK);
            this.groupBox1.Controls.Add(this.txtBirthday);
            this.groupBox1.Controls.Add(this.txtItemCodeCustomer);
            this.groupBox1.Controls.Add(this.staticText1);
            this.groupBox1.Controls.Add(this.txtItemNameCustomer);
            this.groupBox1.Controls.Add(this.staticText3);
            this.groupBox1.Location = new System.Drawing.Point(2, -3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(515, 141);
            this.groupBox1.TabIndex = 37;
            this.groupBox1.TabStop = false;
            // 
            // staticText4
            // 
            this.staticText4.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.staticText4.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.staticText4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.staticText4.LinkedTo = null;
            this.staticText4.Location = new System.Drawing.Point(6, 76);
            this.staticText4.Name = "staticText4";
            this.staticText4.Size = new System.Drawing.Size(104, 17);
            this.staticText4.TabIndex = 38;
            this.staticText4.Text = "Utilização Padrão";
            // 
            // UsageBox
            // 
            this.UsageBox.DataSourceInformation = null;
            this.UsageBox.Location = new System.Drawing.Point(116, 74);
            this.UsageBox.Name = "UsageBox";
            this.UsageBox.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.UsageBox.Properties.Appearance.Options.UseFont = true;
            this.UsageBox.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.UsageBox.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.UsageBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.UsageBox.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.UsageBox.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.UsageBox.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.UsageBox.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.UsageBox.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.UsageBox.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.UsageBox.Properties.AutoHeight = false;
            this.UsageBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.UsageBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.UsageBox.ShowTextCombo = Obberel.UI.eShowTextCombo.TextCodeHidden;
            this.UsageBox.Size = new System.Drawing.Size(121, 17);
            this.UsageBox.TabIndex = 39;
            this.UsageBox.ValueAlign = Obberel.UI.eValueAlign.Left;
            // 
            // GroupContractItemForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(516, 137);
            this.Controls.Add(this.groupBox1);
            this.IconOptions.ShowIcon = false;
            this.Name = "GroupContractItemForm";
            this.Text = "Agrupar Equipamento Para Contrato";
            ((System.ComponentModel.ISupportInitialize)(this.txtItemNameCustomer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtItemCodeCustomer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBirthday.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBirthday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UnitBox.Properties)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.UsageBox.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Container for designer components. Dispose releases it only when disposing is true.
        /// </summary>
        private IContainer components = null;

        private Obberel.UI.StaticText staticText3;
        private Obberel.UI.EditTextButton txtItemNameCustomer;
        private Obberel.UI.StaticText staticText1;
        private Obberel.UI.EditText txtItemCodeCustomer;
        private Obberel.UI.EditDateTime txtBirthday;
        private Obberel.UI.Button cmdOK;
        private Obberel.UI.ComboBox UnitBox;
        private Obberel.UI.Button cmdCancel;
        private Obberel.UI.StaticText staticText2;
        private Obberel.UI.GroupBox groupBox1;
        private Obberel.UI.StaticText staticText4;
        private Obberel.UI.ComboBox UsageBox;
    }
}
