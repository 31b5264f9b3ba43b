using System;
using System.Net;
using System.IO;
using System.Globalization;

using Calbelia.Harmony.Web.Library.WFM.Core.Localization;
using Calbelia.Harmony.Web.Library.WFM.Core.Configuration;
using Calbelia.Harmony.Web.Library.WFM.Core.Util;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.Common.CustomExceptions;

namespace Calbelia.Harmony.Web.Library.WFM.Core.Cache
{
    /// <summary>
    /// Downloads one task package, with a single retry, stores it in the shared PackageCache, and
    /// raises TaskLoaded.
    /// </summary>
    public class TaskLoader
    {
        public delegate void TaskLoadedEventHandler(object sender, TaskLoadedEventArgs e);

        /// <summary>
        /// Temprary varable to store taskname
        /// </summary>
        private string m_TaskName;

        /// <summary>
        /// Task's source Uri string
        /// </summary>
        private String m_ClientBinSource;

        /// <summary>
        /// Task's XAP name pattern.
        /// </summary>
        private String m_TaskUriPattern;

        /// <summary>
        /// The cache that contains all the loaded packages.
        /// </summary>
        private PackageCache m_PackageCache;

        /// <summary>
        /// The latest application version.
        /// </summary>
        private String m_LatestAppVersion;

        /// <summary>
        /// Satellite Loader objet for async load the requested language xap
        /// </summary>
        public SatelliteLoader m_SatelliteLoader = null; 

        /// <summary>
        /// After the task is loaded, this event will be raised.
        /// </summary>
        public event TaskLoadedEventHandler TaskLoaded = delegate { };

        private Boolean _retryAttempted;

        /// <summary>
        /// Starts as an empty delegate so RaiseTaskLoaded can call it even when no callback was
        /// given.
        /// </summary>
        private Action<String, TaskCache> m_LoadComplete = delegate { };

        private DateTime _xapDownloadStartTime = DateTime.Now;

        /// <summary>
        /// The constructor of the TaskPackage Loader.
        /// </summary>
        /// <param name="taskName">The name of the package to be loaded.</param>
        /// <param name="clientBinSource">The ClientBin source in site configuration.</param>
        /// <param name="taskUriPattern">The pattern of the task name.</param>
        /// <param name="latestAppVersion">The app version which will be used when download xap.</param>
        /// <param name="cache">The cache cotains cached data so loader don't need to download the same package.
        /// This parameter can be null</param>
        public TaskLoader(String taskName, String clientBinSource, String taskUriPattern, String latestAppVersion, PackageCache cache)
        {
            m_TaskName = taskName;
            m_ClientBinSource = clientBinSource;
            m_TaskUriPattern = taskUriPattern;
            // Without a shared cache, each loader keeps its own, and nothing is reused between
            // loaders.
            m_PackageCache = cache == null ? new PackageCache() : cache;
            m_LatestAppVersion = latestAppVersion;
            m_SatelliteLoader = new SatelliteLoader() 
            {
                Culture = System.Globalization.CultureInfo.CurrentUICulture,
                ClientBinSource = m_ClientBinSource,
                TaskName = taskName,
                TaskUriPattern = m_TaskUriPattern,
                LatestAppVersion = m_LatestAppVersion
            };
        }

        public Uri TaskUri
        {
            // The pattern's {0} is filled with "" and {1} with the app version, then appended to
            // the ClientBin path; the result must be an absolute Uri or the constructor throws.
            get { return new Uri(PackageUtil.AppendGuidForXAPUri(m_ClientBinSource + String.Format(m_TaskUriPattern, "", m_LatestAppVersion))); }
        }

        /// <summary>
        /// Load a task using the uri.
        /// </summary>
        /// <param name="taskName">The task name to be loaded..</param>
        /// <param name="taskUriPattern">The pattern of the task name.</param>
        /// <param name="callback">The action which will be called after loading.</param>
        public void LoadTaskPackage(String taskName, string taskUriPattern, Action<String, TaskCache> callback)
        {
            m_TaskName = taskName;
            // The language pack is requested with the raw pattern, while the task package uses the
            // pattern with the token appended.
            m_TaskUriPattern = PackageUtil.AppendGuidForXAPUri(taskUriPattern);
            m_LoadComplete = callback;

            // The task package is loaded only after the language-pack callback runs, so the
            // language pack always comes first.
            m_SatelliteLoader.LoadSatelliteXap(taskUriPattern, (string uriPattern) =>
            {
                LoadTaskPackage();
              
            });
        }

        private readonly object m_CommonAssembliesLock = new object();

        private bool m_IsCommonAssembliesLoaded;

        private bool m_LoadPending;

        public bool IsCommonAssembliesLoaded
        {
            get { lock (m_CommonAssembliesLock) { return m_IsCommonAssembliesLoaded; } }
            set
            {
                bool runPending;
                lock (m_CommonAssembliesLock)
                {
                    m_IsCommonAssembliesLoaded = value;
                    runPending = value && m_LoadPending;
                    if (runPending)
                    {
                        m_LoadPending = false;
                    }
                }
                if (runPending)
                {
                    LoadTaskPackage();
                }
            }
        }

        /// <summary>
        /// Loads the WFM Task Xap of the current task name.
        /// </summary>
        public void LoadTaskPackage()
        {
            // Every task except the named login task is deferred until the common assemblies are
            // flagged as loaded; the deferred load then runs on the thread that sets the flag.
            if (!m_TaskName.Equals("Web.MartiniWeb.Tasks.Account.Login"))
            {
                lock (m_CommonAssembliesLock)
                {
                    if (!m_IsCommonAssembliesLoaded)
                    {
                        m_LoadPending = true;
                        return;
                    }
                }
            }
            // On a cache hit there is no download; the callbacks run at once, synchronously.
            if (m_PackageCache.IsPackageLoaded(TaskUri) == false)
            {
                // Resets the retry flag so each new download gets its own single retry.
                _retryAttempted = false;
                _xapDownloadStartTime = DateTime.Now;
                WebClient client = new WebClient();
                client.OpenReadCompleted += new OpenReadCompletedEventHandler(WebClient_OpenReadCompleted);
                client.OpenReadAsync(TaskUri);
            }
            else
            {
                RaiseTaskLoaded();
            }
        }
       
       
        /* Event Handler: this event will happen when the http request completes */
        protected void WebClient_OpenReadCompleted(object sender, OpenReadCompletedEventArgs e)
        {
            if (e.Error != null || e.Result == null)
            {
                // One retry only; the flag is shared by the retry's own completion handler.
                if (!_retryAttempted)
                {
                    ClientSideLogger.Log(TargetOperation.System_XAPLoading_LogEntry, UserEventType.Error, TargetType.Application, SubType.Other,
                                        new NameValuePair[]{
                                                        new NameValuePair{Name = "comment", Value = "TaskLoader:WebClient_OpenReadCompleted attempting 1 retry"},
                                                        new NameValuePair{Name = "TaskUri", Value = TaskUri.ToString()},
                                                        new NameValuePair{Name = "TaskName", Value = m_TaskName},
                                                        new NameValuePair{Name = "UTC Time", Value = (DateTime.UtcNow).ToString()},
                                                        new NameValuePair{Name = "Download TimeSpan in ms", Value = ((long)(DateTime.Now - _xapDownloadStartTime).TotalMilliseconds).ToString()}
                                        });
                    _retryAttempted = true;
                    _xapDownloadStartTime = DateTime.Now;
                    WebClient client = new WebClient();
                    client.OpenReadCompleted += new OpenReadCompletedEventHandler(WebClient_OpenReadCompleted);
                    client.OpenReadAsync(TaskUri);
                }
                else // we've already retried once and have failed
                {
                    ClientSideLogger.Log(TargetOperation.System_XAPLoading_LogEntry, UserEventType.Error, TargetType.Application, SubType.Other,
                                        new NameValuePair[]{
                                                        new NameValuePair{Name = "comment", Value = "TaskLoader:WebClient_OpenReadCompleted failed after 1 retry"},
                                                        new NameValuePair{Name = "TaskUri", Value = TaskUri.ToString()},
                                                        new NameValuePair{Name = "TaskName", Value = m_TaskName},
                                                        new NameValuePair{Name = "UTC Time", Value = (DateTime.UtcNow).ToString()},
                                                        new NameValuePair{Name = "Download TimeSpan in ms", Value = ((long)(DateTime.Now - _xapDownloadStartTime).TotalMilliseconds).ToString()}
                                        });

                    // log report exception
                    if (e.Error != null)
                    {
                        ClientSideLogger.LogException(TargetOperation.System_XAPLoading_LogEntry, UserEventType.Error, TargetType.Application, SubType.Other, "TaskLoader:WebClient_OpenReadCompleted",e.Error);
                    }

                    // throw exception
                    throw new Calbelia.Harmony.Web.Library.Common.CustomExceptions.ApplicationException { ErrorCode = CustomErrorCodes.UnknownError };
                }
            }
            else
            {
                // Logs success with the Error event type, the same as the failure entries.
                ClientSideLogger.Log(TargetOperation.System_XAPLoading_LogEntry, UserEventType.Error, TargetType.Application, SubType.Other,
                                    new NameValuePair[]{
                                                        new NameValuePair{Name = "comment", Value = "TaskLoader:WebClient_OpenReadCompleted success"},
                                                        new NameValuePair{Name = "TaskUri", Value = TaskUri.ToString()},
                                                        new NameValuePair{Name = "TaskName", Value = m_TaskName},
                                                        new NameValuePair{Name = "UTC Time", Value = (DateTime.UtcNow).ToString()},
                                                        new NameValuePair{Name = "Download TimeSpan in ms", Value = ((long)(DateTime.Now - _xapDownloadStartTime).TotalMilliseconds).ToString()}
                                    });
                // Caching must happen before RaiseTaskLoaded, which reads the package back from
                // the cache by TaskUri.
                LoadXapCache(e.Result);
                RaiseTaskLoaded();
            }
        }

        /// <summary>
        /// This method will load the http result into the package cache.
        /// </summary>
        /// <param name="packageStream">the stream of loaded http zip package.</param>
        private void LoadXapCache(Stream packageStream)
        {
            TaskCache temp = new TaskCache(packageStream);
            bool success = m_PackageCache.AddXapCache(TaskUri, temp);
            LogIfXapAlreadyLoaded(success);
        }

        private void LogIfXapAlreadyLoaded(bool successfullyAdded)
        {
            if (!successfullyAdded && !string.IsNullOrEmpty(TaskUri.AbsoluteUri) 
                && !TaskUri.AbsoluteUri.Contains("Tasks.Error.GlobalError"))
            {
                ClientSideLogger.Log(TargetOperation.Exception, UserEventType.Error, TargetType.Application, SubType.System,
                    new NameValuePair[]{
                        new NameValuePair{Name = "TaskName", Value = m_TaskName},
                        new NameValuePair{Name = "Uri",Value = TaskUri.AbsoluteUri},
                        new NameValuePair{Name = "Comments", Value = "TaskLoader: LoadXapCache: same task has been loaded twice"}}
                        );
            }
        }

        private void RaiseTaskLoaded()
        {
            // If the Uri is missing from the cache both handlers get a null TaskCache.
            TaskLoaded(this, new TaskLoadedEventArgs(m_TaskName, m_PackageCache.GetXapCache(TaskUri)));
            m_LoadComplete(m_TaskName, m_PackageCache.GetXapCache(TaskUri));
        }
    }
    /// <summary>
    /// When TaskIsLoaded event is raised, this object will carry the data.
    /// </summary>
    public class TaskLoadedEventArgs : EventArgs
    {
        /// <summary>
        /// The constructor, the two parameters will save into current member.
        /// </summary>
        /// <param name="taskName">The name of loaded task.</param>
        /// <param name="taskCache">The cache of the loaded task.</param>
        public TaskLoadedEventArgs(String taskName, TaskCache taskCache)
        {
            TaskName = taskName;
            TaskCache = taskCache;
        }

        /// <summary>
        /// The cache of the loaded task.
        /// </summary>
        public TaskCache TaskCache { get; private set; }

        /// <summary>
        /// The name of loaded task.
        /// </summary>
        public String TaskName { get; private set; }
    }
}
