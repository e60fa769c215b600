/*
 * LINQ filters that split a list of table adapters by their pending record state. Each one returns
 * a new list and leaves the input list unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using Obberel.DI;

namespace ContractOne.DI.Extentions
{
    public static class TableAdapterExtentions
    {
        /// <summary>
        /// Keeps every record not marked DELETE, including those in SELECT, INSERT or UPDATE state;
        /// for items in INSERT, DELETE and SELECT state it returns the INSERT and SELECT items.
        /// </summary>
        public static List<TT> NotDeleteds<TT>(this List<TT> tables) where TT : TableAdapter
        {
            return tables.Where(c => c.StateRecord != eState.DELETE).ToList();
        }
        
        public static List<TT> Removeds<TT>(this List<TT> tables) where TT : TableAdapter
        {
            return tables.Where(c => c.StateRecord == eState.DELETE).ToList();
        }
        
        public static List<TT> Updates<TT>(this List<TT> tables) where TT : TableAdapter
        {
            return tables.Where(c => c.StateRecord == eState.UPDATE).ToList();
        }
        
        public static List<TT> Addes<TT>(this List<TT> tables) where TT : TableAdapter
        {
            return tables.Where(c => c.StateRecord == eState.INSERT).ToList();
        }
    }
}
