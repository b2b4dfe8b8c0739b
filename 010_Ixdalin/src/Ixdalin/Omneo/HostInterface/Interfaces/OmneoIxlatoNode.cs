/*
 * Wraps a native Ixlato node pointer and exposes node changes as .NET events. The internal On
 * methods build each event's arguments and call subscribers with this object as sender. The
 * protected raise_ methods let derived classes raise the same events with any sender.
 * StartReceivingRemoteEvents runs RunOmneoIxlatoNode on a background thread until
 * StopReceivingRemoteEvents clears m_bRunning. With disposing true, native state is released at
 * most once; with disposing false it is released without checking the flag.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Threading;
using Ixdalin.Omneo.HostInterface.Events;

namespace Ixdalin.Omneo.HostInterface.Interfaces
{
  public partial class OmneoIxlatoNode : IDisposable
  {
    private bool m_bDisposed;
    [SecurityCritical]
    private unsafe IOmneoIxlatoNode* m_native;
    private Thread m_runThread;
    private bool m_bRunning;
    private OmneoIxlatoNodeEventHandler m_eventHandler;

    public event EventHandler<OmneoIxlatoNodeManualTxFlowCreatedEventArgs> ManualTxFlowCreated;
    public event EventHandler<OmneoIxlatoNodeManualRxFlowCreatedEventArgs> ManualRxFlowCreated;
    public event EventHandler<OmneoIxlatoNodeManualFlowDeletedEventArgs> ManualFlowDeleted;
    public event EventHandler<OmneoIxlatoNodeSubscriptionAddedEventArgs> SubscriptionAdded;
    public event EventHandler<OmneoIxlatoNodeSubscriptionDeletedEventArgs> SubscriptionDeleted;
    public event EventHandler<OmneoIxlatoNodeReceiveStatusChangedEventArgs> ReceiveStatusChanged;
    public event EventHandler<OmneoIxlatoNodeRxLatencyChangedEventArgs> RxLatencyChanged;
    public event EventHandler<OmneoIxlatoNodeConnectionLostEventArgs> ConnectionLost;

    /// <summary>
    /// m_bDisposed is set only after ReleaseNative returns, so if it throws, a later Dispose tries
    /// the release again.
    /// </summary>
    private void DisposeManaged()
    {
      if (!m_bDisposed)
      {
        ReleaseNative();
      }
      m_bDisposed = true;
    }

    public void StartReceivingRemoteEvents()
    {
      // The flag is set before the thread starts; the stop method checks it to decide whether
      // there is a thread to join.
      m_bRunning = true;
      var thread = new Thread(new ParameterizedThreadStart(RunOmneoIxlatoNode));
      m_runThread = thread;
      m_runThread.Name = "OmneoIxlatoNodeRunThread";
      m_runThread.IsBackground = true;
      m_runThread.Start(this);
    }

    public void StopReceivingRemoteEvents()
    {
      if (m_bRunning)
      {
        m_bRunning = false;
        // The method waits up to five seconds, then aborts the thread. Setting the field to null
        // afterwards means a repeated stop just returns at the flag check.
        if (!m_runThread.Join(5000)) m_runThread.Abort();
        m_runThread = null;
      }
    }

    [SpecialName]
    protected void raise_ManualTxFlowCreated(object sender, OmneoIxlatoNodeManualTxFlowCreatedEventArgs e)
    {
      // The delegate is copied into a local so an unsubscribe between the null check and the call
      // cannot leave a null delegate to invoke.
      var handler = ManualTxFlowCreated;
      if (handler != null) handler(sender, e);
    }

    [SpecialName]
    protected void raise_ManualRxFlowCreated(object sender, OmneoIxlatoNodeManualRxFlowCreatedEventArgs e)
    {
      var handler = ManualRxFlowCreated;
      if (handler != null) handler(sender, e);
    }

    [SpecialName]
    protected void raise_ManualFlowDeleted(object sender, OmneoIxlatoNodeManualFlowDeletedEventArgs e)
    {
      var handler = ManualFlowDeleted;
      if (handler != null) handler(sender, e);
    }

    [SpecialName]
    protected void raise_SubscriptionAdded(object sender, OmneoIxlatoNodeSubscriptionAddedEventArgs e)
    {
      var handler = SubscriptionAdded;
      if (handler != null) handler(sender, e);
    }

    [SpecialName]
    protected void raise_SubscriptionDeleted(object sender, OmneoIxlatoNodeSubscriptionDeletedEventArgs e)
    {
      var handler = SubscriptionDeleted;
      if (handler != null) handler(sender, e);
    }

    [SpecialName]
    protected void raise_ReceiveStatusChanged(object sender, OmneoIxlatoNodeReceiveStatusChangedEventArgs e)
    {
      var handler = ReceiveStatusChanged;
      if (handler != null) handler(sender, e);
    }

    [SpecialName]
    protected void raise_RxLatencyChanged(object sender, OmneoIxlatoNodeRxLatencyChangedEventArgs e)
    {
      var handler = RxLatencyChanged;
      if (handler != null) handler(sender, e);
    }

    [SpecialName]
    protected void raise_ConnectionLost(object sender, OmneoIxlatoNodeConnectionLostEventArgs e)
    {
      var handler = ConnectionLost;
      if (handler != null) handler(sender, e);
    }

    /// <summary>
    /// Unlike the raise_ methods, the On methods build the arguments themselves and always pass
    /// this as sender.
    /// </summary>
    internal void OnManualFlowDeleted(ushort flowId)
    {
      var args = new OmneoIxlatoNodeManualFlowDeletedEventArgs(flowId);
      var handler = ManualFlowDeleted;
      if (handler != null) handler(this, args);
    }

    internal void OnSubscriptionDeleted(ushort receiveChannel)
    {
      var args = new OmneoIxlatoNodeSubscriptionDeletedEventArgs(receiveChannel);
      var handler = SubscriptionDeleted;
      if (handler != null) handler(this, args);
    }

    internal void OnReceiveStatusChanged(ushort receiveChannel, global::ReceiverStatus status)
    {
      // The native status becomes the managed enum by its numeric value cut to a byte, not by
      // name; for example, a native value of 2 becomes managed value 2.
      var args = new OmneoIxlatoNodeReceiveStatusChangedEventArgs(receiveChannel, (ReceiverStatus)(byte)status);
      var handler = ReceiveStatusChanged;
      if (handler != null) handler(this, args);
    }

    internal void OnRxLatencyChanged(uint currentRxLatency)
    {
      var args = new OmneoIxlatoNodeRxLatencyChangedEventArgs(currentRxLatency);
      var handler = RxLatencyChanged;
      if (handler != null) handler(this, args);
    }

    internal void OnConnectionLost()
    {
      // Connection loss has no data, so its arguments are empty.
      var args = new OmneoIxlatoNodeConnectionLostEventArgs();
      var handler = ConnectionLost;
      if (handler != null) handler(this, args);
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        DisposeManaged();
      }
      else
      {
        ReleaseNative();
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
