/*
 * Turns each child of a validation element into a ValidateAction and attaches it to the command as
 * a post action. A null element adds nothing. The "operator" and "type" attributes are optional
 * and become null when absent.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Calbelia.Harmony.Web.Driver.Operation;

namespace Calbelia.Harmony.Web.Driver.Parser
{
    internal static class RomParserValidation
    {
        const string OPERATOR = "operator";
        const string TYPE = "type";
        const string KEY = "key";
        const string VALUE = "value";

        internal static void Validate(XElement validatesElement, IPostActionFactory m_PostActionFactory, Command command, OperationBase operation)
        {
            if (validatesElement != null)
            {
                IEnumerable<XElement> validateList = validatesElement.Elements();
                foreach (XElement validateElement in validateList)
                {
                    string validateOperator = null;
                    if (validateElement.Attribute(OPERATOR) != null)
                    {
                        validateOperator = validateElement.Attribute(OPERATOR).Value;
                    }

                    string validateType = null;
                    if (validateElement.Attribute(TYPE) != null)
                    {
                        validateType = validateElement.Attribute(TYPE).Value;
                    }

                    // "key" and "value" must both be present. A missing one makes .Value throw,
                    // and any actions already added for earlier children remain on the command.
                    ValidateAction validateAction = m_PostActionFactory.CreateValidateAction(
                        validateElement.Attribute(KEY).Value,
                        validateElement.Attribute(VALUE).Value,
                        operation );
                    // A null operator is ignored by the setter, so Validate then accepts every
                    // value. The type attribute goes to DataType, not to Type.
                    validateAction.Operator = validateOperator;
                    validateAction.DataType = validateType;

                    command.AddPostAction(validateAction);
                }
            }
        }
    }
}
