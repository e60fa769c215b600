using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ContractOne.Common.Localizations;
using ContractOne.DI;
using ContractOne.DI.Contracts;
using ContractOne.DI.Settings.ClassificationsProductTypes;
using ContractOne.DI.Undertakings.Products;
using ContractOne.Infra.Settings;
using ContractOne.UI.Extensions;
using ContractOne.UI.ExtentionsUI;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Permissions;
using Factory = ContractOne.DI.Factory;

namespace ContractOne.UI.Settings.ClassificationsProductTypes
{
    public partial class ClassificationProductTypeForm : Obberel.UI.Form, IFormLanguage
    {
        private readonly Classification _classification;
        private GridViewEditable<ClassificationProductType> _gridEditClass;
        private readonly IClassificationProductTypeService _classificationProductTypeService;

        
        /// <summary>
        /// Contrutor da classe ClassificationProductTypeForm.
        /// </summary>
        /// <param name="classification">Classificação de contrato cujos tipos de produto serão editados.</param>
        public ClassificationProductTypeForm(Classification classification)
        {
            _classification = classification;
            // Checks update permission on classifications before the form is built.
            Permission.HasPermission(Security.Classification, Obberel.DI.B1.UserPermissions.PermissionType.eUpdate, true);

            _classificationProductTypeService = new ClassificationProductTypeService(new ClassificationProductTypeRepository());

            InitializeComponent();
            InitializeForm();
            SetAllText();

        }

        /// <summary>
        /// Inicializa o formulário.
        /// </summary>
        private void InitializeForm()
        {
            // Loads the rows already linked to this classification; the grid edits this list in
            // place.
            _gridEditClass = new GridViewEditable<ClassificationProductType>(viewClassificationProductType, _classificationProductTypeService.GetByClassification(_classification.Id));

            // The classification and row ids are filled in by code, so they are hidden from the
            // user.
            viewClassificationProductType.SetVisible(new List<string>() { ClassificationProductType.FieldsName.ClassificationId, ClassificationProductType.FieldsName.Id }, false);
            viewClassificationProductType.SetEditable(new List<string>() { ClassificationProductType.FieldsName.ProductTypeId, ClassificationProductType.FieldsName.ProductTypeName }, true);

            var ProductTypeColumn = viewClassificationProductType.Columns[ClassificationProductType.FieldsName.ProductTypeId];
            var ProductTypeNameColumn = viewClassificationProductType.Columns[ClassificationProductType.FieldsName.ProductTypeName];

            FormatChooseProductType(ProductTypeColumn, ProductTypeNameColumn);

            
            // Any cell edit counts as an unsaved change and turns OK into the update button.
            viewClassificationProductType.CellValueChanged +=
                delegate (object s, CellValueChangedEventArgs e)
                {
                    UpdateFormMode(cmdOK, BoFormMode.ePrepareUpdateMode);
                    SetTextButtonTranslation(cmdOK, BoFormMode.ePrepareUpdateMode);
                };

            // Each new or changed row in the list takes the id of the classification this dialog
            // edits, so rows added in the grid are saved under it.
            _gridEditClass.OnChangeList +=
                delegate (object s, EventArgs e)
                {
                    var Linha = viewClassificationProductType.GetSelected<ClassificationProductType>();
                    if (Linha != null)
                    {
                        Linha.ClassificationId = _classification.Id;
                    }
                };


            // Handlers run in the order they were added, so the classification id is already set
            // when the button turns into the update button.
            _gridEditClass.OnChangeList +=
            delegate (object s, EventArgs e)
            {
                UpdateFormMode(cmdOK, BoFormMode.ePrepareUpdateMode);
                SetTextButtonTranslation(cmdOK, BoFormMode.ePrepareUpdateMode);
            };

            //Inicializa como toda tela conotendo somente leitura.
            UpdateFormMode(cmdOK, BoFormMode.eUpdate);
            SetTextButtonTranslation(cmdOK, BoFormMode.eUpdate);
        }

        /// <summary>
        /// Formata o controle para que ele exiba o ChooseFormList(CFL).
        /// </summary>
        /// <param name="columnProductType">Coluna do tipo de produto.</param>
        /// <param name="columnProductTypeName">Coluna da descrição do tipo de produto.</param>
        private void FormatChooseProductType(GridColumn columnProductType, GridColumn columnProductTypeName)
        {
            var ProductType = Factory.DBContractOne.CreateObject<ProductType>();
            var queryProductType = new TableQuery(ProductType, false);

            // Links the product type id column to the description column; the lookup fills both
            // from the chosen record.
            var chooseProductType = new ChooseFromListHelper(columnProductType, columnProductTypeName
                , queryProductType, ProductType.FieldsName.Id, ProductType.FieldsName.Description, @"Procurando Tipos de Produtos".i18n());

            chooseProductType.VisbleColumns.Add(ProductType.FieldsName.Id);
            chooseProductType.VisbleColumns.Add(ProductType.FieldsName.Description);

            chooseProductType.AfterTryGetRecord += chooseProductType_AfterTryGetRecord;
        }

        /// <summary>
        /// Carrega na grid os itens selecionados.
        /// </summary>
        /// <param name="sender">Objeto que é passado por quem chama o método</param>
        /// <param name="e">Evento que representa os Itens selecionados</param>
        void chooseProductType_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                // Writes into the focused row, so the lookup must be opened from the row being
                // edited; the classification id is set here as well as in OnChangeList.
                var classificationProductType = viewClassificationProductType.GetSelected<ClassificationProductType>();
                classificationProductType.ProductTypeId = e.Record[ProductType.FieldsName.Id].To<Int32>();
                classificationProductType.ProductTypeName = e.Record[ProductType.FieldsName.Description].ToString();
                classificationProductType.ClassificationId = _classification.Id;
                // Reuses the focused row when it is already in the list, so picking a product type
                // on an existing row edits it instead of adding a duplicate.
                if (!_gridEditClass.Lines.Contains(classificationProductType)) _gridEditClass.Lines.Add(classificationProductType);

                // A row that was only created in the grid has no record state; marking it Added
                // makes the save insert it. Rows loaded from storage keep their own state.
                if ((classificationProductType as TableAdapter).StateRecord == eState.None)
                {
                    (classificationProductType as TableAdapter).StateRecord = eState.Added;
                }

                _gridEditClass.FillAll();
                UpdateFormMode(cmdOK, BoFormMode.ePrepareUpdateMode);
                SetTextButtonTranslation(cmdOK, BoFormMode.ePrepareUpdateMode);
                viewClassificationProductType.BestFitColumns();
            }
            catch (Exception ex)
            {
                // Cancelling the event stops the lookup from accepting the record when the row
                // cannot be filled; the error shows on the status bar for five seconds.
                e.Cancel = true;
                SetTextOnStatusBar(ex.Message, BoMessageTime.eMessageTime5Sec, BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// Método responsável por cancelar a opreação e fechar a tela.
        /// </summary>
        /// <param name="sender">Objeto que é passado por quem chama o método.</param>
        /// <param name="e">Evento que representa o botão Cancel clicado.</param>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Método responsável por salvar os tipos de produto da classificação.
        /// </summary>
        /// <param name="sender">Objeto que é passado por quem chama o método.</param>
        /// <param name="e">Evento que representa o botão OK clicado.</param>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                // In eUpdate mode there is nothing unsaved, so OK only closes the dialog with an
                // OK result. Any grid edit moves the form to ePrepareUpdateMode, where OK saves
                // instead.
                if (FormMode == BoFormMode.eUpdate)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }

                // Pushes the grid contents into the lines before saving, so the last edited cell
                // is saved too.
                _gridEditClass.FillAll();
                _classificationProductTypeService.Save(_gridEditClass.Lines.ToList());
                ShowSucessfullMessage(@"Operação realizada com sucesso.".i18n());
                // After a successful save the dialog stays open and the button goes back to OK; a
                // second click closes it. If the save throws, the mode stays in update so the user
                // can retry.
                UpdateFormMode(cmdOK, BoFormMode.eUpdate);
                SetTextButtonTranslation(cmdOK, BoFormMode.eUpdate);
                
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Traduz todos os textos do formulário e dos seus controles.
        /// </summary>
        public void SetAllText()
        {
            this.SetText(); //Mudando os textos do formulário
            cmdCancel.SetText(); //Botão Cancelar
            viewClassificationProductType.SetGroupPanelText(); //Mudando o texto do arraste para agrupar
            cmdOK.SetText(); //Botão OK
            viewClassificationProductType.LocalizePopUpMenu();
        }

        /// <summary>
        /// Muda o texto do botão para sua correspondente tradução.
        /// </summary>
        /// <param name="pButton">Botão a tradusir.</param>
        /// <param name="pBoFormMode">Modo do formulário.</param>
        public void SetTextButtonTranslation(Obberel.UI.Button pButton, BoFormMode pBoFormMode)
        {
            switch (pBoFormMode)
            {
                // Modes other than these two leave the button text unchanged.
                case BoFormMode.eUpdate: pButton.Text = @"&OK".i18n(); break;
                case BoFormMode.ePrepareUpdateMode: pButton.Text = @"&Atualizar".i18n(); break;
            }
        }
    }
}
