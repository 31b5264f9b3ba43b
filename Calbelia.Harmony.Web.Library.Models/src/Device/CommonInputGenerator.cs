/*
 * Holds a fixed catalogue of input names, built once by the static constructor, and uses it to
 * normalise spelling. A name that matches a catalogue entry when case is ignored is replaced by
 * the catalogue's own spelling, and any other name passes through unchanged. A separate check
 * tests whether a collection of drag inputs already holds an item with a given name, matched
 * exactly.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Calbelia.Harmony.Web.Library.Models.Device
{
    public static class CommonInputGenerator
    {
        /// <summary>
        /// The single catalogue shared by every caller, filled in the static constructor before any
        /// member of the class is used and never reassigned afterwards.
        /// </summary>
        private static readonly List<string> CommonInputs;
        
        static CommonInputGenerator()
        {
            // Entries are added in a fixed order, and that order matters: when two entries could
            // match the same name, the reconcile lookup takes the first one in this order.
            var list = new List<string>();
            list.Add("Air");
            list.Add("6ch Input");
            list.Add("AM");
            list.Add("Antenna");
            list.Add("Antenna A");
            list.Add("Antenna B");
            list.Add("ATV");
            list.Add("Aux");
            list.Add("Aux1");
            list.Add("Aux2");
            list.Add("Aux3");
            list.Add("AV");
            list.Add("AV1");
            list.Add("AV2");
            list.Add("AV2S");
            list.Add("AV3");
            list.Add("AV3S");
            list.Add("AV4");
            list.Add("AV4S");
            list.Add("AV5");
            list.Add("AV6");
            list.Add("AV7");
            list.Add("AV8");
            list.Add("AV9");
            list.Add("AVS");
            list.Add("BD");
            list.Add("Bridge");
            list.Add("CableIn");
            list.Add("Cam");
            list.Add("Cam1");
            list.Add("Cam2");
            list.Add("CBL");
            list.Add("CD");
            list.Add("CDR");
            list.Add("Colorstream");
            list.Add("Colorstream HD1");
            list.Add("Colorstream HD2");
            list.Add("Component");
            list.Add("Component1");
            list.Add("Component2");
            list.Add("Component3");
            list.Add("Composite");
            list.Add("Composite1");
            list.Add("Composite2");
            list.Add("DAT");
            list.Add("DBS");
            list.Add("Digital");
            list.Add("DigitalIn");
            list.Add("D-In");
            list.Add("Disc");
            list.Add("DMP");
            list.Add("Dock");
            list.Add("DTV");
            list.Add("DTV/ATV");
            list.Add("DTV/CBL");
            list.Add("DV");
            list.Add("DVD");
            list.Add("DVD/CD");
            list.Add("DVI");
            list.Add("DVR");
            list.Add("Ext");
            list.Add("Ext1");
            list.Add("Ext2");
            list.Add("Ext3");
            list.Add("Ext4");
            list.Add("Ext5");
            list.Add("Ext6");
            list.Add("Ext7");
            list.Add("FM");
            list.Add("FM/AM");
            list.Add("Front");
            list.Add("Game");
            list.Add("Hdmi");
            list.Add("Hdmi Side");
            list.Add("Hdmi/DVI");
            list.Add("Hdmi1");
            list.Add("Hdmi2");
            list.Add("Hdmi3");
            list.Add("Hdmi4");
            list.Add("Home");
            list.Add("iLink");
            list.Add("Input1");
            list.Add("Input2");
            list.Add("Input3");
            list.Add("Input4");
            list.Add("Input5");
            list.Add("Input6");
            list.Add("Input7");
            list.Add("Input8");
            list.Add("Input9");
            list.Add("Ipod");
            list.Add("LD");
            list.Add("Line");
            list.Add("Line 1");
            list.Add("Line 2");
            list.Add("Line 3");
            list.Add("MD");
            list.Add("MD/CDR");
            list.Add("MD/Tape");
            list.Add("MemoryStick");
            list.Add("Monitor");
            list.Add("MonitorLink");
            list.Add("Movies");
            list.Add("Multi CH IN");
            list.Add("Music");
            list.Add("Network");
            list.Add("Optical");
            list.Add("PC");
            list.Add("PC1");
            list.Add("PC2");
            list.Add("Phono");
            list.Add("Pictures");
            list.Add("Radio");
            list.Add("Recorded TV");
            list.Add("Rgb");
            list.Add("Rgb1");
            list.Add("Rgb2");
            list.Add("Scart1");
            list.Add("Scart2");
            list.Add("SD");
            list.Add("Side");
            list.Add("SIRIUS");
            list.Add("S-Video");
            list.Add("S-Video1");
            list.Add("S-Video2");
            list.Add("S-Video3");
            list.Add("Tape");
            list.Add("Tape1");
            list.Add("Tape2");
            list.Add("Tuner");
            list.Add("TV");
            list.Add("TV/DSS");
            list.Add("USB");
            list.Add("V. AUX");
            list.Add("VCR");
            list.Add("VCR/DVR");
            list.Add("VCR1");
            list.Add("VCR2");
            list.Add("VCR3");
            list.Add("VIDEO CVBS");
            list.Add("Video1");
            list.Add("Video2");
            list.Add("Video3");
            list.Add("Video4");
            list.Add("Video5");
            list.Add("Video6");
            list.Add("Video7");
            list.Add("Video8");
            list.Add("Video9");
            list.Add("Videos");
            list.Add("Wiselink");
            list.Add("XM");
            list.Add("Ypbr");
            list.Add("Ypbr1");
            list.Add("Ypbr2");

            // The field is assigned only after the whole list is built, so code that reads it
            // never sees a partly filled catalogue.
            CommonInputs = list;
        }

        /// <summary>
        /// Returns the shared list itself, not a copy, so a caller that adds or removes entries
        /// changes what every later call and the reconcile lookup see.
        /// </summary>
        public static List<string> GetCommonInputs()
        {
            return CommonInputs;
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so "hdmi1" is not found when the collection holds
        /// an item named "Hdmi1". A null collection makes the LINQ call throw, and an item with a
        /// null Name throws when it is reached.
        /// </summary>
        public static bool InputExistsInList(string input, ObservableCollection<DragInputBase> inputList)
        {
            return inputList.Where(item => item.Name.Equals(input)).FirstOrDefault() == null ? false : true;
        }

        public static string ReconcileDefaultInputsToCommonInputs(string input)
        {
            // Both sides are lowered before comparing, so "HDMI1" matches the entry "Hdmi1". A
            // null input throws here because ToLower is called on it.
            var commonInputWithMatchingCaseInsensitiveName = GetCommonInputs().Where(item => item.ToLower().Equals(input.ToLower())).FirstOrDefault();
            // Worked cases: "HDMI1" returns "Hdmi1" and "Foo" returns "Foo", so an unknown name is
            // never dropped, only left in its original spelling.
            return commonInputWithMatchingCaseInsensitiveName == null ? input : commonInputWithMatchingCaseInsensitiveName;
        }

    }
}
