/*
 * Shows one license log entry in a read-only dialog. The constructor copies the entry's date, user
 * name and machine name into the edit boxes. It then adds one read-only text column to each grid,
 * named after a LicenseLogUser property. Last, it binds each grid to rows made by splitting one of
 * the entry's comma-separated user lists.
 */
using Obberel.UI.Helpers.Extentions;
using Obberel.UI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LicenseControlLib
{
    public partial class DetalheDoLogDaLicenca : Form
    {
        /// <summary>
        /// Width shared by both grid columns; being static, it applies to every instance of the
        /// dialog.
        /// </summary>
        private static int tamanhoDoCampo = 100;

        public DetalheDoLogDaLicenca(LicenseLogUser licenseLogUser)
        {
            InitializeComponent();
            FillControls(licenseLogUser);
            FormatarGridLicenseUsers();
            FormatarGridUnassignedUserLicense();
            FillGridWithUser(licenseLogUser);
            FillGridWithUserNotAssignedLicense(licenseLogUser);
        }

        private void FillControls(LicenseLogUser licenseLogUser)
        {
            this.dataAlteracaoEdit.EditValue = licenseLogUser.DateAdd;
            this.userNameEdit.EditValue = licenseLogUser.UserName;
            this.machineNameEdit.EditValue = licenseLogUser.MachineName;
        }

        private void FormatarGridLicenseUsers()
        {
            this.usuariosDaLicencaView.Columns.AddVisible(nameof(LicenseLogUser.LicenseUsers), LicenseLogUser.FieldsDescription.LicenseUsers);
            this.usuariosDaLicencaView.Columns[nameof(LicenseLogUser.LicenseUsers)].OptionsColumn.AllowEdit = false;
            this.usuariosDaLicencaView.Columns[nameof(LicenseLogUser.LicenseUsers)].FormatColumn(typeof(string), tamanhoDoCampo);
        }

        private void FormatarGridUnassignedUserLicense()
        {
            this.usuariosNaoAtribuidoLicencaView.Columns.AddVisible(nameof(LicenseLogUser.UnassignedUserLicense), LicenseLogUser.FieldsDescription.UnassignedUserLicense);
            this.usuariosNaoAtribuidoLicencaView.Columns[nameof(LicenseLogUser.UnassignedUserLicense)].OptionsColumn.AllowEdit = false;
            this.usuariosNaoAtribuidoLicencaView.Columns[nameof(LicenseLogUser.UnassignedUserLicense)].FormatColumn(typeof(string), tamanhoDoCampo);
        }
        private void FillGridWithUser(LicenseLogUser licenseLogUser)
        {
            // Wrapping the single entry in a list lets SelectMany flatten its split names into one
            // sequence.
            var logUsers = new List<LicenseLogUser>()
            {
                licenseLogUser
            };
            // Each name becomes a new LicenseLogUser with only LicenseUsers set, so it matches the
            // column added by name. For "a,b" this gives two rows, "a" and "b". Spaces after
            // commas are kept, an empty string gives one empty row, and a null LicenseUsers throws
            // on Split.
            this.usuariosDaLicencaGrid.DataSource = logUsers.SelectMany(x => x.LicenseUsers.Split(',').Select(y => new LicenseLogUser()
            {
                LicenseUsers = y
            }));
        }

        private void FillGridWithUserNotAssignedLicense(LicenseLogUser licenseLogUser)
        {
            var logUsers = new List<LicenseLogUser>()
            {
                licenseLogUser
            };
            // Same as the LicenseUsers grid, but fills UnassignedUserLicense, the column added for
            // this grid.
            this.usuariosNaoAtribuidoLicencaGrid.DataSource = logUsers.SelectMany(x => x.UnassignedUserLicense.Split(',').Select(y => new LicenseLogUser()
            {
                UnassignedUserLicense = y
            }));
        }

        private void fecharBtn_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                // An error raised while closing is shown to the user instead of leaving the
                // handler.
                ShowMessageError(ex, false);
            }
        }
    }
}
