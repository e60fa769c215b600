/*
 * Exercises the adapters end to end against a HANA-typed company database. It covers creating
 * tables and storing the version, then saving, reading, updating, join, In and Between queries,
 * logging, removing, transactions and reading a company user. The fixture runs non-parallel and
 * its ordered tests build on each other: the setup drops the test tables and this assembly's
 * version row, test 1 has Start recreate them, and tests 2 and 3 write rows into them. All tests
 * share the connection parameter the setup puts on Connection.Instance.
 */
using System.Reflection;
using NUnit.Framework;
using Obberel.DI;
using Obberel.DI.B1.Helpers;
using Obberel.DI.Logs;

namespace Obberel.DI.Tests
{
    public enum SampleStatusEnum { None = 0, Active = 1 }

    /// <summary>
    /// A domain table keyed by SampleStatusEnum; test 1 expects to read back the two rows supplied
    /// in OnBeforeLoadValues once Start has run.
    /// </summary>
    public class SampleStatus : TableAdapterDomain<SampleStatusEnum>
    {
        public SampleStatus() : base("IV_TEST_SampleStatus")
        {
            OnBeforeLoadValues += (s, e) => InicialValues = new List<TableAdapter>
            {
                new SampleStatus { ID = SampleStatusEnum.None, Description = "Nenhum" },
                new SampleStatus { ID = SampleStatusEnum.Active, Description = "Ativo" },
            };
        }
    }

    /// <summary>
    /// Filled by the join query in test 2, which selects Id, Name and the parent row's Name under
    /// the alias ParentName.
    /// </summary>
    public class SampleDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string ParentName { get; set; }
    }

    /// <summary>
    /// Runs the adapters through the HANA dialect against the company database stand-in
    /// (stubs/db: PostgreSQL on 127.0.0.1 behind stubs/Sap.Data.Hana).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class DatabaseTests
    {
        private const string Company = "SBO_TEST_DEMO";

        [OneTimeSetUp]
        public void Start()
        {
            var param = new ConnectionParameter { Server = "127.0.0.1", DBUser = "SYSTEM", DBPassword = "Manager1", CompanyDb = Company, UserName = "manager", DbServerType = DbServerType.HANA };
            Connection.Instance.ConnectionParameter = param;
            // With the tables and the version row gone, Start in test 1 finds neither and must
            // create them.
            foreach (var table in new[] { "IV_TEST_SampleRow", "IV_TEST_SampleRowLog", "IV_TEST_SampleStatus" })
                Connection.Instance.SqlServerExecute($"DROP TABLE IF EXISTS \"{Company}\".\"{table}\"");
            Connection.Instance.SqlServerExecute($"DELETE FROM \"{Company}\".\"AppVersion\" WHERE \"AssemblyName\" = 'Obberel.DI.Tests'");
        }

        /// <summary>
        /// DBName is set on each row so the adapter addresses the company schema.
        /// </summary>
        private static SampleRow New(string name, decimal amount) => new SampleRow { DBName = Company, Name = name, Amount = amount };

        [Test, Order(1)]
        public void Start_creates_the_tables_and_stores_the_version()
        {
            // Start runs with this assembly, and the test expects both update events, the Amount
            // column, a stored version and the filled status table.
            var database = new DataBaseAdapter { DataBaseName = Company, Assembly = Assembly.GetExecutingAssembly() };
            DBEventArgs before = null, after = null;
            database.OnBeforeUpdate += (s, e) => before = e;
            database.OnAfterUpdate += (s, e) => after = e;

            database.Start(Connection.Instance.ConnectionParameter);

            Assert.That(before, Is.Not.Null);
            Assert.That(after, Is.Not.Null);
            Assert.That(Connection.Instance.ExistsColumn(Company, "IV_TEST_SampleRow", "Amount"), Is.True);
            Assert.That(database.GetStoredVersion("Obberel.DI.Tests"), Is.Not.Null);
            var status = new SampleStatus { DBName = Company };
            Assert.That(status.FillCollection<SampleStatus>(new TableQuery(status)).Select(c => c.Description), Is.EquivalentTo(new[] { "Nenhum", "Ativo" }));
        }

        [Test, Order(2)]
        public void Rows_are_added_read_updated_queried_and_removed()
        {
            var first = New("first", 12.5m);
            first.Active = true;
            first.Save();
            // Save on a new row inserts it: the test expects an identity id, one counted insert
            // and the state back to None.
            Assert.That(first.Id, Is.GreaterThan(0));
            Assert.That(first.Added, Is.EqualTo(1));
            Assert.That(first.StateRecord, Is.EqualTo(eState.None));

            var second = New("second", 1m);
            second.ParentId = first.Id;
            second.Add();

            var read = new SampleRow { DBName = Company };
            Assert.That(read.GetByKey(first.Id), Is.True);
            Assert.That(read.Name, Is.EqualTo("first"));
            Assert.That(read.Amount, Is.EqualTo(12.5m));
            Assert.That(read.Active, Is.True);

            // Save on a row read by key updates it, and the count shows in Updated.
            read.Amount = 99m;
            read.Save();
            var again = new SampleRow { DBName = Company };
            again.GetByKey(first.Id);
            Assert.That(again.Amount, Is.EqualTo(99m));
            Assert.That(read.Updated, Is.EqualTo(1));

            var row = new SampleRow { DBName = Company };
            var parent = new SampleRow { DBName = Company };
            var query = new TableQuery(row, true, "T0");
            query.Fields.Add(row.Collumns[SampleRow.FieldsName.Id]);
            query.Fields.Add(row.Collumns[SampleRow.FieldsName.Name]);
            query.Fields.Add(new TableAdapterField(parent.Collumns[SampleRow.FieldsName.Name]) { Alias = "ParentName" });
            // T1 is left-joined on row.ParentId = parent.Id. Like "sec" is sent as %sec%, so only
            // second matches, and its ParentName comes from first.
            query.Joins.Add(new Join(new TableQuery(parent, false, "T1"), new WhereCollection(new QueryParam(row.Collumns[SampleRow.FieldsName.ParentId]) { Value1Column = new QueryParam(parent.Collumns[SampleRow.FieldsName.Id]) }), eJoinRelationShip.LeftJoin));
            query.Where.Add(new QueryParam(row.Collumns[SampleRow.FieldsName.Name], eCondition.Like, "sec"));
            var dtos = row.FillCollection<SampleDto>(query);
            Assert.That(dtos.Select(d => (d.Name, d.ParentName)), Is.EqualTo(new[] { ("second", "first") }));

            var inQuery = new TableQuery(row);
            inQuery.Where.Add(new QueryParam(row.Collumns[SampleRow.FieldsName.Id], eCondition.In, new[] { first.Id, second.Id }));
            inQuery.Where.Add(new QueryParam(row.Collumns[SampleRow.FieldsName.Amount], eCondition.Between, 0m, 1000m));
            // Both rows' ids are in the In list, and their amounts, 99 and 1, lie within 0 to
            // 1000, so both match.
            Assert.That(row.FillCollection<SampleRow>(inQuery), Has.Count.EqualTo(2));

            // first was written twice, by its insert and by the update through read, and the test
            // expects two log rows for it.
            Assert.That(new TableAdapterLog(first).GetData().Rows, Has.Count.EqualTo(2));

            second.Remove();
            Assert.That(new SampleRow { DBName = Company }.GetByKey(second.Id), Is.False);
        }

        [Test, Order(3)]
        public void A_transaction_commits_only_when_completed()
        {
            var table = new SampleRow { DBName = Company };
            var before = table.FillCollection<SampleRow>(new TableQuery(table)).Count;

            // A transaction disposed without Complete must leave the count unchanged; the
            // completed one below adds exactly one row.
            using (TransManager.GetTrans())
                New("rolled back", 1m).Add();
            Assert.That(table.FillCollection<SampleRow>(new TableQuery(table)), Has.Count.EqualTo(before));

            using (var trans = TransManager.GetTrans())
            {
                New("kept", 1m).Add();
                trans.Complete();
            }
            Assert.That(table.FillCollection<SampleRow>(new TableQuery(table)), Has.Count.EqualTo(before + 1));
        }

        [Test]
        public void Company_records_are_read_through_B1Helper()
        {
            // manager is the UserName of the connection parameter set in the setup.
            var user = B1Helper.GetUser("manager", Company);

            Assert.That(user, Is.Not.Null);
            Assert.That(user.USER_CODE, Is.EqualTo("manager"));
        }
    }
}
