/*
 * Checks three framework rules through SqlGenerator and TableAdapter.Fill. An OR-related
 * WhereCollection added to Wheres must render as one parenthesised term ANDed to the plain Where
 * conditions. A DELETE must use the field declared with autoincrement and index as its key. A
 * decimal field filled from an integer column must hold a decimal. IndexedIdentityRow serves the
 * last two tests, SampleRow the first, and each test builds its own objects.
 */
using System.Data;
using NUnit.Framework;
using Obberel.DI;
using Obberel.DI.SqlDialects;

namespace Obberel.DI.Tests
{
    /// <summary>
    /// A table whose key is declared as a purchase order line declares it: an indexed identity.
    /// </summary>
    public class IndexedIdentityRow : TableAdapter
    {
        /// <summary>
        /// The autoincrement and index arguments are what the delete test expects to make Id the
        /// key of the WHERE clause.
        /// </summary>
        private TableAdapterField m_Id = new TableAdapterField("Id", "Id", DbType.Int32, autoincrement: true, index: true);
        /// <summary>
        /// Declared Decimal so the fill test can see an integer cell turned into a decimal value.
        /// </summary>
        private TableAdapterField m_Quantity = new TableAdapterField("Quantity", "Quantidade", DbType.Decimal);

        public IndexedIdentityRow() : base("IV_TEST_IndexedIdentityRow", false)
        {
        }
    }

    /// <summary>
    /// The framework rules the callers rely on, as SQL and values.
    /// </summary>
    [TestFixture]
    public class QueryAndFieldRulesTests
    {
        [Test]
        public void An_or_group_is_one_term_anded_to_the_where()
        {
            // BillingQueryService's status group: the contract filter still holds with the group
            var row = new SampleRow { DBName = "SCH" };
            var query = new TableQuery(row, false, "T0");
            // ParentId = 72 goes into the plain Where list and is rendered first, so it takes :p0.
            query.Where.Add(new QueryParam(row.Collumns[SampleRow.FieldsName.ParentId], 72));
            // Relation Or joins only the group's own members; the group as a whole is still joined
            // by AND to the other conditions.
            var group = new WhereCollection { Relation = eRelationship.Or };
            group.Add(new QueryParam(row.Collumns[SampleRow.FieldsName.Name], "a"));
            group.Add(new QueryParam(row.Collumns[SampleRow.FieldsName.Name], "b"));
            // Added to Wheres rather than Where, so it renders as a second parenthesised term
            // after the first.
            query.Wheres.Add(group);

            var sql = new SqlGenerator(DbServerType.HANA).GetSelectStatment(query).Item1;

            // Parameters are numbered in rendering order: :p0 for ParentId, then :p1 and :p2 for
            // the two names.
            Assert.That(sql, Does.EndWith("WHERE (\"T0\".\"ParentId\" = :p0) AND (\"T0\".\"Name\" = :p1 OR \"T0\".\"Name\" = :p2)"));
        }

        [Test]
        public void An_indexed_identity_is_the_key_a_row_is_removed_by()
        {
            var delete = new SqlGenerator(DbServerType.HANA).GetDeleteStatment(new IndexedIdentityRow { DBName = "SCH" });

            // Only Id appears in the WHERE, and its value goes out as parameter :p0, not inlined.
            Assert.That(delete.Item1, Is.EqualTo("DELETE FROM \"SCH\".\"IV_TEST_IndexedIdentityRow\" WHERE \"Id\" = :p0"));
        }

        [Test]
        public void A_decimal_field_read_from_an_integer_column_holds_a_decimal()
        {
            var data = new DataTable();
            data.Columns.Add("Id", typeof(int));
            // An integer column for a field declared Decimal.
            data.Columns.Add("Quantity", typeof(int));
            // With a quantity of 0, the value 0m alone can't tell int from decimal; the TypeOf
            // check in the assertion does.
            data.Rows.Add(1, 0);

            // Fill maps the table's columns to the row's fields by name; the test takes its only
            // row.
            var row = TableAdapter.Fill<IndexedIdentityRow>(data)[0];

            Assert.That(row.Collumns["Quantity"].Value, Is.TypeOf<decimal>().And.EqualTo(0m));
        }
    }
}
