/*
 * Edits a list of SAP database entries in a grid and saves it through ServiceConfig. The list
 * passed to the constructor is bound as the grid's data source, so grid edits and new rows land in
 * that same list. The form mode drives the flow. An empty list starts in add mode, and any edit or
 * row removal switches to update mode. A confirmed save returns the form to OK mode, and only in
 * OK mode can the form close without a prompt.
 */
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Services.Configuration;
using Obberel.UI;
using ContractOne.Services.ControleDeTelas.Extensoes;

namespace ContractOne.Services.Forms
{
    public partial class TelaDeConfiguracaDeBancoDeDadosDoSapForm : Form
    {
        /// <summary>
        /// Only builds the designer controls.
        /// </summary>
        public TelaDeConfiguracaDeBancoDeDadosDoSapForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Columns are defined before the list is bound, and the starting mode depends on whether
        /// the list has entries.
        /// </summary>
        public TelaDeConfiguracaDeBancoDeDadosDoSapForm(List<BancoDeDadosSap> bancosDeDados) :
            this()
        {
            _bancosDeDados = bancosDeDados;
            FormataControles();
            AtualizaFormMode();
            PreencherControles();

            FormClosing += FormConfigBancoDeDados_FormClosing;
        }


        /// <summary>
        /// In add or update mode this asks before closing and cancels the close if the user
        /// declines. The Cancel button's Close also passes through here.
        /// </summary>
        private void FormConfigBancoDeDados_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            try
            {
                if (FormMode != BoFormMode.fm_OK_MODE)
                {
                    e.Cancel = !this.ConfirmQuertion("Dados não gravados serão perdidos! Continuar mesmo assim?");
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// This is the same instance the grid shows. New rows are appended to it, and a save
        /// replaces it with the grid's current list.
        /// </summary>
        List<BancoDeDadosSap> _bancosDeDados;

        private void AtualizaFormMode()
        {
            if (!_bancosDeDados.Any())
                UpdateFormMode(cmdOk, BoFormMode.fm_ADD_MODE);
            else
                UpdateFormMode(cmdOk, BoFormMode.fm_OK_MODE);
        }

        private void SalvarBancosDeDados()
        {
            var bancos = ViewBancosDeDados.GridControl.DataSource as List<BancoDeDadosSap>;

            if (bancos == null) return;

            // Each row needs an environment and a database name. The first blank one throws, so
            // nothing is saved and cmdOk_Click shows the message with the mode unchanged. User and
            // password are not checked.
            foreach (var banco in bancos)
            {
                if (string.IsNullOrEmpty(banco.Embiente))
                    throw new Exception("Nome do Ambiente não pode estar vazio!");
                if (string.IsNullOrEmpty(banco.BancoDeDados))
                    throw new Exception("Nome do banco de dados não pode estar vazio!");
            }

            _bancosDeDados = bancos;
            ServiceConfig.AdicionarNaListaDeBancoDeDadosConfigurados(bancos);
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // In OK mode there is nothing unsaved, so the form closes with OK. Otherwise it
                // confirms, saves and then moves to OK mode, so a second click closes.
                if (FormMode == BoFormMode.fm_OK_MODE)
                {
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                    Close();
                    return;
                }

                if (!this.ConfirmQuertion("Deseja salvar os bancos de dados ?"))
                    return;

                SalvarBancosDeDados();
                UpdateFormMode(cmdOk, BoFormMode.fm_OK_MODE);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void cmdCancelar_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void PreencherControles()
        {
            grdBancosDeDados.DataSource = _bancosDeDados;
        }

        private void FormataControles()
        {
            ViewBancosDeDados
                .DefinirColunasCom<BancoDeDadosSap>()
                .IncluirCampo(o => o.Embiente, "Ambiente")
                .PermitirEdicao()
                .IncluirCampo(o => o.BancoDeDados, "Banco de Dados")
                .PermitirEdicao()
                .IncluirCampo(o => o.Usuario, "Usuario")
                .PermitirEdicao()
                .IncluirCampo(o => o.Senha, "Senha")
                .PermitirEdicao()
                .ComoSenha();

            ViewBancosDeDados.CreateMenuExport();
            // Removing a row through the menu marks the form as changed.
            ViewBancosDeDados.IncludeRemoveMenu((s, e) => AtualizarModoParaUpdate());

            ViewBancosDeDados.CellValueChanged += ViewBancosDeDados_CellValueChanged;
        }

        private void ViewBancosDeDados_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                // When no BancoDeDadosSap backs the edited row, a new object gets the edited value
                // in the property named by the focused column's FieldName. For example, typing PRD
                // under Ambiente gives Embiente = PRD. The object is appended, and focus moves to
                // its index. An unmatched name leaves it empty but still added.
                var banco = ViewBancosDeDados.GetRow(e.RowHandle) as BancoDeDadosSap;

                if (banco == null)
                {
                    var view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
                    var celula = view.FocusedColumn;

                    var valor = view.EditingValue;
                    var novoBanco = new BancoDeDadosSap();
                    var prop = novoBanco.GetType().GetProperty(celula.FieldName);

                    prop?.SetValue(novoBanco, valor);

                    _bancosDeDados.Add(novoBanco);

                    ViewBancosDeDados.RefreshData();
                    view.FocusedRowHandle = _bancosDeDados.IndexOf(novoBanco);
                }

                // Both paths switch to update mode, so closing will prompt and Ok will save.
                AtualizarModoParaUpdate();

            }
            catch (Exception ex)
            {

                ShowMessageError(ex);
            }
        }

        private void AtualizarModoParaUpdate()
        {
            UpdateFormMode(cmdOk, BoFormMode.fm_UPDATE_MODE);
        }
    }
}
