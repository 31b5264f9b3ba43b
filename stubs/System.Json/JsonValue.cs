// Stand-in for System.Json (Silverlight SDK): JsonValue, JsonObject, JsonArray and JsonPrimitive;
// parsing is handed on to System.Text.Json.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using STJ = System.Text.Json;

namespace System.Json
{
    public abstract partial class JsonValue
    {
        public virtual JsonValue this[string key]
        {
            get { throw new InvalidOperationException("The value is not a JSON object."); }
            set { throw new InvalidOperationException("The value is not a JSON object."); }
        }

        public static JsonValue Parse(string jsonString)
        {
            if (jsonString == null) throw new ArgumentNullException("jsonString");
            using (var doc = STJ.JsonDocument.Parse(jsonString))
            {
                return FromElement(doc.RootElement);
            }
        }

        public static JsonValue Load(Stream stream)
        {
            if (stream == null) throw new ArgumentNullException("stream");
            using (var doc = STJ.JsonDocument.Parse(stream))
            {
                return FromElement(doc.RootElement);
            }
        }

        static JsonValue FromElement(STJ.JsonElement e)
        {
            switch (e.ValueKind)
            {
                case STJ.JsonValueKind.Object:
                    var o = new JsonObject();
                    foreach (var p in e.EnumerateObject()) o[p.Name] = FromElement(p.Value);
                    return o;
                case STJ.JsonValueKind.Array:
                    var a = new JsonArray();
                    foreach (var i in e.EnumerateArray()) a.Add(FromElement(i));
                    return a;
                case STJ.JsonValueKind.String: return new JsonPrimitive(e.GetString());
                case STJ.JsonValueKind.Number: return new JsonPrimitive(e.GetDecimal());
                case STJ.JsonValueKind.True: return new JsonPrimitive(true);
                case STJ.JsonValueKind.False: return new JsonPrimitive(false);
                default: return null;
            }
        }

        public override string ToString()
        {
            var sb = new StringBuilder();
            Write(sb);
            return sb.ToString();
        }

        internal abstract void Write(StringBuilder sb);

        internal static void Write(StringBuilder sb, JsonValue value)
        {
            if (value == null) sb.Append("null"); else value.Write(sb);
        }

        internal static void WriteString(StringBuilder sb, string s)
        {
            sb.Append(STJ.JsonSerializer.Serialize(s));
        }

        // Silverlight: a null value casts to a null string; a string primitive gives its text,
        // another primitive its invariant text; an object or array cannot be cast.
        public static explicit operator string(JsonValue value)
        {
            if (value == null) return null;
            var p = value as JsonPrimitive;
            if (p == null) throw new InvalidCastException();
            return p.Value is string ? (string)p.Value : Convert.ToString(p.Value, CultureInfo.InvariantCulture);
        }
    }

    public partial class JsonPrimitive : JsonValue
    {
        /// <summary>
        /// Only string, bool and decimal values can be held, and parsing turns every number into a
        /// decimal. System.Json's JsonPrimitive also takes int, long, double, DateTime and other
        /// types.
        /// </summary>
        public JsonPrimitive(string value) { Value = value; }
        public JsonPrimitive(bool value) { Value = value; }
        public JsonPrimitive(decimal value) { Value = value; }

        internal object Value { get; private set; }

        internal override void Write(StringBuilder sb)
        {
            if (Value is string) WriteString(sb, (string)Value);
            else if (Value is bool) sb.Append((bool)Value ? "true" : "false");
            else sb.Append(Convert.ToString(Value, CultureInfo.InvariantCulture));
        }
    }

    public partial class JsonObject : JsonValue
    {
        readonly List<string> _order = new List<string>();
        readonly Dictionary<string, JsonValue> _map = new Dictionary<string, JsonValue>();

        public JsonObject() { }

        public override JsonValue this[string key]
        {
            get { return _map[key]; }
            set
            {
                if (!_map.ContainsKey(key)) _order.Add(key);
                _map[key] = value;
            }
        }

        internal override void Write(StringBuilder sb)
        {
            sb.Append('{');
            var first = true;
            foreach (var k in _order)
            {
                if (!first) sb.Append(',');
                first = false;
                WriteString(sb, k);
                sb.Append(':');
                Write(sb, _map[k]);
            }
            sb.Append('}');
        }
    }

    public partial class JsonArray : JsonValue
    {
        readonly List<JsonValue> _items = new List<JsonValue>();

        public JsonArray() { }

        internal void Add(JsonValue item) { _items.Add(item); }

        internal override void Write(StringBuilder sb)
        {
            sb.Append('[');
            for (var i = 0; i < _items.Count; i++)
            {
                if (i > 0) sb.Append(',');
                Write(sb, _items[i]);
            }
            sb.Append(']');
        }
    }
}
