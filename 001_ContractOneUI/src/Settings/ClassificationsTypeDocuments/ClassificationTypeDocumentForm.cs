/*
 * A dialog for editing which document types belong to one classification, and whether each needs
 * an attachment or blocks payment. The constructor loads that classification's lines into an
 * editable grid. For a sales classification it removes the last-measurement attachment column, and
 * it attaches a pick list to the type-document columns. Any edit, list change or pick switches the
 * OK button into update mode with the "Atualizar" caption. Clicking it in that mode saves every
 * line through the service and returns to OK mode. Clicking in OK mode closes the dialog with
 * DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings.ClassificationsTypeDocuments;
using ContractOne.DI.Settings.TypesOfDocuments;
using ContractOne.Infra.Settings;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Extensions;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Obberel.DI;
using Obberel.DI.B1.UserPermissions;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using ChooseFromListEventArgs = Obberel.UI.Helpers.ChooseFromListEventArgs;

namespace ContractOne.UI.Settings.ClassificationsTypeDocuments
{
    public class ClassificationTypeDocumentForm : Obberel.UI.Form, IFormLanguage
    {
        /// <summary>
        /// Its Id chooses which lines are loaded, and it is stamped onto every line that is added
        /// or picked.
        /// </summary>
        private readonly Classification _classification;
        private readonly ClassificationTypeDocumentService _classificationTypeDocumentService;
        /// <summary>
        /// Wraps the grid view together with its line list; Lines is the collection handed to Save
        /// in cmdOK_Click.
        /// </summary>
        private GridViewEditable<ClassificationTypeDocument> _gridEditClass;

        public ClassificationTypeDocumentForm(Classification classification)
        {
            _classification = classification;
            Obberel.UI.Permissions.Permission.HasPermission(Security.Classification, PermissionType.Full, true);
            _classificationTypeDocumentService = new ClassificationTypeDocumentService(new ClassificationTypeDocumentRepository());
            
            // InitializeComponent has to run before InitializeForm, because it creates
            // viewClassificationTypeDocument and cmdOK, which InitializeForm uses.
            InitializeComponent();
            InitializeForm();
            SetAllText();
        }

        private void InitializeForm()
        {
            _gridEditClass = new GridViewEditable<ClassificationTypeDocument>(viewClassificationTypeDocument,
                _classificationTypeDocumentService.GetByClassification(_classification.Id));
            // ClassificationId and Id are hidden because the form fills them itself instead of
            // letting the user type them.
            viewClassificationTypeDocument.SetVisible(new List<string>
            {
                ClassificationTypeDocument.FieldsName.ClassificationId,
                ClassificationTypeDocument.FieldsName.Id
            }, false);
            viewClassificationTypeDocument.SetEditable(new List<string>
            {
                ClassificationTypeDocument.FieldsName.TypeDocumentId,
                ClassificationTypeDocument.FieldsName.TypeDocumentName,
                ClassificationTypeDocument.FieldsName.NeedAttach,
                ClassificationTypeDocument.FieldsName.NeedAttachInTheLastMeasurement,
                ClassificationTypeDocument.FieldsName.PaymentBlock,
            }, true);

            // Sales classifications lose the NeedAttachInTheLastMeasurement column entirely, which
            // is more than hiding it.
            bool isSale = _classification.IsTypeSales();
            if (isSale)
            {
                Helpers.GridViewFormatHelper.RemoveColumns(viewClassificationTypeDocument, new List<string> { ClassificationTypeDocument.FieldsName.NeedAttachInTheLastMeasurement });
            }

            GridColumn gcTypeDocument = viewClassificationTypeDocument.Columns[ClassificationTypeDocument.FieldsName.TypeDocumentId];
            GridColumn gcTypeDocumentName = viewClassificationTypeDocument.Columns[ClassificationTypeDocument.FieldsName.TypeDocumentName];
            // The lookup writes into the id column and the name column together, so the two stay
            // consistent with each other.
            FormatChooseTypeDocument(gcTypeDocument, gcTypeDocumentName);

            // Any cell edit marks the form dirty, so the next OK click saves instead of closing.
            viewClassificationTypeDocument.CellValueChanged += (s, e) =>
            {
                UpdateFormMode(cmdOK, BoFormMode.fm_UPDATE_MODE);
                SetTextButtonTranslation(cmdOK, BoFormMode.fm_UPDATE_MODE);
            };
            
            // A change to the list assigns the classification Id to the selected line, so a row
            // added in the grid belongs to this classification. The handler registered next also
            // runs on the same event.
            _gridEditClass.OnChangeList += (s, e) =>
            {
                ClassificationTypeDocument line = viewClassificationTypeDocument.GetSelected<ClassificationTypeDocument>();
                if (line != null)
                {
                    line.ClassificationId = _classification.Id;
                }
            };
            
            _gridEditClass.OnChangeList += (s, e) =>
            {
                UpdateFormMode(cmdOK, BoFormMode.fm_UPDATE_MODE);
                SetTextButtonTranslation(cmdOK, BoFormMode.fm_UPDATE_MODE);
            };
            
            // The form starts in OK mode, so OK only closes until something changes.
            UpdateFormMode(cmdOK, BoFormMode.fm_OK_MODE);
            SetTextButtonTranslation(cmdOK, BoFormMode.fm_OK_MODE);
        }
        
        /// <summary>
        /// The parameters receive the TypeDocumentId and TypeDocumentName columns from
        /// InitializeForm, and the pick list shows TypeDocument Id and Description.
        /// </summary>
        private void FormatChooseTypeDocument(GridColumn accountBalance, GridColumn accountBalanceName)
        {
            TypeDocument cfTypeDocument = DBContractOne.CreateObject<TypeDocument>();
            TableQuery qryTypeDocument = new TableQuery(cfTypeDocument, false);

            var chooseTypeDocument = new ChooseFromListHelper(
                accountBalance,
                accountBalanceName,
                qryTypeDocument,
                TypeDocument.FieldsName.Id,
                TypeDocument.FieldsName.Description,
                LanguageExtension.i18n("Procurando Tipos de Documentos"));
            chooseTypeDocument.VisbleColumns.Add(TypeDocument.FieldsName.Id);
            chooseTypeDocument.VisbleColumns.Add(TypeDocument.FieldsName.Description);

            chooseTypeDocument.AfterTryGetRecord += chooseTypeDocument_AfterTryGetRecord;
        }

        /// <summary>
        /// Copies the picked record into the selected line: the Id converted to int, and
        /// Description as the name. It adds the line to Lines if it is absent and marks UNKNOWN
        /// lines as ADD, leaving other states unchanged. Any exception cancels the pick and is
        /// shown on the status bar rather than in a dialog.
        /// </summary>
        private void chooseTypeDocument_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var line = viewClassificationTypeDocument.GetSelected<ClassificationTypeDocument>();
                line.TypeDocumentId = e.Record[TypeDocument.FieldsName.Id].To<int>();
                line.TypeDocumentName = e.Record[TypeDocument.FieldsName.Description].ToString();
                line.ClassificationId = _classification.Id;
                
                if (!_gridEditClass.Lines.Contains(line))
                    _gridEditClass.Lines.Add(line);
                
                if (line.StateRecord == eState.UNKNOWN)
                {
                    line.StateRecord = eState.ADD;
                }
                
                _gridEditClass.FillAll();
                
                UpdateFormMode(cmdOK, BoFormMode.fm_UPDATE_MODE);
                SetTextButtonTranslation(cmdOK, BoFormMode.fm_UPDATE_MODE);
                viewClassificationTypeDocument.BestFitColumns();
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                SetTextOnStatusBar(ex.Message);
            }
        }
        
        private void cmdCancel_Click(object sender, EventArgs e)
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

        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                // OK mode means nothing is pending, so the dialog just closes. Otherwise the whole
                // line list is saved, not only changed lines. If Save throws, the mode stays
                // UPDATE so the user can retry.
                if (FormMode == BoFormMode.fm_OK_MODE)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                {
                    // FillAll runs before the Lines snapshot is taken for Save.
                    _gridEditClass.FillAll();

                    _classificationTypeDocumentService.Save(_gridEditClass.Lines.ToList());

                    ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
                    UpdateFormMode(cmdOK, BoFormMode.fm_OK_MODE);
                    SetTextButtonTranslation(cmdOK, BoFormMode.fm_OK_MODE);
                }
            }
            catch (Exception Ex)
            {
                ShowMessageError(Ex);
            }
        }

        public void SetAllText()
        {
            this.SetText();
            cmdCancel.SetText();
            cmdOK.SetText();
            viewClassificationTypeDocument.LocalizePopUpMenu();
        }

        /// <summary>
        /// Only the OK and UPDATE modes change the caption; any other mode leaves the button text
        /// as it was.
        /// </summary>
        public void SetTextButtonTranslation(Obberel.UI.Button pButton,
            BoFormMode pBoFormMode)
        {
            switch (pBoFormMode)
            {
                case BoFormMode.fm_OK_MODE:
                    pButton.Text = LanguageExtension.i18n("&OK");
                    break;
                case BoFormMode.fm_UPDATE_MODE:
                    pButton.Text = LanguageExtension.i18n("&Atualizar");
                    break;
            }
        }
        #region Initialize<Component>
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            cmdOK = new Obberel.UI.Button();
            grdClassification = new Obberel.UI.DataGrid();
            viewClassificationTypeDocument = new DevExpress.XtraGrid.Views.Grid.GridView();
            cmdCancel = new Obberel.UI.Button();
            ((ISupportInitialize)grdClassification).BeginInit();
            ((ISupportInitialize)viewClassificationTypeDocument).BeginInit();
            SuspendLayout();
            // 
            // cmdOK
            // 
            cmdOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdOK.DialogResult = DialogResult.None;
            cmdOK.Location = new System.Drawing.Point(6, 317);
            cmdOK.Name = "cmdOK";
            cmdOK.TabIndex = 4;
            cmdOK.Text = "&OK";
            cmdOK.Click += cmdOK_Click;
            // 
            // grdClassification
            // 
            grdClassification.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grdClassification.DontSavePosition = false;
            grdClassification.Font = new System.Drawing.Font("Tahoma", 7.25F);
            grdClassification.Location = new System.Drawing.Point(6, 6);
            grdClassification.MainView = viewClassificationTypeDocument;
            grdClassification.Name = "grdClassification";
            grdClassification.Size = new System.Drawing.Size(609, 305);
            grdClassification.TabIndex = 5;
            grdClassification.ViewCollection.AddRange(new BaseView[] { viewClassificationTypeDocument });
            // 
            // viewClassificationTypeDocument
            // 
            viewClassificationTypeDocument.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            viewClassificationTypeDocument.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            viewClassificationTypeDocument.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            viewClassificationTypeDocument.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            viewClassificationTypeDocument.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            viewClassificationTypeDocument.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            viewClassificationTypeDocument.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(244, 231, 156);
            viewClassificationTypeDocument.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            viewClassificationTypeDocument.GridControl = grdClassification;
            viewClassificationTypeDocument.GroupPanelText = "Arraste as colunas aqui para poder agrupa-las";
            viewClassificationTypeDocument.Name = "viewClassificationTypeDocument";
            viewClassificationTypeDocument.OptionsCustomization.AllowGroup = false;
            viewClassificationTypeDocument.OptionsSelection.MultiSelect = true;
            viewClassificationTypeDocument.OptionsView.ColumnAutoWidth = false;
            viewClassificationTypeDocument.OptionsView.ShowGroupPanel = false;
            // 
            // cmdCancel
            // 
            cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cmdCancel.DialogResult = DialogResult.Cancel;
            cmdCancel.Location = new System.Drawing.Point(87, 317);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.TabIndex = 4;
            cmdCancel.Text = "&Cancelar";
            cmdCancel.Click += cmdCancel_Click;
            // 
            // Form
            // 
            AcceptButton = cmdOK;
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(631, 352);
            Controls.Add(grdClassification);
            Controls.Add(cmdCancel);
            Controls.Add(cmdOK);
            IconOptions.ShowIcon = false;
            KeyPreview = true;
            Name = "ClassificationTypeDocumentForm";
            Text = "Classificação de Contrato / Tipos de Documento";
            ((ISupportInitialize)grdClassification).EndInit();
            ((ISupportInitialize)viewClassificationTypeDocument).EndInit();
            ResumeLayout(false);
        }
        #endregion

        private Obberel.UI.Button cmdOK;
        private Obberel.UI.DataGrid grdClassification;
        private DevExpress.XtraGrid.Views.Grid.GridView viewClassificationTypeDocument;
        private Obberel.UI.Button cmdCancel;
        private IContainer components = null;
        #endregion
    }
}
