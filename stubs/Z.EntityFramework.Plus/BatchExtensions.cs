// Stands in for the batch update and delete of Z.EntityFramework.Plus (not served here), over EF Core's ExecuteUpdate/ExecuteDelete.
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Query;

namespace Z.EntityFramework.Plus;

public static class BatchExtensions
{
    public static int DeleteFromQuery<T>(this IQueryable<T> query) where T : class
        => query.ExecuteDelete();

    public static Task<int> DeleteFromQueryAsync<T>(this IQueryable<T> query, CancellationToken cancellationToken = default) where T : class
        => query.ExecuteDeleteAsync(cancellationToken);

    public static int UpdateFromQuery<T>(this IQueryable<T> query, Expression<Func<T, T>> updateFactory) where T : class
        => query.ExecuteUpdate(Setters(updateFactory));

    public static Task<int> UpdateFromQueryAsync<T>(this IQueryable<T> query, Expression<Func<T, T>> updateFactory, CancellationToken cancellationToken = default) where T : class
        => query.ExecuteUpdateAsync(Setters(updateFactory), cancellationToken);

    /// <summary>
    /// Turns <c>x => new T { A = ..., B = ... }</c> into one SetProperty call per assigned member.
    /// </summary>
    private static Action<UpdateSettersBuilder<T>> Setters<T>(Expression<Func<T, T>> updateFactory) where T : class
    {
        if (updateFactory.Body is not MemberInitExpression init)
        {
            throw new NotSupportedException("The update factory must be a member initializer: x => new T { ... }.");
        }

        var parameter = updateFactory.Parameters[0];
        var setProperty = typeof(UpdateSettersBuilder<T>).GetMethods()
            .Single(m => m.Name == nameof(UpdateSettersBuilder<T>.SetProperty)
                         && m.GetParameters()[1].ParameterType.IsGenericType
                         && m.GetParameters()[1].ParameterType.GetGenericTypeDefinition() == typeof(Expression<>));
        return builder =>
        {
            foreach (var assignment in init.Bindings.Cast<MemberAssignment>())
            {
                var member = Expression.MakeMemberAccess(parameter, assignment.Member);
                var funcType = typeof(Func<,>).MakeGenericType(typeof(T), member.Type);
                var value = Expression.Convert(assignment.Expression, member.Type);
                setProperty.MakeGenericMethod(member.Type).Invoke(builder,
                [
                    Expression.Lambda(funcType, member, parameter),
                    Expression.Lambda(funcType, value, parameter)
                ]);
            }
        };
    }
}
