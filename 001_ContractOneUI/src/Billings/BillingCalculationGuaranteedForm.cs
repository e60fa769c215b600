/*
 * Shows a billing calculation's guaranteed items in a read-only dialog with two tabs, one grid per
 * list the calculation carries. The constructor builds the controls, formats both grid views,
 * binds each list, and finally looks up the contract's product owner to fill the owner fields on
 * the second tab. Formatting uses one shared DBContractOne instance, while the owner lookup builds
 * its own contract query. The OK button closes the dialog with DialogResult.OK.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Factory;
using ContractOne.UI.Helpers;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.DI;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using DialogResult = System.Windows.Forms.DialogResult;

namespace ContractOne.UI.Billings
{
    public class BillingCalculationGuaranteedForm : Form
    {
        private Button cmdOk;
        private IContainer components = null;
		private DataGrid gridBillCalcGuaranteed;
		private GridView viewBillCalcGuaranteed;
        private TabControl tabControl1;
        private DevExpress.XtraTab.XtraTabPage tabPageBillCalcGuaranteed;
        private DevExpress.XtraTab.XtraTabPage tabPageBillCalcGuaranteedOwner;
        private DataGrid gridBillCalcGuaranteedOwner;
        private GridView viewBillCalcGuaranteedOwner;
        private EditTextButton txtProductOwnerName;
        private EditText txtProductOwnerCode;
        private StaticText lbProductOwnerCode;
        private LinkedButton lnkCardCode;

        public BillingCalculationGuaranteedForm(BillingCalculation billCalc)
		{
			InitializeComponent();

            DBContractOne db = new DBContractOne();
            
			// Both views are formatted before any list is bound, so the BestFitColumns calls in
			// the fill methods size the columns that formatting left visible.
			FormatGridGuaranteed(db);
			FormatGridGuaranteedOwner(db);

            FillGridGuaranteed(billCalc.Guarannteeds);
            FillGridGuaranteedOwner(billCalc.GuarannteedsOwner);
            FillControls(billCalc);
        }   

		// implementation
	
		private void FormatGridGuaranteed(DBContractOne db)
		{
            // These names are the columns passed to SetVisbleOnly as the ones to keep visible on
            // the view.
            var exceptionList = new List<string>
            {
                BillingCalculationGuaranteed.FieldsName.ItemCode,
                BillingCalculationGuaranteed.FieldsName.ItemName,
                BillingCalculationGuaranteed.FieldsName.MeasurementDiscount,
                BillingCalculationGuaranteed.FieldsName.MeasurementBaseValue,
                BillingCalculationGuaranteed.FieldsName.MeasurementBaseTotal,
                BillingCalculationGuaranteed.FieldsName.MeasurementValue,
                BillingCalculationGuaranteed.FieldsName.GuaranteedSeq,
                BillingCalculationGuaranteed.FieldsName.Guaranteed,
                BillingCalculationGuaranteed.FieldsName.ChargeNegativeBalance
            };

			viewBillCalcGuaranteed.FormatGrid<BillingCalculationGuaranteed>(db);

			viewBillCalcGuaranteed.SetVisbleOnly(exceptionList);

			// ItemCode gets a linked button to the item object and is then set read only, so the
			// code can be opened but not edited.
			viewBillCalcGuaranteed.SetLinkedButton(viewBillCalcGuaranteed.Columns[BillingCalculationGuaranteed.FieldsName.ItemCode],
                                                    BoLinkedObject.lf_Item);

            GridViewFormatHelper.SetReadOnlyColumns(viewBillCalcGuaranteed, new List<string>() { BillingCalculationGuaranteed.FieldsName.ItemCode }, true);

		}

		private void FormatGridGuaranteedOwner(DBContractOne db)
		{
			// The owner view is set up with BillingCalculationGuaranteed field names, so its
			// columns must carry the same names for the visibility, link and read-only steps to
			// find them.
			var exceptionList = new List<string>
			{
                BillingCalculationGuaranteed.FieldsName.ItemCode,
                BillingCalculationGuaranteed.FieldsName.ItemName,
                BillingCalculationGuaranteed.FieldsName.MeasurementDiscount,
                BillingCalculationGuaranteed.FieldsName.MeasurementBaseValue,
                BillingCalculationGuaranteed.FieldsName.MeasurementBaseTotal,
                BillingCalculationGuaranteed.FieldsName.MeasurementValue,
                BillingCalculationGuaranteed.FieldsName.GuaranteedSeq,
                BillingCalculationGuaranteed.FieldsName.Guaranteed,
                BillingCalculationGuaranteed.FieldsName.ChargeNegativeBalance
            };

			viewBillCalcGuaranteedOwner.FormatGrid<BillingCalculationGuaranteedOwner>(db);

			viewBillCalcGuaranteedOwner.SetVisbleOnly(exceptionList);

			viewBillCalcGuaranteedOwner.SetLinkedButton(viewBillCalcGuaranteedOwner.Columns[BillingCalculationGuaranteed.FieldsName.ItemCode],
                                                    BoLinkedObject.lf_Item);

			GridViewFormatHelper.SetReadOnlyColumns(viewBillCalcGuaranteedOwner, new List<string>() { BillingCalculationGuaranteed.FieldsName.ItemCode }, true);
		}

		private void FillControls(BillingCalculation billCalc)
		{
			// Busca os dados do contrato
			var contract = DBContractOne.CreateObject<Contract>();

			// The query selects only the owner code and name, filtered by the calculation's
			// ContractId.
			var query = new TableQuery(contract, false, "T0");

			query.Fields.Add(contract.Collumns[Contract.FieldsName.ProductOwnerCode]);
			query.Fields.Add(contract.Collumns[Contract.FieldsName.ProductOwnerName]);

			query.Where.Add(new QueryParam(contract.Collumns[Contract.FieldsName.Id], billCalc.ContractId));

			var contractData = contract.GetData(query);

			// Only the first row is read. If no contract row is found or its owner code is null or
			// empty, both owner boxes stay blank and the name is not set either.
			if (contractData.Rows.Count > 0 && !string.IsNullOrEmpty(contractData.Rows[0].Field<string>(Contract.FieldsName.ProductOwnerCode)))
			{
				txtProductOwnerCode.EditValue = contractData.Rows[0].Field<string>(Contract.FieldsName.ProductOwnerCode);
				txtProductOwnerName.EditValue = contractData.Rows[0].Field<string>(Contract.FieldsName.ProductOwnerName);
			}
		}

        private void FillGridGuaranteed(List<BillingCalculationGuaranteed> guaranteeds)
		{
			// The grid is bound to the list taken from the calculation, then the columns are
			// fitted to the loaded data.
			this.gridBillCalcGuaranteed.DataSource = guaranteeds;
            this.viewBillCalcGuaranteed.BestFitColumns();
        }

        private void FillGridGuaranteedOwner(List<BillingCalculationGuaranteedOwner> guaranteedsOwner)
        {
			this.gridBillCalcGuaranteedOwner.DataSource = guaranteedsOwner;
            this.viewBillCalcGuaranteedOwner.BestFitColumns();
        }

		private void cmdOk_Click(object sender, EventArgs e)
		{
			try
			{
                // Any exception while closing is shown with ShowMessageError instead of being
                // raised to the caller.
                this.DialogResult = DialogResult.OK;
                this.Close();
			}
			catch (Exception ex)
			{
				this.ShowMessageError(ex, false);
			}
		}

		protected override void Dispose( bool disposing )
		{
			// The components container is disposed only on an explicit dispose and only when it
			// was created.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Builds the layout: the first tab holds the guaranteed grid filling the page, and the
		/// second holds the owner grid below disabled owner code and name boxes, with a
		/// business-partner link button tied to the code box.
		/// </summary>
		private void InitializeComponent()
		{
            this.cmdOk = new Obberel.UI.Button();
            this.gridBillCalcGuaranteed = new Obberel.UI.DataGrid();
            this.viewBillCalcGuaranteed = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabControl1 = new Obberel.UI.TabControl();
            this.tabPageBillCalcGuaranteed = new DevExpress.XtraTab.XtraTabPage();
            this.tabPageBillCalcGuaranteedOwner = new DevExpress.XtraTab.XtraTabPage();
            this.lnkCardCode = new Obberel.UI.LinkedButton();
            this.txtProductOwnerCode = new Obberel.UI.EditText();
            this.txtProductOwnerName = new Obberel.UI.EditTextButton();
            this.lbProductOwnerCode = new Obberel.UI.StaticText();
            this.gridBillCalcGuaranteedOwner = new Obberel.UI.DataGrid();
            this.viewBillCalcGuaranteedOwner = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridBillCalcGuaranteed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewBillCalcGuaranteed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageBillCalcGuaranteed.SuspendLayout();
            this.tabPageBillCalcGuaranteedOwner.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtProductOwnerCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProductOwnerName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridBillCalcGuaranteedOwner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewBillCalcGuaranteedOwner)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOk.Location = new System.Drawing.Point(6, 199);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 3;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // gridBillCalcGuaranteed
            // 
            this.gridBillCalcGuaranteed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridBillCalcGuaranteed.DontSavePosition = false;
            this.gridBillCalcGuaranteed.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridBillCalcGuaranteed.Location = new System.Drawing.Point(0, 0);
            this.gridBillCalcGuaranteed.MainView = this.viewBillCalcGuaranteed;
            this.gridBillCalcGuaranteed.Name = "gridBillCalcGuaranteed";
            this.gridBillCalcGuaranteed.Size = new System.Drawing.Size(495, 166);
            this.gridBillCalcGuaranteed.TabIndex = 0;
            this.gridBillCalcGuaranteed.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewBillCalcGuaranteed});
            // 
            // viewBillCalcGuaranteed
            // 
            this.viewBillCalcGuaranteed.GridControl = this.gridBillCalcGuaranteed;
            this.viewBillCalcGuaranteed.Name = "viewBillCalcGuaranteed";
            this.viewBillCalcGuaranteed.OptionsView.ColumnAutoWidth = false;
            this.viewBillCalcGuaranteed.OptionsView.ShowDetailButtons = false;
            this.viewBillCalcGuaranteed.OptionsView.ShowGroupPanel = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Location = new System.Drawing.Point(6, 1);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabPage = this.tabPageBillCalcGuaranteed;
            this.tabControl1.Size = new System.Drawing.Size(502, 193);
            this.tabControl1.TabIndex = 4;
            this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageBillCalcGuaranteed,
            this.tabPageBillCalcGuaranteedOwner});
            // 
            // tabPageBillCalcGuaranteed
            // 
            this.tabPageBillCalcGuaranteed.Controls.Add(this.gridBillCalcGuaranteed);
            this.tabPageBillCalcGuaranteed.Name = "tabPageBillCalcGuaranteed";
            this.tabPageBillCalcGuaranteed.Size = new System.Drawing.Size(495, 166);
            this.tabPageBillCalcGuaranteed.Text = "Garantidos";
            // 
            // tabPageBillCalcGuaranteedOwner
            // 
            this.tabPageBillCalcGuaranteedOwner.Controls.Add(this.lnkCardCode);
            this.tabPageBillCalcGuaranteedOwner.Controls.Add(this.txtProductOwnerName);
            this.tabPageBillCalcGuaranteedOwner.Controls.Add(this.txtProductOwnerCode);
            this.tabPageBillCalcGuaranteedOwner.Controls.Add(this.lbProductOwnerCode);
            this.tabPageBillCalcGuaranteedOwner.Controls.Add(this.gridBillCalcGuaranteedOwner);
            this.tabPageBillCalcGuaranteedOwner.Name = "tabPageBillCalcGuaranteedOwner";
            this.tabPageBillCalcGuaranteedOwner.Size = new System.Drawing.Size(495, 166);
            this.tabPageBillCalcGuaranteedOwner.Text = "Garantidos do Prorietário (Negativos)";
            // 
            // lnkCardCode
            // 
            this.lnkCardCode.LinkedObjectType = Obberel.UI.BoLinkedObject.lf_BusinessPartner;
            this.lnkCardCode.LinkedTo = this.txtProductOwnerCode;
            this.lnkCardCode.Location = new System.Drawing.Point(64, 2);
            this.lnkCardCode.Name = "lnkCardCode";
            this.lnkCardCode.Size = new System.Drawing.Size(20, 14);
            this.lnkCardCode.TabIndex = 50;
            this.lnkCardCode.Text = "linkedButton1";
            // 
            // txtProductOwnerCode
            // 
            this.txtProductOwnerCode.DataSourceInformation = null;
            this.txtProductOwnerCode.Enabled = false;
            this.txtProductOwnerCode.Location = new System.Drawing.Point(86, 2);
            this.txtProductOwnerCode.Name = "txtProductOwnerCode";
            this.txtProductOwnerCode.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtProductOwnerCode.Properties.Appearance.Options.UseFont = true;
            this.txtProductOwnerCode.Properties.Appearance.Options.UseTextOptions = true;
            this.txtProductOwnerCode.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtProductOwnerCode.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtProductOwnerCode.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtProductOwnerCode.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtProductOwnerCode.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtProductOwnerCode.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtProductOwnerCode.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtProductOwnerCode.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtProductOwnerCode.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtProductOwnerCode.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtProductOwnerCode.Properties.AutoHeight = false;
            this.txtProductOwnerCode.Properties.DisplayFormat.FormatString = "f0";
            this.txtProductOwnerCode.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtProductOwnerCode.Properties.EditFormat.FormatString = "f0";
            this.txtProductOwnerCode.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtProductOwnerCode.Size = new System.Drawing.Size(78, 17);
            this.txtProductOwnerCode.TabIndex = 47;
            // 
            // txtProductOwnerName
            // 
            this.txtProductOwnerName.DataSourceInformation = null;
            this.txtProductOwnerName.Enabled = false;
            this.txtProductOwnerName.Location = new System.Drawing.Point(165, 2);
            this.txtProductOwnerName.Name = "txtProductOwnerName";
            this.txtProductOwnerName.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.txtProductOwnerName.Properties.Appearance.Options.UseFont = true;
            this.txtProductOwnerName.Properties.Appearance.Options.UseTextOptions = true;
            this.txtProductOwnerName.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtProductOwnerName.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtProductOwnerName.Properties.AppearanceDisabled.Options.UseBackColor = true;
            this.txtProductOwnerName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.txtProductOwnerName.Properties.AppearanceDisabled.Options.UseTextOptions = true;
            this.txtProductOwnerName.Properties.AppearanceDisabled.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtProductOwnerName.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
            this.txtProductOwnerName.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.txtProductOwnerName.Properties.AppearanceFocused.Options.UseForeColor = true;
            this.txtProductOwnerName.Properties.AppearanceFocused.Options.UseTextOptions = true;
            this.txtProductOwnerName.Properties.AppearanceFocused.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtProductOwnerName.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
            this.txtProductOwnerName.Properties.AppearanceReadOnly.Options.UseBackColor = true;
            this.txtProductOwnerName.Properties.AppearanceReadOnly.Options.UseForeColor = true;
            this.txtProductOwnerName.Properties.AppearanceReadOnly.Options.UseTextOptions = true;
            this.txtProductOwnerName.Properties.AppearanceReadOnly.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.txtProductOwnerName.Properties.AutoHeight = false;
            this.txtProductOwnerName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtProductOwnerName.Properties.DisplayFormat.FormatString = "f0";
            this.txtProductOwnerName.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtProductOwnerName.Properties.EditFormat.FormatString = "f0";
            this.txtProductOwnerName.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtProductOwnerName.Size = new System.Drawing.Size(329, 17);
            this.txtProductOwnerName.TabIndex = 48;
            // 
            // lbProductOwnerCode
            // 
            this.lbProductOwnerCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lbProductOwnerCode.LinkedTo = this.txtProductOwnerCode;
            this.lbProductOwnerCode.Location = new System.Drawing.Point(1, 2);
            this.lbProductOwnerCode.Name = "lbProductOwnerCode";
            this.lbProductOwnerCode.Size = new System.Drawing.Size(85, 17);
            this.lbProductOwnerCode.TabIndex = 49;
            this.lbProductOwnerCode.Text = "Proprietário";
            // 
            // gridBillCalcGuaranteedOwner
            // 
            this.gridBillCalcGuaranteedOwner.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridBillCalcGuaranteedOwner.DontSavePosition = false;
            this.gridBillCalcGuaranteedOwner.Font = new System.Drawing.Font("Tahoma", 7.25F);
            this.gridBillCalcGuaranteedOwner.Location = new System.Drawing.Point(0, 23);
            this.gridBillCalcGuaranteedOwner.MainView = this.viewBillCalcGuaranteedOwner;
            this.gridBillCalcGuaranteedOwner.Name = "gridBillCalcGuaranteedOwner";
            this.gridBillCalcGuaranteedOwner.Size = new System.Drawing.Size(495, 143);
            this.gridBillCalcGuaranteedOwner.TabIndex = 2;
            this.gridBillCalcGuaranteedOwner.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewBillCalcGuaranteedOwner});
            // 
            // viewBillCalcGuaranteedOwner
            // 
            this.viewBillCalcGuaranteedOwner.GridControl = this.gridBillCalcGuaranteedOwner;
            this.viewBillCalcGuaranteedOwner.Name = "viewBillCalcGuaranteedOwner";
            this.viewBillCalcGuaranteedOwner.OptionsView.ColumnAutoWidth = false;
            this.viewBillCalcGuaranteedOwner.OptionsView.ShowDetailButtons = false;
            this.viewBillCalcGuaranteedOwner.OptionsView.ShowGroupPanel = false;
            // 
            // BillingCalculationGuaranteedForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(514, 232);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.cmdOk);
            this.Name = "BillingCalculationGuaranteedForm";
            this.Text = "Despesas Garantidas";
            ((System.ComponentModel.ISupportInitialize)(this.gridBillCalcGuaranteed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewBillCalcGuaranteed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageBillCalcGuaranteed.ResumeLayout(false);
            this.tabPageBillCalcGuaranteedOwner.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtProductOwnerCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProductOwnerName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridBillCalcGuaranteedOwner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewBillCalcGuaranteedOwner)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
