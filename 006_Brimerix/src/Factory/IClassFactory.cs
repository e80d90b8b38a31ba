/*
 * Contract for a container that resolves instances by type, by key or with named arguments, and
 * later releases them.
 */
using System;
using System.Collections.Generic;

namespace Brimerix.Factory
{
    public interface IClassFactory
    {
        T Resolve<T>(IEnumerable<KeyValuePair<string, object>> arguments);
        T Resolve<T>(string key);
        T Resolve<T>();
        T[] ResolveAll<T>();

        void Release(Object instance);
    }
}
