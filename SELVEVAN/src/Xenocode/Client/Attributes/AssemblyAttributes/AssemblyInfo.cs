using System;
using System.Resources;
using System.Reflection;
using System.Runtime.CompilerServices;
using Xenocode.Client.Attributes;
using Xenocode.Client.Attributes.AssemblyAttributes;

#pragma warning disable 436

internal class IntegrityTable
{
    internal static System.Collections.Generic.Dictionary<string, int> Entries = null;
}

namespace Xenocode.Client.Attributes.AssemblyAttributes
{
    #pragma warning disable 436
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false, Inherited = true)]
    internal sealed class ProcessedByXenocode : System.Attribute
    {
    }

    #pragma warning disable 436
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false, Inherited = false)]
    internal sealed class SuppressDisassembly : System.Attribute
    {
    }
}
