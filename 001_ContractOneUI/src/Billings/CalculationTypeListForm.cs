/*
 * Lists calculation types in a DevExpress grid and offers new, view, edit, remove and reload
 * actions from a navigation bar. The constructor builds a repository and a service over that same
 * repository, sets up the grid columns, loads the rows, localizes captions and then wires the
 * click handlers. New and edit open CalculationTypeForm without blocking and listen for its
 * FormClosed event, reloading the grid when that form closes with OK. Remove asks for
 * confirmation, deletes through the service and reloads. Action errors are caught in the handlers
 * and shown to the user instead of propagating.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Interfaces.CalculationTypes;
using ContractOne.DI.Contracts.Billings.Services;
using ContractOne.DI.Factory;
using ContractOne.Infra.Billings;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;

namespace ContractOne.UI.Billings
{
    /// <summary>
    /// Meets IFormLanguage through the public SetAllText method.
    /// </summary>
    public class CalculationTypeListForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Reads the grid rows in FillGridCalculationType and is also handed to _calcTypeServ, so
        /// reads and removals share one repository instance.
        /// </summary>
        private ICalculationTypeRepository _calcTypeRep;
        private ICalculationTypeService _calcTypeServ;
        /// <summary>
        /// Passed to SetFocusedRowHandle after a reload and then reset to 0; a value of 0 makes
        /// that method do nothing.
        /// </summary>
        private int _rowHandle;

        /// <summary>
        /// Where client code do only "new CalculationTypeListForm".
        /// </summary>
        public CalculationTypeListForm()
        {
            InitializeComponent();

            // Hidden from the start, but its click handler is still attached in SetEvents, so
            // RemoveAccountDefinition runs only if the item is made visible.
            navBarItemRemoveCalcType.Visible = false;

            // Both helpers are used only while the grid columns are built and are not kept in
            // fields.
            DBContractOne dbContractOne = new DBContractOne();
            LinkedButtonHelper linkedButtonHelper = new LinkedButtonHelper();

            _calcTypeRep = new CalculationTypeRepository();
            _calcTypeServ = new CalculationTypeService(_calcTypeRep);

            // The columns must be formatted before FillGridCalculationType binds the data.
            FormatGrids(dbContractOne, linkedButtonHelper);
            FillGridCalculationType();

            SetAllText();
            SetEvents();
        }

        /// <summary>
        /// Set an event on controls.
        /// </summary>
        private void SetEvents()
        {
            #region NavBarItem

            navBarItemAddCalcType.LinkClicked += NavBarItemAddCalcType_LinkClicked;
            navBarItemViewCalcType.LinkClicked += NavBarItemViewCalcType_LinkClicked;
            navBarItemEditCalcType.LinkClicked += NavBarItemEditCalcType_LinkClicked;
            navBarItemRemoveCalcType.LinkClicked += NavBarItemRemoveCalcType_LinkClicked;
            navBarItemReloadCalcType.LinkClicked += NavBarItemReloadCalcType_LinkClicked;

            #endregion
        }

        /// <summary>
        /// Set events on navBarItemAddCalcType.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NavBarItemAddCalcType_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            // Action methods signal problems such as a missing selection by throwing, so those
            // messages appear here as status bar errors.
            try
            {
                AddAccountDefinition();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.waitForAlert, BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// Set events on navBarItemViewCalcType.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NavBarItemViewCalcType_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                ViewAccountDefinition();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.waitForAlert, BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// Set events on navBarItemEditCalcType.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NavBarItemEditCalcType_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                EditAccountDefinition();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.waitForAlert, BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// Set events on navBarItemRemoveCalcType.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NavBarItemRemoveCalcType_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                RemoveAccountDefinition();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.waitForAlert, BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// Set events on navBarItemReloadCalcType.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NavBarItemReloadCalcType_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                FillGridCalculationType();
            }
            catch (Exception ex)
            {
                // Unlike the other actions, a reload failure is shown as an error message rather
                // than in the status bar.
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Mount grids.
        /// </summary>
        /// <param name="db"></param>
        /// <param name="linkedHelper"></param>
        private void FormatGrids(DBContractOne db,
            LinkedButtonHelper linkedHelper)
        {
            FormatGridAccDefinition(db, linkedHelper);
        }

        /// <summary>
        /// Mount gridCalculationType.
        /// </summary>
        /// <param name="db"></param>
        /// <param name="linkedHelper"></param>
        private void FormatGridAccDefinition(DBContractOne db,
            LinkedButtonHelper linkedHelper)
        {
            // Description is the only column left visible; every other column of CalculationType
            // is hidden by SetVisbleOnly.
            var cols = new List<string>
            {
                CalculationType.FieldsName.Description,
            };

            viewCalculationType.FormatGrid<CalculationType>(db);
            viewCalculationType.SetVisbleOnly(cols);
            // Query is removed from the view outright rather than only hidden.
            GridViewFormatHelper.RemoveColumns(viewCalculationType, new List<string> { CalculationType.FieldsName.Query });
        }

        /// <summary>
        /// Recarrega Grid de Tipos de Cálculo.
        /// </summary>
        private void FillGridCalculationType()
        {
            CursorHelper.SetCursor(this, Cursors.WaitCursor);

            // Rows for which CalculationType.IsFromSystem returns true for their ID are filtered
            // out. Where is lazy, so the filter runs when the grid enumerates the new DataSource.
            gridCalculationType.DataSource = _calcTypeRep.GetAll().Where(c => !CalculationType.IsFromSystem(c.ID));
            viewCalculationType.BestFitColumns();

            CursorHelper.SetCursor(this, Cursors.Default);
        }

        /// <summary>
        /// Pega o Tipo de Cálculo selecionado no grid de Tipos de Cálculo.
        /// </summary>
        /// <returns></returns>
        private CalculationType GetSelectedCalculationType()
        {
            // Returns null when no row is selected; otherwise the row's entity is fetched again by
            // its ID through DBContractOne.GetByKey.
            CalculationType selected = viewCalculationType.GetSelected<CalculationType>();

            if (selected == null)
                return selected;

            return DBContractOne.GetByKey<CalculationType>(selected.ID, "");
        }

        /// <summary>
        /// Esse método muda o foco na GridView, para resolver o problema do foco em (-1) na propriedade FocusedRowHandle.
        /// </summary>
        /// <param name="view"></param>
        /// <param name="rowHandle"></param>
        private void SetFocusedRowHandle(GridView view, int rowHandle)
        {
            // A handle of 0 returns early and leaves the focus unchanged.
            if (0.Equals(rowHandle))
                return;

            // A handle equal to RowCount points one past the last row and is moved back by one.
            // For example, with 5 rows a handle of 5 focuses row 4, while a handle of 3 is used as
            // given.
            view.FocusedRowHandle = (!view.RowCount.Equals(rowHandle) ? rowHandle : --rowHandle); //diminui 1.
        }

        /// <summary>
        /// Adiciona um novo Tipo de Cálculo.
        /// </summary>
        private void AddAccountDefinition()
        {
            CalculationTypeForm form = new CalculationTypeForm();
            // Shown without blocking, so this list stays usable while the child form is open; the
            // grid is refreshed later through Form_FormClosed.
            form.Show();
            form.FormClosed += Form_FormClosed;
        }

        /// <summary>
        /// Edita um Tipo de Cálculo.
        /// </summary>
        private void EditAccountDefinition()
        {
            var def = GetSelectedCalculationType();
            // Edit throws a localized message when nothing is selected, whereas
            // ViewAccountDefinition returns silently in the same case.
            if (def == null)
                throw new Exception(LanguageExtension.i18n("Por favor, selecione um tipo de cálculo."));

            CalculationTypeForm frm = new CalculationTypeForm(def, BoFormMode.fm_EDIT_MODE);
            frm.Show();
            frm.FormClosed += Form_FormClosed;
        }

        /// <summary>
        /// Remove um Tipo de Cálculo.
        /// </summary>
        private void RemoveAccountDefinition()
        {
            // Removal is refused unless the grid's focused view is the calculation type view
            // itself.
            if (!gridCalculationType.FocusedView.Equals(viewCalculationType))
                throw new Exception(LanguageExtension.i18n("Selecione um tipo de cálculo."));

            CalculationType def = GetSelectedCalculationType();
            if (def == null)
                throw new Exception(LanguageExtension.i18n("Por favor, selecione um tipo de cálculo."));

            // If the user declines, the method returns before any change is made.
            if (!FormHelper.UserConfirm(this, LanguageExtension.i18n("Deseja remover o tipo de cálculo selecionado?{0} Esse é um processo irreversível!", Environment.NewLine)))
                return;

            // The grid is reloaded only after the service removal returns, so a failed removal
            // skips both the reload and the success message.
            _calcTypeServ.Remove(def);
            FillGridCalculationType();
            ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
        }

        /// <summary>
        /// Visualiza um Tipo de Cálculo.
        /// </summary>
        private void ViewAccountDefinition()
        {
            CalculationType def = GetSelectedCalculationType();

            if (def == null)
                return;

            // The view form does not subscribe to FormClosed, so closing it never reloads the
            // list.
            CalculationTypeForm frm = new CalculationTypeForm(def, BoFormMode.fm_VIEW_MODE);
            frm.Show();
        }

        /// <summary>
        /// Recarrega o Grid, caso o form seja dialog e tenha sido OK, para atualizar a grid de cima.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                var form = sender as CalculationTypeForm;
                // The IsDisposed check skips the reload when this list has already been closed
                // before the child form. The grid refreshes only when the child form closed with
                // DialogResult.OK.
                if (!IsDisposed && form != null && DialogResult.OK.Equals(form.DialogResult))
                {
                    FillGridCalculationType();
                    SetFocusedRowHandle(viewCalculationType, _rowHandle);
                    _rowHandle = 0;
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void CreateContextMenus()
        {
            List<NavBarGroup> groups = new List<NavBarGroup> { navBarGroup1 };
            new ContextMenuHelper().CreateContextMenuByNavGroup(gridCalculationType, viewCalculationType, groups);
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Setting OK before Close lets a caller that opened this list as a dialog see the
                // OK result.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Replaces the designer's captions on the form, the OK button, every navigation item and
        /// the group, which is why the constructor calls it after InitializeComponent.
        /// </summary>
        public void SetAllText()
        {
            this.SetText();

            cmdOk.SetText();

            navBarItemReloadCalcType.SetCaption();
            navBarItemRemoveCalcType.SetCaption();
            navBarItemEditCalcType.SetCaption();
            navBarItemViewCalcType.SetCaption();
            navBarItemAddCalcType.SetCaption();
            navBarGroup1.SetCaption();
        }

        #region Designer

        private Obberel.UI.SpliContainer spliContainer1;
        private Obberel.UI.Button cmdOk;
        private NavBarControl navBarControl1;
        private NavBarGroup navBarGroup1;
        private NavBarItem navBarItemAddCalcType;
        private NavBarItem navBarItemViewCalcType;
        private NavBarItem navBarItemEditCalcType;
        private NavBarItem navBarItemRemoveCalcType;
        private NavBarItem navBarItemReloadCalcType;
        private Obberel.UI.DataGrid gridCalculationType;
        private GridView viewCalculationType;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer components container, then the base form.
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
        /// Builds the layout: a split container with the navigation bar in Panel1, which is the
        /// collapsible panel, and the grid in Panel2, plus the OK button. The OK click is wired
        /// here, while the navigation item clicks are wired in SetEvents.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalculationTypeListForm));
            this.spliContainer1 = new Obberel.UI.SpliContainer();
            this.navBarControl1 = new NavBarControl();
            this.navBarGroup1 = new NavBarGroup();
            this.navBarItemAddCalcType = new NavBarItem();
            this.navBarItemViewCalcType = new NavBarItem();
            this.navBarItemEditCalcType = new NavBarItem();
            this.navBarItemRemoveCalcType = new NavBarItem();
            this.navBarItemReloadCalcType = new NavBarItem();
            this.gridCalculationType = new Obberel.UI.DataGrid();
            this.viewCalculationType = new GridView();
            this.cmdOk = new Obberel.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).BeginInit();
            this.spliContainer1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).BeginInit();
            this.spliContainer1.Panel2.SuspendLayout();
            this.spliContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCalculationType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewCalculationType)).BeginInit();
            this.SuspendLayout();
            // 
            // spliContainer1
            // 
            this.spliContainer1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.spliContainer1.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.spliContainer1.Location = new Point(7, 6);
            this.spliContainer1.Name = "spliContainer1";
            this.spliContainer1.Panel1.Controls.Add(this.navBarControl1);
            this.spliContainer1.Panel1.Text = "Panel1";
            this.spliContainer1.Panel2.Controls.Add(this.gridCalculationType);
            this.spliContainer1.Panel2.Text = "Panel2";
            this.spliContainer1.Size = new Size(782, 418);
            this.spliContainer1.SplitterPosition = 156;
            this.spliContainer1.TabIndex = 0;
            this.spliContainer1.Text = "spliContainer1";
            // 
            // navBarControl1
            // 
            this.navBarControl1.ActiveGroup = this.navBarGroup1;
            this.navBarControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.navBarControl1.Dock = DockStyle.Fill;
            this.navBarControl1.Groups.AddRange(new NavBarGroup[] {
            this.navBarGroup1});
            this.navBarControl1.Items.AddRange(new NavBarItem[] {
            this.navBarItemAddCalcType,
            this.navBarItemViewCalcType,
            this.navBarItemEditCalcType,
            this.navBarItemRemoveCalcType,
            this.navBarItemReloadCalcType});
            this.navBarControl1.Location = new Point(0, 0);
            this.navBarControl1.Name = "navBarControl1";
            this.navBarControl1.OptionsNavPane.ExpandedWidth = 156;
            this.navBarControl1.PaintStyleKind = NavBarViewKind.NavigationPane;
            this.navBarControl1.Size = new Size(156, 418);
            this.navBarControl1.TabIndex = 1;
            this.navBarControl1.Text = "navBarControl1";
            // 
            // navBarGroup1
            // 
            this.navBarGroup1.Caption = "Tipo de Cálculo";
            this.navBarGroup1.Expanded = true;
            this.navBarGroup1.ImageOptions.SmallImage = ((Image)(resources.GetObject("navBarGroup1.ImageOptions.SmallImage")));
            this.navBarGroup1.ItemLinks.AddRange(new NavBarItemLink[] {
            new NavBarItemLink(this.navBarItemAddCalcType),
            new NavBarItemLink(this.navBarItemViewCalcType),
            new NavBarItemLink(this.navBarItemEditCalcType),
            new NavBarItemLink(this.navBarItemRemoveCalcType),
            new NavBarItemLink(this.navBarItemReloadCalcType)});
            this.navBarGroup1.Name = "navBarGroup1";
            // 
            // navBarItemAddCalcType
            // 
            this.navBarItemAddCalcType.Caption = "Novo";
            this.navBarItemAddCalcType.ImageOptions.SmallImage = Properties.Resources._1405640394_document_add1;
            this.navBarItemAddCalcType.Name = "navBarItemAddCalcType";
            // 
            // navBarItemViewCalcType
            // 
            this.navBarItemViewCalcType.Caption = "Visualizar";
            this.navBarItemViewCalcType.ImageOptions.SmallImage = Properties.Resources._1405640421_document_search2;
            this.navBarItemViewCalcType.Name = "navBarItemViewCalcType";
            // 
            // navBarItemEditCalcType
            // 
            this.navBarItemEditCalcType.Caption = "Editar";
            this.navBarItemEditCalcType.ImageOptions.SmallImage = Properties.Resources.edit_doc2;
            this.navBarItemEditCalcType.Name = "navBarItemEditCalcType";
            // 
            // navBarItemRemoveCalcType
            // 
            this.navBarItemRemoveCalcType.Caption = "Remover";
            this.navBarItemRemoveCalcType.ImageOptions.SmallImage = Properties.Resources._1405640401_document_delete1;
            this.navBarItemRemoveCalcType.Name = "navBarItemRemoveCalcType";
            // 
            // navBarItemReloadCalcType
            // 
            this.navBarItemReloadCalcType.Caption = "Recarregar";
            this.navBarItemReloadCalcType.ImageOptions.SmallImage = Properties.Resources.Refresh_icon;
            this.navBarItemReloadCalcType.Name = "navBarItemReloadCalcType";
            // 
            // gridCalculationType
            // 
            this.gridCalculationType.Dock = DockStyle.Fill;
            this.gridCalculationType.DontSavePosition = false;
            this.gridCalculationType.Font = new Font("Tahoma", 7.25F);
            this.gridCalculationType.Location = new Point(0, 0);
            this.gridCalculationType.MainView = this.viewCalculationType;
            this.gridCalculationType.Name = "gridCalculationType";
            this.gridCalculationType.Size = new Size(620, 418);
            this.gridCalculationType.TabIndex = 1;
            this.gridCalculationType.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.viewCalculationType});
            // 
            // viewCalculationType
            // 
            this.viewCalculationType.GridControl = this.gridCalculationType;
            this.viewCalculationType.Name = "viewCalculationType";
            this.viewCalculationType.OptionsView.ShowDetailButtons = false;
            this.viewCalculationType.OptionsView.ShowGroupPanel = false;
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.cmdOk.Location = new Point(7, 438);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new Size(75, 21);
            this.cmdOk.TabIndex = 2;
            this.cmdOk.Text = "OK";
            this.cmdOk.Click += new EventHandler(this.cmdOk_Click);
            // 
            // CalculationTypeListForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(796, 471);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.spliContainer1);
            this.IconOptions.ShowIcon = false;
            this.Name = "CalculationTypeListForm";
            this.Text = "Gestão de Tipo de Cálculo";
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel1)).EndInit();
            this.spliContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1.Panel2)).EndInit();
            this.spliContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spliContainer1)).EndInit();
            this.spliContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCalculationType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewCalculationType)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
