/*
 * Shared base for the repeat interpreters: it parses a repeat element's initial, increment, length
 * and optional data attributes into an IRepeatDef, and it substitutes repeat.index,
 * repeat.increment and parent.repeat.index tokens in text. Each attribute value is
 * token-substituted first, then evaluated by CalcExpression and converted by StringUtility. When a
 * data attribute exists, its value may be replaced by magic-section data and then by
 * region-aligned data, and Length is cut to the final data's byte count. Derived interpreters set
 * ParentRepeatDefinition before parsing when parent tokens must resolve.
 */
using System;
using System.Linq;

using Calbelia.Harmony.Web.Driver.Builder.Context;

namespace Calbelia.Harmony.Web.Driver.Builder.Molson
{
    using System.Globalization;
    using System.Xml.Linq;

    using Context;
    using Helper;
    using Interfaces;
    using Utility;

    /// <summary>Base for repeat interpreter</summary>
    public abstract class MolsonRepeatInterpreter
    {
        /// <summary>Constant packet</summary>
        public const string ConstantPacket = "packet";

        /// <summary>Constant repeat</summary>
        public const string ConstantRepeat = "repeat";

        /// <summary>Constant initial attribute</summary>
        protected const string ConstantInitial = "initial";

        /// <summary>Constant increment attribute</summary>
        protected const string ConstantIncrement = "increment";

        /// <summary>Constant length attribute</summary>
        protected const string ConstantLength = "length";

        /// <summary>Constant data attribute</summary>
        protected const string ConstantData = "data";

        /// <summary>Constant type attribute</summary>
        protected const string ConstantType = "type";

        /// <summary>Constant region element</summary>
        protected const string ConstantRegion = "region";
        
        /// <summary>Constant size attribute</summary>
        protected const string ConstantSize = "size";

        /// <summary>Constant region id</summary>
        protected const string ConstantRegionId = "region.id";

        /// <summary>Constant id attribute</summary>
        protected const string ConstantId = "id";

        /// <summary>Constant command value</summary>
        protected const string ConstantCommand = "command";

        /// <summary>Constant done value</summary>
        protected const string ConstantDone = "done";

        /// <summary>Constant when groups begin</summary>
        public const string ConstantRepeatPrefix = "repeat.";
       
        /// <summary>Constant repeat.index</summary>
        protected const string RepeatIndex = "repeat.index";

        /// <summary>Constant repeat.increment</summary>
        protected const string RepeatIncrement = "repeat.increment";

        /// <summary>Constant repeat.data </summary>
        protected const string RepeatData = "repeat.data";

        /// <summary>Constant parent.repeat.index</summary>
        protected const string ParentRepeatIndex = "parent.repeat.index";

        #region Properties

        //------------------------
        //          Properties
        //------------------------

        ///<summary>Gets or sets repeat definition</summary>
        public IRepeatDef RepeatDefinition { get; set; }

        /// <summary>Gets or sets parent repeat definition</summary>
        public IRepeatDef ParentRepeatDefinition { get; set; }

        #endregion Properties

        #region Private Methods

        ///<summary>Validates attributes</summary>
        ///<param name="initial">initial attribute</param>
        ///<param name="increment">increment</param>
        ///<param name="length">length</param>
        protected static void Validate(XAttribute initial, XAttribute increment, XAttribute length)
        {
            // All three attributes are required; data is the only optional one.
            if (initial == null)
            {
                throw new RomBuildException("DS3000", "RepeatInterpreter: Validate: initial attribute not set");
            }

            if (increment == null)
            {
                throw new RomBuildException("DS3000", "RepeatInterpreter: Validate: increment attribute not set");
            }

            if (length == null)
            {
                throw new RomBuildException("DS3000", "RepeatInterpreter: Validate: length attribute not set");
            }
        }

        ///<summary>Parses command attributes</summary>
        ///<param name="repeatElement">repeat xml element</param>
        ///<param name="context">command context</param>
        ///<returns>repeat definition</returns>
        protected IRepeatDef ParseRepeatAttributes(XElement repeatElement, ICommandContext context)
        {
            XAttribute initialAttribute = repeatElement.Attribute(ConstantInitial);
            XAttribute incrementAttribute = repeatElement.Attribute(ConstantIncrement);
            XAttribute lengthAttribute = repeatElement.Attribute(ConstantLength);

            // optional
            XAttribute dataAttribute = repeatElement.Attribute(ConstantData);

            Validate(initialAttribute, incrementAttribute, lengthAttribute);

            // Resolution uses the RepeatDefinition and ParentRepeatDefinition held at this moment,
            // so a parent.repeat.index token needs ParentRepeatDefinition set before this call and
            // throws otherwise.
            string initialString = ResolveRepeatVariables(initialAttribute.Value);
            string incrementString = ResolveRepeatVariables(incrementAttribute.Value);
            string lengthString = ResolveRepeatVariables(lengthAttribute.Value);

            int initial = StringUtility.StringToNumber(CalcExpression.GetValue(initialString, null));
            int len = StringUtility.StringToNumber(CalcExpression.GetValue(lengthString, null));
            
            IRepeatDef retVal;
            // Increment text holding both ';' and ',' is handed whole to
            // MolsonBlocksRepeatDefinition without expression evaluation, and Initial and Length
            // are set after construction; any other increment is evaluated as a single number.
            if (incrementString.Contains(";") && incrementString.Contains(","))
            {
                retVal = new MolsonBlocksRepeatDefinition(incrementString);
                retVal.Initial = initial;
                retVal.Length = len;
            }
            else
            {
                var increment = StringUtility.StringToNumber(CalcExpression.GetValue(incrementString, null));
                retVal = new MolsonRepeatDefinition(initial, increment, len);
            }

            if (dataAttribute != null)
            {
                // The context is needed only when a data attribute is present.
                if (context == null)
                {
                    throw new RomBuildException("DS3000", "RepeatInterpreter: the context object is null");
                }

                bool needMagicSection = Convert.ToBoolean(context.DependencyManager.ResolveDependency("need.magic.section"));
                var data = dataAttribute.Value;

                // Magic data replaces the attribute value only when the dependency says so and a
                // magic section exists. Parse runs before GetMagicData, and data is updated so the
                // alignment step below works on the magic data.
                if (needMagicSection && context.MagicSection != null)
                {
                    context.MagicSection.Parse();
                    data = context.MagicSection.GetMagicData();
                    retVal.SetData(data);
                }
                else
                {
                    retVal.SetData(data);
                }

                // When the current region id appears in the alignment document, the data set
                // above is aligned with that region's size.
                var alignmentDoc = AlignmentSection.GetAlignmentDefinition();
                if (alignmentDoc != null)
                {
                    // Collects the id of every region element anywhere in the alignment document.
                    var regionIds = from r in alignmentDoc.Descendants(ConstantRegion) select r.Attribute(ConstantId).Value;
                    var regionId = context.DependencyManager.ResolveDependency(ConstantRegionId);

                    if (regionIds.Contains(regionId))
                    {
                        // The first region whose id matches supplies the size, which is converted
                        // from its text.
                        var alignAttr = (from r in alignmentDoc.Descendants(ConstantRegion) where r.Attribute(ConstantId).Value == regionId select r.Attribute(ConstantSize).Value).FirstOrDefault();
                        var size = Convert.ToInt32(alignAttr);
                        // Parse must run before GetAlignedData, and the aligned data replaces
                        // whatever was set above.
                        AlignmentSection.Parse(data, size);
                        retVal.SetData(AlignmentSection.GetAlignedData());
                    }
                    else
                    {
                        retVal.SetData(data);
                    }
                }

                // Data is hex, two characters per byte. Example: 20 characters hold 10 bytes, so a
                // Length of 16 is cut to 10; with the loop shrinking the last Increment to Length
                // - Index, the slices stay within the data.
                if (retVal.Length > retVal.GetData().Length / 2)
                {
                    retVal.Length = retVal.GetData().Length / 2;
                }
            }

            return retVal;
        }

        /// <summary>Resolves repeat variables</summary>
        /// <param name="text">text to resolve</param>
        /// <returns>resolved variable</returns>
        protected string ResolveRepeatVariables(string text)
        {
            // The parent token is checked first because "parent.repeat.index" contains
            // "repeat.index"; replacing the shorter token first would leave "parent." before the
            // number. Only the first matching token kind is replaced, since each branch returns.
            if (text.Contains(ParentRepeatIndex) == true)
            {
                if (this.ParentRepeatDefinition == null)
                {
                    throw new RomBuildException("DS3000", "RepeatInterpreter: unresolved property - parent.repeat.index");
                }

                return ResolveValue(text, ParentRepeatIndex, this.ParentRepeatDefinition.Index);
            }

            if (text.Contains(RepeatIndex) == true)
            {
                if (this.RepeatDefinition == null)
                {
                    throw new RomBuildException("DS3000", "RepeatInterpreter: unresolved property - repeat.index");
                }

                return ResolveValue(text, RepeatIndex, this.RepeatDefinition.Index);
            }

            if (text.Contains(RepeatIncrement) == true)
            {
                if (this.RepeatDefinition == null)
                {
                    throw new RomBuildException("DS3000", "RepeatInterpreter: unresolved property - repeat.increment");
                }

                return ResolveValue(text, RepeatIncrement, this.RepeatDefinition.Increment);
            }

            return text;
        }

        /// <summary>Resolves variable</summary>
        /// <param name="text">text to resolve</param>
        /// <param name="name">variable name</param>
        /// <param name="value">variable value</param>
        /// <returns>resolved text</returns>
        protected static string ResolveValue(string text, string name, int value)
        {
            // The value is formatted with the current culture. Example: "repeat.index*4" with
            // Index 3 becomes "3*4", which the caller then evaluates with CalcExpression.
            var newValue = Convert.ToString(value, CultureInfo.CurrentCulture);
            while (text.Contains(name))
            {
                text = text.Replace(name, newValue);
            }

            return text;
        }

        #endregion Private Methods
    }
}
