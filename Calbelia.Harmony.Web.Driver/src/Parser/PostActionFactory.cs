/*
 * Builds the post actions that process a command's responses. Set keys are routed by prefix to the
 * action for that packet kind. Append, Check and Validate arguments are split into a value and an
 * optional data type. Named post actions are created by class name and configured from the
 * command's parameters. GetProcessedKey and GetDataType, which SystemPropertyAction also uses,
 * decide how a key such as "unit::hex::serial" is split.
 */
using System.Collections.Generic;
using System.Globalization;
using Calbelia.Harmony.Web.Driver.Operation;
using System;
using Calbelia.Harmony.Web.Driver.Utility;

namespace Calbelia.Harmony.Web.Driver.Parser {
    /// <summary>
    /// Factory to create post action depends on the description of key
    /// </summary>
    public sealed class PostActionFactory : IPostActionFactory {
        /// <summary>
        /// After any prefix is skipped, the text before the first separator is the data type. The
        /// text after the last separator is the key proper.
        /// </summary>
        public const string ConstantKeySplitter = "::";
        public const string ConstantKeyPrefixUnit = "unit::";
        public const string ConstantKeyPrefixArg = "arg::";
        public const string ConstantKeyPrefixMagicHeader = "MagicHead::";
        public const string ConstantKeyPrefixDataFinish = "DataFinish::";
        public const string ConstantKeyPrefixDataIterator = "DataIterator::";
        public const string ConstantKeyPrefixUnitData = "UnitData::";
        public const string ConstantKeyPrefixStateVariable = "StateVariable::";
        public const string ConstantKeyPrefixWriteStateVariable = "WriteStateVariable::";

        /// <summary>
        /// These names are matched exactly and case-sensitively in CreatePostAction.
        /// </summary>
        public const string ConstantActionLearnIR = "LearnIrAction";
        public const string ConstantActionSystemProperties = "SystemPropertyAction";
        public const string ConstantActionReadFile = "ReadFileAction";
        public const string ConstantReadPropertiesAction = "ReadPropertiesAction";
        public const string ConstantReadListOfPropertiesAction = "ReadListOfPropertiesAction";
        public const string ConstantReadResponseAction = "ReadResponseAction";
        public const string ConstantSimpleReadResponseAction = "SimpleReadResponseAction";
        public const string ConstantToggleDebugModeAction = "ToggleDebugAction";

        /// <summary>
        /// Factory method to create SetAction, the key uses different prefix
        /// </summary>
        /// <param name="key">the key attribute of Set element</param>
        /// <param name="operation">the Operation the action belong to</param>
        /// <returns></returns>
        SetAction IPostActionFactory.CreateSetAction(string key, OperationBase operation) {            
            // Prefixes are compared with case ignored. None of them begins another, so at most one
            // branch can match.
            if (key.StartsWith(ConstantKeyPrefixUnit, StringComparison.OrdinalIgnoreCase)) {
                // The unit prefix is skipped before the data type is read, so "unit::hex::serial"
                // yields key serial and type hex, while "unit::serial" yields type null.
                return new SetUnitAction(GetProcessedKey(key), GetDataType(key, ConstantKeyPrefixUnit), operation.Unit);
            }
            if (key.StartsWith(ConstantKeyPrefixMagicHeader, StringComparison.OrdinalIgnoreCase)) {
                // The magic head action ignores the key; its state lives in fixed operation
                // attributes.
                return new MagicHeaderAction(operation);
            }
            if (key.StartsWith(ConstantKeyPrefixDataFinish, StringComparison.OrdinalIgnoreCase)) {
                // A data finish action gets a null data type whatever the key holds.
                return new DataFinishAction(GetProcessedKey(key), operation);
            }
            if (key.StartsWith(ConstantKeyPrefixDataIterator, StringComparison.OrdinalIgnoreCase)) {
                return new DataIteratorAction(GetProcessedKey(key), GetDataType(key, ConstantKeyPrefixDataIterator), operation);
            }
            if (key.StartsWith(ConstantKeyPrefixUnitData, StringComparison.OrdinalIgnoreCase)) {
                return new UnitDataAction(GetProcessedKey(key), GetDataType(key, ConstantKeyPrefixUnitData), operation);
            }
            if (key.StartsWith(ConstantKeyPrefixStateVariable, StringComparison.OrdinalIgnoreCase)) {
                return new StateVariableAction(GetProcessedKey(key), GetDataType(key, ConstantKeyPrefixStateVariable), operation);
            }
            if (key.StartsWith(ConstantKeyPrefixWriteStateVariable, StringComparison.OrdinalIgnoreCase)) {
                // The key is ignored, as with the magic head action.
                return new WriteStateVariableAction(operation);
            }
            // A key with no recognised prefix is stored on the operation. "hex::count" gives key
            // count and type hex, while "count" gives type null.
            return new SetOperationAction(GetProcessedKey(key), GetDataType(key, null), operation);
        }

        /// <summary>
        /// Factory method to create AppendAction
        /// </summary>
        /// <param name="key">the key attribute of Append element</param>
        /// <param name="operation">the Operation the action belong to</param>
        AppendAction IPostActionFactory.CreateAppendAction(string key, OperationBase operation) {
            // Append keys are always parsed as if they carried the unit prefix, so
            // "unit::hex::total" gives key total and type hex.
            return new AppendAction(GetProcessedKey(key), GetDataType(key, PostActionFactory.ConstantKeyPrefixUnit), operation);
        }

        /// <summary>
        /// Factory method to create CheckAction
        /// </summary>
        /// <param name="value">the value expecting to get after exchanging</param>
        /// <param name="operation">the Operation the command belong to</param>
        /// <returns></returns>
        CheckAction IPostActionFactory.CreateCheckAction(string value, OperationBase operation) {
            // The expected value uses the same split, so "hex::0x01" checks value 0x01 with data
            // type hex.
            return new CheckAction(GetProcessedKey(value), GetDataType(value, null), operation);
        }

        /// <summary>
        /// Factory method to create ValidateAction
        /// </summary>
        /// <param name="valueToBeChecked">the value expecting to get after exchanging</param>
        /// <param name="value">the key that specifies which value should be got</param>
        /// <param name="operation">the Operation the command belong to</param>
        /// <returns></returns>
        ValidateAction IPostActionFactory.CreateValidateAction(string valueToBeChecked, string value, OperationBase operation) {
            // The expected value and the response key are split separately, and the data type
            // comes only from the response key.
            return new ValidateAction(GetProcessedKey(valueToBeChecked), GetProcessedKey(value), GetDataType(value, null), operation);
        }

        /// <summary>
        /// Factory method to create Command
        /// </summary>
        /// <param name="className">the class name of post action</param>
        /// <param name="operation">the Operation the command belong to</param>
        /// <param name="command">the command providing data</param>
        /// <param name="parameters">parameters</param>
        /// <returns>action to process responded data</returns>
        PostAction IPostActionFactory.CreatePostAction(string className, OperationBase operation, Command command, Dictionary<string, string> parameters) {
            PostAction postAction = null;
            if (className == ConstantActionLearnIR) {
                string protocol;
                // The protocol defaults to hid when no parameters are given or none is named
                // protocol.
                if (parameters == null || !parameters.TryGetValue("protocol", out protocol)) {
                    protocol = LearnIRAction.ConstantHidProtocol;
                }
                postAction = new LearnIRAction(operation, protocol);
            } else if (className == ConstantActionSystemProperties || className == ConstantActionReadFile) {
                // setkey, sequenceindex, sizeindex and startindex are required. The indexer throws
                // KeyNotFoundException when one is missing, and a null dictionary fails before
                // that.
                string key = parameters["setkey"];
                ReadFileAction readFileAction;
                if (className == ConstantActionSystemProperties) {
                    readFileAction = new SystemPropertyAction(key, operation);
                } else {
                    readFileAction = new ReadFileAction(key, operation);
                }

                // totaldatasize and repeat are optional and are applied only when present.
                // Otherwise the properties stay as constructed.
                if (parameters.ContainsKey("totaldatasize")) {
                    readFileAction.TotalDataSize = StringUtility.StringToNumber(parameters["totaldatasize"]);
                }
                if (parameters.ContainsKey("repeat")) {
                    readFileAction.RepeatKey = parameters["repeat"];
                }
                // Index parameters are parsed as decimal integers with the current culture, while
                // totaldatasize goes through StringUtility.StringToNumber.
                readFileAction.DataSequenceIndex = Convert.ToInt32(parameters["sequenceindex"], CultureInfo.CurrentCulture);
                readFileAction.DataSizeIndex = Convert.ToInt32(parameters["sizeindex"], CultureInfo.CurrentCulture);
                readFileAction.DataStartIndex = Convert.ToInt32(parameters["startindex"], CultureInfo.CurrentCulture);
                readFileAction.SetEndPacket(command.GetEndPacket());                
                postAction = readFileAction;
            } else if (className == ConstantReadListOfPropertiesAction || className == ConstantReadPropertiesAction
                || className == ConstantReadResponseAction || className == ConstantSimpleReadResponseAction) {
                if (className == ConstantReadListOfPropertiesAction) {
                    postAction = new ReadListOfPropertiesAction(operation);
                } else if (className == ConstantReadPropertiesAction) {
                    postAction = new ReadPropertiesAction(operation);
                } else if (className == ConstantSimpleReadResponseAction) {
                    postAction = new SimpleReadResponseAction(operation);
                } else {
                    postAction = new ReadResponseAction(operation);
                }
                // All four property and response actions are configured through the ReadFileAction
                // type, using the same parameters as the read-file branch.
                ReadFileAction readFileAction = (ReadFileAction)postAction;
                if (parameters.ContainsKey("totaldatasize")) {
                    readFileAction.TotalDataSize = StringUtility.StringToNumber(parameters["totaldatasize"]);
                }
                if (parameters.ContainsKey("repeat")) {
                    readFileAction.RepeatKey = parameters["repeat"];
                }
                readFileAction.DataSequenceIndex = Convert.ToInt32(parameters["sequenceindex"], CultureInfo.CurrentCulture);
                readFileAction.DataSizeIndex = Convert.ToInt32(parameters["sizeindex"], CultureInfo.CurrentCulture);
                readFileAction.DataStartIndex = Convert.ToInt32(parameters["startindex"], CultureInfo.CurrentCulture);
                readFileAction.SetEndPacket(command.GetEndPacket());
            } else if (className == ConstantToggleDebugModeAction) {
                // ToggleDebugAction takes the same required and optional parameters as the read
                // actions.
                postAction = new ToggleDebugAction(operation);
                ToggleDebugAction toogleAction = (ToggleDebugAction)postAction;
                if (parameters.ContainsKey("totaldatasize")) {
                    toogleAction.TotalDataSize = StringUtility.StringToNumber(parameters["totaldatasize"]);
                }
                if (parameters.ContainsKey("repeat")) {
                    toogleAction.RepeatKey = parameters["repeat"];
                }
                toogleAction.DataSequenceIndex = Convert.ToInt32(parameters["sequenceindex"], CultureInfo.CurrentCulture);
                toogleAction.DataSizeIndex = Convert.ToInt32(parameters["sizeindex"], CultureInfo.CurrentCulture);
                toogleAction.DataStartIndex = Convert.ToInt32(parameters["startindex"], CultureInfo.CurrentCulture);
                toogleAction.SetEndPacket(command.GetEndPacket());
            } else {
                // An unknown class name fails parsing with DS3009, and the exception carries the
                // name.
                throw new RomParseException("DS3009", className);
            }
            return postAction;
        }
        

        /// <summary>
        /// Refine key to get post action instance
        /// </summary>
        /// <param name="key">the key of the property</param>
        /// <returns>processed key</returns>
        public static string GetProcessedKey(string key) {
            // Uses the last separator, so "a::b::c" gives c, while GetDataType with no prefix
            // gives a for the same key.
            int index = StringUtility.GetLastIndexOf(key, ConstantKeySplitter);
            return index != -1 ? key.Substring(index + ConstantKeySplitter.Length) : key;
        }

        /// <summary>
        /// Parse key to specify the data type
        /// </summary>
        /// <param name="key">the key of the property</param>
        /// <param name="prefix">the key prefix</param>
        /// <returns>data type</returns>
        public static string GetDataType(string key, string prefix) {
            // A null prefix is treated as empty, so the data type is read from the start of the
            // key.
            if (prefix == null) {
                prefix = "";
            }
            // The prefix length is skipped without checking that the key starts with the prefix. A
            // key shorter than the prefix makes Substring throw ArgumentOutOfRangeException.
            string dataType = key.Substring(prefix.Length);
            int separatorIndex = StringUtility.GetIndexOf(dataType, ConstantKeySplitter, 0);
            if (separatorIndex != -1) {
                dataType = dataType.Substring(0, separatorIndex);
            } else {
                // No separator after the prefix means no data type: "unit::serial" with prefix
                // unit:: leaves "serial" and returns null.
                dataType = null;
            }
            return dataType;
        }
    }
}
