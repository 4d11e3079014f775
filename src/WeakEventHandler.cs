/*
 * Handler holder keeping a weak reference and a MethodInfo, limited to EventArgs types.
 */
using System;
using System.Reflection;

namespace EnOceanTools
{
    public sealed class WeakEventHandler<TEventArgs> where TEventArgs : EventArgs
    {
        readonly WeakReference reference;
        readonly MethodInfo method;
    }
}
