/*
 * Holds one process-wide Ninject kernel behind a lazily built singleton. SetModules stores the
 * module list and flags it as changed, so the next GetInstance builds a fresh locator whose
 * constructor passes the stored modules to a new StandardKernel. LoadModules and UnloadModules act
 * on the kernel of the current instance, so GetInstance must have run first. Get<T> writes any
 * resolution failure to the client-side log and rethrows it.
 */
using System;
using Ninject.Core;
using Calbelia.Harmony.Web.Library.Common;

namespace Calbelia.Harmony.Web.Library.WFM.Silverlight.Data
{
    public class ServiceLocator : IDisposable
    {
        private static IModule[] m_modules;
        /// <summary>
        /// Starts true so the first GetInstance builds a kernel; SetModules sets it again to force
        /// a rebuild with the new modules.
        /// </summary>
        private static bool          m_Changed           = true;
        private static ServiceLocator       m_ServiceLocator    = null;
        private        IKernel              m_Kernel;

        public static void SetModules(params IModule[] modules)
        {
            m_modules = modules;
            m_Changed   = true;
        }
        public static void LoadModules(params IModule[] modules)
        {
            m_ServiceLocator.m_Kernel.Load(modules);
        }
        public static void UnloadModules(params IModule[] modules)
        {
            m_ServiceLocator.m_Kernel.Unload(modules);
        }

        public static void Cleanup()
        {
            m_modules = null;
            InternalCleanup();
        }
        private static void InternalCleanup()
        {
            // Only drops the reference; the next GetInstance builds a new kernel.
            m_ServiceLocator = null;
        }
        public static ServiceLocator GetInstance()
        {
            if (m_ServiceLocator == null || m_Changed)
            {
                InternalCleanup();
                m_ServiceLocator = new ServiceLocator();
                m_Changed = false;
            }
            return m_ServiceLocator;
        }
        private ServiceLocator()
        {
            m_Kernel = new StandardKernel(m_modules);
        }
        public T Get<T>()
        {
            try
            {
                return m_Kernel.Get<T>();
            }
            catch (Exception ex)
            {
                ClientSideLogger.Log(TargetOperation.ServiceLocator, UserEventType.Error, TargetType.Exception, SubType.Exception, new NameValuePair() { Name = "comment", Value = "Unhandled Exception" }, new NameValuePair() { Name = "Message", Value = ex.Message }, new NameValuePair() { Name = "StackTrace", Value = ex.StackTrace });
                throw;
            }
        }
        public object Get(Type t)
        {
            // Value types are not resolved through the kernel but come back as their default
            // instance, e.g. 0 for int.
            if (t.IsValueType) return Activator.CreateInstance(t);
            return m_Kernel.Get(t);
        }

        public void Dispose()
        {
            if (m_Kernel != null)
            {
                m_Kernel.Dispose();
                m_Kernel = null;
            }
        }
    }
}
