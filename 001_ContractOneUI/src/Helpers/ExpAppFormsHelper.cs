/*
 * Colours rows of an expense apportionment item grid by how much of the transfer percentage has
 * been applied. Four style conditions are built, two on the not-applied column and two on the
 * applied column. Each condition paints its cells OrangeRed or LimeGreen in bold, and then all
 * four are added to the view.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using System.Drawing;
using ContractOne.DI.Undertakings.Products.ExpenseApportionments;

namespace ContractOne.UI.Helpers;

public static class ExpAppFormsHelper
{
    public static void FormatAppItemColor(this GridView view)
    {
        // OrangeRed when some percentage is still not applied (value above zero); the next
        // condition makes exactly zero LimeGreen.
        var formatConditionVermelhoNaoAplicada = new StyleFormatCondition(FormatConditionEnum.Greater, view.Columns[ExpenseApportionmentItem.FieldsName.TransferPercentNotApplied], null, decimal.Zero);
        var formatConditionVerdeNaoAplicada = new StyleFormatCondition(FormatConditionEnum.Equal, view.Columns[ExpenseApportionmentItem.FieldsName.TransferPercentNotApplied], null, decimal.Zero);
        // The applied column is compared with 100. For example, a row with 60 applied and 40 not
        // applied meets both red conditions, while 100 and 0 meets both green ones.
        var formatConditionVerdeAplicada = new StyleFormatCondition(FormatConditionEnum.Equal, view.Columns[ExpenseApportionmentItem.FieldsName.TransferPercentApplied], null, 100);
        var formatConditionVermelhoAplicada = new StyleFormatCondition(FormatConditionEnum.Less, view.Columns[ExpenseApportionmentItem.FieldsName.TransferPercentApplied], null, 100);

        formatConditionVermelhoNaoAplicada.Appearance.BackColor = Color.OrangeRed;
        formatConditionVerdeNaoAplicada.Appearance.BackColor = Color.LimeGreen;
        formatConditionVerdeAplicada.Appearance.BackColor = Color.LimeGreen;
        formatConditionVermelhoAplicada.Appearance.BackColor = Color.OrangeRed;


        // Each bold font is derived from the condition's current appearance font, so the family
        // and size are kept.
        formatConditionVermelhoNaoAplicada.Appearance.Font = new Font(formatConditionVermelhoNaoAplicada.Appearance.Font, FontStyle.Bold);
        formatConditionVerdeNaoAplicada.Appearance.Font = new Font(formatConditionVerdeNaoAplicada.Appearance.Font, FontStyle.Bold);
        formatConditionVerdeAplicada.Appearance.Font = new Font(formatConditionVerdeAplicada.Appearance.Font, FontStyle.Bold);
        formatConditionVermelhoAplicada.Appearance.Font = new Font(formatConditionVermelhoAplicada.Appearance.Font, FontStyle.Bold);

        // Adding the conditions to the view's FormatConditions is what makes them take effect.
        view.FormatConditions.Add(formatConditionVermelhoNaoAplicada);
        view.FormatConditions.Add(formatConditionVerdeNaoAplicada);
        view.FormatConditions.Add(formatConditionVerdeAplicada);
        view.FormatConditions.Add(formatConditionVermelhoAplicada);
    }

}
