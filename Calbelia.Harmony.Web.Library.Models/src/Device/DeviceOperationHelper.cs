/*
 * Static helpers for device setup that read and write the shared GlobalState store under fixed
 * keys, with no state of their own. AddDevice stores the new device under "/temp/addDevice", and
 * GetTempDeviceFromState reads that key back unless the flow is a returning-user one.
 * IsDevicesNotSelectedContainsGoogleTvSupportingDevice calls IsGoogleTvSupportingDevice on each
 * device. Other helpers read a flag, the stored input list or the stored locale list, and
 * GetDongleDeviceDefaultLocale picks a keyboard locale from the thread's UI language and the
 * account's country.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Calbelia.Harmony.Web.Data.Web;
using Calbelia.Harmony.Web.Data.Web.DeviceManager;
using Calbelia.Harmony.Web.Library.Common;
using Calbelia.Harmony.Web.Library.WFM.Core.State;
using Calbelia.Harmony.Web.MartiniWeb.Common.State;
namespace Calbelia.Harmony.Web.Library.Models.Device
{
    using Device = Calbelia.Harmony.Web.Data.Web.Device;
    public static class DeviceOperationHelper
    {
        /// <summary>
        ///Function to fetch the device added for operation.
        /// </summary>
        /// <returns></returns>
        public static Device GetTempDeviceFromState()
        {
            // A returning user works on the device chosen from the list, while a new setup uses
            // the device AddDevice stored, so the key depends on the flow flag.
            var sKey = !GlobalState.IsReturningUserFlow ? "/temp/addDevice" : "/temp/selectedDevice";
            return GlobalState.GetValue<Device>(sKey);
        }

        /// <summary>
        /// This function is to check whether Flask Device integration flow
        /// </summary>
        public static bool IsFlaskIntegrationFlow()
        {
            string externalInvokation = GlobalState.GetValue<string>("temp/ExternalInvocation");
            // The match is exact and case-sensitive: null or empty gives false, and so does
            // "flask" in lower case.
            if (!string.IsNullOrEmpty(externalInvokation) && externalInvokation.Equals("Flask"))
                return true;
            else
                return false;
        }

        /// <summary>
        /// This function is to add the device to the account locally.
        /// </summary>
        /// <param name="states">States.</param>
        /// <param name="device">Device added</param>
        public static void AddDevice(StateList states, Device device)
        {
            // The device is added to the account's list first and then stored as the temporary
            // device, so a later GetTempDeviceFromState call outside the returning-user flow
            // returns this same instance.
            GlobalState.Account.Devices.Add(device);
            GlobalState.SetValue("/temp/addDevice", device);
        }

        /// <summary>
        ///  This function will decide where the power reset question will be displayed or not based 
        /// upon input type and no. of Input verified/name edited
        /// </summary>
        /// <returns></returns>
        public static bool IsPowerResetQuestionApplicable(InputType inputType)
        {
            var inputList = GlobalState.GetValue<ObservableCollection<Web.Library.Models.Device.DragInputBase>>("temp/privateadddevice/yourInputList");
            // A missing input list counts as zero inputs, so the question is then never
            // applicable.
            var inputCount = inputList == null ? 0 : inputList.Count;
            // Example: two inputs with InputType.Display gives true, one input gives false for any
            // type, and two inputs of another type give false.
            return inputCount > 1 && (inputType== InputType.Display || inputType ==InputType.SoundBar);
        }

        /// To check whether the selected device in the device list is a Google TV supporting device or not 
        public static bool IsGoogleTvSupportingDevice(Device device)
        {
            // A null device, or a null or empty capability list, falls through to false.
            var prioritizedDeviceCapabilitiesList = device != null ? device.DeviceCapabilitiesWithPriority : null;
            if (prioritizedDeviceCapabilitiesList != null && prioritizedDeviceCapabilitiesList.Count > 0)
            {
                 // Keeps capabilities whose type is DeviceCapabilityType.GoogleWearable, and the
                 // method returns true if at least one remains.
                 var googleTvCapabilities = from capabilities in prioritizedDeviceCapabilitiesList
                                            where  capabilities.DeviceCapability == DeviceCapabilityType.GoogleWearable
                                            select capabilities;
                return googleTvCapabilities.Count() > 0;
            }
            return false;
        }

        /// <summary>
        /// To check whether the list of devices present in setup contains any Google TV  supporting device
        /// </summary>
        /// <returns></returns>
        public static bool IsDevicesNotSelectedContainsGoogleTvSupportingDevice(ObservableCollection<Device> devices)
        {
            bool isDeviceDeletable = false;
            if (devices != null && devices.Count > 0)
            {
                // Every device is checked with no early exit, and the flag only ever moves from
                // false to true, so the result is true if any device qualifies. A null or empty
                // collection gives false.
                devices.ToList().ForEach((device)=>
                    {
                        if(IsGoogleTvSupportingDevice(device))
                        {
                            isDeviceDeletable = true;
                        }
                    });
                
            }
            return isDeviceDeletable;
        }


        /// <summary>
        ///This function is used to check whether the dongle has been associated with the device.
        /// </summary>
        /// <returns></returns>
        public static bool IsDongleAssoicated(Device selectedDevice)
        {
            bool isDongleAssociated = false;
            if (selectedDevice != null)
            {
                // True only when the device's AdditionalControlType equals ControlType.Dongle; a
                // null device gives false.
                if (selectedDevice.AdditionalControlType.Equals(ControlType.Dongle))
                {
                    isDongleAssociated = true;
                }
            }
            return isDongleAssociated;
        }

        /// <summary>
        /// This function return the default Locale of the selected country.
        /// </summary>
        /// <returns></returns>
        public static KeyboardLocale GetDongleDeviceDefaultLocale()
        {
            var selectedCountry = GlobalState.Account.Properties.CountryType;
            // This starting value is replaced in every switch branch, so the method can return
            // null when no locale matches.
            var screenLocale = new KeyboardLocale();
            // Every branch calls ToList on this collection, so it must be present in state.
            var locales = GlobalState.GetValue<ObservableCollection<KeyboardLocale>>("temp/Locales");
            // The two-letter ISO language of the calling thread's current UI culture picks the
            // branch, for example "en" for any English culture.
            var languageCode = System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
            switch (languageCode)
            {
                case "en":
                        // For en, fr and de, the first choice is a locale that lists the account's
                        // country and whose language code matches case-insensitively. Example: UI
                        // "fr" with no French locale listing the account's country falls back to
                        // the "FRA" entry.
                        screenLocale = locales.ToList().Where((locale) => { return locale.SupportedCountries.ToList().Contains(selectedCountry) && locale.LanguageCode.ToLower().Equals(languageCode); }).FirstOrDefault();
                        if (screenLocale == null)
                        {
                            screenLocale = locales.ToList().Where((locale) => { return locale.LocaleCode.Equals("EIL"); }).FirstOrDefault();
                        }
                    break;
                case "fr":
                        screenLocale = locales.ToList().Where((locale) => { return locale.SupportedCountries.ToList().Contains(selectedCountry) && locale.LanguageCode.ToLower().Equals(languageCode); }).FirstOrDefault();
                        if (screenLocale == null)
                        {
                            screenLocale = locales.ToList().Where((locale) => { return  locale.LocaleCode.Equals("FRA"); }).FirstOrDefault();
                        }
                        break;
                case "de":
                        screenLocale = locales.ToList().Where((locale) => { return locale.SupportedCountries.ToList().Contains(selectedCountry) && locale.LanguageCode.ToLower().Equals(languageCode); }).FirstOrDefault();
                        if (screenLocale == null)
                        {
                            screenLocale = locales.ToList().Where((locale) => { return locale.LocaleCode.Equals("GER"); }).FirstOrDefault();
                        }
                        break;
                case "es":
                        // For es, sv, nb and da, only the locale code is matched, and the
                        // account's country is ignored.
                        screenLocale = locales.ToList().Where((locale) => { return locale.LocaleCode.Equals("SPA"); }).FirstOrDefault();
                    break;
                case "sv":
                        screenLocale = locales.ToList().Where((locale) => { return locale.LocaleCode.Equals("SWE"); }).FirstOrDefault();
                    break;
                case "fi":
                    // For fi and nl, the locale must also list a fixed country (FI or NL), not the
                    // account's country.
                    screenLocale = locales.ToList().Where((locale) => { return locale.LocaleCode.Equals("FIN") && locale.SupportedCountries.Contains(CountryType.FI); }).FirstOrDefault();
                    break;
                case "nl":
                    screenLocale = locales.ToList().Where((locale) => { return locale.LocaleCode.Equals("EIL") && locale.SupportedCountries.Contains(CountryType.NL); }).FirstOrDefault();
                    break;
                case "nb":
                        screenLocale = locales.ToList().Where((locale) => { return locale.LocaleCode.Equals("NOR"); }).FirstOrDefault();
                        break;
                case "da":
                    screenLocale = locales.ToList().Where((locale) => { return  locale.LocaleCode.Equals("DAN"); }).FirstOrDefault();
                    break;
                default:
                        // Any other language uses the same "EIL" code that English falls back to.
                        screenLocale = locales.ToList().Where((locale) => { return  locale.LocaleCode.Equals("EIL"); }).FirstOrDefault();
                    break;
            }
            // Returns null if no entry matched in the chosen branch.
            return screenLocale;
        }
    }
}
