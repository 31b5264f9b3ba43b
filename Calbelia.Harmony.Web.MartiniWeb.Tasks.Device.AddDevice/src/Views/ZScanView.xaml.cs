/*
 * Code-behind for the scan view: it forwards button clicks to ZScanViewModel and opens the edit
 * popup for a clicked scanned device. It also starts or stops the search animation when a
 * ZScanMessage arrives and sets the pairing grid's grouping and column visibility once its columns
 * are generated. The message subscription is made in the constructor, so animation requests reach
 * the view for as long as the view exists.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using C1.Silverlight.DataGrid;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Views;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Messages;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.ViewModels;
using View = Calbelia.Harmony.Web.Library.WFM.Silverlight.Views.View;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.Device.AddDevice.Views
{
    using Data = Calbelia.Harmony.Web.Data;
    public partial class ZScanView : View
    {
        public ZScanView()
        {
            // Required to initialize variables
            InitializeComponent();

            Messenger.Subscribe<ZScanMessage>(ZScanMessageRequest);
        }

        private void ReadInstructionLink_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as ZScanViewModel).HandleReadInstruction();
        }

        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as ZScanViewModel).NextButtonClicked();
        }

        private void InstructionCancelButton_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as ZScanViewModel).InstructionCancelClicked();
        }

        private void InstructionNextButton_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as ZScanViewModel).InstructionNextClicked();
        }

        private void FaqBackButton_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as ZScanViewModel).FaqBackClicked();
        }

        private void FaqOkButton_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as ZScanViewModel).FaqOkClicked();
        }

        private void AddDeviceLaterButton_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as ZScanViewModel).HandleAddDeviceLaterClick();
        }

        private void ErrorPopupOkButton_Click(object sender, RoutedEventArgs e)
        {
            (ViewModel as ZScanViewModel).HandleErrorPopupOkClick();
        }

        /// <summary>
        /// Does nothing until the popup's view model exists; the clicked element's DataContext
        /// supplies the scanned device whose data seeds the popup.
        /// </summary>
        private void Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // once ViewModel is loaded, reset ZDevice
            if (EditZDevicePopup.ViewModel != null)
            {
                var viewModelObject = EditZDevicePopup.ViewModelObject;
                FrameworkElement element = sender as FrameworkElement;
                if (viewModelObject != null && element != null && element.DataContext != null)
                {
                    Library.Models.HBus.Dtos.ScannedDevice sd = element.DataContext as Library.Models.HBus.Dtos.ScannedDevice;
                    Data.Web.Icon icon;
                    // Maps ServiceType to an icon by a case-insensitive match against the names of
                    // Icon.DVD, bd, sonosicon and nas; for example "dvd" gives DVD and any other
                    // text gives Unknown.
                    if (sd.ServiceType.Equals(Data.Web.Icon.DVD.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        icon = Data.Web.Icon.DVD;
                    }
                    else if (sd.ServiceType.Equals(Data.Web.Icon.bd.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        icon = Data.Web.Icon.bd;
                    }
                    else if (sd.ServiceType.Equals(Data.Web.Icon.sonosicon.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        icon = Data.Web.Icon.sonosicon;
                    }
                    else if (sd.ServiceType.Equals(Data.Web.Icon.nas.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        icon = Data.Web.Icon.nas;
                    }
                    else
                    {
                        icon = Data.Web.Icon.Unknown;
                    }

                    // A new Device is built for the popup rather than one from the account,
                    // carrying only the name, the Usn as Udn, and the icon.
                    viewModelObject.SelectedDevice = new Data.Web.Device
                    {
                        Name = sd.FriendlyName,
                        Udn = sd.Usn,
                        Icon = icon
                    };

                    //Opening the popup from here
                    ((ZScanViewModel)ViewModel).IsEditPopupOpened = true;
                    // The edit-completed handler is subscribed each time the popup is opened from
                    // here, before the dialog opens.
                    Messenger.Subscribe<MartiniWeb.Tasks.Dashboard.Main.Messages.ZDeviceEditCompleted>(((ZScanViewModel)ViewModel).HandleZDeviceEditCompleted);
                    EditZDevicePopup.OpenDialog();
                }
            }
        }

        /// <summary>
        /// Detaches itself from the popup's Closed event, so it runs once per attachment.
        /// </summary>
        private void popupControl_Closed(object sender, EventArgs e)
        {
            if (EditZDevicePopup != null)
            {
                EditZDevicePopup.Closed -= popupControl_Closed;
            }
        }

        public void ZScanMessageRequest(ZScanMessage obj)
        {
            // The storyboard change runs inside SmartDispatcher.BeginInvoke; Start loops
            // SearchAnimation forever until a Stop message arrives, and other states are ignored.
            SmartDispatcher.BeginInvoke(() =>
            {
                switch (obj.AnimationState)
                {
                    case ZScanMessage.AnimationStates.Start:
                        SearchAnimation.RepeatBehavior = RepeatBehavior.Forever;
                        SearchAnimation.Begin();
                        break;

                    case ZScanMessage.AnimationStates.Stop:
                        SearchAnimation.Stop();
                        break;
                }
            });
        }

        /// <summary>
        /// With ZModels present the grid is ungrouped; otherwise it is grouped ascending by column
        /// 6. Columns 0 to 4 and 6 are then hidden, so column 5 and any columns after 6 stay
        /// visible, and column 6 groups while hidden.
        /// </summary>
        private void PairingList_AutoGeneratedColumns(object sender, EventArgs e)
        {
            //For ZModels, nothing to group
            if (((ZScanViewModel)ViewModel).ZModels != null)
            {
                PairingList.GroupBy(null, DataGridSortDirection.None);
            }
            else
            {
                PairingList.GroupBy(PairingList.Columns[6], DataGridSortDirection.Ascending);
            }
            PairingList.Columns[0].Visibility = Visibility.Collapsed;
            PairingList.Columns[1].Visibility = Visibility.Collapsed;
            PairingList.Columns[2].Visibility = Visibility.Collapsed;
            PairingList.Columns[3].Visibility = Visibility.Collapsed;
            PairingList.Columns[4].Visibility = Visibility.Collapsed;
            PairingList.Columns[6].Visibility = Visibility.Collapsed;
        }
    }
}
