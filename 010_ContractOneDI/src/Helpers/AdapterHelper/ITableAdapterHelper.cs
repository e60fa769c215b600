/*
 * Declares TableAdapter helpers: a DataObject factory, and turning logging off for one adapter or
 * for a list. It also checks one adapter against a collection, taking an error message.
 */
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Helpers.AdapterHelper
{
    public interface ITableAdapterHelper
    {
        TT CreateObject<TT>() where TT : DataObject, new();
        /// <summary>
        /// Returns the adapter it was given, so calls can be chained.
        /// </summary>
        T DisableLog<T>(T tableAdapter) where T : TableAdapter;
        void DisableLog<T>(IList<T> tableAdapterList) where T : TableAdapter;
        void ValidIfExistAny<T>(T tableAdapter, IEnumerable<T> tableAdapters, string errorMsg) where T : TableAdapter;
        
    }
}
