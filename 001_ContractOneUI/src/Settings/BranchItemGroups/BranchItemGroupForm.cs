/*
 * Keeps the list of item groups tied to one branch. A branch is chosen through a lookup on the id
 * and name boxes, or by typing its id and pressing List, and FillBranchItemGroups then loads that
 * branch's records into the grid. Add appends a blank row for the branch, and the grid lookup
 * fills that row or appends new ones with the groups picked. Remove marks saved rows for deletion
 * and drops unsaved ones. Every handler reads and edits the same List<BranchItemGroup> bound as
 * the grid's DataSource, and OK saves that list when the form is in update mode.
 */
using ContractOne.DI.Factory;
using ContractOne.DI.Settings.BranchItemGroups;
using DevExpress.XtraGrid.Views.Base;
using Obberel.DI;
using Obberel.DI.B1.BusinessPlaces;
using Obberel.DI.B1.Itens;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ContractOne.UI.Settings.BranchItemGroups
{
    public partial class BranchItemGroupForm : Obberel.UI.Form
    {
        /// <summary>
        /// Lookup on the grid's group code and name columns; kept in a field, and its
        /// AfterTryGetRecord handler turns picked groups into rows.
        /// </summary>
        private ChooseFromListHelper _chooseFromList;

        public BranchItemGroupForm()
        {
            // Must run first, because both lookups and the grid formatting work on controls
            // created here.
            InitializeComponent();

            CreateChooseListToBPL();
            // The designer gives the view no columns, so the Columns[...] lookups inside
            // FormatGrid depend on FormatGrid<BranchItemGroup> having added them.
            FormatGrid();
        }

        /// <summary>
        /// Binds the branch id box and name box to a lookup over the company database's business
        /// places, keyed by BPLId and showing BPLName, titled "Filiais".
        /// </summary>
        private void CreateChooseListToBPL()
        {
            var companyDataBase = Connection.Instance.ConnectionParameter.CompanyDb;
            var businessPlace = new BusinessPlace(companyDataBase);

            var businessPlaceTableQuery = new TableQuery(businessPlace, false);

            var chooseFromListHelper = new ChooseFromListHelper(editTextBPLId, editTextButtonBplName,
                                                                businessPlaceTableQuery,
                                                                BusinessPlace.FieldsName.BPLId, BusinessPlace.FieldsName.BPLName, "Filiais");

            // Picking a branch reloads the grid at once, with no need to press List.
            chooseFromListHelper.AfterTryGetRecord += ChooseFromLisBPL_AfterTryGetRecord;
        }

        /// <summary>
        /// e.Record is the chosen business place row; any failure goes to the status bar instead of
        /// propagating.
        /// </summary>
        private void ChooseFromLisBPL_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                var bplId = e.Record[BusinessPlace.FieldsName.BPLId].To<int>();
                FillBranchItemGroups(bplId);
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// Assigns a new list as the grid's data source, so rows added, filled or marked in the
        /// previous list are no longer shown.
        /// </summary>
        private void FillBranchItemGroups(int bplId)
        {
            dataGridItemGroup.DataSource =
                    DBContractOne.GetAll<BranchItemGroup>(
                        new KeyValuePair<string, object>(BranchItemGroup.FieldsName.BPLId, bplId));

            gridViewItemGroup.BestFitColumns();
        }

        private void FormatGrid()
        {
            var dataBase = new DBContractOne();

            gridViewItemGroup.FormatGrid<BranchItemGroup>(dataBase);

            gridViewItemGroup.CustomRowFilter += GridViewItemGroup_CustomRowFilter;
            gridViewItemGroup.Columns[BranchItemGroup.FieldsName.GrpCode].SetLinkedButton(BoLinkedObject.lf_ItemGroups);
            gridViewItemGroup.Columns[BranchItemGroup.FieldsName.GrpCode].OptionsColumn.AllowEdit = true;
            gridViewItemGroup.Columns[BranchItemGroup.FieldsName.GrpName].OptionsColumn.AllowEdit = true;

            var companyDataBase = Connection.Instance.ConnectionParameter.CompanyDb;
            var itemGrp = new ItemGroup(companyDataBase);
            var adapter = new TableQuery(itemGrp, false);

            // The field names "ItmsGrpCod" and "ItmsGrpNam" are the same ones read from each
            // picked row in ChooseFromList_AfterTryGetRecord.
            _chooseFromList = new ChooseFromListHelper(gridViewItemGroup.Columns[BranchItemGroup.FieldsName.GrpCode],
                                                      gridViewItemGroup.Columns[BranchItemGroup.FieldsName.GrpName],
                                                      adapter, "ItmsGrpCod",
                                                      "ItmsGrpNam", "Grupo de itens");

            // Lets one pick return several group rows in e.Records.
            _chooseFromList.AllowSelectionsMultiples = true;
            _chooseFromList.AfterTryGetRecord += ChooseFromList_AfterTryGetRecord;
        }

        private void GridViewItemGroup_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            try
            {
                // e.ListSourceRow indexes the bound list; if the source isn't a
                // List<BranchItemGroup> or the row is null, e.Handled stays unset and the grid
                // filters as usual.
                var row = (dataGridItemGroup.DataSource as List<BranchItemGroup>)?[e.ListSourceRow];

                if (row == null)
                    return;

                // Rows marked sr_Delete stay in the list until saved but are hidden from the user.
                e.Visible = (row.StateRecord != eState.sr_Delete);
                e.Handled = true;
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Picks and removals switch the form to update mode; OK then saves the whole list,
                // including rows marked sr_Delete, and returns to OK mode. In any other mode OK
                // just closes with DialogResult.OK.
                if (FormMode == BoFormMode.fm_UPDATE_MODE)
                {
                    var dtSource = dataGridItemGroup.DataSource as List<BranchItemGroup>;

                    DBContractOne.SaveLines(dtSource);

                    ShowSucessfullMessage("Operação realizada com sucesso.");
                    UpdateFormMode(buttonOK, BoFormMode.fm_OK_MODE);
                }
                else
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }

            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
            }
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Throws before anything is created, so no row is added without a valid branch.
                var businessPlace = GetSeletedBusinessPlace();

                var recordToAdd = DBContractOne.CreateObject<BranchItemGroup>();
                recordToAdd.BPLId = businessPlace.BPLId;
                recordToAdd.BPLName = businessPlace.BPLName;

                var dtSource = dataGridItemGroup.DataSource as List<BranchItemGroup>;

                // When nothing has been listed yet, a new list is created and bound here so the
                // other handlers find a List<BranchItemGroup>.
                if (dtSource == null)
                {
                    dtSource = new List<BranchItemGroup>();
                    dataGridItemGroup.DataSource = dtSource;
                }

                dtSource.Add(recordToAdd);

                gridViewItemGroup.RefreshData();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// Example: an id of 0 or below throws "Selecione uma filial"; an id of 3 with no matching
        /// business place throws the same; otherwise the loaded record is returned.
        /// </summary>
        private BusinessPlace GetSeletedBusinessPlace()
        {
            var bplId = editTextBPLId.EditValue.To<int>();

            if (bplId <= 0)
                throw new Exception("Selecione uma filial");

            var companyDataBase = Connection.Instance.ConnectionParameter.CompanyDb;
            var businessPlace = new BusinessPlace(companyDataBase);

            if (!businessPlace.GetByKey(bplId))
                throw new Exception("Selecione uma filial");

            return businessPlace;
        }

        private void ChooseFromList_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                // Nothing picked leaves the grid and the form mode unchanged.
                if (e.Records == null || e.Records.Length == 0) return;

                var businessPlace = GetSeletedBusinessPlace();

                var dtSource = dataGridItemGroup.DataSource as List<BranchItemGroup>;

                // Without a bound list, from neither List nor Add, the picks are dropped.
                if (dtSource == null) return;

                // Read once before the loop, so only the row that was last before the picks can be
                // filled, never one appended by this loop.
                var lastRecord = dtSource.LastOrDefault();

                var isFirstRecord = true;

                foreach (DataRow row in e.Records)
                {
                    var itemGrpCode = row["ItmsGrpCod"].To<int>();
                    var itemGrpName = row["ItmsGrpNam"].ToString();

                    // Matches by GrpCode against every row, including those marked sr_Delete. A
                    // skipped group keeps isFirstRecord true: picking groups 100, already listed,
                    // and 105 skips 100 and lets 105 fill the blank last row.
                    var itemGrpExists = dtSource.Exists((BranchItemGroup c) => { return c.GrpCode == itemGrpCode; });

                    if (itemGrpExists)
                    {
                        continue;
                    }

                    // The first group picked fills the last row in the list when it is a blank
                    // unsaved row, since Add appends a blank row whose cells open this lookup.
                    // Other picks each get a new row.
                    if (isFirstRecord && lastRecord != null && lastRecord.Id <= 0 && lastRecord.GrpCode == 0)
                    {
                        if (lastRecord != null)
                        {
                            lastRecord.BPLId = businessPlace.BPLId;
                            lastRecord.BPLName = businessPlace.BPLName;
                            lastRecord.GrpCode = itemGrpCode;
                            lastRecord.GrpName = itemGrpName;
                        }

                    }
                    else
                    {
                        var branchItemGroupToAdd = DBContractOne.CreateObject<BranchItemGroup>();

                        branchItemGroupToAdd.BPLId = businessPlace.BPLId;
                        branchItemGroupToAdd.BPLName = businessPlace.BPLName;
                        branchItemGroupToAdd.GrpCode = itemGrpCode;
                        branchItemGroupToAdd.GrpName = itemGrpName;

                        dtSource.Add(branchItemGroupToAdd);
                    }

                    isFirstRecord = false;
                }

                gridViewItemGroup.RefreshData();

                // Marks the form as changed so the next OK saves instead of closing.
                UpdateFormMode(buttonOK, BoFormMode.fm_UPDATE_MODE);
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
            }
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            try
            {
                // With no selection there is no prompt and nothing changes.
                if (gridViewItemGroup.SelectedRowsCount == 0)
                    return;

                var dialog =
                    $"Deseja remover os {gridViewItemGroup.SelectedRowsCount} selecionados?";

                if (MessageBox(dialog, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;

                var dtSource = dataGridItemGroup.DataSource as List<BranchItemGroup>;

                // Selected handles are turned into row objects up front, so the loop works on the
                // objects rather than on grid handles while the list is edited.
                foreach (var row in gridViewItemGroup.GetSelectedRows().Select(h => gridViewItemGroup.GetRow(h)).ToList())
                {
                    // A saved row (Id above 0) still in sr_Default is only marked sr_Delete for
                    // the save; any other row, such as an unsaved one with Id 0, is taken out of
                    // the list directly.
                    var gridRow = row as BranchItemGroup;

                    if (gridRow == null)
                    {
                        continue;
                    }
                    else if (gridRow.Id > 0 && gridRow.StateRecord == eState.sr_Default)
                        gridRow.StateRecord = eState.sr_Delete;
                    else
                        dtSource.Remove(gridRow);
                }

                ShowSucessfullMessage("Operação realizada com sucesso.");

                // Reapplies the custom row filter, so rows just marked sr_Delete disappear from
                // view.
                gridViewItemGroup.RefreshData();

                UpdateFormMode(buttonOK, BoFormMode.fm_UPDATE_MODE);
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
            }
        }

        /// <summary>
        /// Reloads the grid for the id typed in the branch box, after checking that the branch
        /// exists.
        /// </summary>
        private void buttonList_Click(object sender, EventArgs e)
        {
            try
            {
                var businessPlace = GetSeletedBusinessPlace();

                FillBranchItemGroups(businessPlace.BPLId);
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Medium, BoStatusBarMessageType.smt_Error);
            }
        }
    }
}
