/*
 * Adapts a Castle Windsor container to IClassFactory. Every method forwards to the matching
 * container call, so lifetimes, tracking and resolution failures are all the container's.
 */
using System.Collections.Generic;
using Brimerix.Factory;
using Castle.MicroKernel;
using Castle.Windsor;

namespace MagicMoveHost
{
    /// <summary>
    /// The host's IClassFactory: resolves from a Windsor container.
    /// </summary>
    public class WindsorClassFactory : IClassFactory
    {
        private readonly IWindsorContainer _container;

        public WindsorClassFactory(IWindsorContainer container)
        {
            _container = container;
        }

        public T Resolve<T>(IEnumerable<KeyValuePair<string, object>> arguments)
        {
            // Each pair is added as a named argument, matched to constructor parameters by name.
            return _container.Resolve<T>(new Arguments().AddNamed(arguments));
        }

        public T Resolve<T>(string key)
        {
            return _container.Resolve<T>(key);
        }

        public T Resolve<T>()
        {
            return _container.Resolve<T>();
        }

        public T[] ResolveAll<T>()
        {
            return _container.ResolveAll<T>();
        }

        /// <summary>
        /// Hands the instance back to the container, which ends whatever tracking it keeps for that
        /// instance.
        /// </summary>
        public void Release(object instance)
        {
            _container.Release(instance);
        }
    }
}
