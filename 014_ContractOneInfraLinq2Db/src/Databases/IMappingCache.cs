/*
 * Declares lookup of a FluentMappingBuilder by database name, with a factory for creating one.
 */
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Databases;
public interface IMappingCache
{
    FluentMappingBuilder GetOrCreate(string databaseName, Func<string, FluentMappingBuilder> factory);
}
