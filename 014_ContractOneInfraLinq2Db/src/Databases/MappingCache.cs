/*
 * Caches one FluentMappingBuilder per database name, shared across threads, with null and empty
 * names stored under one fixed key.
 */
using System;
using System.Collections.Concurrent;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Databases;

public class MappingCache : IMappingCache
{
    private const string DictionaryKeyWithoutDatabase = "noDatabase";

    private readonly ConcurrentDictionary<string, FluentMappingBuilder> _cache = new();

    /// <summary>
    /// The factory receives the dictionary key, so a null or empty name reaches it as "noDatabase".
    /// When first calls race, GetOrAdd may run the factory more than once but keeps a single
    /// result.
    /// </summary>
    public FluentMappingBuilder GetOrCreate(string databaseName, Func<string, FluentMappingBuilder> factory)
    {
        return _cache.GetOrAdd(GetDictionaryKey(databaseName), factory);
    }

    private static string GetDictionaryKey(string databaseName)
    {
        return string.IsNullOrEmpty(databaseName) ? DictionaryKeyWithoutDatabase : databaseName;
    }
}
