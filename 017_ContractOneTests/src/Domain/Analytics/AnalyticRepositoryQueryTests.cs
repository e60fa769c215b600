/*
 * Verifies the SQL that AnalyticRepository's non-public query builders produce, with no database
 * behind them. SetUp gives the repository a settings mock that returns the same Setting object
 * every time and a user mock, so a test can toggle RestrictContractByClassification or swap the
 * user name after construction and then rebuild the query. Each builder is called by reflection,
 * and ToSql renders its result to text so tests can look for table names, keywords and literal
 * values. One test instead runs a public method on a mocked connection and captures the command
 * text that was sent.
 */
namespace ContractOne.Tests.Domain.Analytics
{
    using ContractOne.Domain.Approvals;
    using ContractOne.Domain.Analytics;
    using ContractOne.Domain.ApplicationContext;
    using ContractOne.Domain.Contracts;
    using ContractOne.Domain.Integrity;
    using ContractOne.Domain.Settings;
    using ContractOne.Infra.Linq2Db.Analytics;
    using ContractOne.Infra.Linq2Db.Databases;
    using LinqToDB;
    using LinqToDB.Mapping;
    using Moq.Protected;
    using System.Data;
    using System.Data.Common;
    using Moq;
    using System.Linq.Expressions;

    [TestFixture]
    public class AnalyticRepositoryQueryTests
    {
        private DataConnection _db;
        private AnalyticRepository _sut;
        private Setting _setting;
        private Mock<IConnectedUser> _user;

        [SetUp]
        public void SetUp()
        {
            _setting = new Setting();
            var settings = new Mock<ISettingRepository>();
            // Because the same _setting instance comes back on every Get, flags set later in a
            // test reach the queries built after that.
            settings.Setup(r => r.Get()).Returns(_setting);
            _user = new Mock<IConnectedUser>();
            _user.SetupGet(u => u.UserName).Returns("analytics_alice");
            _sut = new AnalyticRepository(
                Mock.Of<ITransactionControl>(), Mock.Of<IMappingCache>(), Mock.Of<ILoggedCompany>(),
                settings.Object, _user.Object, Mock.Of<IApprovalPatternSeqUserRepositoy>());
            // Queries are only translated to text here, not run. InlineParameters writes values
            // such as the user name, the ids and the approver codes into the SQL itself, and the
            // Does.Contain checks depend on that.
            _db = new DataConnection(new DataOptions(new LinqToDB.Data.ConnectionOptions(
                ConnectionString: "Server=unused;Database=unused;User Id=unused;Password=unused;",
                ProviderName: ProviderName.SqlServer2008)), Mock.Of<IDbConnectionString>())
            { InlineParameters = true };
        }

        [TearDown]
        public void TearDown() => _db.Dispose();

        /// <summary>
        /// When restriction is on, every listed builder must filter through
        /// IV_C1_ClassificationUser in an EXISTS subquery using ClassificationId, UserCode and the
        /// connected user's name. When it is off, that table must not appear at all.
        /// </summary>
        [TestCase("GetContractQuery", false)]
        [TestCase("GetContractQuery", true)]
        [TestCase("GetEligibleContractsQuery", false)]
        [TestCase("GetEligibleContractsQuery", true)]
        [TestCase("GetPendingMeasurementApprovalsQuery", false)]
        [TestCase("GetPendingMeasurementApprovalsQuery", true)]
        [TestCase("GetExpiredReadjustmentsQuery", false)]
        [TestCase("GetExpiredReadjustmentsQuery", true)]
        [TestCase("GetGuaranteePaymentsQuery", false)]
        [TestCase("GetGuaranteePaymentsQuery", true)]
        [TestCase("GetContractsExpiringQuery", false)]
        [TestCase("GetContractsExpiringQuery", true)]
        public void Consultas_AplicamRestricaoPorClassificacaoSomenteQuandoHabilitada(string method, bool restrict)
        {
            _setting.RestrictContractByClassification = restrict;

            var sql = SqlFor(method);

            if (restrict)
                Assert.Multiple(() =>
                {
                    Assert.That(sql, Does.Contain("IV_C1_ClassificationUser"));
                    Assert.That(sql, Does.Contain("EXISTS").IgnoreCase);
                    Assert.That(sql, Does.Contain("ClassificationId"));
                    Assert.That(sql, Does.Contain("UserCode"));
                    Assert.That(sql, Does.Contain("analytics_alice"));
                });
            else
                Assert.That(sql, Does.Not.Contain("IV_C1_ClassificationUser"));
        }

        [Test]
        public void GetContractQuery_UsaUsuarioConectadoAtual()
        {
            _setting.RestrictContractByClassification = true;

            Assert.That(SqlFor("GetContractQuery"), Does.Contain("analytics_alice"));

            // Resetting the mock after the repository was built only shows up if the user name is
            // read each time a query is built, not kept from construction.
            _user.SetupGet(u => u.UserName).Returns("analytics_bob");

            Assert.That(SqlFor("GetContractQuery"), Does.Contain("analytics_bob").And.Not.Contain("analytics_alice"));
        }

        [Test]
        public void GetContractQuery_NaoMultiplicaContratosComJoinDeClassificacoes()
        {
            _setting.RestrictContractByClassification = true;

            var sql = SqlFor("GetContractQuery");

            Assert.That(sql, Does.Contain("EXISTS").IgnoreCase);
            // This rejects any JOIN in the whole statement, not just one to the classification
            // table. The EXISTS check keeps a single row per contract however many classifications
            // match.
            Assert.That(sql, Does.Not.Contain("JOIN").IgnoreCase);
        }

        [TestCase(true)]
        [TestCase(false)]
        public void ContratosFinanceiros_PermitemMovimentacoesDeContratosAntigos(bool filterContractDate)
        {
            var sql = ToSql(Invoke("GetEligibleContractsQuery", _db, Filter(), ContractTypeEnum.Customer, filterContractDate));

            // The SQL must contain DateAdd when the date flag is true and no DateAdd at all when
            // it is false.
            Assert.That(sql.Contains("DateAdd"), Is.EqualTo(filterContractDate));
        }

        [Test]
        public void ContratosFinanceiros_RespeitamContratoFilialETipo()
        {
            var filter = Filter();
            filter.ContractId = 12345;
            filter.BranchId = 6789;

            // Since ids are inlined, finding 12345 and 6789 in the text shows that both filters
            // were applied alongside the type and status columns.
            var sql = ToSql(Invoke("GetEligibleContractsQuery", _db, filter, ContractTypeEnum.Customer, false));

            Assert.Multiple(() =>
            {
                Assert.That(sql, Does.Contain("12345"));
                Assert.That(sql, Does.Contain("6789"));
                Assert.That(sql, Does.Contain("ContractTypeId"));
                Assert.That(sql, Does.Contain("ContractStatusId"));
            });
        }

        [Test]
        public void MedicoesPendentes_PreservamRestricaoDeAprovadores()
        {
            _setting.RestrictContractByClassification = true;

            // Both approver strings from the list must reach the SQL together with
            // IV_C1_ApprovalFlow, while the classification restriction for the current user stays
            // in as well.
            var sql = ToSql(Invoke(
                "GetPendingMeasurementApprovalsQuery", _db, new List<string> { "approver_login", "approver_code" }));

            Assert.Multiple(() =>
            {
                Assert.That(sql, Does.Contain("analytics_alice"));
                Assert.That(sql, Does.Contain("approver_login"));
                Assert.That(sql, Does.Contain("approver_code"));
                Assert.That(sql, Does.Contain("IV_C1_ApprovalFlow"));
            });
        }

        [TestCase(nameof(AnalyticRepository.GetContractedValueCustomer))]
        [TestCase(nameof(AnalyticRepository.GetBilledValueCustomer))]
        public void ValoresDoCliente_SemDataFinal_NaoComparamComADataMinima(string method)
        {
            // An unset end date (DateTime.MinValue) adds no condition, as in GetEligibleContractsQuery;
            // compared against it, every contract dropped out and the series came back empty.
            string sql = null;
            // The command records its CommandText at the moment a reader is requested and returns
            // an empty table's reader. The method therefore completes with no rows, and sql holds
            // the statement that was sent.
            var command = new Mock<DbCommand>();
            command.SetupProperty(c => c.CommandText);
            // Supplies a parameter collection object, so reads of the command's parameters do not
            // get null.
            command.Protected().SetupGet<DbParameterCollection>("DbParameterCollection").Returns(Mock.Of<DbParameterCollection>());
            command.Protected().Setup<DbDataReader>("ExecuteDbDataReader", ItExpr.IsAny<CommandBehavior>())
                .Returns(() => { sql = command.Object.CommandText; return new DataTable().CreateDataReader(); });
            var connection = new Mock<DbConnection>();
            connection.SetupGet(c => c.State).Returns(ConnectionState.Open);
            connection.Protected().Setup<DbCommand>("CreateDbCommand").Returns(command.Object);
            using var db = new DataConnection(new DataOptions().UseConnection(
                LinqToDB.DataProvider.SqlServer.SqlServerTools.GetDataProvider(LinqToDB.DataProvider.SqlServer.SqlServerVersion.v2008), connection.Object),
                Mock.Of<IDbConnectionString>()) { InlineParameters = true };
            var transaction = new Mock<ITransactionControl>();
            // StartTrans returns the same mock, so calls on the started transaction hit these
            // setups. DataConnection hands back the mocked-connection db whatever name is passed.
            transaction.Setup(t => t.StartTrans()).Returns(transaction.Object);
            transaction.Setup(t => t.DataConnection<DataConnection>(It.IsAny<string>())).Returns(db);
            var mappingCache = new Mock<IMappingCache>();
            // Every request for a mapping builder gets a new one over db's own mapping schema,
            // whatever the key.
            mappingCache.Setup(m => m.GetOrCreate(It.IsAny<string>(), It.IsAny<Func<string, FluentMappingBuilder>>()))
                .Returns(() => new FluentMappingBuilder(db.MappingSchema));
            var settings = new Mock<ISettingRepository>();
            settings.Setup(r => r.Get()).Returns(_setting);
            var sut = new AnalyticRepository(transaction.Object, mappingCache.Object, Mock.Of<ILoggedCompany>(),
                settings.Object, _user.Object, Mock.Of<IApprovalPatternSeqUserRepositoy>());

            // The assertion then needs a DateAdd condition but no <= comparison anywhere in the
            // statement.
            typeof(AnalyticRepository).GetMethod(method).Invoke(sut, [new AnalyticsFilter { DateBegin = DateTime.MinValue, DateEnd = DateTime.MinValue }]);

            Assert.That(sql, Does.Contain("DateAdd").And.Not.Contain("<="));
        }

        /// <summary>
        /// Supplies each builder's arguments. GetEligibleContractsQuery gets a filter, Customer and
        /// the date flag on, and GetPendingMeasurementApprovalsQuery gets one approver. Every other
        /// name falls to the last arm, which passes only the filter.
        /// </summary>
        private string SqlFor(string method) =>
            method switch
            {
                "GetContractQuery" => ToSql(Invoke(method, _db)),
                "GetEligibleContractsQuery" => ToSql(Invoke(method, _db, Filter(), ContractTypeEnum.Customer, true)),
                "GetPendingMeasurementApprovalsQuery" => ToSql(Invoke(method, _db, new List<string> { "approver" })),
                _ => ToSql(Invoke(method, _db, Filter()))
            };

        /// <summary>
        /// Searches only non-public instance methods, so public ones such as
        /// GetContractedValueCustomer are not found here.
        /// </summary>
        private IQueryable Invoke(string method, params object[] args) =>
            (IQueryable)typeof(AnalyticRepository).GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(_sut, args);

        /// <summary>
        /// The element type is known only at run time, so Select(row =&gt; 1) is built as an
        /// expression to get an IQueryable&lt;int&gt; whose SQL ToSqlQuery returns. The projection
        /// replaces the column list but keeps the FROM and WHERE parts the tests inspect.
        /// </summary>
        private static string ToSql(IQueryable query)
        {
            var row = Expression.Parameter(query.ElementType, "row");
            var select = Expression.Lambda(Expression.Constant(1), row);
            var projection = Expression.Call(typeof(Queryable), nameof(Queryable.Select),
                [query.ElementType, typeof(int)], query.Expression, Expression.Quote(select));
            return query.Provider.CreateQuery<int>(projection).ToSqlQuery().Sql;
        }

        /// <summary>
        /// Returns a new filter covering 2026 on each call, so a test can set ContractId or
        /// BranchId without affecting others.
        /// </summary>
        private static AnalyticsFilter Filter() => new()
        {
            DateBegin = new DateTime(2026, 1, 1),
            DateEnd = new DateTime(2026, 12, 31)
        };
    }
}
