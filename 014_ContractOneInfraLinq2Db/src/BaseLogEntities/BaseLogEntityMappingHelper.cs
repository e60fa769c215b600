/*
 * Works from Linq To DB's default mapping schema. One method copies mapped column values from one
 * entity type to another; the other builds a text key from an entity's primary key columns.
 */
using ContractOne.Domain.BaseLogEntities;
using LinqToDB;
using System;
using System.Linq;
using System.Reflection;

namespace ContractOne.Infra.Linq2Db.BaseLogEntities;

public class BaseLogEntityMappingHelper : IBaseLogEntityMappingHelper
{
    public void CopyMappedProperties<TSource, TTarget>(TSource source, TTarget target)
    {
        // Descriptors come from the compile-time generic types, not from the runtime types of the
        // objects passed in.
        var sourceDescriptor = LinqToDB.Mapping.MappingSchema.Default.GetEntityDescriptor(typeof(TSource));
        var targetDescriptor = LinqToDB.Mapping.MappingSchema.Default.GetEntityDescriptor(typeof(TTarget));

        foreach (var targetCol in targetDescriptor.Columns)
        {
            if (!targetCol.MemberAccessor.HasSetter)
                continue;

            // A column is copied only when both sides map it as a property with the same name and
            // exact type, so an int and an int? of the same name are skipped.
            var sourceCol = sourceDescriptor.Columns
                .FirstOrDefault(sc =>
                    sc.MemberName == targetCol.MemberName
                    && sc.MemberAccessor.MemberInfo is PropertyInfo sp
                    && (targetCol.MemberAccessor.MemberInfo is PropertyInfo tp)
                    && sp.PropertyType == tp.PropertyType);

            if (sourceCol is null)
                continue;

            object value = sourceCol.MemberAccessor.GetValue(source!);
            targetCol.MemberAccessor.SetValue(target!, value);
        }
    }

    public string GetBaseIdFromEntity(object entity)
    {
        if (entity == null) throw new ArgumentNullException(nameof(entity));

        var ed = LinqToDB.Mapping.MappingSchema.Default.GetEntityDescriptor(entity.GetType());

        var pkValues = ed.Columns
            .Where(c => c.IsPrimaryKey)
            .OrderBy(c => c.PrimaryKeyOrder)
            .Select(c => c.MemberAccessor.GetValue(entity)?.ToString() ?? string.Empty)
            .ToList();

        // Key parts are joined by tabs in primary key order, and a null part becomes empty text.
        // Keys 12 and null give "12\t"; an entity with no key columns gives an empty string.
        return string.Join("\t", pkValues);
    }
}
