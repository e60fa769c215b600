/*
 * Builds LINQ predicates of the form t => t.Prop op value from a property name and an untyped
 * value, so filters chosen at run time can be passed to Where. Each builder converts the value to
 * the property's underlying type with Convert.ChangeType. Most of them replace a failed conversion
 * with the type's default from GetDefaultValue; the equality and range builders let the exception
 * propagate. The DateTime upper bounds in the range, less-or-equal and greater-than builders are
 * moved by whole days, so a date at midnight covers or skips that entire day.
 */
using System.Linq.Expressions;
using System.Reflection;

namespace ContractOne.Infra.BancoDeDados
{
    public static class ExtencoesParaLambdaDinamica
    {
        /// <summary>
        /// Obtém uma expressão lambda dinâmica que verifica se uma propriedade de um objeto contém o valor informado
        /// </summary>
        /// <typeparam name="T">Tipo do objeto</typeparam>
        /// <param name="propriedade">Propriedade do objeto a ser comparado</param>
        /// <param name="valor">Valor da propriedade a ser comparado</param>
        /// <returns>Expressão lambda dinâmica</returns>
        public static Expression<Func<T, bool>> ObterExpressaoDinamicaQueContenha<T>(string propriedade, object? valor)
        {
            var parameter = Expression.Parameter(typeof(T), "t");
            var property = Expression.Property(parameter, propriedade);

            object value;
            // Convert.ChangeType cannot target Nullable<T>, so the underlying type is used, for
            // example int for an int? property.
            var expressionType = Nullable.GetUnderlyingType(property.Type) ?? property.Type;
            // Only non-nullable bool properties take the equality path, because bool? has the type
            // name Nullable`1 and falls through to the text search below.
            if (property.Type.Name.Equals("Boolean"))
            {
                var right = ObterExpressaoDinamicaDeIgualdade<T>(propriedade, valor!);
                return right;
            }
            try
            {
                // On a failed conversion the default of the type is used instead: an int property
                // given "abc" searches for "0", matching every value whose text contains 0.
                value = Convert.ChangeType(valor, expressionType);
            }
            catch (Exception)
            {
                value = Convert.ChangeType(GetDefaultValue(expressionType), expressionType);
            }
            var constant = Expression.Constant(value?.ToString(), typeof(string));
            var containsMethod = typeof(string).GetMethod("Contains", new[] { typeof(string) })!;

            Expression body;
            // Non-string properties are turned into text before Contains, so an int value 20
            // matches 1205 as well as 20.
            if (!property.Type.Name.Equals("String"))
                body = Expression.Call(Expression.Call(property, "ToString", Type.EmptyTypes), containsMethod, constant);
            else
                body = Expression.Call(property, containsMethod, constant);

            return Expression.Lambda<Func<T, bool>>(body, parameter);
        }

        /// <summary>
        /// A null value on a nullable property gives t.Prop == null. On a reference-typed property
        /// ChangeType returns null, giving the same test. On a non-nullable value type ChangeType
        /// throws.
        /// </summary>
        public static Expression<Func<T, bool>> ObterExpressaoDinamicaDeIgualdade<T>(string propriedade, object valor)
        {
            var parameter = Expression.Parameter(typeof(T), "t");
            var property = Expression.Property(parameter, propriedade);
            object value;
            var expressionType = Nullable.GetUnderlyingType(property.Type) ?? property.Type;
            try
            {
                value = valor is null && Nullable.GetUnderlyingType(property.Type) != null ? null! : Convert.ChangeType(valor, expressionType);
            }
            catch (Exception)
            {
                // The exception reaches the caller, unlike in the builders that fall back to a
                // default value.
                throw;
            }
            // Typing the constant with the property type lets a boxed int stand for an int?
            // property, so Expression.Equal gets operands of the same type.
            var constant = Expression.Constant(value, property.Type);
            var body = Expression.Equal(property, constant);
            var predicate = Expression.Lambda<Func<T, bool>>(body, parameter);
            return predicate;
        }

        /// <summary>
        /// Inclusive range on one property: from &lt;= t.Prop &lt;= to, with both values converted
        /// to the property's type and conversion errors rethrown.
        /// </summary>
        public static Expression<Func<T, bool>> ObterExpressaoDinamicaDeEntre<T>(string propriedade, object from, object to)
        {
            var parameter = Expression.Parameter(typeof(T), "t");
            var property = Expression.Property(parameter, propriedade);
            var expressionType = Nullable.GetUnderlyingType(property.Type) ?? property.Type;
            object first, second;
            try
            {
                first = Convert.ChangeType(from, expressionType);
                second = Convert.ChangeType(to, expressionType);
            }
            catch (Exception)
            {
                throw;
            }
            BinaryExpression bodyUntill;
            BinaryExpression bodyfrom;
            // Moves a DateTime upper bound to the last second of its day. A to value at midnight
            // of day D becomes 23:59:59 of D, so all of D is included. A to value of 10:30 becomes
            // 10:29:59 of the following day.
            if (expressionType == typeof(DateTime))
            {
                var date = (DateTime)second;
                date = date.AddDays(1);
                second = date.AddSeconds(-1);
            }

            bodyfrom = Expression.GreaterThanOrEqual(property, Expression.Constant(first, property.Type));
            bodyUntill = Expression.LessThanOrEqual(property, Expression.Constant(second, property.Type));


            // Expression.And on two bool comparisons evaluates both and is true only when the
            // value lies within the bounds.
            var body = Expression.And(bodyfrom, bodyUntill);
            var predicate = Expression.Lambda<Func<T, bool>>(body, parameter);
            return predicate;
        }

        /// <summary>
        /// Value types get their zero value (0, false, DateTime.MinValue); reference types, string
        /// included, get null.
        /// </summary>
        public static object? GetDefaultValue(Type type)
        {
            if (type.IsValueType)
                return Activator.CreateInstance(type);
            
            return null;
        }

        public static Expression<Func<T, bool>> ObterExpressaoDinamicaDeNaoIgual<T>(string propriedade, object valor)
        {
            var parameter = Expression.Parameter(typeof(T), "t");
            var property = Expression.Property(parameter, propriedade);
            object value;
            var expressionType = Nullable.GetUnderlyingType(property.Type) ?? property.Type;
            try
            {
                // A failed conversion compares against the default, so an int property given
                // unparsable text yields t.Prop != 0.
                value = Convert.ChangeType(valor, expressionType);
            }
            catch (Exception) 
            {
                value = Convert.ChangeType(GetDefaultValue(expressionType), expressionType);
            }
            var constant = Expression.Constant(value, property.Type);
            var body = Expression.NotEqual(property, constant);
            var predicate = Expression.Lambda<Func<T, bool>>(body, parameter);
            return predicate;
        }


        public static Expression<Func<T, bool>> ObterExpressaoDinamicaDeMaiorOuIgual<T>(string propriedade, object valor)
        {
            var parameter = Expression.Parameter(typeof(T), "t");
            var property = Expression.Property(parameter, propriedade);
            object value;
            var expressionType = Nullable.GetUnderlyingType(property.Type) ?? property.Type;
            try
            {
                value = Convert.ChangeType(valor, expressionType);
            }
            catch (Exception)
            {
                value = Convert.ChangeType(GetDefaultValue(expressionType), expressionType);
            }
            var constant = Expression.Constant(value, property.Type);
            var body = Expression.GreaterThanOrEqual(property, constant);
            var predicate = Expression.Lambda<Func<T, bool>>(body, parameter);
            return predicate;
        }


        public static Expression<Func<T, bool>> ObterExpressaoDinamicaDeMenorOuIgual<T>(string propriedade, object valor)
        {
            var parameter = Expression.Parameter(typeof(T), "t");
            var property = Expression.Property(parameter, propriedade);
            object value;
            var expressionType = Nullable.GetUnderlyingType(property.Type) ?? property.Type;
            try
            {
                value = Convert.ChangeType(valor, expressionType);
            }
            catch (Exception)
            {
                value = Convert.ChangeType(GetDefaultValue(expressionType), expressionType);
            }
            ConstantExpression constant;
            // As in the range builder, a bound at midnight of day D becomes 23:59:59 of D, so <=
            // keeps rows from any time on D.
            if (expressionType == typeof(DateTime))
            {
                var date = (DateTime)value;
                date = date.AddDays(1);
                value = date.AddSeconds(-1);
            }

            constant = Expression.Constant(value, property.Type);

            var body = Expression.LessThanOrEqual(property, constant);
            var predicate = Expression.Lambda<Func<T, bool>>(body, parameter);
            return predicate;
        }




        public static Expression<Func<T, bool>> ObterExpressaoDinamicaDeMenorQue<T>(string propriedade, object valor)
        {
            var parameter = Expression.Parameter(typeof(T), "t");
            var property = Expression.Property(parameter, propriedade);
            
            object value;
            var expressionType = Nullable.GetUnderlyingType(property.Type) ?? property.Type;
            try
            {
                // No day adjustment here, so < midnight of D excludes every time on D.
                value = Convert.ChangeType(valor, expressionType);
            }
            catch (Exception)
            {
                value = Convert.ChangeType(GetDefaultValue(expressionType), expressionType);
            }
       var constant = Expression.Constant(value, property.Type);
            var body = Expression.LessThan(property, constant);
            var predicate = Expression.Lambda<Func<T, bool>>(body, parameter);
            return predicate;
        }


        public static Expression<Func<T, bool>> ObterExpressaoDinamicaDeMaiorQue<T>(string propriedade, object valor)
        {
            var parameter = Expression.Parameter(typeof(T), "t");
            var property = Expression.Property(parameter, propriedade);
            object value;
            var expressionType = Nullable.GetUnderlyingType(property.Type) ?? property.Type;
            try
            {
                value = Convert.ChangeType(valor, expressionType);
            }
            catch (Exception)
            {
                value = Convert.ChangeType(GetDefaultValue(expressionType), expressionType);
            }
            // Adds one day, so > midnight of D skips every time on D and keeps later days; a bound
            // of 10:30 becomes 10:30 of the next day.
            if(expressionType == typeof(DateTime))
            {
                value = ((DateTime)value).AddDays(1);
            }
            var constant = Expression.Constant(value, property.Type);
            var body = Expression.GreaterThan(property, constant);
            var predicate = Expression.Lambda<Func<T, bool>>(body, parameter);
            return predicate;
        }
    }
}
