using System;
using System.Collections.Generic;
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB;
using LinqToDB.Mapping;
using SAPbobsCOM;

namespace ContractOne.Infra.Linq2Db.Integrity;

/// <summary>
/// Reference-counted unit of work over the company database and the DI API company: every
/// StartTrans adds a reference and every Dispose removes one. The connections (one per database)
/// and the transactions live until the count returns to zero; only the last reference commits in
/// Complete, and leaving without Complete rolls everything back. Given the connection control (the web API's), the
/// company database's connection is the control's and its transaction the control's: begun through the control when
/// the unit of work holds none, else joined, so 014's and 015's rows commit or roll back as one.
/// </summary>
public class TransactionControl : ITransactionControl
{
    private readonly ISboCompanyFactory _sboCompanyFactory;
    private readonly IDataConnectionFactory _dataConnectionFactory;
    private readonly IConnectedSapCompany _connectedSapCompany;
    private readonly ContractOne.Domain.IConnectionControl? _connectionControl;
    // 014's mapping on the control's connection, apart from 015's; a locked schema, so that every such connection gets
    // the one combination of it with the provider's schema, on which the repositories build their mapping
    private static readonly MappingSchema SharedMappingSchema = new SharedSchema();
    private sealed class SharedSchema() : LinqToDB.Internal.Mapping.LockedMappingSchema("ContractOne.Infra.Linq2Db");
    private bool _connectionControlStarted;
    private readonly Dictionary<string, DataConnection> _connections = new(StringComparer.OrdinalIgnoreCase);
    private ICompany? _company;
    private int _referenceCount;
    private bool _inTransaction;
    private object LockObject { get; } = new();

    public TransactionControl(ISboCompanyFactory sboCompanyFactory, IDataConnectionFactory dataConnectionFactory, IConnectedSapCompany connectedSapCompany,
        ContractOne.Domain.IConnectionControl? connectionControl = null)
    {
        _connectionControl = connectionControl;
        _sboCompanyFactory = sboCompanyFactory;
        _dataConnectionFactory = dataConnectionFactory;
        _connectedSapCompany = connectedSapCompany;
    }

    public ITransactionControl StartTrans()
    {
        lock (LockObject)
        {
            _referenceCount++;
            // Only the outermost call opens the connection; nested calls join it.
            GetConnection(_connectedSapCompany.CompanyDb);
            _inTransaction = true;
            return this;
        }
    }

    public T Company<T>(IConnectedSapCompany? sapCompany = null, IConnectedUser? userSapCompany = null) where T : class
        => Company<T>(sapCompany, userSapCompany, true);

    public T Company<T>(IConnectedSapCompany? empresaDoSap = null, IConnectedUser? usuEmpresaDoSap = null, bool openTransaction = false) where T : class
    {
        lock (LockObject)
        {
            // A company still connected and in its transaction is reused for the whole unit of work.
            if (_company is { Connected: true } && (_company.InTransaction || !openTransaction))
                return (T)_company;

            _company = _sboCompanyFactory.StartTrans(empresaDoSap, usuEmpresaDoSap);
            if (openTransaction && !_company.InTransaction)
                _company.StartTransaction();
            return (T)_company;
        }
    }

    public T DataConnection<T>(IConnectedSapCompany? sapCompany = null) where T : class
        => DataConnection<T>(sapCompany?.CompanyDb ?? _connectedSapCompany.CompanyDb);

    public T DataConnection<T>(string database) where T : class
    {
        lock (LockObject)
        {
            if (_connectionControl != null && (string.IsNullOrWhiteSpace(database) || string.Equals(database, _connectedSapCompany.CompanyDb, StringComparison.OrdinalIgnoreCase)))
                return (T)(object)SharedConnection();
            var connection = GetConnection(string.IsNullOrWhiteSpace(database) ? _connectedSapCompany.CompanyDb : database);
            // The database transaction begins on first use, inside the unit of work.
            if (_inTransaction && connection.Transaction == null)
                connection.BeginTransaction();
            return (T)(object)connection;
        }
    }

    private DataConnection SharedConnection()
    {
        var shared = _connectionControl!.DataConnection();
        if (_inTransaction && shared.Transaction == null && !_connectionControlStarted)
        {
            _connectionControl.StartTrans();
            _connectionControlStarted = true;
        }
        var options = new DataOptions().UseMappingSchema(SharedMappingSchema);
        options = shared.Transaction != null
            ? options.UseTransaction(shared.DataProvider, shared.Transaction)
            : options.UseConnection(shared.DataProvider, shared.OpenDbConnection());
        return new DataConnection(options, GetConnection(_connectedSapCompany.CompanyDb).DbConnectionString);
    }

    // The unit of work's hold on the connection control ends with it: its Complete commits, its RollBack rolls back.
    private void EndConnectionControl(bool commit)
    {
        if (!_connectionControlStarted) return;
        _connectionControlStarted = false;
        if (commit) _connectionControl!.Complete(); else _connectionControl!.RollBack();
        _connectionControl.Dispose();
    }

    private DataConnection GetConnection(string database)
    {
        var key = database ?? string.Empty;
        if (!_connections.TryGetValue(key, out var connection))
        {
            connection = _dataConnectionFactory.NewConnection(database);
            _connections[key] = connection;
        }
        return connection;
    }

    public void Complete()
    {
        lock (LockObject)
        {
            // Only the last reference commits, so an inner Complete cannot commit the outer work.
            if (_referenceCount > 1) return;

            _inTransaction = false;

            if (_company is { InTransaction: true })
                _company.EndTransaction(BoWfTransOpt.wf_Commit);

            foreach (var connection in _connections.Values)
                connection.Transaction?.Commit();
            EndConnectionControl(true);
        }
    }

    public void RollBack()
    {
        lock (LockObject)
        {
            _inTransaction = false;
            try
            {
                if (_company is { InTransaction: true })
                    _company.EndTransaction(BoWfTransOpt.wf_RollBack);
            }
            finally
            {
                foreach (var connection in _connections.Values)
                    connection.Transaction?.Rollback();
                EndConnectionControl(false);
            }
        }
    }

    public void Dispose()
    {
        lock (LockObject)
        {
            if (_referenceCount > 0) _referenceCount--;
            if (_referenceCount != 0) return;

            try
            {
                // The outermost caller left without Complete: everything is rolled back.
                if (_inTransaction) RollBack();
            }
            finally
            {
                foreach (var connection in _connections.Values)
                    connection.Dispose();
                _connections.Clear();
                _company = null;
            }
        }
    }
}
