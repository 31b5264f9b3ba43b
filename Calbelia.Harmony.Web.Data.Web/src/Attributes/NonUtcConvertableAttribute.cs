/*
 * Declares an empty marker attribute; having no AttributeUsage, it may target any element.
 */
using System;

namespace Calbelia.Harmony.Web.Data.Web.Attributes
{
    public class NonUtcConvertableAttribute : Attribute
    {
    }
}
