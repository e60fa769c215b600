/*
 * Each method forwards to one call on DBContractOne or on the adapter itself, so callers depend
 * only on ITableAdapterHelper.
 */
using ContractOne.DI.Factory;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Helpers.AdapterHelper
{
    /// <summary>
    /// Creates table adapters through DBContractOne, turns their change log off and checks for
    /// duplicates.
    /// </summary>
    public class TableAdapterHelper : ITableAdapterHelper
    {
        public TT CreateObject<TT>() where TT : DataObject, new()
        {
            return DBContractOne.CreateObject<TT>();
        }

        public T DisableLog<T>(T tableAdapter) where T : TableAdapter
        {
            tableAdapter.SetAutoLog(false);
            // Returns the same instance so that a create call can be wrapped in place.
            return tableAdapter;
        }

        public void DisableLog<T>(IList<T> tableAdapterList) where T : TableAdapter
        {
            // An empty list does nothing.
            foreach (var tableAdapter in tableAdapterList)
                DisableLog(tableAdapter);
        }

        public void ValidIfExistAny<T>(T tableAdapter, IEnumerable<T> tableAdapters, string errorMsg) where T : TableAdapter
        {
            // Contains goes by T's equality, so what counts as a duplicate depends on how the
            // adapter compares; an empty sequence never throws.
            if (tableAdapters.Contains(tableAdapter))
                throw new Exception(errorMsg);
        }
    }
}
