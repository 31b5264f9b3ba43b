using System;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace Calbelia.Harmony.Web.Library.Common
{
	public class CalbeliaStringEnumConverter : StringEnumConverter
	{
		/// <summary>
		/// None values, and Goto for TargetOperation, write nothing at all, so the caller must
		/// tolerate a property with no written value; other enum types fall back to the base
		/// converter.
		/// </summary>
		public override void WriteJson(Newtonsoft.Json.JsonWriter writer, object value, Newtonsoft.Json.JsonSerializer serializer)
		{
			if (value is UserEventType)
			{
				if ((UserEventType)value != UserEventType.None)
				{
					writer.WriteValue(Enum.GetName(typeof(UserEventType), (UserEventType)value));
				}
			}
			else if (value is TargetType)
			{
				if ((TargetType)value != TargetType.None)
				{
					writer.WriteValue(Enum.GetName(typeof(TargetType), (TargetType)value));
				}
			}
			else if (value is TargetOperation)
			{
				if ((TargetOperation)value != TargetOperation.None && (TargetOperation)value != TargetOperation.Goto)
				{
					writer.WriteValue(Enum.GetName(typeof(TargetOperation), (TargetOperation)value));
				}
			}
            else if (value is SubType)
            {
                if ((SubType)value != SubType.None)
                {
                    writer.WriteValue(Enum.GetName(typeof(SubType), (SubType)value));
                }
            }
			else
			{
				base.WriteJson(writer, value, serializer);
			}
		}
	}
}
