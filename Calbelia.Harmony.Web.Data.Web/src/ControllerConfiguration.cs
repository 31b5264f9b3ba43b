/*
 * Data contract describing a controller configuration: a label, configuration properties, a
 * background image, featured activities and flags. It may nest a second configuration of the same
 * type for advanced setup. Alongside the serialized members it holds a fixed button-number map,
 * which is a plain field rather than a DataMember, so it is not part of the contract.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.ActivityManager;

namespace Calbelia.Harmony.Web.Data.Web
{
    [DataContract]
    public class ControllerConfiguration : AWebDataObject  
    {
        [DataMember]
        public string Label
        {
            get ;
            set ;
        }

        /// <summary>
        /// A ReadOnlyCollection stops callers from adding or removing items, but the setter can
        /// still replace the whole collection.
        /// </summary>
        [DataMember]
        public ReadOnlyCollection<ConfigurationProperty> ConfigData
        {
            get;
            set;
        }

        [DataMember]
        public string BgImage
        {
            get;
            set;
        }

        /// <summary>
        /// Same type as the containing class, so configurations can nest. A chain is finite only if
        /// some level leaves this null.
        /// </summary>
        [DataMember]
        public ControllerConfiguration AdvSetupConfiguration
        {
            get;
            set;
        }

        [DataMember]
        public Collection<FeaturedActivity> FeaturedActivities
        {
            get;
            set;
        }

        /// <summary>
        /// Each instance gets its own dictionary with these entries. Several keys share a value,
        /// for example 67 and 75 both map to 11 and 77 and 79 both map to 25, so the map cannot be
        /// inverted without losing keys.
        /// </summary>
        public Dictionary<short, short> ButtonsMap = new Dictionary<short, short>()
                                                    {
                                                        {67, 11 },
                                                        {68, 12 },
                                                        {69, 41 },
                                                        {70, 42 },
                                                        {71, 15 },
                                                        {72, 16 },
                                                        {73, 45 },
                                                        {74, 46 },
                                                        {75, 11 },
                                                        {76, 12 },
                                                        {77, 25 },
                                                        {78, 26 },
                                                        {79, 25 },
                                                        {80, 26 }  
                                                    };

        [DataMember]
        public bool CustomLogoAvailable
        {
            get;
            set;
        }

        /// <summary>
        /// Not nullable, so when no value is set it reads as SingleTeach, the enum's 0 member.
        /// </summary>
        [DataMember]
        public ClientWorkflowType LastSupportedWorkflow
        {
            get;
            set;
        }
    }
}
