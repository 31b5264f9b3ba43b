#pragma warning disable 1591
namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Tasks_Device_AddDevice_FixAnInputView : Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject
    {
        private static global::System.Resources.ResourceManager _resourceManager;
        private static object _internalSyncObject;

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((_resourceManager == null))
                {
                    // create a mini lock and recheck
                    System.Threading.Monitor.Enter(InternalSyncObject);
                    try
                    {
                        if ((_resourceManager == null))
                        {
                            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks.Device.AddD" +
                                    "evice.FixAnInputView", typeof(Tasks_Device_AddDevice_FixAnInputView).Assembly);
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, temp);
                        }
                    }
                    finally
                    {
                        System.Threading.Monitor.Exit(InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }

        public static object InternalSyncObject
        {
            get
            {
                if ((_internalSyncObject == null))
                {
                    // Interlocked is overkill for an assignment, but is a good pattern to follow for full locks
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return _resourceCulture;
            }
            set
            {
                _resourceCulture = value;
            }
        }

        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        /// <summary>
        ///   Looks up a localized string similar to Back.
        /// </summary>
        public static string CancelButton
        {
            get
            {
                return ResourceManager.GetString("CancelButton", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Choose this device&apos;s user manual input. The Blu-ray Player input shown below, indicates if Blu-ray is the primary input.
        /// </summary>
        public static string InputSelection
        {
            get
            {
                return ResourceManager.GetString("InputSelection", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Make a selection below to continue.
        /// </summary>
        public static string MakeSelection
        {
            get
            {
                return ResourceManager.GetString("MakeSelection", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Select.
        /// </summary>
        public static string NextButton
        {
            get
            {
                return ResourceManager.GetString("NextButton", _resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ({0}) Input selections.
        /// </summary>
        public static string ViewTitle
        {
            get
            {
                return ResourceManager.GetString("ViewTitle", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Call back method when culture changes
        /// </summary>
        public override void ResourceUpdated()
        {
            this.RaisePropertyChanged(new String[] { "CancelButton", "InputSelection", "MakeSelection", "NextButton", "ViewTitle" });
        }


        /// <summary>
        ///   Formats the ViewTitle string with the given argument.
        /// </summary>
        public static string ViewTitleFormat(object arg0)
        {
            return string.Format(Tasks_Device_AddDevice_FixAnInputView._resourceCulture,ViewTitle, arg0);
        }

        /// <summary>
        ///   This class defines constants to avoids usage of string literals in code
        /// </summary>
        public class ResourceNames
        {
            public const string CancelButton = "CancelButton";
            public const string InputSelection = "InputSelection";
            public const string MakeSelection = "MakeSelection";
            public const string NextButton = "NextButton";
            public const string ViewTitle = "ViewTitle";
        }
    }
}
#pragma warning restore 1591
