/*
 * Shows the license-user log entries in a read-only grid. The constructor lays out the form,
 * defines five columns and then binds the grid to the logs fetched through the shared
 * LicenseService. "Exibir detalhes" opens a modal detail form for the focused row. Both button
 * handlers catch any exception and show it with ShowMessageError instead of letting it propagate.
 */
using LicenseControlLib.ApiRequests;
using LicenseControlLib.Exceptions;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using DevExpress.XtraGrid.Columns;
using System;
using System.Data;
using System.Windows.Forms;
using LicenseControlLib;

namespace LicenseControlLib
{
    /// <summary>
    /// Interface de usuário personalizada para Administrar Licenças (Usuários).
    /// </summary>
    public partial class LogsLicencasDeUsuarios : Obberel.UI.Form
    {
        /// <summary>
        /// Holds the singleton from LicenseService.Instance, which creates a new service when none
        /// exists or the current one is disposed.
        /// </summary>
        private readonly LicenseService _licenseServer = LicenseService.Instance;

        /// <summary>
        /// Cria Formulário
        /// </summary>
        public LogsLicencasDeUsuarios()
        {
            InitializeComponent();

            // The columns are defined before the data is bound, so the rows fill these named
            // columns instead of a default set.
            FormatarGrid();
            PreencherGridComLogs();
        }

        /// <summary>
        /// Formata grid com as colunas que serão exibidas ao usuário.
        /// </summary>
        private void FormatarGrid()
        {
            // Colunas.
            logsLicencasDeUsuariosView.Columns.AddVisible(nameof(LicenseLogUser.LicenseUsers), LicenseLogUser.FieldsDescription.LicenseUsers);
            // Each column is added by property name through nameof, so renaming a property changes
            // the column too. It takes its caption from FieldsDescription, is locked against
            // editing and gets a type and width.
            logsLicencasDeUsuariosView.Columns[nameof(LicenseLogUser.LicenseUsers)].OptionsColumn.AllowEdit = false;
            logsLicencasDeUsuariosView.Columns[nameof(LicenseLogUser.LicenseUsers)].FormatColumn(typeof(string), 100);
            logsLicencasDeUsuariosView.Columns.AddVisible(nameof(LicenseLogUser.UnassignedUserLicense), LicenseLogUser.FieldsDescription.UnassignedUserLicense);
            logsLicencasDeUsuariosView.Columns[nameof(LicenseLogUser.UnassignedUserLicense)].OptionsColumn.AllowEdit = false;
            logsLicencasDeUsuariosView.Columns[nameof(LicenseLogUser.UnassignedUserLicense)].FormatColumn(typeof(string), 200);
            logsLicencasDeUsuariosView.Columns.AddVisible(nameof(LicenseLogUser.DateAdd), LicenseLogUser.FieldsDescription.DateAdd);
            logsLicencasDeUsuariosView.Columns[nameof(LicenseLogUser.DateAdd)].OptionsColumn.AllowEdit = false;
            logsLicencasDeUsuariosView.Columns[nameof(LicenseLogUser.DateAdd)].FormatColumn(typeof(DataColumn), 100);
            logsLicencasDeUsuariosView.Columns.AddVisible(nameof(LicenseLogUser.UserName), LicenseLogUser.FieldsDescription.UserName);
            logsLicencasDeUsuariosView.Columns[nameof(LicenseLogUser.UserName)].OptionsColumn.AllowEdit = false;
            logsLicencasDeUsuariosView.Columns[nameof(LicenseLogUser.UserName)].FormatColumn(typeof(string), 100);
            logsLicencasDeUsuariosView.Columns.AddVisible(nameof(LicenseLogUser.MachineName), LicenseLogUser.FieldsDescription.MachineName);
            logsLicencasDeUsuariosView.Columns[nameof(LicenseLogUser.MachineName)].OptionsColumn.AllowEdit = false;
            logsLicencasDeUsuariosView.Columns[nameof(LicenseLogUser.MachineName)].FormatColumn(typeof(string), 100);
        }

        private void PreencherGridComLogs()
        {
            // The grid shows whatever GetLogsLicensesUsers returns. Nothing reloads it later, so
            // the list is fixed when the form opens.
            logsLicencasDeUsuariosGrid.DataSource = _licenseServer.GetLogsLicensesUsers();
        }

        private void fecharBtn_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void exibirDetalhesBtn_Click(object sender, EventArgs e)
        {
            try
            {
                // If building the detail form from the focused row fails, the exception reaches
                // the catch below and is shown to the user.
                var detalheDoLogDaLicenca = new DetalheDoLogDaLicenca(ObterLicenseLogUserDaLinha());
                detalheDoLogDaLicenca.StartPosition = FormStartPosition.CenterScreen;
                detalheDoLogDaLicenca.BringToFront();
                detalheDoLogDaLicenca.ShowDialog(); 
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private LicenseLogUser ObterLicenseLogUserDaLinha()
        {
            // GetFocusedRow returns the object bound to the focused row, or null when no row is
            // focused. Casting null yields null, while an object of another type throws
            // InvalidCastException.
            return (LicenseLogUser)logsLicencasDeUsuariosView.GetFocusedRow();
        }
    }
}
