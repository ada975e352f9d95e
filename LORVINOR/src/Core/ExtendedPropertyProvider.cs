/*
 * Reads a configuration value by first asking the extended property service for a per-user value
 * under the selected property's RemoteConfigMapping path. Otherwise it compiles the selector
 * lambda and runs it against the source object. GetName, also used for log keys in
 * AppConfiguration, turns the lambda into that path.
 */
using LORVINOR.Utilities;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace LORVINOR.Core
{
    internal class ExtendedPropertyProvider
    {
        /// <summary>
        /// Resolved on every access, so a replaced service is picked up without recreating this
        /// provider.
        /// </summary>
        private IExtendedPropertyService ExtendedPropertyService => Dependencies.ExtendedPropertyService;

        public bool Get<T>(Expression<Func<T, bool>> lambda, T source) where T : class
        {
            // With ExtendedPropertyService, null means no user value or a stored value of another
            // type (an int 5 asked for as double), so the default is used.
            return ExtendedPropertyService.TryGetExtendedBool(GetName(lambda)) ?? GetDefaultValue(lambda, source);
        }

        public string Get<T>(Expression<Func<T, string>> lambda, T source) where T : class
        {
            return ExtendedPropertyService.TryGetExtendedString(GetName(lambda)) ?? GetDefaultValue(lambda, source);
        }

        public int Get<T>(Expression<Func<T, int>> lambda, T source) where T : class
        {
            return ExtendedPropertyService.TryGetExtendedInt(GetName(lambda)) ?? GetDefaultValue(lambda, source);
        }

        public double Get<T>(Expression<Func<T, double>> lambda, T source) where T : class
        {
            return ExtendedPropertyService.TryGetExtendedDouble(GetName(lambda)) ?? GetDefaultValue(lambda, source);
        }

        private T GetDefaultValue<TSource, T>(Expression<Func<TSource, T>> lambda, TSource source) where TSource : class
        {
            // Compiled and run on each call, so it reflects the value the source holds at that
            // moment.
            var func = lambda.Compile();
            return func.Invoke(source);
        }

        public static string GetName<T, J>(Expression<Func<T, J>> lambda) where T : class
        {
            // Only the outermost member is inspected: for c => c.Settings.Foo that is Foo, and a
            // body that is not a property access, such as a method call, fails the check.
            var body = lambda.Body as MemberExpression;
            var property = body?.Member as PropertyInfo;
            var customAttributes = property?.GetCustomAttributes(typeof(RemoteConfigMappingAttribute), true);

            if (customAttributes == null || !customAttributes.Any())
            {
                PFAssert.Fail("you can use only RemoteConfigMapping property");
#pragma warning disable CS0162 // found unreachable code, but needed to compile
                return string.Empty;
#pragma warning restore CS0162 // found unreachable code
            }

            // The first RemoteConfigMapping attribute's MappingPath becomes the lookup key.
            return (customAttributes.FirstOrDefault() as RemoteConfigMappingAttribute)?.MappingPath;
        }
    }
}
