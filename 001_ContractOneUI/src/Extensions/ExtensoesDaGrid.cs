/*
 * Fluent helpers that configure DevExpress grid columns and views, each returning the same column
 * or view so calls can be chained. IncluirCampo adds a bound column with an explicit edit state,
 * and later calls such as ComoDecimal or ComoCombo refine its format or editor. ComSetaLaranja
 * puts a tagged left-side glyph button in the column editor and forwards only that button's clicks
 * to a handler. ComoSetaLaranja builds on it to pass the focused cell value to the application's
 * linked-button call. IncluirMenuDeExclusao adds a delete-rows item to the grid's context menu,
 * either directly or under a submenu.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using ContractOne.UI.Properties;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Obberel.Framework;
using Obberel.UI;

namespace ContractOne.UI.Extensions
{
    public static class ExtensoesDaGrid
    {
        public static GridColumn IncluirCampo(this GridColumnCollection columns, string nomeDoCampo,
            string descricaoDoCampo, bool permitirEdicao = false)
        {
            var column = columns.AddField(nomeDoCampo);
            column.Caption = descricaoDoCampo;
            column.Visible = true;
            // Every new column gets its editability set both on the column and on its editor; it
            // is read-only unless permitirEdicao is true.
            return permitirEdicao ? column.PermitirEdicao() : column.NaoPermitirEdicao();
        }

        public static GridColumn ComoBooleano(this GridColumn column)
        {
            return column;
        }

        public static GridColumn ComoNumerico(this GridColumn column)
        {
            column.DisplayFormat.FormatType = FormatType.Numeric;
            // "g" is the general numeric format, so 3.50 shows as 3.5 with no group separators;
            // Far alignment puts the text on the right.
            column.DisplayFormat.FormatString = "g";
            column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            return column;
        }

        public static GridColumn ComoDecimal(this GridColumn column, short quantidadeCasasDecimais = 2)
        {
            column.DisplayFormat.FormatType = FormatType.Numeric;
            // For quantidadeCasasDecimais 3 the format is "n3", so 1234.5 shows as 1,234.500 in a
            // culture with comma groups. The editor gets the same format so the value looks alike
            // while editing.
            column.DisplayFormat.FormatString = $"n{quantidadeCasasDecimais}";
           // RealColumnEdit is the editor the column actually uses, so this reaches the default
           // editor even when no ColumnEdit was assigned.
           column.RealColumnEdit.EditFormat.FormatType = FormatType.Numeric;
            column.RealColumnEdit.EditFormat.FormatString = $"n{quantidadeCasasDecimais}";
            column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            return column;
        }


        public static GridColumn ComoData(this GridColumn column)
        {
            column.DisplayFormat.FormatType = FormatType.DateTime;
            // "d" is the current culture's short date pattern, with no time part.
            column.DisplayFormat.FormatString = "d";
            return column;
        }

        public static GridColumn ComoDataHora(this GridColumn column)
        {
            column.DisplayFormat.FormatType = FormatType.DateTime;
            // Fixed day/month/year pattern with 24-hour time and seconds, used whatever the
            // current culture is.
            column.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm:ss";
            return column;
        }

        public static GridColumn PermitirEdicao(this GridColumn column)
        {
            // The column's AllowEdit and ReadOnly flags and the editor's ReadOnly are set
            // together; NaoPermitirEdicao sets the same three flags the other way.
            column.OptionsColumn.AllowEdit = true;
            column.OptionsColumn.ReadOnly = false; 
            column.RealColumnEdit.ReadOnly = false;
            return column;
        }

        public static GridColumn NaoPermitirEdicao(this GridColumn column)
        {
            column.OptionsColumn.AllowEdit = false;
            column.OptionsColumn.ReadOnly = true;
            column.RealColumnEdit.ReadOnly = true;
            return column;
        }

        public static GridColumn ColorirLinhaQuandoSelecionado(this GridColumn column)
        {
            // The comparison value is true and the last argument applies the style to the row, so
            // every row whose value in this column equals true gets the yellow background and
            // black text.
            var condition =
                new StyleFormatCondition(FormatConditionEnum.Equal, column, true, true, true, true);
            condition.Appearance.BackColor = Color.FromArgb(240, 204, 77);
            condition.Appearance.ForeColor = Color.Black;
            column.View.FormatConditions.Add(condition);
            // The column is left editable so the user can toggle the value that drives the
            // highlight.
            return column.ComoBooleano().PermitirEdicao();
        }

        public static GridColumn ColorirFundoDaCelula(this GridColumn column, Color corDesejada)
        {
            column.AppearanceCell.BackColor = corDesejada;
            return column;
        }

        public static GridColumn AtribuirTamanhoMaximo(this GridColumn pCollumn, int maxLenth = 0)
        {
            // Only text editors carry MaxLength; a column with any other editor is returned
            // unchanged.
            if (pCollumn.RealColumnEdit is RepositoryItemTextEdit textColumn)
                textColumn.MaxLength = maxLenth;

            return pCollumn;
        }

        public static GridView MultiSelecaoComCheckoBox(this GridView gridView)
        {
            // Rows are selected through check boxes, and the column header gets a box that selects
            // or clears all rows.
            gridView.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DefaultBoolean.True;
            gridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CheckBoxRowSelect;
            gridView.OptionsSelection.MultiSelect = true;
            gridView.OptionsSelection.EnableAppearanceHideSelection = true;
            gridView.OptionsSelection.CheckBoxSelectorColumnWidth = 25;
            return gridView;
        }

        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public static GridColumn ComoCombo<TItem>(this GridColumn gridColumn, string valueMember, string description,
            List<TItem> validValues)
        {
            // Replaces the column editor with a lookup over validValues. The cell stores the
            // item's valueMember property and shows its description property, and both must be
            // property names on TItem.
            var repository = new RepositoryItemLookUpEdit();
            gridColumn.ColumnEdit = repository;
            //Removendo header.
            repository.ShowHeader = false;
            repository.BestFitMode = BestFitMode.BestFitResizePopup;
            //Adiconando coluins no Look up- interna.
            repository.Columns.Add(new LookUpColumnInfo(valueMember));
            repository.Columns.Add(new LookUpColumnInfo(description));
            repository.DataSource = validValues;
            repository.ValueMember = valueMember;
            repository.DisplayMember = description;
            // An empty NullText leaves cells with no matching value blank.
            repository.NullText = string.Empty;
            return gridColumn;
        }

        public static GridView ImprimirNumeroDeLinhas(this GridView gridView)
        {
            gridView.IndicatorWidth = 30;
            //Ao atualizar ele mostra a animação
            gridView.OptionsView.WaitAnimationOptions = WaitAnimationOptions.Panel;
            //Adicionar o número de linhas.
            gridView.CustomDrawRowIndicator += (s, e) =>
            {
                // Negative handles, such as group rows, get no number; row handle 0 is shown as 1.
                if (e.RowHandle < 0 || !gridView.IsValidRowHandle(e.RowHandle)) return;
                e.Info.DisplayText = (e.RowHandle + 1).ToString();
            };

            return gridView;
        }

        public static GridColumn ComSetaLaranja(this GridColumn pColumn, ButtonPressedEventHandler pEventHandler,
            bool editable = false)
        {
            // An existing button editor is reused so its buttons stay. A new one has its default
            // buttons cleared, so only the glyph button added below remains.
            if (pColumn.ColumnEdit is not RepositoryItemButtonEdit textEdit)
            {
                textEdit = new RepositoryItemButtonEdit();
                textEdit.Buttons.Clear();
            }

            // Left-side glyph button whose image is built from the embedded encoded string. The
            // Tag marks it so the click handler can tell it apart from other buttons on the same
            // editor.
            var text = new EditorButton {IsLeft = true};
            text.Appearance.Options.UseImage = true;
            text.Kind = ButtonPredefines.Glyph;
            text.Image =
                "Qk16AQAAAAAAADYAAAAoAAAADAAAAAkAAAABABgAAAAAAAAAAADEDgAAxA4AAAAAAAAAAAAAAAD/AAD/AAD/AAD/AAD/AAD/RaK2RaK2AAD/AAD/AAD/AAD/AAD/AAD/AAD/AAD/AAD/AAD/R6a7J9f9R6a7AAD/AAD/AAD/SqzCSqzCSqzCSqzCSqzCSqzCSqzCW+H9J9f9SqzCAAD/AAD/TLLJYuL9aeT9deb+guj+hOn+e+f+a+T9W+H9J9f9TLLJAAD/T7jQeef+fuf+iOn+kuv+lOv+jer+fef+a+T9W+H9J9f9T7jQUb7XyPX/yfX/xvX+wvT+u/L+rvD+jur+fef+Q9z9Ub7XAAD/VMTdVMTdVMTdVMTdVMTdVMTdVMTdmez+beT+VMTdAAD/AAD/AAD/AAD/AAD/AAD/AAD/AAD/Vsniguj+VsniAAD/AAD/AAD/AAD/AAD/AAD/AAD/AAD/AAD/V8zmV8zmAAD/AAD/AAD/AAD//wAAAACkwsAdAAABWElEQVR42gFNAbL+Af8AAAAAAAAAAAAAAAAAAAAAAAEAAAAAAP8AAAAAAAAAAAAAAAIAAAAAAAAAAAAAAAAAAAAAAAAAAAD/xgABAAAAAAAAAAAAAAACAQAAAQAAAQAAAQAAAQAAAQAAAAAAAAAA/8YAAQAAAAAAAAAAAQAAAP/GAAAAAAAAAAAAAAAAAAAAAAAAAADGAAAAAAF0AP8AAAIAAAAAAAAAAAAAAAAAAAAAAAAAAAAAxgAAAAAAAAD/jAABAAAEAAAAAMYAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAXQA/wAAAQAAAAAAAAAAAAAAAAAAAAAAAAAAAP+MAAAAAAF0AP8AAAAAAAT/AAAAAAAAAAAAAAAAAAAAAAABAAAAAAABdAD/AAAAAAAAAAAB/wAAAAAAAAAAAAAAAAAAAAAAAQAAAAAA/wAAAAAAAAAAAAAAe1QVoTe5U8AAAAAASUVORK5CYII=".Base64ToImage();
            text.Tag = "LinkedButton";
            textEdit.TextEditStyle = TextEditStyles.Standard;
            textEdit.Buttons.Add(text);
            // The column must allow editing for the editor button to be clickable; ShowAlways
            // draws the button even in cells that are not focused.
            pColumn.OptionsColumn.AllowEdit = true;
            pColumn.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            textEdit.ButtonClick += (s, e) =>
            {
                if (e.Button.Tag != "LinkedButton") return;
                pEventHandler.Invoke(s, e);
            };
            pColumn.ColumnEdit = textEdit;
            return pColumn;
        }


        public static GridColumn ComoSetaLaranja(this GridColumn pColumn, BoLinkedObject pObject)
        {
            pColumn.ComSetaLaranja((sender, e) =>
            {
                // Nothing happens when the focused value is null, empty or equal to the text of
                // zero converted by To<int>, so a cell with no key does not trigger the linked
                // call.
                if (string.IsNullOrEmpty(pColumn.View.FocusedValue?.ToString()) ||
                    pColumn.View.FocusedValue.ToString()
                        .Equals((0m).To<int>().ToString()))
                    return;

                // The linked object type and the single focused value are passed to
                // PeformLinkedButton on the application instance.
                LinkedButtonEventArgs args = new LinkedButtonEventArgs
                {
                    LinkedObjectType = pObject,
                    Values = new List<object> {pColumn.View.FocusedValue}
                };
                Obberel.UI.Application.GetInstance().PeformLinkedButton(sender, args);
            }, false);

            return pColumn;
        }

        public static GridView IncluirMenuDeExclusao(this GridView gridView, Action<object, EventArgs> depoisDeRemover = null)
        {
            var excluirLinha = new ToolStripMenuItem("Deletar Linha", Resources._1405644650_delete_property2);
            excluirLinha.Click += (sender, args) =>
            {
                try
                {
                    // DeleteSelectedRows removes every selected row. The callback runs only when
                    // the deletion does not throw.
                    gridView.DeleteSelectedRows();
                    depoisDeRemover?.Invoke(gridView, EventArgs.Empty);
                }
                catch (Exception ex)
                {
                    // When the grid sits on a form of the UI framework's Form type, the error is
                    // shown with ShowMessageError. On any other form the exception is rethrown
                    // with its stack kept.
                    if (gridView.GridControl.FindForm() is not Obberel.UI.Form form)
                        throw;

                    form.ShowMessageError(ex, false);
                }
            };
            // A grid with no menu gets a new one holding just the item. An existing menu keeps its
            // items and gets a separator plus a "Dados" submenu containing it.
            if (gridView.GridControl.ContextMenuStrip == null)
            {
                var contextMenu = new ContextMenuStrip();
                contextMenu.Items.Add(excluirLinha);
                gridView.GridControl.ContextMenuStrip = contextMenu;
            }
            else
            {
                var opcoesDaGrid = new ToolStripMenuItem("Dados");
                opcoesDaGrid.DropDownItems.Add(excluirLinha);
                gridView.GridControl.ContextMenuStrip.Items.Add(new ToolStripSeparator());
                gridView.GridControl.ContextMenuStrip.Items.Add(opcoesDaGrid);
            }

            return gridView;
        }
    }
}
