/*
 * Table adapter with one calculated field whose value is the SQL expression COUNT(*), so a query
 * built on it returns a row count rather than table columns. The constructor sets up that field
 * before any query uses the adapter. The ReturnQuantity property reads the fetched count as an
 * Int32. Create is empty, so this adapter defines no table of its own.
 */
using System;
using System.Data;
using Obberel.DI;

namespace ContractOne.DI.Helpers.QueryHelpers
{
    public class QueryQuantity : TableAdapter
    {
        public override void Create()
        {
        }

        readonly TableAdapterField m_ReturnQuantity = new TableAdapterField(FieldsName.ReturnQuantity, FieldsDescription.ReturnQuantity, DbType.Int32);
        
        public QueryQuantity()
        {
            FormatFieldReturnQuantity();
        }
        
        public int ReturnQuantity
        {
            get { return m_ReturnQuantity.GetInt32(); }
            // The setter writes to the same Value that holds the COUNT(*) expression, so assigning
            // it before a query runs replaces that expression.
            set { m_ReturnQuantity.Value = value; }
        }

        private void FormatFieldReturnQuantity()
        {
            // Marking the field as calculated lets Value carry an SQL expression instead of naming
            // a column.
            m_ReturnQuantity.FieldType = eFieldType.CalculatedField;
            m_ReturnQuantity.Value = "COUNT(*)";
        }

        public struct FieldsName
        {
            public static readonly string ReturnQuantity = "ReturnQuantity";
        }

        public struct FieldsDescription
        {
            public static readonly string ReturnQuantity = "Quantidade de Retorno";
        }
    }
}
