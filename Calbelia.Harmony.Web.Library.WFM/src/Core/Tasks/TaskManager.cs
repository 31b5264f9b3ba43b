/*
 * Loads, starts and switches between the tasks of a Silverlight workflow application. StartTask
 * starts a task from its cached package when one is in m_TaskCaches. Otherwise LoadTask_Internal
 * downloads the package through the shared TaskLoader, and the callback stores the cache and calls
 * StartTask again. Each Task reports navigation back to task_TaskNavigated, which updates the
 * navigation stack and the stack of saved stacks, queues the target's start view and interaction
 * by task name, and starts the target. m_InteractionState is shared and replaced on load, error
 * and navigation. After every completed view transition, tasks that the layer manager no longer
 * reports as active are unsubscribed and dropped.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Net;


using System.Windows.Browser;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Core.Configuration;
using Calbelia.Harmony.Web.Library.WFM.Core.Cache;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Panels;
using System.Globalization;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Core.Configuration.Tasks;
using Calbelia.Harmony.Web.Library.WFM.Core.Configuration.Views;
using Calbelia.Harmony.Web.Library.WFM.Core.Util;


namespace Calbelia.Harmony.Web.Library.WFM.Core.Tasks
{
    public class TaskManager
    {

        private const string MainTaskName = "Web.MartiniWeb.Core";
        /// <summary>
        /// In both satellite formats, {0} is a culture suffix with a leading dot and {1} the
        /// version; culture "fr" and version "2" give
        /// "Web.MartiniWeb.Common.Assemblies.fr.xap?Version=2".
        /// </summary>
        private const string CommonSattTaskName = "Web.MartiniWeb.Common.Assemblies{0}.xap?Version={1}";
        private const string CoreSattTaskName = "Web.MartiniWeb.Core{0}.xap?Version={1}";
        private WFMConfig m_WFMConfig;

        private string m_TaskViewManagerType;

        /// <summary>
        /// Static, so it is shared by all TaskManager instances, and each constructor overwrites
        /// it; every Task gets it through Initialize each time it starts.
        /// </summary>
        private static IState m_GlobalState;
        /// <summary>
        /// Replaced by LoadTask, LoadError and every navigation event, then handed to Task.Start
        /// for the next task started.
        /// </summary>
        private IState m_InteractionState;


        public event TaskStartedEventHandler TaskStarted;

        /// <summary>
        /// Set once a SingleTask navigation happens; from then on EndTask also calls the page's
        /// EndApplication script.
        /// </summary>
        protected bool m_SingleTask;
        protected string m_LastViewWithinCurrentTask;
        /// <summary>
        /// Keyed by TaskInfo.Name; while a task is in here, task_TaskNavigated stays subscribed to
        /// its TaskNavigated event.
        /// </summary>
        protected Dictionary<string, Task> m_Tasks = new Dictionary<string, Task>();
        /// <summary>
        /// Only the first override queued for a task name is kept, until RemoveLoadingTaskInfo
        /// clears it when that task starts.
        /// </summary>
        private Dictionary<string, string> m_TaskStartViewOverrides = new Dictionary<string, string>();
        /// <summary>
        /// The last interaction queued for a name wins; entries are never removed, so a task
        /// started later without a new entry reuses the old one.
        /// </summary>
        private Dictionary<string, InteractionInfo> m_TaskInteractionCache = new Dictionary<string, InteractionInfo>();
        protected NavigationStack m_NavigationStack;
        /// <summary>
        /// Holds the navigation stacks that were set aside when an overlay opened, so the right
        /// stack can be restored when the overlay terminates.
        /// </summary>
        protected Stack<NavigationStack> m_LayerStack;
        public const int MaxStackSize = 100;

        /// <summary>
        /// Presence of a name here decides whether StartTask starts from cache or downloads the
        /// package first.
        /// </summary>
        protected Dictionary<string, TaskCache> m_TaskCaches = new Dictionary<string, TaskCache>();

        private bool isCommonAssembliesLoaded = false;

        public bool IsCommonAssembliesLoaded
        {
            get { return isCommonAssembliesLoaded; }
            // Besides storing the flag, marks the task loader's common assemblies as loaded
            // whenever a loader exists.
            set
            {
                isCommonAssembliesLoaded = value;
                if (m_TaskLoader != null)
                {
                    m_TaskLoader.IsCommonAssembliesLoaded = true;
                }
            }
        }

        private CultureInfo culture = null;
        /// <summary>
        /// Falls back, on first read, to the culture of the thread that reads it; this value is
        /// pushed to the satellite loader before each package load.
        /// </summary>
        public CultureInfo Culture
        {
            get
            {
                if (culture == null)
                {
                    culture = Thread.CurrentThread.CurrentCulture;
                }
                return culture;
            }
            set
            {
                if (culture != value)
                {
                    culture = value;
                }
            }
        }



        public string ClientBinSource { get; set; }

        public TaskManager(WFMConfig config)
            : this(config, null)
        {
        }

        /// <summary>
        /// Reads the global state from StateFactory using the config's persistence definition, with
        /// an empty client bin source and no version.
        /// </summary>
        public TaskManager(WFMConfig config, SilverlightLayerManager layerManager)
            : this(config, layerManager, StateFactory.GetStateInstance(StateType.GlobalState, config.PersistenceDef), string.Empty, null)
        {
        }

        private SilverlightLayerManager m_LayerManager;
        public SilverlightLayerManager LayerManager
        {
            get { return m_LayerManager; }

            private set { m_LayerManager = value; }
        }

        /// <summary>
        /// Shares m_LayerManager with LayerManager, so setting either changes both.
        /// </summary>
        public SilverlightLayerManager SilverlightLayerManager
        {
            get { return m_LayerManager; }

            protected set { m_LayerManager = value; }
        }

        public static IState GlobalState
        {
            get { return m_GlobalState; }
        }

        /// <summary>
        /// ClientBinSource and LatestAppVersion must be set before the TaskLoader is built, because
        /// the loader receives their values here. The ViewTransitionCompleted subscription makes
        /// every finished transition prune inactive tasks.
        /// </summary>
        public TaskManager(WFMConfig config, SilverlightLayerManager layerManager, IState globalState, string clientBinSource, string latestAppVersion)
        {
            m_WFMConfig = config;
            LayerManager = layerManager;
            m_GlobalState = globalState;
            ClientBinSource = clientBinSource;
            LatestAppVersion = latestAppVersion;
            m_TaskViewManagerType = m_WFMConfig.GetTaskViewManager();
            m_NavigationStack = new NavigationStack(MaxStackSize);
            m_LayerStack = new Stack<NavigationStack>(MaxStackSize);
            m_TaskLoader = new TaskLoader("", ClientBinSource, "", LatestAppVersion, null);
            Messenger.Subscribe<Core.Messages.ViewTransitionCompleted>(HandleViewNavigationCompleted);

        }

        /// <summary>
        /// No package is cached right after construction, so the initial task first goes through
        /// LoadTask_Internal.
        /// </summary>
        public void Start()
        {
            StartTask(m_WFMConfig.GetInitialTask());
        }

        /// <summary>
        /// Looks up the configured error entry for the condition, splits it into task and start
        /// view, queues an overlay interaction, and starts the error task with a fresh interaction
        /// state that carries the exception under the "Exception" key.
        /// </summary>
        public void LoadError(string condition, Exception ex)
        {
            string errorTaskStartView = m_WFMConfig.GlobalErrors[condition, true];
            string taskStartViewOverride = "";
            string errorTask = "";
            ToTask.ParseToTask(errorTaskStartView, out errorTask, out taskStartViewOverride);
            PrepareErrorInteractionInfo(errorTask, taskStartViewOverride);
            m_InteractionState = Core.State.StateFactory.GetStateInstance(StateType.InteractionState, null);

            m_InteractionState.SetState("Exception", ex);
            StartTask(errorTask);
        }

        /// <summary>
        /// The interaction targets "View:" plus the override view with default animations and
        /// Overlay visibility; queuing it by task name lets StartTaskFromCache pass it to
        /// Task.Start.
        /// </summary>
        private void PrepareErrorInteractionInfo(string taskName, string taskStartViewOverride)
        {
            const string ERROR_IN_ANIMATION = "defaultInAnimation";
            const string ERROR_OUT_ANIMATION = "defaultOutAnimation";

            InteractionInfo interaction = InteractionInfo.CreateDefault(new TaskInfo { StartView = taskStartViewOverride, DefaultCurrentOutAnimation = ERROR_OUT_ANIMATION, DefaultToInAnimation = ERROR_IN_ANIMATION });
            interaction.To = new ToTask("View:" + taskStartViewOverride);
            interaction.FromAction = InteractionInfo.InteractionVisibility.Overlay;

            AddLoadingTaskInfo(taskName, taskStartViewOverride, interaction);
        }

        /// <summary>
        /// Queues only the start view, not an interaction, and always downloads the package, even
        /// if it is already cached.
        /// </summary>
        public void LoadTask(string toTask)
        {
            string taskName = "";
            string startView = "";
            Web.Library.WFM.Core.Configuration.Tasks.ToTask.ParseToTask(toTask, out taskName, out startView);
            AddLoadingTaskInfo(taskName, startView);
            m_InteractionState = Core.State.StateFactory.GetStateInstance(StateType.InteractionState, null);
            LoadTask_Internal(taskName);
        }

        /// <summary>
        /// After the download, the callback stores the cache under the loaded name; the following
        /// StartTask call then finds it and goes through StartTaskFromCache.
        /// </summary>
        protected virtual void LoadTask_Internal(string taskName)
        {
            if (m_TaskLoader.m_SatelliteLoader != null)
            {
                m_TaskLoader.m_SatelliteLoader.Culture = Culture;
            }
            string xapUri = Web.Library.WFM.Core.Util.PackageUtil.AppendGuidForXAPUri(m_WFMConfig.GetXapUri(taskName));


            m_TaskLoader.LoadTaskPackage(taskName, xapUri,
                        (name, cache) =>
                        {
                            m_TaskCaches[name] = cache;
                            StartTask(name);
                        }
                    );
        }

        /// <summary>
        /// The satellite URIs use the current thread's two-letter language name, while the
        /// satellite loader gets the Culture property; these match unless Culture was set to
        /// another culture.
        /// </summary>
        public void RefreshSatelliteXaps()
        {
            if (m_TaskLoader.m_SatelliteLoader != null)
            {
                m_TaskLoader.m_SatelliteLoader.Culture = Culture;

            }

            string commonAssemSattUri = PackageUtil.AppendGuidForXAPUri(ClientBinSource + String.Format(CommonSattTaskName, "." + Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName, LatestAppVersion));
            string coreSattUri = PackageUtil.AppendGuidForXAPUri(ClientBinSource + String.Format(CoreSattTaskName, "." + Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName, LatestAppVersion));
            Uri commonAssembliesXapUri = new Uri(commonAssemSattUri);
            Uri coreXapUri = new Uri(coreSattUri);
            LoadLocalizedCommonSatelliteAssem(commonAssembliesXapUri);
            LoadLocalizedCommonSatelliteAssem(coreXapUri);
            

            // Each task already created is reloaded from its configured XAP URI, without the
            // appended guid. The callback only refreshes that task's resources and does not
            // replace its entry in m_TaskCaches.
            foreach (String taskName in m_Tasks.Keys)
                m_TaskLoader.LoadTaskPackage(taskName,
                    m_WFMConfig.GetXapUri(taskName),
                       (name, cache) =>
                       {
                           LanguageRefreshed(name, cache);
                       }
                    );
        }

        private void LanguageRefreshed(string taskName, TaskCache cache)        
        {            
            // Resources might have been changed. So we need to update all the showingviews            
            RefreshResources(taskName);        
        }

        /// <summary>
        /// If the task was removed from m_Tasks before its reload completes, the dictionary indexer
        /// throws KeyNotFoundException.
        /// </summary>
        private void RefreshResources(string taskName)
        {
            m_Tasks[taskName].RefreshResources();
        }

        /// <summary>
        /// Uses a new WebClient for each URI; the download is asynchronous, and the result is
        /// handled in webClient_OpenReadCompleted.
        /// </summary>
        private void LoadLocalizedCommonSatelliteAssem(Uri satelliteXapUri)
        {
            WebClient webClient = new WebClient();
            webClient.OpenReadCompleted += new OpenReadCompletedEventHandler(webClient_OpenReadCompleted);
            webClient.OpenReadAsync(satelliteXapUri);
        }

        void webClient_OpenReadCompleted(object sender, OpenReadCompletedEventArgs e)
        {
            // A failed download is ignored, and no satellite assembly is loaded for that URI.
            if (e.Error == null)
            {
                PackageUtil.LoadSateliteAssemblyFromXap(e.Result);
            }
        }

        protected void StartTask(string taskName)
        {
            if (m_TaskCaches.Keys.Contains(taskName))
            {
                StartTaskFromCache(taskName);
            }
            else
            {
                LoadTask_Internal(taskName);
            }

        }

        /// <summary>
        /// The steps run in this order: read the queued interaction (it may be null), create or
        /// reuse the Task, initialize it with the global state, start it, clear the queued start
        /// view, then raise TaskStarted.
        /// </summary>
        private void StartTaskFromCache(string taskName)
        {
            TaskCache taskCache = m_TaskCaches[taskName];
            TaskInfo taskInfo = taskCache.TaskConfig.TaskInfo;
            if (taskInfo == null)
            {
                throw new ArgumentException("taskInfo cannot be null, there is a problem with the task config in the task cache for task " + taskName);
            }
            InteractionInfo interactionInfo = null;
            if (m_TaskInteractionCache.ContainsKey(taskName))
            {
                interactionInfo = m_TaskInteractionCache[taskName];
            }

            Task task = CreateOrRetrieveTask(taskInfo, taskCache);
            task.Initialize(m_GlobalState);
            task.Start(m_InteractionState, interactionInfo);
            RemoveLoadingTaskInfo(taskName);
            RaiseTaskStartedEvent(this, new TaskStartedEventArgs(taskCache.TaskName));

        }


        private void RaiseTaskStartedEvent(object sender, TaskStartedEventArgs e)
        {
            if (TaskStarted != null)
            {
                TaskStarted(sender, e);
            }
        }

        /// <summary>
        /// Reuse is keyed by TaskInfo.Name from the cached config, not by the name StartTask was
        /// called with.
        /// </summary>
        private Task CreateOrRetrieveTask(TaskInfo taskInfo, TaskCache taskCache)
        {
            Task task = null;
            if (m_Tasks.ContainsKey(taskInfo.Name))
            {
                task = m_Tasks[taskInfo.Name];
            }
            else
            {
                task = CreateTask(taskInfo, taskCache);
            }
            return task;
        }

        /// <summary>
        /// Subscribing here is paired with the unsubscribes in DisposeNonActiveRunningTasks,
        /// EndTask and SingleTask. Add would throw on a duplicate name, but CreateOrRetrieveTask
        /// only calls this when the name is absent.
        /// </summary>
        private Task CreateTask(TaskInfo taskInfo, TaskCache taskCache)
        {
            IViewManager viewManager = CreateViewManager(taskCache);
            Task task = new Task(taskInfo, viewManager, m_WFMConfig.GlobalErrors);
            task.AssemblyName = taskCache.TaskConfig.AssemblyName;
            task.TaskNavigated += new TaskNavigatedEventArgs.TaskNavigatedEventHandler(task_TaskNavigated);
            m_Tasks.Add(taskInfo.Name, task);
            return task;
        }

        /// <summary>
        /// Each task gets its own view manager, bound to the shared layer manager and to the view
        /// list from its package config.
        /// </summary>
        private IViewManager CreateViewManager(TaskCache tc)
        {
            string assemblyName = tc.TaskConfig.AssemblyName;
            string parentTaskName = tc.TaskName;
            ViewInfoCollection viewInfos = tc.TaskConfig.ViewInfos;

            IViewManager viewManager = new SilverlightControlViewManager()
            {
                AssemblyName = assemblyName,
                LayerManager = m_LayerManager,
                ParentTaskName = parentTaskName
            };
            

            viewManager.ViewInfos = viewInfos;
            return viewManager;
        }        
       

        protected void task_TaskNavigated(object sender, TaskNavigatedEventArgs e)
        {
            Silverlight.Data.UIStateHelper.SuspendUI();

            InteractionInfo interaction = e.InteractionInfo;
            // Starts as the target task named by the event; the switch below may change it to the
            // current task or to a task popped from the stack.
            string fromTask = e.ToTaskName;
            string taskStartViewOverride = e.StartView;

            m_InteractionState = e.State;

            if (e.InteractionInfo.FromAction == InteractionInfo.InteractionVisibility.Terminate)
            {
                // Terminate restores the navigation stack saved when the overlay opened; Pop on an
                // empty Stack throws InvalidOperationException.
                m_NavigationStack = m_LayerStack.Pop();
            }
            if (e.InteractionInfo.To != null)
            {
                switch (e.InteractionInfo.To.ToTypes)
                {
                    case InteractionInfo.ToTypes.View:
                    case InteractionInfo.ToTypes.Redirect:
                        // For View and Redirect the target is the task that raised the event, and
                        // its From view is pushed so a later Return can come back to it.
                        fromTask = e.From;
                        m_NavigationStack.Push(e.From, e.InteractionInfo.From);
                        break;
                    case InteractionInfo.ToTypes.SingleTask:
                        SingleTask(e.From, e.InteractionInfo);
                        break;
                    case InteractionInfo.ToTypes.Return:
                        // Return pops the previous entry and rebuilds the interaction as
                        // "EndTask:task;view". For example, an entry for task A and view V gives
                        // "EndTask:A;V", and A is started with V as its start view.
                        NavigationStackItem returnItem = m_NavigationStack.GetNextView_Navigate(e.From);
                        fromTask = returnItem.TaskName;
                        taskStartViewOverride = returnItem.ViewName;

                        interaction = new InteractionInfo
                        {
                            To = new ToTask("EndTask:" + fromTask + ";" + taskStartViewOverride),
                            Condition = interaction.Condition,
                            CurrentOutAnimation = interaction.CurrentOutAnimation,
                            From = interaction.From,
                            FromAction = interaction.FromAction,
                            ToInAnimation = interaction.ToInAnimation
                        };
                        break;
                    case InteractionInfo.ToTypes.ReturnWithinTask:
                        // Like Return, except the rebuilt interaction is "View:view", so the
                        // target view is shown as a view switch rather than through EndTask.
                        NavigationStackItem returnWithInTaskItem = m_NavigationStack.GetNextView_NavigateWithInTask(e.From);
                        fromTask = returnWithInTaskItem.TaskName;
                        taskStartViewOverride = returnWithInTaskItem.ViewName;

                        interaction = new InteractionInfo
                        {
                            To = new ToTask("View:" + taskStartViewOverride),
                            Condition = interaction.Condition,
                            CurrentOutAnimation = interaction.CurrentOutAnimation,
                            From = interaction.From,
                            FromAction = interaction.FromAction,
                            ToInAnimation = interaction.ToInAnimation
                        };

                        break;
                    default:
                        m_NavigationStack.Push(e.From, e.InteractionInfo.From);
                        break;
                }
            }

            // An overlay keeps the current stack on the layer stack and starts with an empty one;
            // a later Terminate brings the saved stack back.
            if (e.InteractionInfo.FromAction == InteractionInfo.InteractionVisibility.Overlay)
            {
                m_LayerStack.Push(m_NavigationStack);
                m_NavigationStack = new NavigationStack(MaxStackSize);
            }
            // Pops from whichever stack is current, which may be the one just restored above, and
            // targets the task of the popped entry.
            if (e.FromAction == InteractionInfo.InteractionVisibility.Terminate)
            {
                NavigationStackItem item = m_NavigationStack.Pop();
                fromTask = item.TaskName;
            }

            // Queues the target's start view and interaction before StartTask, which reads them in
            // StartTaskFromCache or after the download.
            AddLoadingTaskInfo(fromTask, taskStartViewOverride, interaction);
            StartTask(fromTask);
        }

        public void HandleViewNavigationCompleted(Core.Messages.ViewTransitionCompleted navigationResult)
        {
            DisposeNonActiveRunningTasks();
        }

        private void DisposeNonActiveRunningTasks()
        {
            // Without a layer manager there is no list of active tasks, so nothing is pruned.
            if (LayerManager == null)
            {
                return;
            }
            List<string> activeRunningTasks = LayerManager.GetAllActiveTasks();

            // ToList takes the names first, because removing entries from m_Tasks while
            // enumerating it would throw InvalidOperationException.
            var taskNamesToRemove = (from task in m_Tasks
                                     where !activeRunningTasks.Contains(task.Key)
                                     select task.Key)
                                     .ToList();


            if (taskNamesToRemove.Count>0)
            {
                taskNamesToRemove.ForEach(taskName =>
                {
                    // Removing a new delegate instance works because delegates compare equal when
                    // they have the same target and method.
                    m_Tasks[taskName].TaskNavigated -= new TaskNavigatedEventArgs.TaskNavigatedEventHandler(task_TaskNavigated);
                    
                    m_Tasks.Remove(taskName);
                });
            }

        }

        /// <summary>
        /// When single-task mode is on, the browser's EndApplication script is invoked and the task
        /// is still ended; the task stays in m_Tasks until End calls back.
        /// </summary>
        private void EndTask(string from, InteractionInfo interaction)
        {
            if (m_SingleTask)
            {
                ((ScriptObject)HtmlPage.Window).Invoke("EndApplication");
            }


            m_Tasks[from].TaskNavigated -= new TaskNavigatedEventArgs.TaskNavigatedEventHandler(task_TaskNavigated);
            m_Tasks[from].End(interaction.CurrentOutAnimation, interaction.FromAction, delegate(string name)
            {
                m_Tasks.Remove(from);
            });
        }

        /// <summary>
        /// Sets single-task mode before ending the current task, so any later EndTask also ends the
        /// application.
        /// </summary>
        private void SingleTask(string from, InteractionInfo interaction)
        {
            m_SingleTask = true;
            m_Tasks[from].TaskNavigated -= new TaskNavigatedEventArgs.TaskNavigatedEventHandler(task_TaskNavigated);
            m_Tasks[from].End(interaction.CurrentOutAnimation, interaction.FromAction, delegate(string name)
            {
                m_Tasks.Remove(from);
            });
        }

        /// <summary>
        /// Always overwrites the interaction, while the start view override is kept only if none is
        /// queued yet.
        /// </summary>
        private void AddLoadingTaskInfo(string taskName,
                                        string taskStartViewOverride,
                                        InteractionInfo interactionInfo)
        {
            m_TaskInteractionCache[taskName] = interactionInfo;
            AddLoadingTaskInfo(taskName, taskStartViewOverride);
        }

        private void AddLoadingTaskInfo(string taskName,
                                        string taskStartViewOverride)
        {
            if (!m_TaskStartViewOverrides.ContainsKey(taskName))
            {
                m_TaskStartViewOverrides[taskName] = taskStartViewOverride;
            }
        }

        /// <summary>
        /// A null or empty queued override falls back to the default; an override "V2" with default
        /// "V1" returns "V2", and "" returns "V1".
        /// </summary>
        private string GetTaskStartView(string taskName, string defaultStartView)
        {
            if (m_TaskStartViewOverrides.ContainsKey(taskName))
            {
                string taskStartViewOverride = m_TaskStartViewOverrides[taskName];
                if (string.IsNullOrEmpty(taskStartViewOverride))
                {
                    return defaultStartView;
                }
                else
                {
                    return taskStartViewOverride;
                }
            }
            else
            {
                return defaultStartView;
            }
        }

        /// <summary>
        /// Clears only the start view override; the queued interaction stays in
        /// m_TaskInteractionCache.
        /// </summary>
        private void RemoveLoadingTaskInfo(string taskName)
        {
            m_TaskStartViewOverrides.Remove(taskName);
        }



        public delegate void TaskStartedEventHandler(object sender, TaskStartedEventArgs e);

        #region State.
        /// <summary>
        /// A separate instance property; it is not linked to the static m_GlobalState.
        /// </summary>
        public IState globalstate { get; set; }
        #endregion

        /// <summary>
        /// Used in the satellite XAP URIs and passed to the TaskLoader at construction; a later
        /// change does not reach that loader.
        /// </summary>
        public string LatestAppVersion { get; set; }

        /// <summary>
        /// One loader serves every task and is created in the constructor.
        /// </summary>
        private Web.Library.WFM.Core.Cache.TaskLoader m_TaskLoader;
    }
}
