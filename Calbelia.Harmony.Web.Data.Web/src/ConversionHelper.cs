using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using Calbelia.Harmony.Web.Data.Web.Attributes;
using Calbelia.Harmony.Web.Library.WFM.Silverlight.Data;

namespace Calbelia.Harmony.Web.Data.Web
{
  /// <summary>
  /// Maps a service object graph onto same-named web model types by reflection. Properties are
  /// matched by name or by HPPropertyName, and dates are converted to local time unless the target
  /// is marked NonUtcConvertable.
  /// </summary>
  public class ConversionHelper
  {
    /// <summary>
    /// Tto is created only to get its runtime type, so Tto needs a parameterless constructor even
    /// though that instance is thrown away.
    /// </summary>
    public static Tto Convert<Tfrom, Tto>(Tfrom from) where Tto : new()
    {
      var result = new Tto();
      return (Tto)ConvertGeneric(from, result.GetType());
    }

    /// <summary>
    /// Returns null for null input; strings and longs pass through unchanged before any type
    /// mapping or instance creation.
    /// </summary>
    private static object ConvertGeneric(object from, Type to)
    {
      if (from == null)
      {
        return null;
      }

      if (from is string)
      {
        return from.ToString();
      }

      if (from is long)
      {
        return from;
      }

      // If we're a system/native class given the way we're being called
      // we need to attempt to detect the corresponding webmodel instead
      to = GetMappedType(to, from.GetType()) ?? to;

      // The target instance comes from the service locator, so every mapped type must be
      // resolvable there. It is created even for enums and dates, whose results then ignore it.
      object result = ServiceLocator.GetInstance().Get(to);

      PropertyInfo[] fromProperties = from.GetType().GetProperties();

      if (from is Enum)
      {
        // Enum names are matched exactly, case-sensitive; a value whose name the target lacks
        // (PrivateAddType None/ScanAndName against the platform's NotApplicable/DidYouMean) is
        // taken by its number.
        return Enum.IsDefined(to, from.ToString()) ? Enum.Parse(to, from.ToString(), false) : Enum.ToObject(to, System.Convert.ToInt64(from));
      }
      else if (from is IDictionary)
      {
        ConvertDictionary(from, result);
      }
      else if (from is IList)
      {
        ConvertList(from, result);
      }
      else if (from is DateTime)
      {
        return ConvertToLocalTime((DateTime)from);
      }
      else
      {
        foreach (PropertyInfo fromProperty in fromProperties)
        {
          // Properties marked NonWebConvertable are skipped entirely, so the target keeps whatever
          // the locator gave it.
          if (fromProperty.GetCustomAttributes(typeof(NonWebConvertable), true).Length == 0)
          {
            object fromPropertyValue = from.GetType().GetProperty(fromProperty.Name).GetValue(from, null);
            // Throws when no target property can be found, so each source property needs a
            // counterpart unless it is excluded.
            PropertyInfo toPropertyInfo = GetPropertyInfo(from, result, fromProperty.Name);

            if (toPropertyInfo.CanWrite)
            {
              if (fromPropertyValue == null)
              {
                // A null collection becomes an empty instance of the target type, but null strings
                // and byte arrays stay null. The target collection type must have a parameterless
                // constructor.
                if (typeof(IEnumerable).IsAssignableFrom(fromProperty.PropertyType) && fromProperty.PropertyType != typeof(string) && fromProperty.PropertyType != typeof(byte[]))
                {
                  toPropertyInfo.SetValue(result, Activator.CreateInstance(toPropertyInfo.PropertyType, null), null);
                }
                else
                {
                  toPropertyInfo.SetValue(result, null, null);
                }
              }
              else if (IsCalbeliaType(fromPropertyValue.GetType()))
              {
                Type propType = toPropertyInfo.PropertyType;
                // When the runtime type is a subtype of the declared one, the target type is
                // looked up again by the runtime type's name.
                if (fromPropertyValue.GetType() != from.GetType().GetProperty(fromProperty.Name).PropertyType)
                {
                  // In this case we have a different instance type than we thought
                  // so we need to re-get the type we want to convert to
                  // Since the property on our outer model is most likely the WebModel type.
                  propType = GetMappedType(propType, fromPropertyValue.GetType());
                }

                if (propType == null)
                {
                  throw new Exception(string.Format("Unable to find type for property {0} on type {1}.  Converting from {2}", fromProperty.Name, to.ToString(), from.GetType().ToString()));
                }

                object value = ConvertGeneric(fromPropertyValue, propType);
                toPropertyInfo.SetValue(result, value, null);
              }
              else if (fromPropertyValue is string && toPropertyInfo.PropertyType.Equals(typeof(string)))
              {
                toPropertyInfo.SetValue(result, fromPropertyValue, null);
              }
              else if (fromPropertyValue is byte[])
              {
                toPropertyInfo.SetValue(result, fromPropertyValue, null);
              }
              else if (fromPropertyValue is Enum || (fromPropertyValue is string && toPropertyInfo.PropertyType.IsEnum))
              {
                // Unlike the top-level case, this parse ignores case, so a string "on" can map to
                // an enum member named On.
                toPropertyInfo.SetValue(result, Enum.Parse(toPropertyInfo.PropertyType, fromPropertyValue.ToString(), true), null);
              }
              else if (fromPropertyValue is IDictionary)
              {
                object value = ServiceLocator.GetInstance().Get(toPropertyInfo.PropertyType);
                ConvertDictionary(fromPropertyValue, value);
                toPropertyInfo.SetValue(result, value, null);
              }
              else if (fromPropertyValue is Uri)
              {
                toPropertyInfo.SetValue(result, fromPropertyValue, null);
              }
              else if (fromPropertyValue is IEnumerable)
              {
                // Must stay after the string, byte array and dictionary checks, since all of those
                // are IEnumerable too.
                ConvertEnumerable(result, fromPropertyValue, toPropertyInfo);
              }
              else if (fromPropertyValue is DateTime)
              {
                var attrs = toPropertyInfo.GetCustomAttributes(typeof(NonUtcConvertableAttribute), false);
                if (attrs != null && attrs.Count() > 0)
                {
                    toPropertyInfo.SetValue(result, fromPropertyValue, null);
                }
                else
                {
                // Assumes the source value is UTC. For example, 12:00 UTC becomes 14:00 on a
                // machine at UTC+2.
                toPropertyInfo.SetValue(result, ConvertToLocalTime((DateTime)fromPropertyValue), null);
                }
              }
              else
              {
                toPropertyInfo.SetValue(result, fromPropertyValue, null);
              }
            }
          }
        }
      }

      return result;
    }

    private static byte[] ConvertToByteArrayList(object from, object result)
    {
      return (byte[])from;
    }

    protected static DateTime ConvertToLocalTime(DateTime universalDateTime)
    {
      return universalDateTime.ToLocalTime();
    }

    private static void ConvertList(object from, object result)
    {
      IList resultList = (IList)result;
      // The result must be a generic list; its first type argument is the element target type.
      Type genericType = resultList.GetType().GetGenericArguments()[0];

      foreach (object fromInstanceOfType in (IList)from)
      {
        resultList.Add(ConvertGeneric(fromInstanceOfType, genericType));
      }
    }

    private static void ConvertDictionary(object from, object result)
    {
      IDictionary resultDictionary = (IDictionary)result;
      Type keyType = resultDictionary.GetType().GetGenericArguments()[0];
      Type valueType = resultDictionary.GetType().GetGenericArguments()[1];

      IDictionary fromDictionary = (IDictionary)from;
      foreach (object key in fromDictionary.Keys)
      {
        // Primitive keys are kept as is; any other key goes through conversion, so converted keys
        // must still be unique or Add throws.
        if (key.GetType().IsPrimitive)
        {
          object actualKey = key;
          object actualValue = ConvertGeneric(fromDictionary[key], valueType);
          resultDictionary.Add(actualKey, actualValue);
        }
        else
        {
          object actualKey = ConvertGeneric(key, keyType);
          object actualValue = ConvertGeneric(fromDictionary[key], valueType);
          resultDictionary.Add(actualKey, actualValue);
        }
      }
    }

    private static void ConvertEnumerable(object toValue, object fromPropertyValue, PropertyInfo toPropertyInfo)
    {
      IEnumerator enumerator = ((IEnumerable)fromPropertyValue).GetEnumerator();
      
      // Create a fresh instance of our target type hopefully its a List or an ObservableCollection
      toPropertyInfo.SetValue(toValue, ServiceLocator.GetInstance().Get(toPropertyInfo.PropertyType), null);

      // hopefully its a generic type and implements ICollection i.e. List, ObservableCollection, etc
      IList theListObject = toPropertyInfo.GetValue(toValue, null) as IList;

      while (enumerator.MoveNext())
      {
        // The mapping is looked up against the owning object's assembly; null means the element
        // type is not in a Calbelia namespace.
        Type mappedType = GetMappedType(toValue.GetType(), enumerator.Current.GetType());

        if (enumerator.Current is string && mappedType == typeof(string))
        {
          theListObject.Add(enumerator.Current);
        }
        else
        {
          // Falls back to the list's generic argument, which throws if the target collection is
          // not a generic IList.
          theListObject.Add(ConvertGeneric(enumerator.Current, mappedType ?? theListObject.GetType().GetGenericArguments()[0]));
        }
      }
    }

    private static PropertyInfo GetPropertyInfoByHpPropertyNameAttribute(Type type, string hpPropertyName)
    {
      PropertyInfo[] properties = type.GetProperties();

      foreach (PropertyInfo propertyInfo in properties)
      {
        object[] attributes = propertyInfo.GetCustomAttributes(typeof(HPPropertyName), false);

        if (attributes.Length == 1 && (attributes[0] as HPPropertyName).Name == hpPropertyName)
        {
          return propertyInfo;
        }
      }
      return null;
    }

    /// <summary>
    /// Search order: a same-named property, unless it is marked NonHpConvertable; then the source's
    /// HPPropertyName; then a target property whose HPPropertyName equals the source name.
    /// </summary>
    private static PropertyInfo GetPropertyInfo(object from, object toValue, string originalPropertyName)
    {
      PropertyInfo propertyInfo = toValue.GetType().GetProperty(originalPropertyName);

      if (propertyInfo != null)
      {
        // Exists in neutral type, but can't be converted to HP type
        if (propertyInfo.GetCustomAttributes(typeof(NonHpConvertable), true).Length > 0)
        {
          propertyInfo = GetPropertyInfoByHpPropertyNameAttribute(toValue.GetType(), originalPropertyName);
        }
      }
      else
      {
        // Doesn't exist in neutral type, see if theres a mapping attribute.
        object[] attributes = from.GetType().GetProperty(originalPropertyName).GetCustomAttributes(typeof(HPPropertyName), false);

        if (attributes.Length == 1)
        {
          string mappedHPPropertyName = (attributes[0] as HPPropertyName).Name;
          propertyInfo = toValue.GetType().GetProperty(mappedHPPropertyName);
        }
        else
        {
          // Doesn't exist in neutral type, and there's no mapping attribute
          propertyInfo = GetPropertyInfoByHpPropertyNameAttribute(toValue.GetType(), originalPropertyName);
        }
      }

      if (propertyInfo == null)
      {
        throw new Exception(string.Format("Unable to find property {0} on type {1}.  Converting from {2}", originalPropertyName, toValue.GetType().ToString(), from.GetType().ToString()));
      }

      return propertyInfo;
    }

    private static Type GetMappedType(object from)
    {
      if (from != null)
      {
        return GetMappedType(from.GetType());
      }

      return null;
    }

    private static Type GetMappedType(Type to, Type from)
    {
      // Returns null for a non-Calbelia target, so callers fall back to the declared type.
      if (!IsCalbeliaType(to))
      {
        // We return null in the case that we're trying
        // to find a mapped type within a non-Calbelia assembly
        // i.e. a list of strings returning null (no match) is okay
        // because we're not concerned with strings.
        return null;
      }

      var types = from t in new List<Type>(to.Assembly.GetExportedTypes())
                  where t.Name == @from.Name
                  select t;

      Type importantType = null;

      // A name that occurs more than once in the assembly is resolved by namespace instead.
      if (IsUniqueMatch(types))
      {
        importantType = types.FirstOrDefault();
      }
      else
      {
        importantType = GetAlternateMatch(to, from);
      }

      return importantType;
    }

    private static Type GetAlternateMatch(Type to, Type from)
    {
      // There are cases, presently only with Lobby
      // devices, where native types conflict with Calbelia
      // types. Only the Calbelia types are of interest here.
      List<Type> types = new List<Type>(to.Assembly.GetExportedTypes());

      // For example, target namespace A.B and source name Device give A.B.Device.
      var typeName = string.Format("{0}.{1}", to.Namespace, from.Name);
      var importantType = from t in types
                          where t.FullName == typeName
                          select t;

      return importantType.FirstOrDefault();
    }

    private static bool IsUniqueMatch(IEnumerable<Type> matches)
    {
      return matches.Count(p => true) == 1;
    }

    private static bool IsCalbeliaType(Type type)
    {
      // Matched by substring, so any namespace containing "Calbelia" counts. A type with no
      // namespace makes this throw.
      return type.Namespace.Contains("Calbelia");
    }
  }
}
