/*
 * Key-value settings stored in a Windows property set. The process-wide Instance from Singleton
 * uses the application's local settings, while a subclass can pass in any IPropertySet through the
 * protected constructor.
 */
using Brimerix.Errors;
using Brimerix.Patterns;
using Brimerix.UiCommon;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brimerix.LocalSettings
{
    public class LocalSettings : Singleton<LocalSettings>, ILocalSettings
    {
        private readonly Windows.Foundation.Collections.IPropertySet _propertySet;

        /// <summary>
        /// Private, so instances come from Singleton.Instance, which can call non-public
        /// constructors.
        /// </summary>
        private LocalSettings()
            : this(Windows.Storage.ApplicationData.Current.LocalSettings.Values)
        {
        }

        protected LocalSettings(Windows.Foundation.Collections.IPropertySet propertySet)
        {
            this._propertySet = propertySet;
        }

        /// <summary>
        /// Throws if the key is absent. The other overload returns defaultVal instead.
        /// </summary>
        public T Get<T>(string key)
        {
            return Get<T>(key, default(T), true);
        }

        public T Get<T>(string key, T defaultVal)
        {
            return Get<T>(key, defaultVal, false);
        }

        private T Get<T>(string key, T defaultVal, bool shouldThrow)
        {
            if (_propertySet.TryGetValue(key, out object val))
            {
                // Convert.ChangeType converts the stored value to T, so a stored int 5 read as
                // long gives 5L. A value that can't be converted throws here, even from the
                // overload that takes a default.
                return (T)Convert.ChangeType(val, typeof(T));
            }

            if (shouldThrow)
            {
                throw new Exception("couldn't get val.");
            }
            else
            {
                return defaultVal;
            }
        }

        public bool Remove(string key)
        {
            return _propertySet.Remove(key);
        }

        /// <summary>
        /// A value the property set rejects is logged with the key and dropped, so callers never
        /// see the exception.
        /// </summary>
        public void Set<T>(string key, T val)
        {
            try
            {
                _propertySet[key] = val;
            }
            catch (Exception ex)
            {
                Logger.Log("key=" + key + ", ex=" + ExceptionUtils.ToStringNoStack(ex));
                // Do nothing
            }
        }

        public IReadOnlyList<string> Keys()
        {
            // Copies the keys into a new list, so the result doesn't change when settings are
            // later added or removed.
            return _propertySet.Keys.ToList().AsReadOnly();
        }
    }
}
