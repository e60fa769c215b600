/*
 * Stores calculation types through the entities' own Add, Update and Remove methods. It also runs
 * each type's stored SQL text after swapping its placeholder tokens for one contract line's
 * values. Add assigns the new ID from a MAX+1 read made just before the insert. A separate check
 * tells whether any contract line still refers to a type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Data;
using ContractOne.Common.Extentions;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Interfaces.CalculationTypes;
using ContractOne.DI.Factory;
using Microsoft.Data.SqlClient;
using Obberel.DI;
using Obberel.DI.SqlDialects;

namespace ContractOne.Infra.Billings;

public class CalculationTypeRepository : ICalculationTypeRepository
{
    public List<CalculationType> GetAll()
        => DBContractOne.GetAll<CalculationType>();

    /// <summary>
    /// Overwrites any ID already set on calculationType with the current maximum plus one. For
    /// example, existing IDs 1, 2 and 5 give 6.
    /// </summary>
    public void Add(CalculationType calculationType)
    {
        var id = GetNextId();
        calculationType.ID = id;

        calculationType.Add();
    }

    public void Update(CalculationType calculationType) => calculationType.Update();

    public void Remove(CalculationType calculationType)
    {
        // StateRecord is set to Disabled before Remove is called, so Remove acts on an entity
        // already marked disabled.
        calculationType.StateRecord = eState.Disabled;
        calculationType.Remove();
    }

    /// <summary>
    /// Replaces each token in the type's Query text with plain string replacement. Contract and
    /// line ids become their string form, so contract id 42 becomes 42. The three dates become
    /// quoted 'yyyy-MM-dd' literals. A token that is absent leaves the text unchanged. The final
    /// text is run on SQL Server and returned with the table, so callers can see exactly what ran.
    /// </summary>
    public CalculationTypeQueryResult ExecuteQueryBy(CalculationTypeQueryColumn queryColumn, CalculationType calculationType)
    {
        try
        {
            var query = calculationType.Query;

            var queryFinal = query
                .Replace(CalculationTypeQueryColumn.QueryColumns.ContractId, queryColumn.ContractId.To<string>())
                .Replace(CalculationTypeQueryColumn.QueryColumns.ContractLineId, queryColumn.ContractLineId.To<string>())
                .Replace(CalculationTypeQueryColumn.QueryColumns.DueDate, $"'{queryColumn.DueDate:yyyy-MM-dd}'")
                .Replace(CalculationTypeQueryColumn.QueryColumns.InitialReferenceDate, $"'{queryColumn.InitialReferenceDate:yyyy-MM-dd}'")
                .Replace(CalculationTypeQueryColumn.QueryColumns.FinalReferenceDate, $"'{queryColumn.FinalReferenceDate:yyyy-MM-dd}'");
            
            var table = Connection.Instance.SqlServerQuery(queryFinal);
            return new CalculationTypeQueryResult
            {
                Table = table,
                QueryFinal = queryFinal,
            };
        }
        catch (SqlException e)
        {
            // Only SqlException is wrapped. The new message names the type's ID and Description,
            // then adds the driver's message after a line break.
            throw new Exception(LanguageExtension.i18n("Ocorreu um erro ao tentar executar a consulta [{0}]-[{1}]. {2}Detalhes:", calculationType.ID, calculationType.Description, Environment.NewLine) + e.Message);
        }
    }

    /// <summary>
    /// Selects just the Id column of lines that use this calculation type. Any returned row means
    /// the type is still referenced.
    /// </summary>
    public bool ExistContractLineWithCalculationQuery(int calcTypeId)
    {
        var tableAdapter = DBContractOne.CreateObject<ContractLine>();
        var query = new TableQuery(tableAdapter, false, "T0");

        query.Fields.Add(tableAdapter.Collumns[ContractLine.FieldsName.Id]);
        query.Where.Add(new QueryParam(tableAdapter.Collumns[ContractLine.FieldsName.CalculationTypeId], calcTypeId));
        
        var constractLines = tableAdapter.GetData(query);

        var count = constractLines.Rows.Count;
        return count > 0;
    }
    
    private int GetNextId()
    {
        var tableAdapter = DBContractOne.CreateObject<CalculationType>();
        var query = new TableQuery(tableAdapter, false, "T0");

        // Adds a custom field MAX_ID whose text is the MAX aggregate over the ID column, so the
        // query yields a single value rather than the table's rows.
        query.Fields.Add(new TableAdapterField("MAX_ID", null, DbType.Int32)
        {
            FieldType = eFieldType.Customized,
            Value = $@"MAX(""{CalculationType.FieldsName.ID}"")"
        });

        var table = tableAdapter.GetData(query);
        // An aggregate query normally returns one row even on an empty table, so this throw
        // applies only when no row comes back at all.
        if (table.Rows.Count <= 0) throw new Exception(LanguageExtension.i18n("Não encontrado tipo de cálculo cadastrado."));
        // On an empty table MAX returns NULL, which is read as 0 so the first ID is 1.
        var lastId = table.Rows[0].Field<int?>("MAX_ID") ?? 0;

        var nextId = lastId + 1;

        return nextId;
    }

    public DateTime GetServerDate()
    {
        var date = DataBaseAdapter.GetServerDate();
        return date;
    }
}
