/*
 * Base class that gives a type T one lazily created, process-wide instance. The instance is
 * created on first read of Instance, and a subclass may replace it through the protected setter.
 */
using Brimerix.Errors;
using Brimerix.UiCommon;
using System;

namespace Brimerix.Patterns
{
    public abstract class Singleton<T> where T : class
    {
        public static T Instance
        {
            get
            {
                T instance = _instance;
                if (instance == null)
                {
                    // The true argument lets Activator call a non-public parameterless
                    // constructor, such as the private one in LocalSettings.
                    instance = Activator.CreateInstance(typeof(T), true) as T;
                    _instance = instance;
                }
                return instance;
            }
            protected set { _instance = value; }
        }
        private static T _instance;
        protected Singleton() 
        {
        }
    }
}
