// Stand-in for the ERP client's UI API (SAPbouiCOM), written from its callers.
using System.Collections.Generic;

namespace SAPbouiCOM
{
    /// <summary>
    /// The items of the client's own forms that add-ons hook, built when the client opens one (only the items the
    /// add-on's hooks use): the cash-flow form (960) and its branch selection (1320000704).
    /// </summary>
    internal static class ClientForms
    {
        internal static void Build(Form form, Company company)
        {
            switch (form.Type)
            {
                case 960: BuildCashFlow(form); break;
                case 1320000704: BuildBranches(form, company); break;
            }
        }

        /// <summary>
        /// The period (4 from, 6 to), the "Remover" button (27) and the forecast matrix (11): date, description, value
        /// in, value out, forecast type and project, with its blank entry row.
        /// </summary>
        private static void BuildCashFlow(Form form)
        {
            form.Items.Add("4", BoFormItemTypes.it_EDIT);
            form.Items.Add("6", BoFormItemTypes.it_EDIT);
            var remove = form.Items.Add("27", BoFormItemTypes.it_BUTTON);
            remove.Left = 150; remove.Top = 420; remove.Width = 65; remove.Height = 19;
            ((Button)remove.Specific).Caption = "Remover";
            var matrix = (Matrix)form.Items.Add("11", BoFormItemTypes.it_MATRIX).Specific;
            foreach (var uid in new[] { "1", "2", "3", "4" }) matrix.Columns.Add(uid, BoFormItemTypes.it_EDIT);
            // The forecast types, known here only by their positions (the add-on picks them by index).
            var type = matrix.Columns.Add("5", BoFormItemTypes.it_COMBO_BOX);
            for (var i = 0; i <= 8; i++) type.ValidValues.Add(new ValidValue { Value = i.ToString(), Description = i.ToString() });
            matrix.Columns.Add("231000011", BoFormItemTypes.it_EDIT);
            matrix.AddsBlankRow = true;
            matrix.AddRow();
        }

        /// <summary>The company's branches (not disabled), each with its tick (1320000003) and tax id (1320000013), and OK (1320000001).</summary>
        private static void BuildBranches(Form form, Company company)
        {
            var matrix = (Matrix)form.Items.Add("1320000003", BoFormItemTypes.it_MATRIX).Specific;
            matrix.Columns.Add("1320000003", BoFormItemTypes.it_CHECK_BOX);
            var taxIds = matrix.Columns.Add("1320000013", BoFormItemTypes.it_EDIT);
            form.Items.Add("1320000001", BoFormItemTypes.it_BUTTON);

            var branches = new List<string>();
            var recordset = (SAPbobsCOM.Recordset)((SAPbobsCOM.Company)company.GetDICompany()).GetBusinessObject(SAPbobsCOM.BoObjectTypes.BoRecordset);
            recordset.DoQuery("SELECT \"TaxIdNum\" FROM \"OBPL\" WHERE \"Disabled\" <> 'Y' ORDER BY \"BPLId\"");
            for (; !recordset.EoF; recordset.MoveNext()) branches.Add(System.Convert.ToString(recordset.Fields.Item("TaxIdNum").Value));
            matrix.AddRow(branches.Count);
            for (var row = 1; row <= branches.Count; row++) ((EditText)taxIds.Cells.Item(row).Specific).Value = branches[row - 1];
        }
    }
}
