namespace Brimerix.WebPhoneClient.PipeAppService
{
  public partial class PipeAppServiceListener
  {
    /// <summary>
    /// Unhooks and disposes the connection, and forgets that a client was connected. Called with
    /// _mutex held and a connection open.
    /// </summary>
    private void CloseConnectionLocked()
    {
      _connection.RequestReceived -= OnRequestReceived;
      _connection.ServiceClosed -= OnServiceClosed;
      _connection.Dispose();
      _connection = null;
      ConnectedToClient = false;
    }
  }
}
