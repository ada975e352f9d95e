using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Xamarin.Forms;

namespace LORVINOR.Forms
{
    public static class BindingExtensions
    {
        /// <summary>
        /// Binds the property to the path the expression names below the page's view model, so
        /// <c>() => ViewModel.FirstName.Value</c> binds to "FirstName.Value" of the binding context.
        /// </summary>
        public static void SetOneTimeBinding<T>(this BindableObject bindable, BindableProperty property, Expression<Func<T>> path)
        {
            var members = new List<string>();
            var expression = path.Body;
            while (expression is MemberExpression member)
            {
                members.Insert(0, member.Member.Name);
                expression = member.Expression;
            }
            // The first member is the view model the binding context holds.
            if (members.Count > 1)
                members.RemoveAt(0);
            bindable.SetBinding(property, new Binding(string.Join(".", members)));
        }
    }
}
