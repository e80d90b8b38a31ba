/*
 * Typed key-value settings store that reads with an optional default, writes, removes by key and
 * lists the keys.
 */
using System.Collections.Generic;

namespace Brimerix.LocalSettings
{
    public interface ILocalSettings
    {
        T Get<T>(string key);

        T Get<T>(string key, T defaultVal);

        void Set<T>(string key, T val);

        bool Remove(string key);

        IReadOnlyList<string> Keys();
    }
}
