/*
 * Tests the workflow framework without a running host. Task configurations are read from the task
 * projects' WFMTaskConfig.xml files and checked against the shipped WFMConfig. A task's navigation
 * is driven through a recording view manager. Further tests cover global error routing, overrides
 * in a navigation chain of responsibility, the navigation stack's return rule, and how a view is
 * wired to its view model. A task manager is fed packages built in memory. LoginTask and the
 * consistency test find the source tree by walking up from the test's base directory until the
 * Login task folder appears.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Windows.Controls;
using Calbelia.Harmony.Web.Library.WFM.Core.Cache;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Panels;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.UserControls;
using System.Windows;
using System.Xml.Linq;
using Calbelia.Harmony.Web.Library.WFM.Core.Configuration;
using Calbelia.Harmony.Web.Library.WFM.Core.Configuration.Tasks;
using Calbelia.Harmony.Web.Library.WFM.Core.Configuration.Views;
using Calbelia.Harmony.Web.Library.WFM.Core.NavigationController;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.Library.WFM.Core.Tasks;
using Calbelia.Harmony.Web.Library.WFM.Core.Views;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Xunit;

namespace Calbelia.Harmony.Web.Tests
{
    public class WorkflowTests
    {
        /// <summary>
        /// The Login task's name as the configuration uses it. Its source folder has the same name
        /// with an added "Calbelia.Harmony." prefix.
        /// </summary>
        private const string Login = "Web.MartiniWeb.Tasks.Account.Login";

        /// <summary>Records what the task asks of its views.</summary>
        private class RecordingViewManager : IViewManager
        {
            public event ViewChangeEventArgs.ViewChangeEventHandler ViewChanged;
            public event NavigateEventArgs.NavigateEventHandler Navigated;
            public ViewInfoCollection ViewInfos { get; set; }
            /// <summary>
            /// Each entry reads "viewName:fromAction". A start view shown by substitution is
            /// therefore recorded as "InitialView:Substitute".
            /// </summary>
            public List<string> Activated = new List<string>();

            public void ActivateView(string viewName, InteractionInfo.InteractionVisibility fromAction, StateList state, INavigationController controller, string toInAnimation, string currentOutAnimation, Point layeroffset)
            {
                Activated.Add(viewName + ":" + fromAction);
            }

            public void RefreshResources() { }

            public void TerminateLayer(StateList state, INavigationController controller, string toInAnimation, string currentOutAnimation) { }

            public void ViewNavigates(string view, string condition)
            {
                // Navigated is raised without a null check, so ViewNavigates needs a subscriber.
                // The tests below rely on the task built by LoginTask having subscribed by the
                // time they call it.
                Navigated(this, new NavigateEventArgs(view, condition, null));
            }
        }

        /// <summary>
        /// Every test that needs the shipped configuration builds a fresh one here. Initialize is
        /// called before the initial task, xap URIs or global errors are read.
        /// </summary>
        private static WFMConfig ShippedConfig()
        {
            var config = new WFMConfig();
            config.Initialize();
            return config;
        }

        private static Task LoginTask(RecordingViewManager views, List<TaskNavigatedEventArgs> navigations)
        {
            string dir = System.AppContext.BaseDirectory;
            // If no ancestor holds the folder, GetDirectoryName eventually returns null and
            // Path.Combine throws ArgumentNullException.
            while (!Directory.Exists(Path.Combine(dir, "Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login")))
                dir = Path.GetDirectoryName(dir);
            XElement root = XDocument.Load(Path.Combine(dir, "Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login/src/WFMTaskConfig.xml")).Root;
            // The shipped global errors are handed to the task. An outcome that has no interaction
            // is then routed to the error task, as
            // AnOutcomeWithoutInteractionIsAGlobalErrorOverlay shows.
            var task = new Task(new TaskInfo(root.Element("task")), views, ShippedConfig().GlobalErrors) { AssemblyName = typeof(Task).Assembly.FullName };
            // Events are appended in the order they are raised, so tests read navigations[0],
            // navigations[1] in the order they reported outcomes.
            task.TaskNavigated += (s, e) => navigations.Add(e);
            task.Initialize(StateFactory.GetStateInstance(StateType.GlobalState));
            return task;
        }

        [Fact]
        public void EveryTasksConfigurationLoadsAndEachInteractionLeadsToAConfiguredView()
        {
            string dir = System.AppContext.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "Calbelia.Harmony.Web.MartiniWeb.Tasks.Account.Login")))
                dir = Path.GetDirectoryName(dir);
            var tasks = new Dictionary<string, TaskInfo>();
            // Searches the whole tree below the found directory. The check on the next line keeps
            // only files under task projects, whose paths contain the task prefix.
            foreach (string file in Directory.GetFiles(dir, "WFMTaskConfig.xml", SearchOption.AllDirectories))
            {
                if (!file.Contains("Calbelia.Harmony.Web.MartiniWeb.Tasks.")) continue;
                var info = new TaskInfo(XDocument.Load(file).Root.Element("task"));
                // Dictionary.Add throws on a duplicate key, so two configurations declaring the
                // same task name fail the test here.
                tasks.Add(info.Name, info);
            }
            WFMConfig config = ShippedConfig();
            // Exactly seven task projects are expected; a task added or removed changes this
            // count.
            Assert.Equal(7, tasks.Count);
            var wrong = new List<string>();
            int count = 0;
            foreach (TaskInfo task in tasks.Values)
            {
                // The result is not checked. Each task name only has to be accepted by the shipped
                // configuration without the call throwing.
                config.GetXapUri(task.Name);
                // The ViewInfos indexer yields null for an unknown view name. Every missing-view
                // check below relies on this.
                if (task.ViewInfos[task.StartView] == null) wrong.Add(task.Name + " start " + task.StartView);
                foreach (InteractionInfoCollection fromView in task.InteractionInfos)
                    foreach (InteractionInfo interaction in fromView)
                    {
                        count++;
                        // Labels each problem, for example "Web.MartiniWeb.Tasks.Account.Login
                        // InitialView:welcome", so the final assertion names the offending
                        // interaction.
                        string where = task.Name + " " + interaction.From + ":" + interaction.Condition;
                        if (task.ViewInfos[interaction.From] == null) wrong.Add(where + " from no view");
                        if (interaction.To.ToTypes == InteractionInfo.ToTypes.View && task.ViewInfos[interaction.To.ViewName] == null)
                            wrong.Add(where + " to " + interaction.To.ViewName);
                        if (interaction.To.ToTypes == InteractionInfo.ToTypes.Task)
                        {
                            string taskName, viewName;
                            // Splits the interaction's target into a task name and an optional
                            // view name. An empty view name skips the view check on the next line.
                            ToTask.ParseToTask(interaction.To.ToLocation, out taskName, out viewName);
                            if (!tasks.ContainsKey(taskName)) wrong.Add(where + " to task " + taskName);
                            else if (viewName != "" && tasks[taskName].ViewInfos[viewName] == null) wrong.Add(where + " to " + taskName + ";" + viewName);
                        }
                    }
            }
            // Problems are collected rather than asserted one by one, so a single failure lists
            // all of them.
            Assert.Empty(wrong);
            // Guards against the loops passing because they found almost nothing to check.
            Assert.True(count > 500, count + " interactions");
        }

        [Fact]
        public void TheShippedConfigurationStartsWithTheLoginTask()
        {
            WFMConfig config = ShippedConfig();
            Assert.Equal(Login, config.GetInitialTask());
            // The URI is returned unformatted; its {0} and {1} placeholders stay for the caller to
            // fill.
            Assert.Equal(Login + "{0}.xap?Version={1}", config.GetXapUri(config.GetInitialTask()));
        }

        [Fact]
        public void TheLoginTaskShowsItsStartViewAndNavigatesByOutcome()
        {
            var views = new RecordingViewManager();
            var navigations = new List<TaskNavigatedEventArgs>();
            Task task = LoginTask(views, navigations);

            // Start with null arguments must activate only the start view, substituted into place.
            task.Start(null, null);
            Assert.Equal(new[] { "InitialView:Substitute" }, views.Activated);

            // "welcome" from InitialView leads to a view inside this task. "home" below leads to
            // another task, so the second event carries ToTaskName instead.
            views.ViewNavigates("InitialView", "welcome");
            Assert.Equal(InteractionInfo.ToTypes.View, navigations[0].InteractionInfo.To.ToTypes);
            Assert.Equal("WelcomeView", navigations[0].InteractionInfo.To.ViewName);

            views.ViewNavigates("InitialView", "home");
            Assert.Equal("Web.MartiniWeb.Tasks.Dashboard.Main", navigations[1].ToTaskName);
        }

        [Fact]
        public void AnOutcomeWithoutInteractionIsAGlobalErrorOverlay()
        {
            var views = new RecordingViewManager();
            var navigations = new List<TaskNavigatedEventArgs>();
            // Start is not called here. The task reacts to ViewNavigates from the moment LoginTask
            // returns it.
            LoginTask(views, navigations);

            // No interaction matches this outcome, so the global error entry decides: an overlay
            // of the error task.
            views.ViewNavigates("WelcomeView", "noSuchOutcome");

            Assert.Equal(InteractionInfo.InteractionVisibility.Overlay, navigations[0].FromAction);
            Assert.Equal("Web.MartiniWeb.Tasks.Error.GlobalError", navigations[0].ToTaskName);
        }

        [Fact]
        public void AnExceptionConditionLeadsToTheGlobalErrorTask()
        {
            GlobalErrorCollection errors = ShippedConfig().GlobalErrors;
            // The boolean picks the form of the target: true gives the bare task name, false keeps
            // the "Task:" prefix.
            Assert.Equal("Web.MartiniWeb.Tasks.Error.GlobalError", errors["Exception:System.NullReferenceException", true]);
            Assert.Equal("Task:Web.MartiniWeb.Tasks.Error.GlobalError", errors["Exception:System.NullReferenceException", false]);
        }

        /// <summary>
        /// Registers one override, mapping LoginView with "login" to a fixed result. Handles lets a
        /// test make CanHandle refuse so the request moves to Next.
        /// </summary>
        private class Overriding : NavigationChainOfResponsibility
        {
            public bool Handles = true;
            public Overriding(string result) { AddOverride("LoginView", "login", s => result); }
            protected override bool CanHandle(StateList stateList) { return Handles; }
        }

        [Fact]
        public void TheFirstNavigatorThatCanHandleAnOverrideDecides()
        {
            // first refuses, so its "home" override is never used and the second navigator's
            // "addDevices" decides.
            var first = new Overriding("home") { Handles = false };
            first.Next = new Overriding("addDevices");

            Assert.Equal("addDevices", first.Navigate("LoginView", "login"));
            // No override exists for "cancel", so the condition passes through unchanged.
            Assert.Equal("cancel", first.Navigate("LoginView", "cancel"));
        }

        [Fact]
        public void AReturnSkipsTheViewsOfTheTaskReturnedFrom()
        {
            var stack = new NavigationStack(100);
            stack.Push(Login, "InitialView");
            stack.Push("Web.MartiniWeb.Tasks.Device.AddDevice", "ModelSearchView");
            stack.Push("Web.MartiniWeb.Tasks.Device.AddDevice", "DeviceMetaDataView");

            // Returning from AddDevice skips both of its stacked views. The entry pushed before
            // them, Login's InitialView, comes back.
            NavigationStackItem back = stack.GetNextView_Navigate("Web.MartiniWeb.Tasks.Device.AddDevice");

            Assert.Equal(Login, back.TaskName);
            Assert.Equal("InitialView", back.ViewName);
        }

        /// <summary>
        /// Counts calls to Activated. Next reports the outcome "next" through the view it is
        /// attached to.
        /// </summary>
        private class CountingViewModel : ViewModel
        {
            public int Activations;
            protected override void Activated() { Activations++; }
            public void Next() { Navigate("next"); }
        }

        [Fact]
        public void AViewModelNavigatesThroughItsViewAndHearsItsActivation()
        {
            var viewModel = new CountingViewModel { State = new StateList() };
            var view = new View { ViewName = "First", ViewModel = viewModel };
            var heard = new List<string>();
            view.Navigated += (s, e) => heard.Add(e.From + ":" + e.Condition);

            // A single Activate(true) must lead to exactly one Activated call on the view model.
            view.Activate(true);
            viewModel.Next();

            Assert.Equal(1, viewModel.Activations);
            Assert.Equal(new[] { "First:next" }, heard);
            // Assigning ViewModel also makes it the view's DataContext, the same instance rather
            // than a copy.
            Assert.Same(viewModel, view.DataContext);
        }

        /// <summary>
        /// Two distinct view types let the task manager test tell by type which view is on top. The
        /// generated configuration names them by FullName.
        /// </summary>
        public class FirstTestView : View { }

        public class SecondTestView : View { }

        /// <summary>Takes its task packages from memory instead of the ClientBin.</summary>
        private class InMemoryTaskManager : TaskManager
        {
            /// <summary>
            /// LoadTask_Internal below supplies every package itself, in place of loading it from
            /// the base URL given here.
            /// </summary>
            public InMemoryTaskManager(WFMConfig config, SilverlightLayerManager layers)
                : base(config, layers, StateFactory.GetStateInstance(StateType.GlobalState), "http://127.0.0.1/ClientBin/", "1") { }

            protected override void LoadTask_Internal(string taskName)
            {
                // The package is cached under the task's name before StartTask, so the task starts
                // from this in-memory package.
                m_TaskCaches[taskName] = new TaskCache(Package(taskName));
                StartTask(taskName);
            }

            private static Stream Package(string taskName)
            {
                var xap = new MemoryStream();
                // leaveOpen is true so that disposing the archive writes its directory to xap
                // while leaving the stream usable.
                using (var zip = new ZipArchive(xap, ZipArchiveMode.Create, true))
                {
                    using (var w = new StreamWriter(zip.CreateEntry("AppManifest.xaml").Open()))
                        w.Write("<Deployment xmlns=\"http://schemas.microsoft.com/client/2007/deployment\" EntryPointAssembly=\"Tests\"><Deployment.Parts /></Deployment>");
                    // A task whose start view is First, with one interaction: "next" substitutes
                    // Second in First's place.
                    using (var w = new StreamWriter(zip.CreateEntry("WFMTaskConfig.xml").Open()))
                        w.Write("<wfmtask assembly=\"Tests\"><task name=\"" + taskName + "\" startview=\"First\" defaultToInAnimation=\"in\" defaultCurrentOutAnimation=\"out\">"
                            + "<persistence name=\"{GUID}\" pattern=\"task:{0}\" /><views>"
                            + "<view name=\"First\" type=\"" + typeof(FirstTestView).FullName + "\"><interaction condition=\"next\" to=\"View:Second\" fromAction=\"Substitute\" /></view>"
                            + "<view name=\"Second\" type=\"" + typeof(SecondTestView).FullName + "\" /></views></task></wfmtask>");
                }
                // Rewound after the archive is closed, so readers see the zip from its start.
                xap.Position = 0;
                return xap;
            }
        }

        [Fact]
        public void TheTaskManagerShowsTheInitialTasksStartViewAndFollowsAnOutcome()
        {
            var config = new WFMConfig();
            // A minimal configuration: initial task T, a xap pattern with the two placeholders,
            // and a default error sending to task E.
            config.Load(XElement.Parse("<wfm initialTask=\"T\"><task name=\"T\" xap=\"T{0}.xap?Version={1}\" /><error condition=\"default\" to=\"Task:E\" /></wfm>"));
            var root = new Grid();
            // Two elements tagged "Layer" give LayerParser two layers to find. The test then looks
            // only at the top one.
            root.Children.Add(new WFMLayer { Tag = "Layer" });
            root.Children.Add(new WFMLayer { Tag = "Layer" });
            var parser = new LayerParser();
            parser.Initialize(root);
            var layers = new SilverlightLayerManager();
            layers.Initialize(parser.Layers);

            new InMemoryTaskManager(config, layers).Start();
            Assert.IsType<FirstTestView>(layers.GetViewInTopLayer());

            // The outcome replaces First with Second in the same layer, and T stays the only
            // active task.
            layers.GetViewInTopLayer().Navigate("next");
            Assert.IsType<SecondTestView>(layers.GetViewInTopLayer());
            Assert.Equal(new[] { "T" }, layers.GetAllActiveTasks());
        }
    }
}
