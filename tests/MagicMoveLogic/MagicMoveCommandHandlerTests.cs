/*
 * Builds MagicMoveCommandHandler through a Windsor container and WindsorClassFactory. The
 * container holds the fake plugin, a UI manager also registered as IMagicMoveWindow, and the real
 * verifier. The main-thread dispatcher is swapped for a RecordingDispatcher, so work meant for the
 * window is queued instead of run. Dispose puts the old dispatcher back.
 */
using System;
using Brimerix.Factory;
using Brimerix.Threading;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using MagicMove.Services;
using MagicMove.Tests;
using MagicMoveHost;
using MagicMoveLogic;
using MagicMoveLogic.Triggers;
using Xunit;

namespace Brimerix.Tests.MagicMoveLogic
{
    /// <summary>
    /// The magic-key command over the real handler, window manager and verifier, resolved from the
    /// host example's class factory as it registers them. The window's work is only recorded: it
    /// needs WPF.
    /// </summary>
    public class MagicMoveCommandHandlerTests : IDisposable
    {
        private readonly FakeGalleryPlugin _plugin = FakeGalleryPlugin.Reset();
        /// <summary>
        /// Field initializers run before the constructor, so this captures the dispatcher before
        /// the constructor replaces it.
        /// </summary>
        private readonly IDispatcher _oldDispatcher = MainThreadDispatcher.Dispatcher;
        private readonly RecordingDispatcher _dispatcher = new RecordingDispatcher();
        private readonly MagicMoveCommandHandler _handler;

        public MagicMoveCommandHandlerTests()
        {
            MainThreadDispatcher.Dispatcher = _dispatcher;
            var container = new WindsorContainer();
            var factory = new WindsorClassFactory(container);
            container.Register(
                Component.For<IClassFactory>().Instance(factory),
                Component.For<IGalleryPlugin>().Instance(_plugin),
                Component.For<MagicMoveUiManager, IMagicMoveWindow>().ImplementedBy<MagicMoveUiManager>(),
                Component.For<MagicMoveCommandVerifier>(),
                Component.For<MagicMoveCommandHandler>());
            factory.Resolve<MagicMoveUiManager>();
            // IsKeyAllowed is static, so this value stays set for any later test in the process.
            SettingsService.IsKeyAllowed = true;
            _handler = factory.Resolve<MagicMoveCommandHandler>();
        }

        public void Dispose()
        {
            MainThreadDispatcher.Dispatcher = _oldDispatcher;
        }

        [Fact]
        public void AnAllowedKeyOpensTheWindowOnlyWhileThePhoneIsConnected()
        {
            Assert.True(_handler.Handle("", fgConnected: true));
            Assert.Single(_dispatcher.Queued);
            Assert.Equal(("AliasActivated", null), _plugin.Analytics[0]);

            // With the phone disconnected, Handle returns false and queues nothing more, so the
            // count stays at one.
            Assert.False(_handler.Handle("", fgConnected: false));
            Assert.Single(_dispatcher.Queued);
        }
    }
}
