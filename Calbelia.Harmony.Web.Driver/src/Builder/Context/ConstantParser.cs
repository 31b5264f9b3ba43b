/*
 * Reads constant definitions from an XML tree into a dependency manager. Parse walks child
 * elements depth-first, handling nested elements before their parent. Each element with a key,
 * name or id attribute yields an entry whose value comes from the value attribute or the element's
 * text. Values of any type other than "string" are evaluated as expressions by the manager before
 * being added as resolved dependencies.
 */
namespace Calbelia.Harmony.Web.Driver.Builder.Context
{
  using System;

  using System.Xml.Linq;

  public class ConstantParser
  {
    public const string ConstantId = "id";
    public const string ConstantKey = "key";
    public const string ConstantName = "name";
    public const string ConstantType = "type";
    public const string ConstantValue = "value";

    public const string ConstantString = "string";
    public const string ConstantChar = "char";
    private const string ConstantNewLineString = "\\n";
    private const string ConstantNewLineChar = "\n";

    private DependencyManager m_Manager;

    public ConstantParser(DependencyManager manager)
    {
      m_Manager = manager;
    }

    public void Parse(XContainer source)
    {
      foreach (XElement defineElement in source.Elements())
      {
        // Nested definitions are added to the manager before the parent element's own entry.
        if (defineElement.HasElements)
        {
          this.Parse(defineElement);
        }

        var key = GetKey(defineElement);
        if (key != null)
        {
          string externalValue = GetValue(defineElement);

          // A char constant written as a backslash followed by n becomes a real newline character
          // before evaluation.
          if (key.Type == ConstantChar && externalValue == ConstantNewLineString)
          {
            externalValue = ConstantNewLineChar;
          }

          // A missing type attribute gives a null Type, which also differs from "string", so
          // untyped values are evaluated as expressions too.
          if (key.Type != ConstantString)
          {
            externalValue = this.m_Manager.CalculateExpression(externalValue);
          }

          this.m_Manager.AddResolvedDependency(key.Key, externalValue);
        }
      }
    }

    private static KeyType GetKey(XElement defineElement)
    {
      // Lookup order is key, then name, then id; the first attribute present is used, and an
      // element with none of them is skipped.
      var definedKeyAttribute = defineElement.Attribute(ConstantKey);
      if (definedKeyAttribute == null)
      {
        definedKeyAttribute = defineElement.Attribute(ConstantName);
        if (definedKeyAttribute == null)
        {
          definedKeyAttribute = defineElement.Attribute(ConstantId);
        }
      }

      if (definedKeyAttribute == null)
      {
        return null;
      }

      var typeAttribute = defineElement.Attribute(ConstantType);
      var result = new KeyType
      {
        Key  = definedKeyAttribute.Value,
        Type = typeAttribute == null ? null : typeAttribute.Value
      };

      return result;
    }

    private static string GetValue(XElement defineElem)
    {
      string externalValue;
      var externalValueAttribute = defineElem.Attribute(ConstantValue);
      if (externalValueAttribute != null) // Constant value is taken from the value attribute.
      {
        externalValue = externalValueAttribute.Value;
      }
      else // Constant value is derived from the content
      {
        // Element Value joins all descendant text, so a parent holding nested definitions also
        // takes in their text.
        externalValue = defineElem.Value;
      }

      return externalValue;
    }

    internal class KeyType
    {
      public string Key
      {
        get;
        set;
      }

      public string Type
      {
        get;
        set;
      }
    }
  }
}
