/*
 * Builds single-property predicates at runtime from a property name and a loosely typed value,
 * either as a text contains match or as an equality test. Both builders convert the value to the
 * property's type, with Nullable unwrapped, and fall back to that type's default when conversion
 * throws. The contains builder hands bool properties to the equality builder.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace ContractOne.Infra.Linq2Db.Databases;

public static class ExtensionsForDynamicLambda
{
    public static Expression<Func<T, bool>> ObterExpressaoDinamicaQueContenha<T>(string propriedade, object valor)
    {
        ParameterExpression xParam = Expression.Parameter(typeof(T), "t");
        // Expression.Property throws when T has no property with this name.
        MemberExpression memberInTypeOrValue = Expression.Property(xParam, propriedade);
        if (memberInTypeOrValue.Type.Name.Equals("Boolean"))
        {
            return ObterExpressaoDinamicaDeIgualdade<T>(propriedade, valor);
        }
        object obj;
        Type tipo = Nullable.GetUnderlyingType(memberInTypeOrValue.Type) ?? memberInTypeOrValue.Type;
        try
        {
            // A failed conversion does not surface. For example, valor "abc" on an int property
            // becomes 0, so the filter then matches any value whose text contains "0".
            obj = Convert.ChangeType(valor, tipo);
        }
        catch (Exception)
        {
            obj = Convert.ChangeType(GetDefaultValue(tipo), tipo);
        }
        // The converted value is turned back into text, so the match runs on its ToString form,
        // and a null value gives a null constant.
        ConstantExpression valueExpression = Expression.Constant(obj?.ToString());
        MethodInfo mi = typeof(string).GetMethod("Contains", new Type[] { typeof(string) });
        MethodCallExpression expressaoBody;
        // Non-string members are compared through their ToString result. For example, Code 1234
        // with valor 23 gives t.Code.ToString().Contains("23"), which is true.
        if (!memberInTypeOrValue.Type.Name.Equals("String"))
        {
            MethodCallExpression toStringMethodCall = Expression.Call(memberInTypeOrValue, "ToString", Type.EmptyTypes);
            expressaoBody = Expression.Call(toStringMethodCall, mi, valueExpression);
        }
        else
        {
            expressaoBody = Expression.Call(memberInTypeOrValue, mi, valueExpression);
        }
        var result = Expression.Lambda<Func<T, bool>>(expressaoBody, new ParameterExpression[]
        {
            xParam
        });
        return result;
    }

    public static Expression<Func<T, bool>> ObterExpressaoDinamicaDeIgualdade<T>(string propriedade, object valor)
    {
        ParameterExpression xParam = Expression.Parameter(typeof(T), "t");
        MemberExpression memberInTypeOrValue = Expression.Property(xParam, propriedade);
        object obj;
        Type tipo = Nullable.GetUnderlyingType(memberInTypeOrValue.Type) ?? memberInTypeOrValue.Type;
        try
        {
            obj = Convert.ChangeType(valor, tipo);
        }
        catch (Exception)
        {
            // For a reference type the fallback is null, and converting null to such a type gives
            // null.
            obj = Convert.ChangeType(GetDefaultValue(tipo), tipo);
        }
        
        ConstantExpression valueExpression = Expression.Constant(obj, memberInTypeOrValue.Type);

        // The constant is typed as the property type, so a nullable property is compared with a
        // nullable constant.
        BinaryExpression expressaoDeIgualdade = Expression.Equal(memberInTypeOrValue, valueExpression);
        var result = Expression.Lambda<Func<T, bool>>(expressaoDeIgualdade, new ParameterExpression[]
            {
                xParam
            });
        return result;
    }

    /// <summary>
    /// Value types get a zero-initialised instance, such as 0 for int or false for bool, while
    /// reference types get null.
    /// </summary>
    public static object GetDefaultValue(Type type)
    {
        return type.IsValueType ? Activator.CreateInstance(type) : null;
    }
}
