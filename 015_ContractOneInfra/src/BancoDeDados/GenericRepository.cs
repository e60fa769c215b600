using ContractOne.Domain;
using System;
using System.Linq.Expressions;

namespace ContractOne.Infra.BancoDeDados
{
    internal sealed class ExpressionDelegateVisitor : ExpressionVisitor
    {
        readonly Func<Expression, Expression> _mVisitor;

        readonly bool _mRecursive;

        /// <summary>
        /// Visits the specified expression
        /// </summary>
        /// <param name="exp">The expression to visit</param>
        /// <param name="visitor">The <see cref="Func{T, TResult}"/> delegate used to visit expressions</param>
        /// <param name="recursive">Whether or not to recursively traverse the resulting expression tree for further processing</param>
        public static Expression Visit(Expression exp, Func<Expression, Expression> visitor, bool recursive)
        {
            return new ExpressionDelegateVisitor(visitor, recursive).Visit(exp);
        }

        private ExpressionDelegateVisitor(Func<Expression, Expression> visitor, bool recursive)
        {
            if (visitor == null)
            {
                throw new ArgumentNullException(nameof(visitor));
            }
            _mVisitor = visitor;
            _mRecursive = recursive;
        }

        public override System.Linq.Expressions.Expression? Visit(Expression? node)
        {
            if (_mRecursive)
            {
                return base.Visit(_mVisitor(node));
            }
            Expression visited = _mVisitor(node);
            if (visited == node)
            {
                return base.Visit(visited);
            }
            return visited;
        }
    }

    public static class SystemLinqExpressionsExpressionExtensions
    {
        /// <summary>
        /// Visits this expression with the specified visitor
        /// </summary>
        /// <param name="self">The expression to visit</param>
        /// <param name="visitor">The visitor delegate used to visit expressions</param>
        /// <param name="recursive">Whether or not to recursively traverse the resulting expression tree for further processing</param>
        /// <returns>The visited expression</returns>
        public static Expression Visit(this Expression self, Func<Expression, Expression> visitor, bool recursive = false)
        {
            return ExpressionDelegateVisitor.Visit(self, visitor, recursive);
        }

        /// <summary>
        /// Replaces all occurances of the source sub expression with the target expression
        /// </summary>
        public static Expression Replace(this Expression self, Expression source, Expression target)
        {
            return self.Visit(x => x == source ? target : x);
        }

        public static Expression<Func<T, bool>> CombinarComAClausulaAnd<T>(this Expression<Func<T, bool>> self, Expression<Func<T, bool>> other)
        {
            var param = Expression.Parameter(typeof(T), "a");

            return Expression.Lambda<Func<T, bool>>(
                     Expression.AndAlso(self.Body.Replace(self.Parameters[0], param), other.Body.Replace(other.Parameters[0], param)),
                                                           param);
        }

        public static Expression<Func<T, bool>> CombinarComAClausulaOr<T>(this Expression<Func<T, bool>> self, Expression<Func<T, bool>> other)
        {
            var param = Expression.Parameter(typeof(T), "a");

            return Expression.Lambda<Func<T, bool>>(
                     Expression.OrElse(self.Body.Replace(self.Parameters[0], param), other.Body.Replace(other.Parameters[0], param)),
                                                      param);
        }
    }

    public class GenericRepository<T> : BaseRepository<T> where T : class
    {
        public GenericRepository(IConnectionControl connectionControl) : base(connectionControl)
        {
        }

        protected override void DefineMappingScheme(LinqToDB.Mapping.FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
