namespace Microsoft.CodeAnalysis
{
    /// <summary>
    /// Declared here so the nullable attributes below can be defined in this assembly.
    /// </summary>
    internal sealed class EmbeddedAttribute : System.Attribute { }
}

namespace System.Runtime.CompilerServices
{
    using System;

    /// <summary>
    /// INTERNAL USE ONLY.
    /// THIS API IS SUBJECT TO CHANGE OR REMOVAL WITHOUT NOTICE.
    /// </summary>
    [AttributeUsage(
        AttributeTargets.Class |
        AttributeTargets.Event |
        AttributeTargets.Field |
        AttributeTargets.GenericParameter |
        AttributeTargets.Parameter |
        AttributeTargets.Property |
        AttributeTargets.ReturnValue,
        AllowMultiple = false,
        Inherited = false)]
    internal sealed partial class NullableAttribute : Attribute
    {
        public readonly byte[] NullableFlags;

        // Platform-specific constructor with byte |Flag|
        public NullableAttribute(byte flag)
            => NullableFlags = new byte[] { flag };

        // Platform-specific constructor with byte[] Flags
        public NullableAttribute(byte[] flags)
            => NullableFlags = flags;
    }

    /// <summary>
    /// INTERNAL USE ONLY.
    /// THIS API IS SUBJECT TO CHANGE OR REMOVAL WITHOUT NOTICE.
    /// </summary>
    [AttributeUsage(
        AttributeTargets.Class |
        AttributeTargets.Delegate |
        AttributeTargets.Interface |
        AttributeTargets.Method |
        AttributeTargets.Struct,
        AllowMultiple = false,
        Inherited = false)]
    internal sealed partial class NullableContextAttribute : Attribute
    {
        public readonly byte Flag;

        // Platform-specific constructor with byte |Flag|
        public NullableContextAttribute(byte flag)
            => Flag = flag;
    }
}
