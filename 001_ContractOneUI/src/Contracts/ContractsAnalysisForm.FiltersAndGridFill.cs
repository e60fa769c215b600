using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ContractOne.Common;
using ContractOne.DI.Contracts.ContractsAnalysis;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using Obberel.DI.B1.UserPermissions;
using Obberel.Framework;
using Obberel.UI.Permissions;
using ContractDI = ContractOne.DI.Contracts;
using DateFormat = ContractOne.Common.Localizations;
using Prefix = ContractOne.Domain.Prefix;

namespace ContractOne.UI.Contracts
{
    partial class ContractsAnalysisForm
    {
        private void SetColumnsInVisibleContract()
        {
            var columnInVisible = new List<string>
            {
                ContractDI.ContractsAnalysis.ContractAnalysis.PrefixContract + ContractDI.Contract.FieldsName.TypeDocumentId,
                ContractDI.ContractsAnalysis.ContractAnalysis.PrefixContract + ContractDI.Contract.FieldsName.ObjTypeSbo,
                ContractDI.ContractsAnalysis.ContractAnalysis.PrefixContract + ContractDI.Contract.FieldsName.QuotationId,
                ContractDI.ContractsAnalysis.ContractAnalysis.PrefixContract + ContractDI.Contract.FieldsName.OrderId,
                ContractDI.ContractsAnalysis.ContractAnalysis.PrefixContract + ContractDI.Contract.FieldsName.AdditiveTotal,
                ContractDI.ContractsAnalysis.ContractAnalysis.PrefixContract + ContractDI.Contract.FieldsName.AllowChangePartner,
                ContractDI.ContractsAnalysis.ContractAnalysis.PrefixContract + ContractDI.Contract.FieldsName.Header,
                ContractDI.ContractsAnalysis.ContractAnalysis.PrefixContract + ContractDI.Contract.FieldsName.Footer,
                ContractDI.ContractsAnalysis.ContractAnalysis.PrefixContract + ContractDI.Contract.FieldsName.CloseWhenBalanceIsZero,
                ContractDI.ContractsAnalysis.ContractAnalysis.PrefixContract + ContractDI.Contract.FieldsName.BlockingReason
            };

            columnInVisible.ForEach(c => gridViewanalysis.Columns[c].Visible = false);
        }

        private void SetColumnsInVisibleLine()
        {
            var columnInVisible = new List<string>
            {
                ContractDI.ContractsAnalysis.ContractAnalysis.PrefixLine + ContractDI.ContractLineAbstract.FieldsName.Id,
                ContractDI.ContractsAnalysis.ContractAnalysis.PrefixLine + ContractDI.ContractLineAbstract.FieldsName.ContractId,
                ContractDI.ContractsAnalysis.ContractAnalysis.PrefixLine + ContractDI.ContractLineAbstract.FieldsName.LineNum,
                ContractDI.ContractsAnalysis.ContractAnalysis.PrefixLine + ContractDI.ContractLineAbstract.FieldsName.ParticipationPercent,
                ContractDI.ContractsAnalysis.ContractAnalysis.PrefixLine + ContractDI.ContractLineAbstract.FieldsName.ByParticipation,
                ContractDI.ContractsAnalysis.ContractAnalysis.PrefixLine + ContractDI.ContractLineAbstract.FieldsName.DocumentLineSheetId,
                ContractDI.ContractsAnalysis.ContractAnalysis.PrefixLine + ContractDI.ContractLineAbstract.FieldsName.DateBillingBase,
                ContractDI.ContractsAnalysis.ContractAnalysis.PrefixLine + ContractDI.ContractLineAbstract.FieldsName.ApportionmentEffectiveId,
                ContractDI.ContractsAnalysis.ContractAnalysis.PrefixLine + ContractDI.ContractLineAbstract.FieldsName.Notes,
                ContractDI.ContractsAnalysis.ContractAnalysis.PrefixLine + ContractDI.ContractLineAbstract.FieldsName.QuantityHired,
                ContractDI.ContractsAnalysis.ContractAnalysis.PrefixLine + ContractDI.ContractLineAbstract.FieldsName.TreeType,
                ContractDI.ContractsAnalysis.ContractAnalysis.PrefixLine + ContractDI.ContractLineAbstract.FieldsName.ContractLineRefId,
                ContractDI.ContractsAnalysis.ContractAnalysis.PrefixLine + ContractDI.ContractLineAbstract.FieldsName.DueDateBaseDay,
                ContractDI.ContractsAnalysis.ContractAnalysis.PrefixLine + ContractDI.ContractLineAbstract.FieldsName.DateBillingBaseDay
            };

            columnInVisible.ForEach(c => gridViewanalysis.Columns[c].Visible = false);
        }

        private void SetColumnsReadOnly()
        {
            var columnReadOnly = new List<string>
            {
                ContractDI.ContractsAnalysis.ContractAnalysis.PrefixContract + ContractDI.Contract.FieldsName.Id,
                ContractDI.ContractsAnalysis.ContractAnalysis.PrefixContract + ContractDI.Contract.FieldsName.QuotationId,
                ContractDI.ContractsAnalysis.ContractAnalysis.PrefixContract + ContractDI.Contract.FieldsName.CardCode,
                ContractDI.ContractsAnalysis.ContractAnalysis.PrefixContract + ContractDI.Contract.FieldsName.OrderId,
                ContractDI.ContractsAnalysis.ContractAnalysis.PrefixContract + ContractDI.Contract.FieldsName.BlockingReason,
                ContractDI.ContractsAnalysis.ContractAnalysis.PrefixContract + ContractDI.Contract.FieldsName.DocEntrySbo,
                ContractDI.ContractsAnalysis.ContractAnalysis.PrefixLine + ContractDI.ContractLineAbstract.FieldsName.ItemCode,
                ContractDI.ContractsAnalysis.ContractAnalysis.PrefixLine + ContractDI.ContractLineAbstract.FieldsName.ApportionmentEffectiveId,
            };

            columnReadOnly.ForEach(c => gridViewanalysis.Columns[c].OptionsColumn.ReadOnly = true);
        }

        private void UnChecked()
        {
            chkCustomer.Checked = chkProvider.Checked = false;
        }

        private void ClearContractParams()
        {
            ClearControlsTextContract();
            ClearControlsComboContract();
            UnChecked();
        }

        private void ClearControlsTextContract()
        {
            txtCompany.EditValue = txtBtnCompany.EditValue = txtProjectId.EditValue = txtBtnProjectId.EditValue = txtCardCode.EditValue = txtBtnCardCode.EditValue
                = txtEngineer.EditValue = txtBtnEngineer.EditValue = txtContractId.EditValue = txtBtnContract.EditValue = "";
        }

        private void ClearControlsComboContract()
        {
            cbClassification.SelectedIndex = 0;
            cbStatus.SelectedIndex = 0;
        }

        private void ClearLineParams()
        {
            ClearControlsTextLine();
            ClearControlsComboLine();
            UnChecked();
        }

        private void ClearControlsTextLine()
        {
            txtUsage.EditValue = txtBtnUsage.EditValue = txtPrjCode.EditValue = txtBtnPrjCode.EditValue = txtWhsCode.EditValue = txtBtnWhsCode.EditValue = txtSalesPerson.EditValue = txtBtnSalesPerson.EditValue = txtItemCode.EditValue = txtBtnItemName.EditValue = dtBirthDay.Text = "";
        }

        private void ClearControlsComboLine()
        {
            txtOcrCode.EditValue = txtOcrCode2.EditValue = txtOcrCode3.EditValue = txtOcrCode4.EditValue = txtOcrCode5.EditValue =
                txtOcrCodeName.EditValue = txtOcrCodeName2.EditValue = txtOcrCodeName3.EditValue = txtOcrCodeName4.EditValue = txtOcrCodeName5.EditValue = "";
        }

        private ContractAnalysisFilter GetFilters()
        {
            var filters = new ContractAnalysisFilter();
            FillFiltersContract(filters);
            FillFiltersLine(filters);
            return filters;
        }

        private void FillFiltersContract(ContractAnalysisFilter filters)
        {
            filters.CompanyId = txtCompany.Text.To<int>();
            filters.ClassificationId = cbClassification.Selected?.Value.To<int>() ?? 0;
            filters.ProjectId = txtProjectId.Text;
            filters.CardCode = txtCardCode.Text;
            filters.EngineerId = txtEngineer.Text.To<int>();
            filters.ContractStatusId = cbStatus.Selected?.Value.To<int>() ?? 0;
            filters.CardCode = txtCardCode.Text;
            filters.ContractId = txtContractId.Text.To<int>();
            filters.Customer = chkCustomer.Checked;
            filters.Provider = chkProvider.Checked;
        }

        private void FillFiltersLine(ContractAnalysisFilter filters)
        {
            filters.UsageId = txtUsage.Text.To<int>();
            filters.PrjCode = txtPrjCode.Text;
            filters.WhsCode = txtWhsCode.Text.To<int>();
            filters.SlpCode = txtSalesPerson.Text.To<int>();
            filters.BirthdayDate = dtBirthDay.DateTime;
            filters.ItemCode = txtItemCode.Text;
            filters.OcrCode = txtOcrCode.Text;
            filters.OcrCode2 = txtOcrCode2.Text;
            filters.OcrCode3 = txtOcrCode3.Text;
            filters.OcrCode4 = txtOcrCode4.Text;
            filters.OcrCode5 = txtOcrCode5.Text;
        }

        private void SetUserFieldsInGridColumns()
        {
            foreach (var uf in _userFields)
            {
                var prefix = uf.IsUserFieldHeader() ? ContractAnalysis.PrefixContract : ContractAnalysis.PrefixLine;
                var gridColumn = prefix + Prefix.UserFieldName(uf.FieldName);
                if (gridViewanalysis.Columns[gridColumn] != null) continue;
                gridViewanalysis.Columns.AddVisible(gridColumn, uf.FieldDescription).OptionsColumn.AllowEdit = true;
                if (string.IsNullOrEmpty(uf.LinkedTable)) UserFieldsHelper.SetRepository(uf, gridViewanalysis.Columns[gridColumn]);
                else UserFieldsHelper.CreateFieldUserTable(uf, gridViewanalysis.Columns[gridColumn]);
            }
        }

        private void EnableUserField()
        {
            foreach (var uf in _userFields)
            {
                var prefix = uf.IsUserFieldHeader() ? ContractAnalysis.PrefixContract : ContractAnalysis.PrefixLine;
                var gridColumn = prefix + Prefix.UserFieldName(uf.FieldName);
                gridViewanalysis.Columns[gridColumn].OptionsColumn.AllowEdit = false;
            }
        }

        private void FillGrid()
        {
            var filters = GetFilters();
            var query = new ContractAnalysisQuery();
            var table = query.GetContractsToAnalysis(filters);
            txtQtd.EditValue = table.Rows.Count;         
            gridViewanalysis.GridControl.DataSource = table;
            // Aplicar BestFit para ajustar automaticamente todas as colunas
            gridViewanalysis.BestFitColumns();
        }

        private void btnClearFieldsContract_Click(object sender, EventArgs e)
        {
            try
            {
                ClearContractParams();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void btnClearLines_Click(object sender, EventArgs e)
        {
            try
            {
                ClearLineParams();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void VerifyPermission()
        {
            Permission.HasPermission(Security.ContractAnalysis, PermissionType.Execute, true);
        }

        private void FillGrid_Click(object sender, EventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);
                FillGrid();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                Close();

            }
            catch (System.Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void SetProjectDesc()
        {
            new ProjectCodeHelper()
                .FillPrjDesc()
                .SetProjectDesc(staticText7)
                .SetProjectDesc(staticText12)
                .SetProjectDesc(gridViewanalysis.Columns[ContractAnalysis.PrefixContract + ContractDI.Contract.FieldsName.ProjectId])
                .SetProjectDesc(gridViewanalysis.Columns[ContractAnalysis.PrefixLine + ContractDI.ContractLineAbstract.FieldsName.PrjCode]);
        }

        public void SetAllText()
        {
            this.SetText();
            cmdOk.SetText();
            xtraTabPage1.SetText();
            groupBox2.SetText();
            staticText3.SetText();
            btnSearch.SetText();
            btnClearFieldsContract.SetText();
            chkProvider.SetText();
            chkCustomer.SetText();
            staticText7.SetText();
            staticText6.SetText();
            staticText5.SetText();
            staticText4.SetText();
            staticText2.SetText();
            staticText1.SetText();
            xtraTabPage2.SetText();
            groupBox3.SetText();
            btnSearch2.SetText();
            btnClearLines.SetText();
            lbOcrCode5.SetText();
            lbOcrCode4.SetText();
            lbOcrCode3.SetText();
            lbOcrCode2.SetText();
            lbOcrCode.SetText();
            staticText13.SetText();
            staticText12.SetText();
            staticText8.SetText();
            staticText11.SetText();
            staticText10.SetText();
            staticText9.SetText();
            staticText14.SetText();
            var languageName = System.Globalization.CultureInfo.CurrentCulture.Name;
            dtBirthDay.Properties.Mask.EditMask = DateFormat.LocalizedDateFormat.ObterFormatoDeDataPara(languageName);
        }
    }
}
