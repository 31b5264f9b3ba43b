namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources
{
    using System;
    using System.ComponentModel;
    using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;

    /// <summary>
    /// This class is auto-generated. Do not attempt to edit
    /// This class is a lookup for resource files. It associated a Language/Region specific string with an Attribute.
    /// </summary>

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.4.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Tasks_Device_AddDevice_ResolverUserControl : Calbelia.Harmony.Web.Library.WFM.Silverlight.Localization.ResourceObject
    {
        #region Fields
        private static global::System.Resources.ResourceManager _resourceManager;
        private static object _internalSyncObject;
        private static global::System.Globalization.CultureInfo _resourceCulture;
        #endregion
        
        #region Public class to hold the names of each of the attributes
        public class ResourceNames
        {
        
            public const string NoneOfTheAbove = "NoneOfTheAbove";
        }
        #endregion

        #region Constructors

        public Tasks_Device_AddDevice_ResolverUserControl()
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Object used for internal synchronization
        /// </summary>
        public static object InternalSyncObject
        {
            get
            {
                if (Tasks_Device_AddDevice_ResolverUserControl._internalSyncObject == null)
                {
                    System.Threading.Interlocked.CompareExchange(ref Tasks_Device_AddDevice_ResolverUserControl._internalSyncObject, new object(), null);
                }

                return Tasks_Device_AddDevice_ResolverUserControl._internalSyncObject;
            }
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        /// <seealso cref="T:System.Resources.ResourceManager"/>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(_resourceManager, null))
                {
                    System.Threading.Monitor.Enter(InternalSyncObject);
                    try 
                    {
                        if (ReferenceEquals(_resourceManager, null))
                        {
                            System.Threading.Interlocked.Exchange(ref _resourceManager, new global::System.Resources.ResourceManager("Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Resources.Tasks.Device.AddDevice.ResolverUserControl", typeof(Tasks_Device_AddDevice_ResolverUserControl).Assembly));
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
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        /// <seealso cref="P:System.Threading.Thread.CurrentUICulture"/>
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
        
        public static string NoneOfTheAbove
        {
            get
            {
                return ResourceManager.GetString("NoneOfTheAbove", _resourceCulture);
            }
        }
        #endregion

        #region Methods

        public override void ResourceUpdated()
        {
            base.RaisePropertyChanged(
                ResourceNames.NoneOfTheAbove);
        }
        #endregion
    }
}
