using System;
using System.Threading.Tasks;
using Windows.ApplicationModel.AppService;
using Windows.Foundation.Collections;
using Brimerix.Errors;
using Brimerix.UiCommon;
using Brimerix.Tasks;
using Brimerix.Threading;
using System.Windows.Threading;

namespace Brimerix.WebPhoneClient.PipeAppService
{
  /// <summary>
  /// This helper class connects to an AppService and exchanges
  /// messages with the app on the other side of the connection.
  /// </summary>
  public partial class PipeAppServiceListener
  {
    /// <summary>
    /// This event is fired when the AppService client app reports that
    /// it is connected.
    /// </summary>
    public event Action ClientConnected;

    /// <summary>
    /// This event is fired when the AppService client app sends us
    /// a message.
    /// </summary>
    public event Action<ValueSet> MessageReceived;

    /// <summary>
    /// This event is fired when the AppService connection is closed.
    /// </summary>
    public event Action<AppServiceClosedStatus> ConnectionClosed;

    /// <summary>
    /// Indicates whether we're connected to an AppService client
    /// </summary>
    public bool ConnectedToClient { get; private set; } = false;

    /// <summary>
    /// Opens a connection to the AppService.
    /// </summary>
    /// <param name="serviceName">AppService name</param>
    /// <param name="packageFamilyName">Client AppService package family name</param>
    /// <returns>Connection status, Success on connect.</returns>
    public async Task<AppServiceConnectionStatus> ConnectToAppServiceAsync(string serviceName, string packageFamilyName)
    {
      Logger.Log("serviceName: " + serviceName + ", packageFamilyName: " + packageFamilyName);

      // Don't allow overlapping open/close calls.
      return await _mutex.InvokeTaskWithResultLocked(async () =>
      {
        // A second connect call keeps the existing connection and reports Success. The new
        // arguments are not applied.
        if (_connection != null)
        {
          Logger.Log("Connection already exists");
          return AppServiceConnectionStatus.Success;
        }

        // Open a new app service connection
        _connection = new AppServiceConnection();

        // Handlers and target are set before OpenAsync, since the name and package family name
        // must be set before the connection is opened.
        _connection.RequestReceived += OnRequestReceived;
        _connection.ServiceClosed += OnServiceClosed;
        _connection.AppServiceName = serviceName;
        _connection.PackageFamilyName = packageFamilyName;

        AppServiceConnectionStatus status = await _connection.OpenAsync();
        if (status == AppServiceConnectionStatus.Success)
        {
          Logger.Log("Connected to AppService");
        }
        else
        {
          Logger.Log(level_enum.err, $"Failed, Status={status}");
          // Dropping the failed connection lets a later call try again.
          CloseConnectionLocked();
        }

        return status;
      }, AppServiceConnectionStatus.Unknown);
    }

    /// <summary>
    /// Closes the AppService connection if one is open.
    /// </summary>
    /// <returns>AppService connection status.</returns>
    public async Task<AppServiceConnectionStatus> DisconnectFromAppService()
    {
      Logger.LogFunction(nameof(DisconnectFromAppService));

      // The closure is synchronous but shares the lock with connect. If the lock gives up, Unknown
      // is returned.
      return await _mutex.InvokeWithResultLocked(() =>
      {
        if (_connection != null)
        {
          CloseConnectionLocked();
        }

        return AppServiceConnectionStatus.Success;
      }, AppServiceConnectionStatus.Unknown);
    }

    /// <summary>
    /// Handle a message from the AppService client. The request is
    /// acknowledged first; if the connection is still open, the message
    /// is then dispatched according to its "Message" value.
    /// </summary>
    /// <param name="sender">Unused</param>
    /// <param name="args">Arguments containing message and response channel.
    /// Request is a key-value set.</param>
    private void OnRequestReceived(AppServiceConnection sender, AppServiceRequestReceivedEventArgs args)
    {
      // Hold a deferral so the request stays open until the acknowledgement below has been sent.
      // The deferral is completed in the finally block, so it is released even if the
      // acknowledgement throws.
      AppServiceDeferral messageDeferral = args.GetDeferral();

      ValueSet message = args.Request.Message;

      // forceAsync queues the work on the main thread, so this handler returns at once.
      // Acknowledging and dispatching then happen in order on that thread.
      MainThreadDispatcher.InvokeAsync(async () =>
      {
        try
        {
          await SendAck(args.Request);
        }
        catch (Exception ex)
        {
          Logger.Log("ex=" + ex.ToStringNoStack());
        }
        finally
        {
          messageDeferral.Complete();
        }

        // The acknowledgement is sent whether or not a connection is still held. The check happens
        // afterwards, under the lock, because the connection may have been closed while the work
        // waited in the queue.
        if (!await VerifyConnected())
        {
          Logger.Log("Not connected");
          return;
        }

        HandleRequest(message);
      },
      true /* forceAsync */);
    }

    private async Task SendAck(AppServiceRequest request)
    {
      ValueSet response = new ValueSet();

      // "OK" only means the "Message" key is present. Its value is not checked here.
      if (request.Message.ContainsKey("Message"))
      {
        response["Status"] = "OK";
      }
      else
      {
        response["Status"] = "error";
      }

      AppServiceResponseStatus status = await request.SendResponseAsync(response);

      Logger.Log($"Status={status}");
    }

    private async Task<bool> VerifyConnected()
    {
      return await _mutex.InvokeWithResultLocked(() =>
      {
        if (_connection == null)
        {
          return false;
        }

        return true;
      }, false);
    }

    private void HandleRequest(ValueSet request)
    {
      Logger.LogFunction();

      if (!request.ContainsKey("Message"))
      {
        return;
      }

      string message = (string)request["Message"];

      Logger.Log("message=" + message);

      // Any other "Message" value is ignored after logging. "Data" is expected to hold a ValueSet.
      if (message == "Message")
      {
        ValueSet data = (ValueSet)request["Data"];
        MessageReceived?.Invoke(data);
      }
      else if (message == "Connected")
      {
        // SendClientMessage refuses to send until this flag is set. CloseConnectionLocked clears it.
        ConnectedToClient = true;
        ClientConnected?.Invoke();
      }
    }

    /// <summary>
    /// Called when the AppService connection is closed.
    /// </summary>
    /// <param name="sender">Unused</param>
    /// <param name="args">Connection close status.</param>
    private void OnServiceClosed(AppServiceConnection sender, AppServiceClosedEventArgs args)
    {
      // Invoke on UI thread
      MainThreadDispatcher.InvokeAsync(async () =>
      {
        // Closing takes the same lock as open and send, so it cannot overlap them.
        await _mutex.InvokeLocked(() =>
        {
          HandleServiceClosedLocked(args);
        },
        nameof(OnServiceClosed));
      },
      true /* forceAsync */);
    }

    private void HandleServiceClosedLocked(AppServiceClosedEventArgs args)
    {
      Logger.Log($"Status={args.Status}");

      // The event is raised only while a connection is still held. If DisconnectFromAppService
      // already closed it, a later ServiceClosed raises nothing.
      if (_connection != null)
      {
        CloseConnectionLocked();
        ConnectionClosed?.Invoke(args.Status);
      }
    }

    /// <summary>
    /// Checks the response status and verifies that it's not an error.
    /// </summary>
    /// <param name="response">Response from AppService client</param>
    private static bool HandleResponse(AppServiceResponse response)
    {
      // Three checks in turn: the transport status, then a "Status" key being present, then its
      // value equalling "OK". Any failure returns false.
      if (response.Status != AppServiceResponseStatus.Success)
      {
        Logger.Log(level_enum.err, $"response status={response.Status}");
        return false;
      }

      if (!response.Message.ContainsKey("Status"))
      {
        Logger.Log(level_enum.err, $"failed, no Status key in response");
        return false;
      }

      if ((string)response.Message["Status"] != "OK")
      {
        Logger.Log(level_enum.err, $"failed, Status != OK");
        return false;
      }

      return true;
    }

    /// <summary>
    /// Send a message to the client awaits their response
    /// and verifies that it was correctly received.
    /// </summary>
    /// <param name="message">Client message</param>
    /// <returns>Whether the client acknowledged and processed the message</returns>
    public async Task<bool> SendClientMessage(ValueSet message)
    {
      // Lock to prevent multiple messages being sent out
      // simultaneously.
      return await _mutex.InvokeTaskWithResultLocked(async () =>
      {
        // A message is sent only after the client has reported "Connected".
        if (_connection == null || !ConnectedToClient)
        {
          Logger.Log(level_enum.warn, "Disconnected");
          return false;
        }

        ValueSet wrapper = new ValueSet();
        // The payload goes under "Data", tagged "ClientMessage". The client answers with "Status"
        // = "OK" on success.
        wrapper["Message"] = "ClientMessage";
        wrapper["Data"] = message;

        try
        {
          AppServiceResponse response = await _connection.SendMessageAsync(wrapper);
          return HandleResponse(response);
        }
        catch (Exception ex)
        {
          // Send failures are logged and reported as false instead of being rethrown.
          Logger.Log(level_enum.err, "ex=" + ex.ToStringNoStack());
          return false;
        }
      }, false);
    }

    AppServiceConnection _connection;
    AsyncLock _mutex = new AsyncLock();
  }
}
