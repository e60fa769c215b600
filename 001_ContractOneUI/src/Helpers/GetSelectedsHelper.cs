/*
 * Turns the grid's current selection into a typed list of row objects, skipping group rows.
 */
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Grid;

namespace ContractOne.UI.Helpers;

 class GetSelectedsHelper
 {
         public static List<T> GetSelectedList<T>(GridView view)
        {
            var selectedRows = view.GetSelectedRows();

            return GetSelectedList<T>(view, selectedRows);
        }

        private static List<T> GetSelectedList<T>(GridView view, int[] selectedRows)
        {
            var list = new List<T>();

            foreach (var row in selectedRows)
            {
                // Group rows are skipped, so only data rows reach the cast.
                if (view.IsGroupRow(row))
                {
                    continue;
                }

                var o = view.GetRow(row);
                // Throws if a row object is not a T.
                list.Add((T)o);
            }

            return list;
        }

}
