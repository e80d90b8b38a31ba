/*
 * Contract for a tap sensor: events report taps and status changes, and async methods start and
 * stop it, push data and toggle simulation.
 */
using System;
using System.Threading.Tasks;
using Brimerix.Factory;
using Brimerix.UiCommon;
using System.Windows;
using MagicMove;
using Brimerix.Os;

namespace MagicMoveLogic.Triggers
{
    public interface IMagicMoveTrigger
    {
        event Action TapTriggered;
        event Action<bool> TapStatusChanged;

        Task<bool> StartTap();
        Task StopTap();
        Task<bool> SendData(byte[] data);
        Task<bool> SetTapSimulationMode(bool on);
    }
}
