/*
 * Converts a web button sequence into the platform user button mapping sequence. Convert(Sequence)
 * copies the id and name, then walks the actions and sends each one to the overload for its
 * runtime type. Each overload copies Id and Order plus its own fields, passing identifier types
 * through ConversionHelper.Convert. Actions of any other type are skipped without an error.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Calbelia.Harmony.Web.Data.HarmonyPlatform.UserButtonMappingManager;

namespace Calbelia.Harmony.Web.Data.Web.UserButtonMappingManager {
    public static class SequenceToUBMSequence {
        /// <summary>
        /// Converts a Sequence to a HP UBM Sequence
        /// </summary>
        /// <param name="sequence"></param>
        /// <returns></returns>
        public static Data.HarmonyPlatform.UserButtonMappingManager.Sequence Convert(Sequence sequence) {
            var seq = new Data.HarmonyPlatform.UserButtonMappingManager.Sequence {
                SequenceId = sequence.SequenceId, Name = sequence.Name
            };

            seq.Actions = new ObservableCollection<Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonAction>();
            // Actions are visited in list order and their Order values are copied, not renumbered.
            // A skipped action therefore leaves a gap: orders 1, 2, 3 with 2 of an unknown type
            // come out as 1 and 3.
            foreach (AbstractButtonAction action in sequence.Actions) {
                Data.HarmonyPlatform.UserButtonMappingManager.AbstractButtonAction abstractButtonAction=null;
                // The is checks also match derived types, so the order of the branches decides
                // which overload handles a subclass of more than one listed type.
                if (action is ButtonCommandAction) {
                    abstractButtonAction = Convert(action as ButtonCommandAction); 
                }else if (action is ButtonChannelAction) {
                    abstractButtonAction = Convert(action as ButtonChannelAction); 
                }else if (action is ButtonDelayAction) {
                    abstractButtonAction = Convert(action as ButtonDelayAction); 
                }else if (action is ButtonSequenceAction) {
                    abstractButtonAction = Convert(action as ButtonSequenceAction); 
                }else if (action is ButtonActivityAction) {
                    abstractButtonAction = Convert(action as ButtonActivityAction); 
                } else {   //very important to ensure none of the actions are null! 
                    abstractButtonAction = null;
                }

                // Callers get no signal that an action was left out, so Actions can be shorter
                // than the input.
                if (abstractButtonAction != null) {
                    seq.Actions.Add(abstractButtonAction);
                }

            }
            return seq;
        }


        public static Data.HarmonyPlatform.UserButtonMappingManager.ButtonCommandAction Convert(ButtonCommandAction action) {
            var ubmAction = new HarmonyPlatform.UserButtonMappingManager.ButtonCommandAction {
                Id=action.Id,
                Order=action.Order,
                CommandName = action.CommandName,
                DeviceId = ConversionHelper.Convert<DeviceId, HarmonyPlatform.UserButtonMappingManager.DeviceId>(action.DeviceId),
                FunctionId = ConversionHelper.Convert<FunctionId, HarmonyPlatform.UserButtonMappingManager.FunctionId>(action.FunctionId)
            };
            
            return ubmAction;
        }

        public static Data.HarmonyPlatform.UserButtonMappingManager.ButtonChannelAction Convert(ButtonChannelAction action) {
            var ubmAction = new HarmonyPlatform.UserButtonMappingManager.ButtonChannelAction {
                Id=action.Id,
                Order=action.Order,
                ChannelNumber=action.ChannelNumber,
                DeviceId = ConversionHelper.Convert<DeviceId, HarmonyPlatform.UserButtonMappingManager.DeviceId>(action.DeviceId)
            };
            return ubmAction;
        }

        public static Data.HarmonyPlatform.UserButtonMappingManager.ButtonDelayAction Convert(ButtonDelayAction action) {
            var ubmAction = new HarmonyPlatform.UserButtonMappingManager.ButtonDelayAction {
                Id=action.Id,
                Order=action.Order,
                Duration=action.Duration
            };


            return ubmAction;
        }

        public static Data.HarmonyPlatform.UserButtonMappingManager.ButtonActivityAction Convert(ButtonActivityAction action) {
            var ubmAction = new HarmonyPlatform.UserButtonMappingManager.ButtonActivityAction {
                Id=action.Id,
                Order=action.Order,
                ActivityId= ConversionHelper.Convert<ActivityId,HarmonyPlatform.UserButtonMappingManager.ActivityId>(action.ActivityId)
            };


            return ubmAction;
        }

        /// <summary>
        /// Unlike the device, function and activity ids in the other overloads, SequenceId is
        /// assigned without ConversionHelper.
        /// </summary>
        public static Data.HarmonyPlatform.UserButtonMappingManager.ButtonSequenceAction Convert(ButtonSequenceAction action) {
            var ubmAction = new HarmonyPlatform.UserButtonMappingManager.ButtonSequenceAction {
                Id=action.Id,
                Order=action.Order,
                SequenceId = action.SequenceId
            };


            return ubmAction;
        }

    }
}
