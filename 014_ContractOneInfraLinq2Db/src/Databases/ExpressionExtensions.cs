/*
 * Rewrites expression trees through a delegate and uses that to merge two predicates over the same
 * type into one lambda. ExpressionDelegateVisitor calls the delegate on each node it reaches.
 * Replace builds on it to swap one node by reference. The two Combinar methods then use Replace to
 * rebind each predicate's parameter to one new shared parameter before joining the bodies.
 */
using System;
using System.Linq.Expressions;

namespace ContractOne.Infra.Linq2Db.Databases;

sealed class ExpressionDelegateVisitor : ExpressionVisitor {
    private readonly Func<Expression, Expression> _mVisitor;
    private readonly bool _mRecursive;

    public static Expression Visit(Expression exp, Func<Expression, Expression> visitor, bool recursive) {
        return new ExpressionDelegateVisitor(visitor, recursive).Visit(exp);
    }

    ExpressionDelegateVisitor(Func<Expression, Expression> visitor, bool recursive) {
        if (visitor == null) throw new ArgumentNullException(nameof(visitor));
        _mVisitor = visitor;
        _mRecursive = recursive;
    }

    /// <summary>
    /// In recursive mode the children of a replaced node are walked too. Otherwise a node the
    /// delegate returns unchanged is descended into, while a replacement is returned as is, so a
    /// target inserted by Replace is not visited again.
    /// </summary>
    public override Expression Visit(Expression node) {
        if (_mRecursive)
            return base.Visit(_mVisitor(node));
        var transformed = _mVisitor(node);
        if (ReferenceEquals(transformed, node))
            return base.Visit(transformed);
        return transformed;
    }
}

public static class SystemLinqExpressionsExpressionExtensions {
    public static Expression Visit(this Expression self, Func<Expression, Expression> visitor, bool recursive = false) {
        return ExpressionDelegateVisitor.Visit(self, visitor, recursive);
    }

    public static Expression Replace(this Expression self, Expression source, Expression target) {
        return self.Visit(x => ReferenceEquals(x, source) ? target : x);
    }

    /// <summary>
    /// Rebinding is needed because each lambda has its own ParameterExpression. For example, x
    /// =&gt; x.A &gt; 1 and y =&gt; y.B become a =&gt; a.A &gt; 1 &amp;&amp; a.B, with AndAlso
    /// short-circuiting.
    /// </summary>
    public static Expression<Func<T, bool>> CombinarComAClausulaAnd<T>(this Expression<Func<T, bool>> self, Expression<Func<T, bool>> other) {
        var parameter = Expression.Parameter(typeof(T), "a");
        return Expression.Lambda<Func<T, bool>>(
            Expression.AndAlso(
                self.Body.Replace(self.Parameters[0], parameter),
                other.Body.Replace(other.Parameters[0], parameter)), parameter);
    }

    /// <summary>
    /// Same rebinding as CombinarComAClausulaAnd, but the bodies are joined with OrElse, so the
    /// second is only evaluated when the first is false.
    /// </summary>
    public static Expression<Func<T, bool>> CombinarComAClausulaOr<T>(this Expression<Func<T, bool>> self, Expression<Func<T, bool>> other) {
        var parameter = Expression.Parameter(typeof(T), "a");
        return Expression.Lambda<Func<T, bool>>(
            Expression.OrElse(
                self.Body.Replace(self.Parameters[0], parameter),
                other.Body.Replace(other.Parameters[0], parameter)), parameter);
    }
}
