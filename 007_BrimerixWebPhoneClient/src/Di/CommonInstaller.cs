/*
 * Maps the pipe app service manager and tray icon mediator interfaces to their implementations
 * under Windsor's default singleton lifestyle, so each resolves to one shared instance per
 * container.
 */
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using Brimerix.WebPhoneClient.PipeAppService;
using Brimerix.WebPhoneClient.TrayIcon;

namespace Brimerix.WebPhoneClient.Di
{
    public class CommonInstaller : IWindsorInstaller
    {
        public void Install(IWindsorContainer container, IConfigurationStore store)
        {
            container.Register(Component.For<IPipeAppServiceManager>().ImplementedBy<PipeAppServiceManager>());
            container.Register(Component.For<ITrayIconMediator>().ImplementedBy<TrayIconMediator>());
        }
    }
}
