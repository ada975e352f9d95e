/*
 * Bindable base that raises property-change notifications from a lambda such as () => Value
 * instead of a string name, reading the name off the member the lambda accesses.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace LORVINOR.Forms
{
    public abstract class ExtendedBindableObject : Xamarin.Forms.BindableObject
    {
        public void RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            var name = GetMemberInfo(property).Name;
            OnPropertyChanged(name);
        }

        private MemberInfo GetMemberInfo(Expression expression)
        {
            MemberExpression operand;
            var lambda = (LambdaExpression)expression;
            // A property whose type differs from T, such as an int read through Func<object>,
            // arrives wrapped in a conversion node, so the member is taken from its operand; a
            // body that isn't a member access makes the cast throw.
            if (lambda.Body is UnaryExpression unaryExpression)
            {
                operand = (MemberExpression)unaryExpression.Operand;
            }
            else
            {
                operand = (MemberExpression)lambda.Body;
            }
            return operand.Member;
        }
    }
}
