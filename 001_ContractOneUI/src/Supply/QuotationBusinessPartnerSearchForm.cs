/*
 * Shows a dialog for searching supplier business partners in one company database and returning
 * the one the user picks. Typing in the search box and pressing Enter runs FillControls, which
 * filters suppliers by code or name and binds the result to the grid. OkButtonClick reloads the
 * focused row's partner by its code, stores it in BusinessPartnerSelected and closes with
 * DialogResult.OK. Selected rows can also be dragged out of the grid as an array of their
 * first-column texts. The mouse handlers share downHitInfo to tell a click from the start of a
 * drag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ContractOne.Common.Localizations;
using ContractOne.DI.Sbo;
using ContractOne.DI.Settings;
using ContractOne.UI.ExtentionsUI;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Obberel.DI;
using Obberel.DI.B1.BusinessPartners;
using Obberel.DI.B1.Counties;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using static ContractOne.DI.Factory.DBContractOne;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.UI.Supply
{
	public class QuotationBusinessPartnerSearchForm : Obberel.UI.Form, IFormLanguage
	{
		#region Propriedades

		/// <summary>
		/// Database the partners are read from; every query and lookup in the form uses it.
		/// </summary>
		private readonly string _companyDb;
		/// <summary>
		/// Company key; when it is 0 or less, no company lookup is made and business place 0 is
		/// used for the search.
		/// </summary>
		private readonly int _companyId;
		/// <summary>
		/// Set only after a successful key lookup in OkButtonClick, so callers should read it only
		/// when the dialog returned OK.
		/// </summary>
		public BusinessPartner BusinessPartnerSelected { get; set; }

		#endregion

		#region Campos

		/// <summary>
		/// Grid hit point of the last left press on a data row; null means no drag is pending.
		/// </summary>
		private GridHitInfo downHitInfo = null;
		private Obberel.UI.Button cancelButton;
		private Obberel.UI.Button OKButton;
		private StaticText staticText1;
		private EditText searchTxt;
		private Obberel.UI.DataGrid businessPartnerGrd;
		private DevExpress.XtraGrid.Views.Grid.GridView businessPartnerView;
		private IContainer components = null;

		#endregion

		#region Construtores

		public QuotationBusinessPartnerSearchForm(string companyDb, int companyId)
		{
			// SetAllText needs the controls, so it must follow InitializeComponent.
			InitializeComponent();
			SetAllText();
			_companyDb = companyDb;
			_companyId = companyId;
			Load += QuotationBusinessPartnerSearchFormLoad;
			FormatControls();
			// Runs after FormatControls, so the view's Editable flag ends up false.
			SetEventDragAndDrop(businessPartnerGrd);
		}

		#endregion

		public void SetEventDragAndDrop(DevExpress.XtraGrid.GridControl grid)
		{

			grid.AllowDrop = true;
			var view = grid.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
			view.OptionsBehavior.Editable = false;
			view.MouseMove += view_MouseMove;
			view.MouseDown += view_MouseDown;
		}

		/// <summary>
		/// Column 0 is CardCode, the first column FormatControls adds, so the array holds the codes
		/// of all selected rows.
		/// </summary>
		public string[] GetDragData(DevExpress.XtraGrid.Views.Grid.GridView view)
		{
			var selectedRows = view.GetSelectedRows();
			if (selectedRows == null) return null;

			var i = 0;
			var count = selectedRows.Length;
			string[] paths = null;
			paths = new string[count];
			for (i = 0; i <= count - 1; i++)
			{
				paths[i] = view.GetRowCellDisplayText(selectedRows[i], view.Columns[0]);
			}

			return paths;
		}

		private void view_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
				downHitInfo = null;
				var hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));
				// With Ctrl or Shift held the press is left to multi-selection and no drag is
				// armed.
				if (ModifierKeys != Keys.None)
				{
					return;
				}
				// Negative row handles are not data rows, so presses on them never start a drag.
				if (e.Button == MouseButtons.Left && hitInfo.RowHandle >= 0)
					downHitInfo = hitInfo;
			}
			catch (Exception ex)
			{
				ShowMessageError(ex);
			}
		}

		void view_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				var view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
				if ((e.Button == MouseButtons.Left) & downHitInfo != null)
				{
					var dragSize = SystemInformation.DragSize;
					// The box is DragSize centred on the press point; with a 4x4 size and a press
					// at (100,50) it spans x 98..101, y 48..51, so a move to (103,50) starts the
					// drag.
					var dragRect = new Rectangle(
						new Point(downHitInfo.HitPoint.X - dragSize.Width / 2, downHitInfo.HitPoint.Y - dragSize.Height / 2),
						dragSize);

					if (!dragRect.Contains(new Point(e.X, e.Y)))
					{
						view.GridControl.DoDragDrop(GetDragData(view), DragDropEffects.Move | DragDropEffects.Copy | DragDropEffects.Scroll);
						// Cleared so a single press can start only one drag.
						downHitInfo = null;
					}
				}
			}
			catch (Exception ex)
			{
				ShowMessageError(ex);
			}
		}

		private void QuotationBusinessPartnerSearchFormLoad(object sender, EventArgs e)
		{
			searchTxt.Select();
		}

		private void FormatControls()
		{
			businessPartnerView.SetColors();

			// CardCode is added first; GetDragData relies on it being column 0.
			businessPartnerView.Columns.AddVisible(BusinessPartner.FieldsName.CardCode, BusinessPartner.Description.CardCode);
			businessPartnerView.Columns.AddVisible(BusinessPartner.FieldsName.CardName, BusinessPartner.Description.CardName);
			// Added with the CardFName field, so this column shows the foreign name under its
			// own caption.
			businessPartnerView.Columns.AddVisible(BusinessPartner.FieldsName.CardFName, BusinessPartner.Description.CardFName);

			businessPartnerView.Columns.AddVisible(BusinessPartnerFiscalID.FieldsName.TaxId0, BusinessPartnerFiscalID.Description.TaxId0);
			businessPartnerView.Columns.AddVisible(BusinessPartnerFiscalID.FieldsName.TaxId4, BusinessPartnerFiscalID.Description.TaxId4);

			businessPartnerView.Columns.AddVisible(BusinessPartnerFiscalID.FieldsName.TaxId1, BusinessPartnerFiscalID.Description.TaxId1);

			businessPartnerView.Columns.AddVisible(BusinessPartnerAddress.FieldsName.State, i18n("Estado"));
			businessPartnerView.Columns.AddVisible(County.FieldsName.Name, BusinessPartnerAddress.Description.County);

			// Every column is locked first; CardCode is then reopened so its cell can hold the
			// linked-object button.
			foreach (GridColumn col in businessPartnerView.Columns) col.OptionsColumn.AllowEdit = false;
			businessPartnerView.OptionsBehavior.Editable = true;

			businessPartnerView.Columns[BusinessPartner.FieldsName.CardCode].OptionsColumn.AllowEdit = true;
			businessPartnerView.Columns[BusinessPartner.FieldsName.CardCode].OptionsColumn.ReadOnly = true;

			businessPartnerView.Columns[BusinessPartner.FieldsName.CardCode].SetLinkedButton(BoLinkedObject.BusinessPartner);
			businessPartnerView.RowCellClick += businessPartnerView_RowCellClick;
		}

		private void businessPartnerView_RowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
		{
			try
			{
				// Ctrl-clicks and clicks made while several rows are selected are selection
				// gestures, not requests to open the partner.
				if (ModifierKeys == Keys.Control) return;
				if (businessPartnerView.SelectedRowsCount > 1) return;
				if (e.Column.FieldName == BusinessPartner.FieldsName.CardCode)
				{
					Obberel.UI.Application.GetInstance().PeformLinkedButton(sender, new LinkedButtonEventArgs { LinkedObjectType = BoLinkedObject.BusinessPartner, Values = new List<object> { e.CellValue } });
				}
			}
			catch (Exception ex)
			{
				// Errors here go to the status bar rather than a message box.
				Obberel.UI.Application.GetInstance().SetTextOnStatusBar(ex.Message);
			}
		}

		/// <summary>
		/// Enter runs the search, Down moves focus into the results, Escape closes the dialog as
		/// cancelled.
		/// </summary>
		private void SearchTxtKeyDown(object sender, KeyEventArgs e)
		{
			try
		{
				if (e.KeyCode == Keys.Enter) FillControls();
				if (e.KeyCode == Keys.Down) businessPartnerGrd.Select();
				if (e.KeyCode == Keys.Escape) CancelButtonClick(sender, e);
		}
			catch (Exception ex)
			{
				ShowMessageError(ex);
			}
		}

		private void FillControls()
		{
			var businessPartner = new BusinessPartner(_companyDb);
			var businessPlaceId = 0;
			// The company record supplies the business place that narrows the supplier list.
			if (_companyId > 0)
			{
				var company = GetByKey<CompanySource>(_companyId, i18n("Empresa"));
				businessPlaceId = company.BusinessPlaceId;
			}
			var tableQuery = new BusinessPartnerService().GetBusinessPartnerByBusinessPlace(eCardType.Supplier, _companyDb, businessPlaceId);
			var businessPartnerCodeParam = businessPartner.Collumns[BusinessPartner.FieldsName.CardCode];
			businessPartnerCodeParam.TableAlias = "T0";
			// The search text is matched against both code and name on table alias T0.
			var paramsCode = new WhereCollection(new QueryParam(businessPartnerCodeParam, eCondition.Like, searchTxt.Text));

			var businessPartnerNameParam = businessPartner.Collumns[BusinessPartner.FieldsName.CardName];
			businessPartnerNameParam.TableAlias = "T0";
			paramsCode.Add(new QueryParam(businessPartnerNameParam, eCondition.Like, searchTxt.Text));

			// Both conditions are joined with Or, so a row matching either the code or the name is
			// returned.
			paramsCode.ForEach(c => c.Relationship = eRelationship.Or);
			tableQuery.Wheres.Add(paramsCode);

			// Each search replaces the grid's data source; columns are then re-fitted to the new
			// content.
			businessPartnerGrd.DataSource = businessPartner.GetData(tableQuery);
			businessPartnerView.BestFitColumns();
		}

		/// <summary>
		/// Escape returns focus to the search box; Enter selects the focused row as the OK button
		/// would.
		/// </summary>
		private void BusinessPartnerGrdKeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode == Keys.Escape) searchTxt.Select();
				if (e.KeyCode == Keys.Enter) OkButtonClick(sender, e);
			}
			catch (Exception ex)
			{
				ShowMessageError(ex);
			}
		}

		private void OkButtonClick(object sender, EventArgs e)
		{
			try
		{
				// An empty selection is reported as an error and the dialog stays open.
				if (businessPartnerView.SelectedRowsCount == 0) throw new Exception(i18n("Por favor, selecione um fornecedor"));

				var businessPartner = new BusinessPartner(_companyDb);
				// The code is read from the focused row, so with several rows selected only the
				// focused one is returned.
				var code = businessPartnerView.GetFocusedDataRow()[BusinessPartner.FieldsName.CardCode].ToString();
				// Reloading by key gives the caller a full partner object and rejects codes
				// missing from this company database.
				if (!businessPartner.GetByKey(code)) throw new Exception(i18n("Parceiro de negócio {0} não encontrado para na empresa {1}", code, _companyDb));
				BusinessPartnerSelected = businessPartner;
			DialogResult = DialogResult.OK;
			Close();
		}
			catch (Exception ex)
			{
				ShowMessageError(ex);
			}
		}

		private void CancelButtonClick(object sender, EventArgs e)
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

		/// <summary>
		/// Focus is set on both Load and Shown so the user can type at once.
		/// </summary>
		private void QuotationBusinessPartnerSearchFormShown(object sender, EventArgs e)
		{
			searchTxt.Select();
		}

		private void BusinessPartnerGrdDoubleClick(object sender, EventArgs e)
		{
			OkButtonClick(sender, e);
		}

		/// <summary>
		/// Localizes the form title and both button captions.
		/// </summary>
		public void SetAllText()
		{
			this.SetText();
			cancelButton.SetText();
			OKButton.SetText();

		}
		#region Codigos originais da janela

		/// <summary>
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
		/// Designer layout: MultiSelect on the view lets several rows be selected and dragged
		/// together.
		/// </summary>
		private void InitializeComponent()
		{
			this.cancelButton = new Obberel.UI.Button();
			this.OKButton = new Obberel.UI.Button();
			this.staticText1 = new Obberel.UI.StaticText();
			this.searchTxt = new Obberel.UI.EditText();
			this.businessPartnerGrd = new Obberel.UI.DataGrid();
			this.businessPartnerView = new DevExpress.XtraGrid.Views.Grid.GridView();
			((System.ComponentModel.ISupportInitialize)(this.searchTxt.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.businessPartnerGrd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.businessPartnerView)).BeginInit();
			this.SuspendLayout();
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cancelButton.Location = new System.Drawing.Point(96, 407);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 10;
			this.cancelButton.Text = "Cancelar";
			this.cancelButton.Click += new System.EventHandler(this.CancelButtonClick);
			// 
			// OKButton
			// 
			this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.OKButton.Location = new System.Drawing.Point(15, 407);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(75, 23);
			this.OKButton.TabIndex = 9;
			this.OKButton.Text = "Selecionar";
			this.OKButton.Click += new System.EventHandler(this.OkButtonClick);
			// 
			// staticText1
			// 
			this.staticText1.LinkedTo = this.searchTxt;
			this.staticText1.Location = new System.Drawing.Point(12, 12);
			this.staticText1.Name = "staticText1";
			this.staticText1.Size = new System.Drawing.Size(129, 17);
			this.staticText1.TabIndex = 8;
			this.staticText1.Text = "Pesquisar";
			// 
			// searchTxt
			// 
			this.searchTxt.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.searchTxt.Location = new System.Drawing.Point(141, 12);
			this.searchTxt.Name = "searchTxt";
			this.searchTxt.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.25F);
			this.searchTxt.Properties.Appearance.Options.UseFont = true;
			this.searchTxt.Properties.Appearance.Options.UseTextOptions = true;
			this.searchTxt.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
			this.searchTxt.Properties.AppearanceDisabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
			this.searchTxt.Properties.AppearanceDisabled.Options.UseBackColor = true;
			this.searchTxt.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.searchTxt.Properties.AppearanceFocused.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(243)))), ((int)(((byte)(156)))));
			this.searchTxt.Properties.AppearanceFocused.Options.UseBackColor = true;
			this.searchTxt.Properties.AppearanceFocused.Options.UseForeColor = true;
			this.searchTxt.Properties.AppearanceReadOnly.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(229)))), ((int)(((byte)(242)))));
			this.searchTxt.Properties.AppearanceReadOnly.Options.UseBackColor = true;
			this.searchTxt.Properties.AppearanceReadOnly.Options.UseForeColor = true;
			this.searchTxt.Properties.AutoHeight = false;
			this.searchTxt.Properties.DisplayFormat.FormatString = "f0";
			this.searchTxt.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.searchTxt.Properties.EditFormat.FormatString = "f0";
			this.searchTxt.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.searchTxt.Size = new System.Drawing.Size(631, 17);
			this.searchTxt.TabIndex = 7;
			this.searchTxt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchTxtKeyDown);
			// 
			// businessPartnerGrd
			// 
			this.businessPartnerGrd.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.businessPartnerGrd.DontSavePosition = false;
			this.businessPartnerGrd.Font = new System.Drawing.Font("Tahoma", 7.25F);
			this.businessPartnerGrd.Location = new System.Drawing.Point(15, 35);
			this.businessPartnerGrd.MainView = this.businessPartnerView;
			this.businessPartnerGrd.Name = "businessPartnerGrd";
			this.businessPartnerGrd.Size = new System.Drawing.Size(757, 366);
			this.businessPartnerGrd.TabIndex = 6;
			this.businessPartnerGrd.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.businessPartnerView});
			this.businessPartnerGrd.DoubleClick += new System.EventHandler(this.BusinessPartnerGrdDoubleClick);
			this.businessPartnerGrd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BusinessPartnerGrdKeyDown);
			// 
			// businessPartnerView
			// 
			this.businessPartnerView.GridControl = this.businessPartnerGrd;
			this.businessPartnerView.Name = "businessPartnerView";
			this.businessPartnerView.OptionsDetail.EnableMasterViewMode = false;
			this.businessPartnerView.OptionsSelection.MultiSelect = true;
			this.businessPartnerView.OptionsView.ColumnAutoWidth = false;
			// 
			// QuotationBusinessPartnerSearchForm
			// 
			this.Appearance.Font = new System.Drawing.Font("Tahoma", 7.85F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Appearance.Options.UseFont = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(784, 442);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.staticText1);
			this.Controls.Add(this.searchTxt);
			this.Controls.Add(this.businessPartnerGrd);
			this.Name = "QuotationBusinessPartnerSearchForm";
			this.Text = "Fornecedores";
			this.Shown += new System.EventHandler(this.QuotationBusinessPartnerSearchFormShown);
			((System.ComponentModel.ISupportInitialize)(this.searchTxt.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.businessPartnerGrd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.businessPartnerView)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

	}
}
