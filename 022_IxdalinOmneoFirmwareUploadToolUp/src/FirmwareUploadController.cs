/*
 * Loads firmware uploader plugins from DLL folders and runs batches of device uploads on
 * background threads. ScheduleUpload turns a set of firmware images into per-device
 * IFirmwareImageUploader instances, bundles them into one Uploader and queues it. The upload
 * thread starts each queued Uploader once a semaphore grants a free slot. The Uploader receives
 * this controller, whose internal methods CanStart, UpdateUploadStatus, UpdateUploadProgress and
 * NotifyUploaderDone share the active-host list and the per-component counters under one lock.
 * Status and progress events reach subscribers through a notification thread, and finished
 * Uploaders are disposed on a separate thread; Initialize must run before scheduling and Teardown
 * stops it all.
 */
namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
   using System;
   using System.Collections.Generic;
   using System.Collections.ObjectModel;
   using System.Reflection;
   using System.IO;
   using System.Net;
   using System.Threading;
   using Oca.HostInterface.Interfaces;
   using Ixdalin.Omneo.DataTypes;
   using Ixdalin.Omneo.FirmwareImageHandling;
   using Ixdalin.Omneo.Helpers;
   using Oca.Occ.DataTypes.Framework;

   public sealed class FirmwareUploadController : BaseClass, IFirmwareUploadController
   {
      /// <summary>
      /// Milliseconds that Teardown waits for each worker thread to join, and passes to
      /// Uploader.Stop, before aborting it.
      /// </summary>
      private const Int32 THREAD_JOIN_TIMEOUT = 5000;

      /// <summary>
      /// Maps each component type to the plugin class that uploads it; filled by LoadPlugins, where
      /// the first class found for a type wins.
      /// </summary>
      private readonly Dictionary<OmneoComponent, Type> m_uploaders;
      /// <summary>
      /// Total slot count last given to Initialize or to MaxConcurrentUploads.
      /// </summary>
      private Int32 m_totalMaximumConcurrentUploads;
      /// <summary>
      /// Per-component limit read from each plugin's MaximumConcurrentUploads at load time;
      /// CanStart compares m_activeComponentTypes against it.
      /// </summary>
      private readonly Dictionary<OmneoComponent, UInt32> m_maximumConcurrentUploads;
      /// <summary>
      /// Fallback order used by ScheduleUpload when the caller passes no order or an empty one.
      /// </summary>
      private readonly List<OmneoComponent> m_uploadOrder;

      /// <summary>
      /// Uploaders waiting for a slot; Teardown closes it and sets it to null, and the
      /// null-conditional calls elsewhere allow for that.
      /// </summary>
      private BlockingQueue<Uploader> m_uploadQueue;
      private BlockingQueue<Uploader> m_disposeQueue;

      /// <summary>
      /// Counts free upload slots: RunUploads takes one before dequeuing an Uploader and
      /// NotifyUploaderDone gives it back.
      /// </summary>
      private Semaphore m_nrUploadingSemaphore;
      /// <summary>
      /// Each worker loop checks its flag once per iteration, so clearing a flag stops that loop
      /// only after its current wait returns.
      /// </summary>
      private Boolean m_runUploadThread;
      private Thread m_uploadThread;
      private Boolean m_runDisposeThread;
      private Thread m_disposeThread;

      /// <summary>
      /// Uploaders started by RunUploads and not yet reported done; Teardown stops and disposes
      /// whatever remains here.
      /// </summary>
      private readonly List<Uploader> m_activeUploads;
      /// <summary>
      /// Hosts that currently have an upload in progress; CanStart refuses a second upload to a
      /// host listed here.
      /// </summary>
      private readonly List<String> m_activeHosts;
      /// <summary>
      /// Count of running device uploads per component type. CanStart raises it and
      /// UpdateUploadStatus lowers it on Finished or Failed.
      /// </summary>
      private readonly Dictionary<OmneoComponent, UInt32> m_activeComponentTypes;
      /// <summary>
      /// Guards m_activeUploads, m_activeHosts and m_activeComponentTypes, which the upload thread,
      /// Teardown and the internal callbacks all read and change.
      /// </summary>
      private readonly Object m_activeUploadsLocker;

      /// <summary>
      /// Carries status and progress args from whichever thread reports them to RunNotification, so
      /// events are raised off the reporting thread.
      /// </summary>
      private BlockingQueue<BaseUploadEventArgs> m_notificationQueue;
      private Boolean m_runNotificationThread;
      private Thread m_notificationThread;

      /// <summary>
      /// Passed to every uploader created by ScheduleUpload as its LocalIPAddress.
      /// </summary>
      private readonly IPAddress m_localIPAddress;

      /// <summary>
      /// Handed to uploaders that implement IFirmwareUploadManagerUser; stays null until
      /// SetFirmwareUploadManager is called.
      /// </summary>
      private IFirmwareUploadManager m_firmwareUploadManager;

      private readonly ICollection<String> m_pluginDirectories;
      private Boolean m_bInitialized;

      public event EventHandler<GUIUploadEventArgs> UploadStatus;
      public event EventHandler<GUIProgressEventArgs> UploadProgress;

      /// <summary>
      /// Returns a copy of the registered component types, so a later plugin reload does not change
      /// a collection a caller already holds.
      /// </summary>
      public ReadOnlyCollection<OmneoComponent> SupportedComponents
      {
         get
         {
            var keys = m_uploaders.Keys;

            var components = new List<OmneoComponent>(keys.Count);
            components.AddRange(keys);
            return new ReadOnlyCollection<OmneoComponent>(components);
         }
      }

      public Int32 MaxConcurrentUploads
      {
         get => m_totalMaximumConcurrentUploads;

         // Replaces the semaphore only while no Uploader is active; zero or less throws
         // ArgumentOutOfRangeException. The new semaphore starts with one slot fewer than its
         // maximum, e.g. 4 gives initial count 3 and maximum 4.
         set
         {
            if (m_activeUploads.Count == 0)
            {
               if (value <= 0)
                  throw new ArgumentOutOfRangeException(nameof(value));
               if( m_nrUploadingSemaphore != null)
               {
                  m_nrUploadingSemaphore.Close();
               }
               m_nrUploadingSemaphore = new Semaphore(value - 1, value);
               m_totalMaximumConcurrentUploads = value;
            }
            else
            {
               throw new InvalidOperationException("Cannot change maximum concurrent uploads while uploads are active");
            }
         }
      }

      /// <summary>
      /// Only stores its arguments; plugins, threads and the semaphore come from Initialize. The
      /// upload order is copied, while the plugin directory collection is kept by reference.
      /// </summary>
      public FirmwareUploadController(ICollection<String> pluginDirectories, ICollection<OmneoComponent> uploadOrder, IPAddress localIPAddress)
      {
         m_uploaders = new Dictionary<OmneoComponent, Type>();
         m_maximumConcurrentUploads = new Dictionary<OmneoComponent, UInt32>();
         m_uploadOrder = new List<OmneoComponent>(uploadOrder);
         m_activeUploads = new List<Uploader>();
         m_activeHosts = new List<String>();
         m_activeComponentTypes = new Dictionary<OmneoComponent, UInt32>();
         m_activeUploadsLocker = new Object();
         m_localIPAddress = localIPAddress;
         m_pluginDirectories = pluginDirectories;
      }
      /// <summary>
      /// The first call loads the plugins, creates a semaphore with maxConcurrent free slots and
      /// starts the notification, dispose and upload threads, each after its flag is set. Later
      /// calls only reset MaxConcurrentUploads, which throws while uploads are active.
      /// </summary>
      public void Initialize(Int32 maxConcurrent)
      {
         if (!m_bInitialized)
         {
            LoadPlugins(m_pluginDirectories);

            m_nrUploadingSemaphore = new Semaphore(maxConcurrent, maxConcurrent);
            m_totalMaximumConcurrentUploads = maxConcurrent;

            m_notificationQueue = new BlockingQueue<BaseUploadEventArgs>();
            m_notificationThread = new Thread(RunNotification) { IsBackground = true, Name = "FirmwareUploadControllerNotificationThread" };
            m_runNotificationThread = true;
            m_notificationThread.Start();

            m_disposeQueue = new BlockingQueue<Uploader>();

            m_disposeThread = new Thread(RunDispose) { IsBackground = true, Name = "FirmwareUploadControllerDisposeThread" };
            m_runDisposeThread = true;
            m_disposeThread.Start();

            // The upload thread starts last, so the dispose and notification queues that the
            // callbacks feed already exist when the first Uploader runs.
            m_uploadQueue = new BlockingQueue<Uploader>();
            m_uploadThread = new Thread(RunUploads) { IsBackground = true, Name = "FirmwareUploadControllerUploadThread" };
            m_runUploadThread = true;
            m_uploadThread.Start();
            
            m_bInitialized = true;
         }
         else
         {
            MaxConcurrentUploads = maxConcurrent;
         }
      }

      /// <summary>
      /// Shuts down in stages: drop queued Uploaders, stop the upload thread so nothing new starts,
      /// stop the dispose thread, stop and dispose active Uploaders, clear the tracking state, stop
      /// the notification thread, then close the semaphore. Does nothing unless Initialize ran.
      /// </summary>
      public void Teardown()
      {
         if(m_bInitialized)
         {
            try
            {
               if (m_uploadQueue != null)
               {
                  // Each Uploader still waiting in the queue is disposed without being started;
                  // the loop ends when Dequeue(0) yields null, and an InvalidOperationException
                  // from the queue just ends the drain.
                  Uploader uploader = m_uploadQueue.Dequeue(0);
                  while (!ReferenceEquals(uploader, null))
                  {
                     uploader.Dispose();
                     uploader = m_uploadQueue.Dequeue(0);
                  }
               }
            }
            catch (InvalidOperationException)
            {
            }

            m_runUploadThread = false;
            if (!(m_uploadQueue is null))
            {
               m_uploadQueue.Close();
               m_uploadQueue = null;
            }
            if (!(m_uploadThread is null))
            {
               // A thread that does not finish within THREAD_JOIN_TIMEOUT is aborted.
               if (!m_uploadThread.Join(THREAD_JOIN_TIMEOUT))
               {
                  m_uploadThread.Abort();
               }
               m_uploadThread = null;
            }

            // The dispose queue is nulled before active Uploaders are stopped, so a
            // NotifyUploaderDone made meanwhile skips enqueueing through the null-conditional, and
            // the loop below disposes them instead.
            m_runDisposeThread = false;
            if (!(m_disposeQueue is null))
            {
               m_disposeQueue.Close();
               m_disposeQueue = null;
            }
            if (!(m_disposeThread is null))
            {
               if (!m_disposeThread.Join(THREAD_JOIN_TIMEOUT))
               {
                  m_disposeThread.Abort();
               }
               m_disposeThread = null;
            }

            if (!(m_activeUploads is null))
            {
               // Stopping works on a copy, outside the lock, so the callbacks that take
               // m_activeUploadsLocker are not blocked while each Uploader is stopped.
               List<Uploader> uploads = null;
               lock (m_activeUploadsLocker)
               {
                  uploads = new List<Uploader>(m_activeUploads);
               }

               if (!(uploads is null))
               {
                  foreach (Uploader uploader in uploads)
                  {
                     // An Uploader that does not stop within THREAD_JOIN_TIMEOUT is aborted, and
                     // each one is disposed either way.
                     if (!uploader.Stop(THREAD_JOIN_TIMEOUT))
                     {
                        uploader.Abort();
                     }
                     uploader.Dispose();
                  }
               }
            }

            lock (m_activeUploadsLocker)
            {
               m_activeUploads?.Clear();
               m_activeComponentTypes?.Clear();
               m_activeHosts?.Clear();
            }

            // The notification thread stops after the uploaders, so its queue is still available
            // to the callbacks while the uploaders above are being stopped.
            m_runNotificationThread = false;
            if (!(m_notificationQueue is null))
            {
               m_notificationQueue.Close();
               m_notificationQueue = null;
            }
            if (!(m_notificationThread is null))
            {
               if (!m_notificationThread.Join(THREAD_JOIN_TIMEOUT))
               {
                  m_notificationThread.Abort();
               }
               m_notificationThread = null;
            }

            if (!(m_nrUploadingSemaphore is null))
            {
               m_nrUploadingSemaphore.Close();
               m_nrUploadingSemaphore = null;
            }

            m_bInitialized = false;
         }
      }

      /// <summary>
      /// Builds one uploader per image, configures it and reports it as Wait with progress 0.
      /// Checks stop at the first image with a blank host, null data, an unregistered component or
      /// a failed instantiation; then the uploaders already created are disposed, nothing is queued
      /// and false is returned. Otherwise all of them go into one Uploader on the upload queue.
      /// Events already sent for earlier images stay sent.
      /// </summary>
      public Boolean ScheduleUpload(Boolean secure, Collection<FirmwareImageData> images, ReadOnlyCollection<OmneoComponent> uploadOrder,
                                    ReadOnlyDictionary<UInt32, ReadOnlyCollection<OcaVersion>> currentVersion)
      {
         if (images == null)
         {
            throw new ArgumentNullException(nameof(images));
         }
         Boolean bAllOk = true;

         List<OmneoComponent> orderedComponents;
         // A non-empty caller order overrides the default order given to the constructor.
         if (uploadOrder != null && uploadOrder.Count > 0)
         {
            orderedComponents = new List<OmneoComponent>(uploadOrder);
         }
         else
         {
            orderedComponents = new List<OmneoComponent>(m_uploadOrder);
         }

         // Maps each uploader to its image's physical device ID, which later status and progress
         // reports carry.
         Dictionary<IFirmwareImageUploader, UInt64> uploaders = new Dictionary<IFirmwareImageUploader, UInt64>();
         List<IFirmwareImageUploader> componentsWithDefaultUploadOrder = new List<IFirmwareImageUploader>();
         Dictionary<OmneoComponent,List<IFirmwareImageUploader>> componentsWithSpecifiedUploadOrder = new Dictionary<OmneoComponent, List<IFirmwareImageUploader>>();

         foreach (FirmwareImageData unit in images)
         {
            if (unit.HostOrIPAddress.Trim().Length == 0)
            {
               OcfHostInterface.LogError("No host name or IP address is given");
               bAllOk = false;
            }

            if (unit.GetData() == null)
            {
               OcfHostInterface.LogError("No data to upload given for component {0}", unit.Component);
               bAllOk = false;
            }

            // The plugin lookup runs only if the earlier checks passed, and it guards the
            // dictionary index below.
            if (bAllOk && !m_uploaders.ContainsKey(unit.Component))
            {
               OcfHostInterface.LogError("Uploader for {0} not available", unit.Component);
               bAllOk = false;
            }

            IFirmwareImageUploader uploader = null;
            if (bAllOk)
            {
               // Creates a fresh instance of the plugin class per image, so each device gets its
               // own uploader.
               uploader = Activator.CreateInstance(m_uploaders[unit.Component]) as IFirmwareImageUploader;
               if (ReferenceEquals(uploader, null))
               {
                  OcfHostInterface.LogError("Uploader for {0} on host {1}:{2} could not be created", unit.Component, unit.HostOrIPAddress, unit.Port);
                  bAllOk = false;
               }
            }

            if (bAllOk)
            {
               uploader.UseIpV6 = unit.UseIPv6;
               uploader.HostOrIpAddress = unit.HostOrIPAddress;
               uploader.Port = unit.Port;
               uploader.LocalIPAddress = m_localIPAddress;
               uploader.Secure = secure;
               uploader.SetData(unit.GetData(), unit.Crc);

               // Optional plugin capabilities: the manager, and the image headers with current
               // versions, go only to uploaders that implement the matching interface.
               IFirmwareUploadManagerUser firmwareUploadManagerUser = uploader as IFirmwareUploadManagerUser;
               if (!(firmwareUploadManagerUser is null))
               {
                  firmwareUploadManagerUser.SetFirmwareUploadManager(m_firmwareUploadManager);
               }

               IFirmwareUploadFirmwareInformation firmwareUploadFirmwareInformation = uploader as IFirmwareUploadFirmwareInformation;
               if (!(firmwareUploadFirmwareInformation is null))
               {
                  firmwareUploadFirmwareInformation.SetFirmwareUploadFirmwareInformation(unit.Header, unit.ComponentHeader, currentVersion);
               }
            }

            if (bAllOk)
            {
               UpdateUploadStatus(uploader, unit.PhysicalDeviceId, FirmwareUploadStatus.Wait);
               UpdateUploadProgress(uploader, unit.PhysicalDeviceId, 0.0);
            }
            // bAllOk is never reset, so the first failing image ends the loop, and that image's
            // uploader is in no list.
            if (!bAllOk)
            {
               break;
            }

            // Components named in the order are grouped per component in image order, and every
            // other uploader goes into one default list. E.g. order [A, B] with images A1, C1, A2
            // gives A→[A1, A2] and default [C1].
            if (orderedComponents.Contains(unit.Component))
            {
               if (componentsWithSpecifiedUploadOrder.TryGetValue(unit.Component, out List<IFirmwareImageUploader> uploaderList))
               {
                  uploaderList.Add(uploader);
               }
               else
               {
                  var newList = new List<IFirmwareImageUploader>(1) { uploader };
                  componentsWithSpecifiedUploadOrder.Add(unit.Component, newList);
               }
            }
            else
            {
               componentsWithDefaultUploadOrder.Add(uploader);
            }
            uploaders.Add(uploader, unit.PhysicalDeviceId);
         }

         // With no images nothing is queued and true is returned.
         if (componentsWithDefaultUploadOrder.Count > 0 || componentsWithSpecifiedUploadOrder.Count > 0)
         {
            if (bAllOk)
            {
               // If Teardown has already cleared the queue, nothing is queued, yet true is still
               // returned.
               m_uploadQueue?.Enqueue(new Uploader(this, uploaders, orderedComponents, componentsWithDefaultUploadOrder, componentsWithSpecifiedUploadOrder));
            }
            else
            {
               foreach (IFirmwareImageUploader item in componentsWithDefaultUploadOrder)
               {
                  item.Dispose();
               }
               componentsWithDefaultUploadOrder.Clear();

               foreach (List<IFirmwareImageUploader> list in componentsWithSpecifiedUploadOrder.Values)
               {
                  foreach (IFirmwareImageUploader item in list)
                  {
                     item.Dispose();
                  }
               }
               componentsWithSpecifiedUploadOrder.Clear();
            }
         }
         return bAllOk;
      }

      /// <summary>
      /// Only affects uploaders created by later ScheduleUpload calls, because the manager is
      /// handed over when each uploader is created.
      /// </summary>
      public void SetFirmwareUploadManager(IFirmwareUploadManager firmwareUploadManager)
      {
         m_firmwareUploadManager = firmwareUploadManager ?? throw new ArgumentNullException(nameof(firmwareUploadManager));
      }

      /// <summary>
      /// Runs Teardown first and calls the base Dispose even if Teardown throws.
      /// </summary>
      protected override void Dispose(Boolean disposing)
      {
         try
         {
            Teardown();
         }
         finally
         {
            base.Dispose(disposing);
         }
      }

      /// <summary>
      /// Logs the new state and queues a status event; Finished or Failed also frees the host and
      /// lowers the component count. E.g. with two active uploads of one component, a Failed report
      /// leaves one.
      /// </summary>
      internal void UpdateUploadStatus(IFirmwareImageUploader uploader, UInt64 physicalDeviceId, FirmwareUploadStatus status)
      {
         OcfHostInterface.LogInfo("Uploader for {0} on {1}:{2} is now {3}", (OmneoComponent)uploader.ComponentType, uploader.HostOrIpAddress, uploader.Port, status);
         if (FirmwareUploadStatus.Failed == status || FirmwareUploadStatus.Finished == status)
         {
            lock (m_activeUploadsLocker)
            {
               m_activeHosts.Remove(uploader.HostOrIpAddress);
               if (m_activeComponentTypes.ContainsKey((OmneoComponent)uploader.ComponentType))
               {
                  m_activeComponentTypes[(OmneoComponent)uploader.ComponentType] = m_activeComponentTypes[(OmneoComponent)uploader.ComponentType] - 1;
               }
            }
         }

         m_notificationQueue?.Enqueue(new GUIUploadEventArgs(uploader.ComponentType, uploader.HostOrIpAddress, uploader.Port, status, physicalDeviceId));
      }

      /// <summary>
      /// Progress is only queued, and subscribers get it on the notification thread; no tracking
      /// state changes.
      /// </summary>
      internal void UpdateUploadProgress(IFirmwareImageUploader uploader, UInt64 physicalDeviceId, Double progress)
      {
         m_notificationQueue?.Enqueue(new GUIProgressEventArgs(uploader.ComponentType, uploader.HostOrIpAddress, uploader.Port, progress, physicalDeviceId));
      }

      /// <summary>
      /// Removes the Uploader from the active list and queues it for disposal under the lock, then
      /// returns its semaphore slot so RunUploads can start the next queued Uploader.
      /// </summary>
      internal void NotifyUploaderDone(Uploader uploader)
      {
         lock (m_activeUploadsLocker)
         {
            m_activeUploads?.Remove(uploader);
            m_disposeQueue?.Enqueue(uploader);
         }
         m_nrUploadingSemaphore?.Release();
      }

      /// <summary>
      /// Grants a start only if the host is not busy and the component's active count is below its
      /// plugin limit, and then claims both in the same lock, so two callers cannot take the last
      /// slot. A null host is never granted. E.g. limit 2 with 2 active gives false; with 1 active
      /// it gives true and the count becomes 2.
      /// </summary>
      internal Boolean CanStart(IFirmwareImageUploader uploader)
      {
         Boolean scheduled = false;
         if (!ReferenceEquals(uploader.HostOrIpAddress, null))
         {
            lock (m_activeUploadsLocker)
            {
               scheduled = true;
               if (m_activeHosts.Contains(uploader.HostOrIpAddress))
               {
                  scheduled = false;
               }
               // The limit is read only when a count exists, that is after the component's first
               // start.
               if (m_activeComponentTypes.TryGetValue((OmneoComponent)uploader.ComponentType, out UInt32 dummy) &&
                   m_activeComponentTypes[(OmneoComponent)uploader.ComponentType] >= m_maximumConcurrentUploads[(OmneoComponent)uploader.ComponentType])
               {
                  scheduled = false;
               }
               if (scheduled)
               {
                  m_activeHosts.Add(uploader.HostOrIpAddress);
                  if (m_activeComponentTypes.ContainsKey((OmneoComponent)uploader.ComponentType))
                  {
                     m_activeComponentTypes[(OmneoComponent)uploader.ComponentType] = m_activeComponentTypes[(OmneoComponent)uploader.ComponentType] + 1;
                  }
                  else
                  {
                     m_activeComponentTypes.Add((OmneoComponent)uploader.ComponentType, 1);
                  }
               }
            }
         }
         return scheduled;
      }

      /// <summary>
      /// Rebuilds the registrations from scratch by scanning each directory for *.dll files and
      /// checking every type in each. A matching type is instantiated once to read ComponentType
      /// and MaximumConcurrentUploads, then disposed. Load errors skip the file, and directory
      /// errors skip the directory.
      /// </summary>
      private void LoadPlugins(ICollection<String> pluginDirectories)
      {
         m_uploaders.Clear();
         m_maximumConcurrentUploads.Clear();

         foreach (var directory in pluginDirectories)
         {
            try
            {
               foreach (var file in Directory.GetFiles(directory, "*.dll"))
               {
                  try
                  {
                     Type[] classes = Assembly.LoadFile(new FileInfo(file).FullName).GetTypes();
                     foreach (Type t in classes)
                     {
                        // GetInterface by name matches the simple interface name, not the exact
                        // type; the as-cast below turns away a type whose interface of that name
                        // is a different one.
                        Type i = t.GetInterface(typeof(IFirmwareImageUploader).Name);
                        if (null != i)
                        {
                           try
                           {
                              IFirmwareImageUploader uploader = Activator.CreateInstance(t) as IFirmwareImageUploader;
                              if (!ReferenceEquals(uploader, null))
                              {
                                 OmneoComponent type = (OmneoComponent)uploader.ComponentType;
                                 if (!m_uploaders.ContainsKey(type))
                                 {
                                    m_uploaders.Add(type, t);
                                    m_maximumConcurrentUploads.Add(type, (UInt32)uploader.MaximumConcurrentUploads);
                                    OcfHostInterface.LogInfo("Found uploader for type {0} in '{1}'", type, file);
                                 }
                                 else
                                 {
                                    OcfHostInterface.LogWarning("Uploader for type {0} already registered; registered class: {1}; assembly: '{2}'", type, m_uploaders[type].Name, m_uploaders[type].Assembly.Location);
                                 }
                                 // The probe instance is disposed whether or not its type was
                                 // registered.
                                 uploader.Dispose();
                              }
                           }
                           catch (MissingMethodException miex)
                           {
                              // Activator.CreateInstance throws this for a class without a public
                              // parameterless constructor, and the type is then skipped.
                              OcfHostInterface.LogError("Class {0} cannot be instantiated. {1}", t.Name, miex.Message);
                           }
                        }
                     }
                  }
                  catch (BadImageFormatException)
                  {
                     OcfHostInterface.LogWarning("Ignored {0}. This is not a .NET assembly.", file);
                  }
                  catch (ReflectionTypeLoadException)
                  {
                     OcfHostInterface.LogWarning("Cannot load types from {0}", file);
                  }
                  catch (NotSupportedException)
                  {
                     OcfHostInterface.LogWarning("Failed to load {0}", file);
                  }
                  catch (TypeLoadException)
                  {
                     OcfHostInterface.LogWarning("Cannot load types from {0}", file);
                  }
                  catch (FileNotFoundException)
                  {
                     OcfHostInterface.LogWarning("Failed to load {0}", file);
                  }
                  catch (FileLoadException)
                  {
                     OcfHostInterface.LogWarning("Failed to load {0}", file);
                  }
               }
            }
            catch (DirectoryNotFoundException)
            {
               OcfHostInterface.LogError("Directory '{0}' not found", directory);
            }
            catch (ArgumentException)
            {
               OcfHostInterface.LogError("Directory '{0}' illegal", directory);
            }
         }
      }

      /// <summary>
      /// Loops until its flag is cleared: takes a semaphore slot, waits for the next Uploader,
      /// records it as active and starts it. Taking the slot before dequeuing means that, with all
      /// slots in use, the thread blocks on the semaphore, not the queue.
      /// </summary>
      private void RunUploads()
      {
         while (m_runUploadThread)
         {
            m_nrUploadingSemaphore?.WaitOne();

            Uploader uploader = null;
            try
            {
               uploader = m_uploadQueue?.Dequeue();
            }
            catch (InvalidOperationException)
            {
            }

            if (!ReferenceEquals(uploader, null))
            {
               lock (m_activeUploadsLocker)
               {
                  // Added to the active list before Start, so a NotifyUploaderDone that follows
                  // soon after finds it to remove.
                  m_activeUploads.Add(uploader);
               }
               uploader.Start();
            }
         }
      }

      /// <summary>
      /// Disposes the finished Uploaders handed over by NotifyUploaderDone on this thread, not on
      /// the thread that reported completion.
      /// </summary>
      private void RunDispose()
      {
         while (m_runDisposeThread)
         {
            Uploader uploader = null;
            try
            {
               uploader = m_disposeQueue?.Dequeue();
            }
            catch (InvalidOperationException)
            {
            }

            uploader?.Dispose();
         }
      }

      /// <summary>
      /// Raises queued events in queue order on this background thread, so handlers run off the
      /// reporting thread. Status args go to UploadStatus, progress args to UploadProgress, and
      /// anything else is logged. Only InvalidOperationException from a handler is caught and
      /// logged.
      /// </summary>
      private void RunNotification()
      {
         while (m_runNotificationThread)
         {
            BaseUploadEventArgs eventArgs = null;
            try
            {
               eventArgs =  m_notificationQueue?.Dequeue();
            }
            catch (InvalidOperationException)
            {
            }

            try 
            { 
               if (!ReferenceEquals(eventArgs, null))
               {
                  GUIUploadEventArgs ea = eventArgs as GUIUploadEventArgs;
                  if (!ReferenceEquals(ea, null))
                  {
                     UploadStatus?.Invoke(this, ea);
                  }
                  else
                  {
                     GUIProgressEventArgs pa = eventArgs as GUIProgressEventArgs;
                     if (!ReferenceEquals(pa, null))
                     {
                        UploadProgress?.Invoke(this, pa);
                     }
                     else
                     {
                        OcfHostInterface.LogWarning("Unknown event type ({0}) received for notification", eventArgs.GetType().Name);
                     }
                  }
               }
            }
            catch (InvalidOperationException inEx)
            {
               OcfHostInterface.LogWarning("Error in dispatching GUI events {0} {1} {2}", inEx.Message, inEx.Source, inEx.StackTrace);
            }
         }
      }
   }
}
