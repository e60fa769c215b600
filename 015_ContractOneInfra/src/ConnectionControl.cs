using ContractOne.Domain;
using ContractOne.Domain.Sbo;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Mapping;
using SAPbobsCOM;

namespace ContractOne.Infra;

/// <summary>
/// Reference-counted unit of work: every StartTrans adds a reference and every Dispose removes one;
/// the shared connection and transaction live until the count returns to zero or Complete ends
/// them.
/// </summary>
public sealed class ConnectionControl : IConnectionControl
{
    private DataConnectionTransaction? _transactionScope;
    private ContextoDoBanco? _dbConnection;
    private IDbConnectionString _dbConnectionString;
    private int _referenceCount;
    private object LockObject { get; } = new();
    private bool _inTransaction;
    public string NomeDoBanco { get; set; }
    private SboCompany? SboCompany { get; set; }

    public ConnectionControl(IDbConnectionString dbConnectionString)
    {
        _dbConnectionString = dbConnectionString;
        NomeDoBanco = dbConnectionString.DBName;
    }

    public IConnectionControl StartTrans(string? dbName = null)
    {
        lock (LockObject)
        {
            // The count rises on every call, including nested ones, so each StartTrans must be
            // paired with one Dispose.
            AddRef();

            // Only the outermost call opens a transaction; nested calls join it and their dbName
            // has no effect on the connection.
            if (_transactionScope == null)
            {
                _dbConnection = DataConnection(dbName);
                _transactionScope = _dbConnection.BeginTransaction();
            }

            _inTransaction = true;

            return this;
        }
    }
    private void AddRef() => _referenceCount++;

    private void DeRef()
    {
        lock (LockObject)
        {
            _referenceCount--;

            if (_referenceCount != 0)
                return;

            // Reaching zero while still in a transaction means the outermost caller left without
            // Complete, so everything is rolled back.
            if (_inTransaction)
                RollBack();
        }
    }

    public void Complete()
    {
        lock (LockObject)
        {
            //Isso so permite o commit na minha ultima referencia, isso impede de fazer commit acidental na primeira
            if(_referenceCount > 1) return;

            // The ERP transaction is ended before the database one, keeping both in step.
            EndTransForSboCompany(BoWfTransOpt.wf_Commit);

            // Cleared once the ERP has committed, before the database commits, so the DeRef that
            // follows in Dispose does not roll back; an ERP commit that throws leaves it set, and
            // DeRef rolls the database back and closes the connection.
            _inTransaction = false;

            _transactionScope?.Commit();

            _transactionScope?.Dispose();

            _dbConnection?.Dispose();

            _dbConnection = null;
            _transactionScope = null;
        }
    }

    private ContextoDoBanco GetNewConnection(string? dbName)
    {
        var dbConnectionString = GetDbConnectionStringBy(dbName);

        var options = ConfigureDbConnection(new DataOptions(), dbConnectionString);
        
        return new ContextoDoBanco(new DataOptions<ContextoDoBanco>(options), dbConnectionString);
    }

    /// <summary>
    /// The repositories' fluent mapping (built at start by the web API's FluentMapLoader). linq2db 6
    /// keeps what a connection saw of MappingSchema.Default, so a connection opened while the
    /// mapping is still being defined would never see the rest; a schema of its own is seen whole
    /// once built.
    /// </summary>
    public static MappingSchema RepositoriesMappingSchema { get; } = new MappingSchema();

    private static DataOptions ConfigureDbConnection(DataOptions options, IDbConnectionString dbConnectionString)
    {
        options = options.UseMappingSchema(RepositoriesMappingSchema);
        if (dbConnectionString.IsHana())
        {
            return options.UseConnectionString("SapHana.Odbc", dbConnectionString.ConnectionString);
        }
        else
        {
            return options.UseSqlServer(dbConnectionString.ConnectionString);
        }
    }

    private IDbConnectionString GetDbConnectionStringBy(string? dbName) 
        => new DbConnectionString
        {
            DBProvider = _dbConnectionString.DBProvider,
            DBUser = _dbConnectionString.DBUser,
            DBName = dbName ?? _dbConnectionString.DBName,
            DBPassword = _dbConnectionString.DBPassword,
            DBHost = _dbConnectionString.DBHost,
            SAPHost = _dbConnectionString.SAPHost,
            SAPUserName = _dbConnectionString.SAPUserName,
            SAPUserPassword = _dbConnectionString.SAPUserPassword
        };

    public ContextoDoBanco DataConnection(string? dbName = null)
    {
        // Reuses the open connection, so a later dbName is applied only by switching the database
        // below.
        _dbConnection = _dbConnection ?? GetNewConnection(dbName);
          
        // Names are compared ignoring case; a null or blank dbName keeps the current database.
        var changeDb = !string.IsNullOrWhiteSpace(dbName)
            && !string.Equals(_dbConnection.Connection.Database, dbName, StringComparison.InvariantCultureIgnoreCase);
        
        if(changeDb)
        {
            _dbConnection.Connection.ChangeDatabase(dbName);
            return _dbConnection;
        }

        return _dbConnection;
    }
    public void RollBack()
    {
        try
        {
            EndTransForSboCompany(BoWfTransOpt.wf_RollBack);
        }
        finally
        {
            _transactionScope?.Rollback();
            _transactionScope?.Dispose();
            _transactionScope = null;
            _inTransaction = false;
            _dbConnection?.Dispose();
            _dbConnection = null;
        }
    }

    public void Dispose() => Dispose(true);

    private void Dispose(bool disposing)
    {
        //Se entrou sempre faz DeRef
        if (disposing)
        {
            DeRef();
        }
    }

    public ContextoDoBanco GetConnectionBy(IDbConnectionString dbConnectionString)
    {
        var options = ConfigureDbConnection(new DataOptions(), dbConnectionString);

        return new ContextoDoBanco(new DataOptions<ContextoDoBanco>(options), dbConnectionString);
    }

    /// <summary>
    /// The finalizer passes false, so it never touches the count or rolls back.
    /// </summary>
    ~ConnectionControl() => Dispose(false);

    public void StartTransactionSbo(SboCompany sboCompany)
    {
        // Only the first company is kept; later calls start a transaction that Complete and
        // RollBack never end.
        SboCompany ??= sboCompany;
        sboCompany.StartTransaction();
    }

    private void EndTransForSboCompany(BoWfTransOpt endTrans)
    {
        if (SboCompany == null) return;
        if (endTrans == BoWfTransOpt.wf_Commit)
            SboCompany.Commit();
        else if (endTrans == BoWfTransOpt.wf_RollBack)
            SboCompany.Roolback();
    }
}
