/*
 * Holds one process-wide Castle Windsor container. The first Register call creates it with
 * CommonInstaller plus any extra installers, and Unregister disposes it.
 */
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Brimerix.UiCommon;

namespace Brimerix.WebPhoneClient.Di
{
    public class ClassContainer
    {
        private static IWindsorContainer _container;

        /// <summary>
        /// Calls made while a container exists do nothing, so extra installers passed then are not
        /// installed; call Unregister first to rebuild. Null extra installers leave only the common
        /// registrations.
        /// </summary>
        public static void Register(IWindsorInstaller[] additionalInstallers = null)
        {
            Logger.LogFunction();
            if (_container == null)
            {
                Logger.Log("Creating IoC container");
                _container = new WindsorContainer();
                _container.Install(new CommonInstaller());

                if (additionalInstallers == null)
                    return;

                foreach (var installer in additionalInstallers)
                    _container.Install(installer);
            }
        }

        public static void Unregister()
        {
            Logger.LogFunction();
            if (_container != null)
            {
                Logger.Log("Disposing IoC container");
                _container.Dispose();
                _container = null;
            }
        }

        /// <summary>
        /// Returns null before Register or after Unregister.
        /// </summary>
        public static IWindsorContainer Instance()
        {
            return _container;
        }
    }
}
