// Stand-in for the MethodDecorator.Fody package: the decorator contract that attributes such as the app's
// MethodCallInterceptorAttribute implement. No weaver runs here, so nothing calls it around methods.
using System;
using System.Reflection;

namespace MethodDecorator.Fody.Interfaces
{
    public interface IMethodDecorator
    {
        void Init(object instance, MethodBase method, object[] args);

        void OnEntry();

        void OnExit();

        void OnException(Exception exception);
    }
}
