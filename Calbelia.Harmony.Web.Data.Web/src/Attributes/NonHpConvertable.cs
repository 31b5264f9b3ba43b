/*
 * Declares an empty marker attribute that may be applied only to properties.
 */
using System;

namespace Calbelia.Harmony.Web.Data.Web.Attributes
{
    [AttributeUsage( AttributeTargets.Property )]
    public class NonHpConvertable:Attribute
    {

    }
}
