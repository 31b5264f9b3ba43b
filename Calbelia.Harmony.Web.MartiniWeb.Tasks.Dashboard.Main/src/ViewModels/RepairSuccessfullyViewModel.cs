/*
 * Backs a view that reports a completed repair. On each activation it copies two flags from global
 * state into bindable properties, and NavigateNext moves on to the finish view.
 */
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using System;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Dashboard.Main.ViewModels
{
    public class RepairSuccessfullyViewModel : ViewModel
    {
        private bool m_IsFirmwareUpdated;
        private bool m_IsWifiSet;

        protected override void Activated()
        {
            base.Activated();

            // The values are re-read on every activation, so a reused instance shows the latest
            // global state.
            IsFirmwareUpdated = GlobalState.GetValue<Boolean>("/temp/firmwareUpdated");
            IsWifiSet = GlobalState.GetValue<Boolean>("/temp/wifiUpdated");
        }

        public bool IsFirmwareUpdated
        {
            get { return m_IsFirmwareUpdated; }
            set
            {
                // Change notification is raised only when the value actually differs.
                if (m_IsFirmwareUpdated != value)
                {
                    m_IsFirmwareUpdated = value;
                    RaisePropertyChanged("IsFirmwareUpdated");
                }
            }
        }

        public bool IsWifiSet
        {
            get { return m_IsWifiSet; }
            set
            {
                if (m_IsWifiSet != value)
                {
                    m_IsWifiSet = value;
                    RaisePropertyChanged("IsWifiSet");
                }
            }
        }

        public void NavigateNext()
        {
            Navigate("finish");
        }

    }
}
