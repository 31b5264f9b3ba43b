/*
 * Serializes four enum types as their member names and writes a JSON null for their empty values,
 * so callers see no value instead of a "None" string. Values of any other type go to Newtonsoft's
 * StringEnumConverter unchanged.
 */
using System;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace Calbelia.Harmony.Web.Library.Common
{
	public class CalbeliaStringEnumConverter : StringEnumConverter
	{
		/// <summary>
		/// None values, and Goto for TargetOperation, are written as null; other enum types
		/// fall back to the base converter.
		/// </summary>
		public override void WriteJson(Newtonsoft.Json.JsonWriter writer, object value, Newtonsoft.Json.JsonSerializer serializer)
		{
			if (value is UserEventType)
			{
				if ((UserEventType)value != UserEventType.None)
				{
					// Enum.GetName returns null for a value with no named member, such as a number
					// cast to the enum.
					writer.WriteValue(Enum.GetName(typeof(UserEventType), (UserEventType)value));
				}
				else
				{
					writer.WriteNull();
				}
			}
			else if (value is TargetType)
			{
				if ((TargetType)value != TargetType.None)
				{
					writer.WriteValue(Enum.GetName(typeof(TargetType), (TargetType)value));
				}
				else
				{
					writer.WriteNull();
				}
			}
			else if (value is TargetOperation)
			{
				// Because Goto is written like None, the output cannot tell Goto and None apart.
				if ((TargetOperation)value != TargetOperation.None && (TargetOperation)value != TargetOperation.Goto)
				{
					writer.WriteValue(Enum.GetName(typeof(TargetOperation), (TargetOperation)value));
				}
				else
				{
					writer.WriteNull();
				}
			}
            else if (value is SubType)
            {
                if ((SubType)value != SubType.None)
                {
                    writer.WriteValue(Enum.GetName(typeof(SubType), (SubType)value));
                }
                else
                {
                    writer.WriteNull();
                }
            }
			else
			{
				// Other enums get the base converter's naming.
				base.WriteJson(writer, value, serializer);
			}
		}
	}
}
