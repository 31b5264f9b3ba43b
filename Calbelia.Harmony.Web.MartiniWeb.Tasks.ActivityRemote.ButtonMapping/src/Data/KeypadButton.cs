/*
 * Button model for a keypad key, built on UIButton, that holds the command name, image path and
 * transport type. It raises property-change notices through the inherited RaisePropertyChanged so
 * that bound views refresh. DisplayName is not stored but derived from the command and the
 * transport type, so both of those setters also announce a DisplayName change.
 */
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
using Calbelia.Harmony.Web.Data.Web;
using C1.Silverlight;
using Calbelia.Harmony.Web.Library.Models.Activity;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Emulators.ViewModels;
using Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.ViewModels;
using Ninject;

namespace Calbelia.Harmony.Web.MartiniWeb.Tasks.ActivityRemote.ButtonMapping.Data
{
    public class KeypadButton : UIButton
    {
        private string keypadCommand;

        public string KeypadCommand
        {
            get
            {
                return keypadCommand;
            }
            set
            {
                keypadCommand = value;

                RaisePropertyChanged("KeypadCommand");
                RaisePropertyChanged("DisplayName");
            }
        }

        public string DisplayName
        {
            get
            {
                // Only commands sent over RF drop the "HID_" prefix, so "HID_VolumeUp" shows as
                // "VolumeUp". For other transports, or for commands without the prefix, the raw
                // command is returned, which may be null.
                if (this.commandTransportType == TransportType.RF && this.KeypadCommand != null && this.KeypadCommand.StartsWith("HID_"))
                {
                    return keypadCommand.Substring("HID_".Length);
                }

                return keypadCommand;
            }
        }

        private string imagePath;
        public string ImagePath
        {
            get
            {
                return imagePath;
            }
            set
            {
                imagePath = value;
                RaisePropertyChanged("ImagePath");
            }
        }
        private Calbelia.Harmony.Web.Data.Web.TransportType commandTransportType;
        public Calbelia.Harmony.Web.Data.Web.TransportType CommandTransportType
        {
            get
            {
                return commandTransportType;
            }
            set
            {
                commandTransportType = value;
                RaisePropertyChanged("CommandTransportType");
                RaisePropertyChanged("DisplayName");
            }
        }
    }
}
