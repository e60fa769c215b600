/*
 * Pins down how TableAdapter takes in its fields and tracks state, and the SQL that SqlGenerator
 * builds for SQL Server and HANA. SampleRow is the table these tests share: a field assigned in
 * its constructor body after base() still reaches Collumns, and its handlers count adds, updates
 * and removes. The generator tests build TableQuery objects with joins, conditions and internal
 * queries, then compare the whole statement and its parameter values. The state tests set values
 * and watch StateRecord, PropertyChanged, OnStateRecordChanged and PropertyChanging. Each test
 * builds its own rows.
 */
using System.Data;
using NUnit.Framework;
using Obberel.DI;
using Obberel.DI.SqlDialects;

namespace Obberel.DI.Tests
{
    public class SampleRow : TableAdapter
    {
        /// <summary>
        /// Names used to index Collumns, so tests and declarations use the same strings.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string Name = "Name";
            public static readonly string Amount = "Amount";
            public static readonly string DateAdd = "DateAdd";
            public static readonly string Active = "Active";
            public static readonly string ParentId = "ParentId";
        }

        /// <summary>
        /// The positional arguments make Id the single key field and keep it out of the INSERT, as
        /// the tests below expect.
        /// </summary>
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, "Id", DbType.Int32, 11, 0, true, true);
        private TableAdapterField m_Name = new TableAdapterField(FieldsName.Name, "Nome", 100);
        private TableAdapterField m_Amount = new TableAdapterField(FieldsName.Amount, "Valor", DbType.Decimal, 19, 6);
        private TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, "Data", DbType.DateTime);
        private TableAdapterField m_Active = new TableAdapterField(FieldsName.Active, "Ativo", DbType.Boolean);
        /// <summary>
        /// Assigned only in the constructor body, after the base constructor has run.
        /// </summary>
        private TableAdapterField m_ParentId;

        public int Added, Updated, Removed;

        public SampleRow() : base("IV_TEST_SampleRow", false)
        {
            // Set after the base constructor, as some adapters do: the field is still taken in.
            m_ParentId = new TableAdapterField(FieldsName.ParentId, "Pai", DbType.Int32);
            // Before each add, DateAdd is set from DataBaseAdapter.GetServerDate.
            OnBeforeAdd += (s, e) => { Added++; DateAdd = DataBaseAdapter.GetServerDate(); };
            OnAfterUpdate += (s, e) => Updated++;
            OnAfterRemove += (s, e) => Removed++;
        }

        /// <summary>
        /// Properties go through the fields, so setting one is what marks the row modified and
        /// raises the change events.
        /// </summary>
        public int Id { get => m_Id.GetInt32(); set => m_Id.Value = value; }
        public string Name { get => m_Name.GetString(); set => m_Name.Value = value; }
        public decimal Amount { get => m_Amount.GetDecimal(); set => m_Amount.Value = value; }
        public DateTime DateAdd { get => m_DateAdd.GetDateTime(); set => m_DateAdd.Value = value; }
        public bool Active { get => m_Active.GetBoolean(); set => m_Active.Value = value; }
        public int ParentId { get => m_ParentId.GetInt32(); set => m_ParentId.Value = value; }
    }

    [TestFixture]
    public class SqlGeneratorTests
    {
        [Test]
        public void Fields_are_taken_from_the_declarations_including_those_set_in_the_constructor()
        {
            var row = new SampleRow();

            // ParentId is listed even though it is assigned only in the constructor body.
            Assert.That(row.Collumns.Select(c => c.Name), Is.EqualTo(new[] { "Id", "Name", "Amount", "DateAdd", "Active", "ParentId" }));
            // Single also proves there is exactly one key field.
            Assert.That(row.KeyFields.Single().Name, Is.EqualTo("Id"));
            // A freshly built row starts New.
            Assert.That(row.StateRecord, Is.EqualTo(eState.New));
        }

        [Test]
        public void Select_on_sql_server_uses_brackets_parameters_and_top()
        {
            var row = new SampleRow { DBName = "DB1" };
            var parent = new SampleRow { DBName = "DB1" };
            var query = new TableQuery(row, false, "T0") { Top = 5 };
            var parentQuery = new TableQuery(parent, false, "T1");
            // Built with false, the query selects only the fields added here; the expected SELECT
            // lists just Name.
            query.Fields.Add(row.Collumns[SampleRow.FieldsName.Name]);
            // Value1Column compares ParentId to the parent's Id column, giving a column-to-column
            // ON clause; LeftJoin gives LEFT JOIN.
            query.Joins.Add(new Join(parentQuery, new WhereCollection(new QueryParam(row.Collumns[SampleRow.FieldsName.ParentId]) { Value1Column = new QueryParam(parent.Collumns[SampleRow.FieldsName.Id]) }), eJoinRelationShip.LeftJoin));
            query.Where.Add(new QueryParam(row.Collumns[SampleRow.FieldsName.Amount], eCondition.GreaterEqual, 10m));
            // Relationship Or joins this condition to the previous one with OR inside the same
            // parentheses; Like sends "a'b" as parameter "%a'b%", so the quote is never written
            // into the SQL.
            query.Where.Add(new QueryParam(row.Collumns[SampleRow.FieldsName.Name], eCondition.Like, "a'b") { Relationship = eRelationship.Or });

            var statment = new SqlGenerator(DbServerType.SqlServer2008).GetSelectStatment(query);

            // SQL Server form: bracketed names, a [DB1].dbo. prefix, @p parameters and TOP 5 from
            // Top.
            Assert.That(statment.Item1, Is.EqualTo("SELECT TOP 5 [T0].[Name] AS [Name] FROM [DB1].dbo.[IV_TEST_SampleRow] [T0] LEFT JOIN [DB1].dbo.[IV_TEST_SampleRow] [T1] ON ([T0].[ParentId] = [T1].[Id]) WHERE ([T0].[Amount] >= @p0 OR [T0].[Name] LIKE @p1)"));
            Assert.That(statment.Item2.Select(p => p.Value), Is.EqualTo(new object[] { 10m, "%a'b%" }));
        }

        [Test]
        public void A_main_query_starts_with_its_table_fields_and_a_joined_one_adds_only_what_is_added_to_it()
        {
            var row = new SampleRow();
            var parent = new SampleRow();
            var query = new TableQuery(row, true, "T0");
            var parentQuery = new TableQuery(parent, true, "T1");
            query.Fields.Add(row.Collumns[SampleRow.FieldsName.Name]);
            // A copy of the parent's Name field under Alias ParentName, which becomes AS
            // "ParentName".
            parentQuery.Fields.Add(new TableAdapterField(parent.Collumns[SampleRow.FieldsName.Name]) { Alias = "ParentName" });
            query.Joins.Add(new Join(parentQuery, new WhereCollection(new QueryParam(row.Collumns[SampleRow.FieldsName.ParentId]) { Value1Column = new QueryParam(parent.Collumns[SampleRow.FieldsName.Id]) })));

            var statment = new SqlGenerator(DbServerType.HANA).GetSelectStatment(query);

            // With true, all six table fields come first, and Name, added again, is not repeated;
            // the joined query adds only its ParentName.
            Assert.That(statment.Item1, Does.StartWith("SELECT \"T0\".\"Id\" AS \"Id\", \"T0\".\"Name\" AS \"Name\", \"T0\".\"Amount\" AS \"Amount\", \"T0\".\"DateAdd\" AS \"DateAdd\", \"T0\".\"Active\" AS \"Active\", \"T0\".\"ParentId\" AS \"ParentId\", \"T1\".\"Name\" AS \"ParentName\" FROM"));

            // Clearing Fields drops the table fields that were already in it; only Id remains from
            // T0, while the join's ParentName still follows.
            query.Fields.Clear();
            query.Fields.Add(row.Collumns[SampleRow.FieldsName.Id]);
            Assert.That(new SqlGenerator(DbServerType.HANA).GetSelectStatment(query).Item1, Does.StartWith("SELECT \"T0\".\"Id\" AS \"Id\", \"T1\".\"Name\" AS \"ParentName\" FROM"));
        }

        [Test]
        public void Insert_and_update_on_hana_quote_names_and_send_values_as_parameters()
        {
            var row = new SampleRow { DBName = "SCH", Name = "x", Amount = 2m, Id = 7 };
            var generator = new SqlGenerator(DbServerType.HANA);

            var insert = generator.GetInsertStatment(row);
            var update = generator.GetUpdateStatment(row);

            // Id is left out, and the five other fields are inserted, even those never set.
            Assert.That(insert.Item1, Is.EqualTo("INSERT INTO \"SCH\".\"IV_TEST_SampleRow\" (\"Name\", \"Amount\", \"DateAdd\", \"Active\", \"ParentId\") VALUES (:p0, :p1, :p2, :p3, :p4)"));
            // the update writes the fields set (changed), not every field
            Assert.That(update.Item1, Is.EqualTo("UPDATE \"SCH\".\"IV_TEST_SampleRow\" SET \"Name\" = :p0, \"Amount\" = :p1 WHERE \"Id\" = :p2"));
            // The key value comes last, matching :p2 after the two SET parameters.
            Assert.That(update.Item2.Last().Value, Is.EqualTo(7));
        }

        [Test]
        public void Setting_a_value_of_a_read_row_marks_it_modified()
        {
            // State None is the read-row case the test name refers to.
            var row = new SampleRow { StateRecord = eState.None };
            var notified = new List<string>();
            row.PropertyChanged += (s, e) => notified.Add(e.PropertyName);

            row.Amount = 3m;

            Assert.That(row.StateRecord, Is.EqualTo(eState.Modify));
            // Exactly one notification, carrying the property name Amount.
            Assert.That(notified, Is.EqualTo(new[] { "Amount" }));
        }

        [Test]
        public void A_query_over_internal_queries_reads_their_rows_one_after_the_other()
        {
            var first = new SampleRow();
            var second = new SampleRow();
            var firstQuery = new TableQuery(first, false, "T0");
            firstQuery.Fields.Add(first.Collumns[SampleRow.FieldsName.Name]);
            firstQuery.Where.Add(new QueryParam(first.Collumns[SampleRow.FieldsName.Id], 1));
            var secondQuery = new TableQuery(second, false, "T1");
            secondQuery.Fields.Add(second.Collumns[SampleRow.FieldsName.Name]);
            // A query with no table, only an alias: its FROM becomes the union of its internal
            // queries, wrapped in parentheses and aliased ROWS.
            var query = new TableQuery { Alias = "ROWS" };
            query.Fields.Add(new TableAdapterField(SampleRow.FieldsName.Name));
            query.InternalQuery.Add(firstQuery);
            query.InternalQuery.Add(secondQuery);
            // A condition built from a name and type alone, qualified with the outer alias ROWS.
            query.Where.Add(new QueryParam(SampleRow.FieldsName.Name, DbType.String, "x"));

            var statment = new SqlGenerator(DbServerType.HANA).GetSelectStatment(query);

            // Internal queries are joined with UNION ALL in the order added, and tables without a
            // DBName are unqualified. Parameters are numbered across the whole statement, inner
            // first: :p0 for Id = 1, :p1 for Name = x.
            Assert.That(statment.Item1, Is.EqualTo("SELECT \"ROWS\".\"Name\" AS \"Name\" FROM (SELECT \"T0\".\"Name\" AS \"Name\" FROM \"IV_TEST_SampleRow\" \"T0\" WHERE (\"T0\".\"Id\" = :p0) UNION ALL SELECT \"T1\".\"Name\" AS \"Name\" FROM \"IV_TEST_SampleRow\" \"T1\") \"ROWS\" WHERE (\"ROWS\".\"Name\" = :p1)"));
            Assert.That(statment.Item2.Select(p => p.Value), Is.EqualTo(new object[] { 1, "x" }));
        }

        [Test]
        public void A_change_of_state_is_told_once()
        {
            var row = new SampleRow { StateRecord = eState.None };
            var states = new List<eState>();
            row.OnStateRecordChanged += (s, e) => states.Add(e.StateRecord);

            row.Amount = 3m;
            row.Amount = 4m;
            row.StateRecord = eState.Remove;

            // The second Amount set raises nothing because the state is already Modify; the direct
            // switch to Remove raises once more.
            Assert.That(states, Is.EqualTo(new[] { eState.Modify, eState.Remove }));
        }
    
        [Test]
        public void A_changing_handler_sees_the_new_value_and_may_replace_or_refuse_it()
        {
            // The initializer sets Amount before PropertyChangingNotify, so that first value
            // raises no PropertyChanging.
            var row = new SampleRow { Amount = 1m, PropertyChangingNotify = new List<string> { SampleRow.FieldsName.Amount } };
            row.PropertyChanging += (s, e) =>
            {
                // The sender is the field, not the row.
                var field = (TableAdapterField)s;
                // ValueNew holds the incoming value before it is stored.
                var value = Convert.ToDecimal(field.ValueNew);
                if (value < 0)
                    throw new ArgumentException();
                // Replacing ValueNew changes what is stored: setting 20 stores 10.
                if (value > 10)
                    field.ValueNew = 10m;
            };

            row.Amount = 20m;
            Assert.That(row.Amount, Is.EqualTo(10m));
            // Throwing refuses the change, so -1 is not stored and Amount stays 10.
            Assert.Throws<ArgumentException>(() => row.Amount = -1m);
            Assert.That(row.Amount, Is.EqualTo(10m));
        }
    }
}
