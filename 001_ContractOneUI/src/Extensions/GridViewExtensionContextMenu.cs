/*
 * Adds file-export entries for Excel, PDF, RTF, text and HTML to a DevExpress grid's right-click
 * menu. Each entry opens a save dialog filtered to its format and, on OK, calls the matching
 * GridView export method with the chosen path. If the grid control has no context menu yet, the
 * five entries become its whole menu. Otherwise they are nested under an "Exportar" submenu placed
 * after a separator, and GridViewExtensionLanguage later finds that submenu by its exact text.
 */
using System.Windows.Forms;
using ContractOne.UI.Properties;
using DevExpress.XtraGrid.Views.Grid;

namespace ContractOne.UI.Extensions;

public static class GridViewExtensionContextMenu
{
    public static void CreateMenuExportAdapter(this GridView pView)
    {
        // Columns are sized to their content once, when the menu is built, not again before each
        // export.
        pView.BestFitColumns();

        var excel = new ToolStripMenuItem("Excel", Resources.document_excel);

        excel.Click += (sender, args) =>
        {
            using var fileDialog = new SaveFileDialog
            {
                Filter = "Excel (*.xls)|*.xls"
            };

            // The dialog's owner is the grid control's direct parent only when that parent is a
            // Form; otherwise the cast gives null.
            if (fileDialog.ShowDialog(pView.GridControl.Parent as Form) == DialogResult.OK)
            {
                pView.ExportToXls(fileDialog.FileName);
            }
        };

        var pdf = new ToolStripMenuItem("PDF", Resources.document_pdf);

        pdf.Click += (sender, args) =>
        {
            using var fileDialog = new SaveFileDialog
            {
                Filter = "PDF (*.pdf)|*.pdf"
            };

            if (fileDialog.ShowDialog(pView.GridControl.Parent as Form) == DialogResult.OK) pView.ExportToPdf(fileDialog.FileName);
        };

        var rtf = new ToolStripMenuItem("RTF", Resources.document_word);

        rtf.Click += (sender, args) =>
        {
            using var fileDialog = new SaveFileDialog
            {
                Filter = "RTF (*.rtf)|*.rtf"
            };

            if (fileDialog.ShowDialog(pView.GridControl.Parent as Form) == DialogResult.OK) pView.ExportToRtf(fileDialog.FileName);
        };

        var text = new ToolStripMenuItem("Texto", Resources.document_text);

        text.Click += (sender, args) =>
        {
            using var fileDialog = new SaveFileDialog
            {
                Filter = "Texto (*.txt)|*.txt"
            };

            if (fileDialog.ShowDialog(pView.GridControl.Parent as Form) == DialogResult.OK) pView.ExportToText(fileDialog.FileName);
        };

        var html = new ToolStripMenuItem("Html", Resources.HTMLPageHS);

        html.Click += (sender, args) =>
        {
            using var fileDialog = new SaveFileDialog
            {
                Filter = "Html (*.html)|*.html"
            };

            if (fileDialog.ShowDialog(pView.GridControl.Parent as Form) == DialogResult.OK) pView.ExportToHtml(fileDialog.FileName);
        };

        // Calling this again on the same grid finds the menu already set, so it appends another
        // separator and another Exportar submenu.
        if (pView.GridControl.ContextMenuStrip == null)
        {
            var menu = new ContextMenuStrip();
            menu.Items.Add(excel);
            menu.Items.Add(pdf);
            menu.Items.Add(rtf);
            menu.Items.Add(text);
            menu.Items.Add(html);
            pView.GridControl.ContextMenuStrip = menu;
        }
        else
        {
            // The caption "Exportar" must stay unchanged, because the localizing extension looks
            // for this exact untranslated text.
            var menu = new ToolStripMenuItem("Exportar", Resources.document_export);
            menu.DropDownItems.Add(excel);
            menu.DropDownItems.Add(pdf);
            menu.DropDownItems.Add(rtf);
            menu.DropDownItems.Add(text);
            menu.DropDownItems.Add(html);
            pView.GridControl.ContextMenuStrip.Items.Add(new ToolStripSeparator());
            // Adicionando separador para criar uma borda acima do item de menu "Exportar"
            pView.GridControl.ContextMenuStrip.Items.Add(menu);
        }
    }
}
