// Stand-in for the TinyIoC package: a small working container (instances, implementation types built once
// with constructor injection, factories) reached through TinyIoCContainer.Current.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace TinyIoC
{
    /// <summary>Named arguments handed to a factory registration; the container passes an empty set.</summary>
    public sealed class NamedParameterOverloads : Dictionary<string, object>
    {
    }

    public class TinyIoCResolutionException : Exception
    {
        public TinyIoCResolutionException(Type type, Exception innerException = null)
            : base("Unable to resolve type: " + type.FullName, innerException)
        {
        }
    }

    public sealed class TinyIoCContainer
    {
        public static TinyIoCContainer Current { get; } = new TinyIoCContainer();

        private readonly Dictionary<Type, RegisterOptions> registrations = new Dictionary<Type, RegisterOptions>();
        private readonly object padlock = new object();

        /// <summary>One registration: a fixed instance, a type built once on first resolve, or a factory called on every resolve.</summary>
        public sealed class RegisterOptions
        {
            /// <summary>
            /// Unlike TinyIoC's RegisterOptions, this one has no AsSingleton, AsMultiInstance or
            /// other methods, so the kind of registration alone fixes the lifetime: an instance or
            /// implementation type is shared, a factory runs on every resolve.
            /// </summary>
            internal object Instance;
            internal Type ImplementationType;
            internal Func<TinyIoCContainer, NamedParameterOverloads, object> Factory;
        }

        /// <summary>
        /// TinyIoC keys registrations by type and an optional name; these overloads take no name,
        /// so a type holds one registration and registering it again replaces the old one.
        /// </summary>
        public RegisterOptions Register<RegisterType>(RegisterType instance)
            where RegisterType : class
        {
            return Add(typeof(RegisterType), new RegisterOptions { Instance = instance });
        }

        public RegisterOptions Register<RegisterType, RegisterImplementation>(RegisterImplementation instance)
            where RegisterType : class
            where RegisterImplementation : class, RegisterType
        {
            return Add(typeof(RegisterType), new RegisterOptions { Instance = instance });
        }

        public RegisterOptions Register<RegisterType, RegisterImplementation>()
            where RegisterType : class
            where RegisterImplementation : class, RegisterType
        {
            return Add(typeof(RegisterType), new RegisterOptions { ImplementationType = typeof(RegisterImplementation) });
        }

        public RegisterOptions Register<RegisterType>(Func<TinyIoCContainer, NamedParameterOverloads, RegisterType> factory)
            where RegisterType : class
        {
            return Add(typeof(RegisterType), new RegisterOptions { Factory = (c, p) => factory(c, p) });
        }

        public bool Unregister<RegisterType>()
        {
            lock (padlock)
            {
                return registrations.Remove(typeof(RegisterType));
            }
        }

        public RegisterType Resolve<RegisterType>()
            where RegisterType : class
        {
            return (RegisterType)Resolve(typeof(RegisterType));
        }

        public bool CanResolve<RegisterType>()
            where RegisterType : class
        {
            return CanResolve(typeof(RegisterType), new HashSet<Type>());
        }

        private RegisterOptions Add(Type type, RegisterOptions options)
        {
            lock (padlock)
            {
                registrations[type] = options;
            }
            return options;
        }

        private object Resolve(Type type)
        {
            RegisterOptions options;
            lock (padlock)
            {
                if (registrations.TryGetValue(type, out options) && options.Factory == null)
                {
                    // An implementation type is built once, then kept as the registration's instance.
                    if (options.Instance == null && options.ImplementationType != null)
                        options.Instance = Construct(options.ImplementationType);
                    return options.Instance;
                }
            }
            if (options != null)
                return options.Factory(this, new NamedParameterOverloads());

            // Unregistered concrete classes are built on each resolve.
            if (IsConstructible(type))
                return Construct(type);
            throw new TinyIoCResolutionException(type);
        }

        private bool CanResolve(Type type, HashSet<Type> visiting)
        {
            lock (padlock)
            {
                if (registrations.ContainsKey(type))
                    return true;
            }
            if (!IsConstructible(type) || !visiting.Add(type))
                return false;
            var result = Constructors(type).Any(c => c.GetParameters().All(p => p.IsOptional || CanResolve(p.ParameterType, visiting)));
            visiting.Remove(type);
            return result;
        }

        private static bool IsConstructible(Type type)
        {
            return type.IsClass && !type.IsAbstract && !type.IsGenericTypeDefinition && type != typeof(string) && Constructors(type).Any();
        }

        private static IEnumerable<ConstructorInfo> Constructors(Type type)
        {
            return type.GetConstructors().OrderByDescending(c => c.GetParameters().Length);
        }

        /// <summary>Uses the public constructor with the most parameters that can all be resolved.</summary>
        private object Construct(Type type)
        {
            foreach (var constructor in Constructors(type))
            {
                var parameters = constructor.GetParameters();
                if (!parameters.All(p => p.IsOptional || CanResolve(p.ParameterType, new HashSet<Type> { type })))
                    continue;
                try
                {
                    var args = parameters.Select(p => p.IsOptional && !CanResolve(p.ParameterType, new HashSet<Type> { type }) ? p.DefaultValue : Resolve(p.ParameterType)).ToArray();
                    return constructor.Invoke(args);
                }
                catch (TargetInvocationException e)
                {
                    throw new TinyIoCResolutionException(type, e.InnerException);
                }
            }
            throw new TinyIoCResolutionException(type);
        }
    }
}
