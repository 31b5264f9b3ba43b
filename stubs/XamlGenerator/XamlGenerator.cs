// Stand-in for the Silverlight build's XAML step (the generated *.g.cs): for each .xaml with an
// x:Class, a partial class with a field for each x:Name and an InitializeComponent() that calls
// Application.LoadComponent with the page's component URI and then FindName for each field.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.Text;

namespace XamlGenerator
{
    [Generator]
    public sealed class XamlPartialGenerator : IIncrementalGenerator
    {
        const string XamlNs = "http://schemas.microsoft.com/winfx/2006/xaml";

        static readonly Dictionary<string, string[]> KnownNamespaces = new Dictionary<string, string[]>
        {
            ["http://schemas.microsoft.com/winfx/2006/xaml/presentation"] = new[]
            {
                "System.Windows.Controls", "System.Windows", "System.Windows.Shapes", "System.Windows.Media",
                "System.Windows.Media.Animation", "System.Windows.Media.Imaging", "System.Windows.Documents",
                "System.Windows.Controls.Primitives", "System.Windows.Data", "System.Windows.Media.Effects",
                "System.Windows.Input"
            },
            ["http://schemas.microsoft.com/winfx/2006/xaml/presentation/sdk"] = new[] { "System.Windows.Controls", "System.Windows.Controls.Primitives", "System.Windows.Data" },
            ["http://schemas.microsoft.com/winfx/2006/xaml/presentation/toolkit"] = new[] { "System.Windows.Controls", "System.Windows.Controls.Primitives" },
        };

        public void Initialize(IncrementalGeneratorInitializationContext context)
        {
            var files = context.AdditionalTextsProvider
                .Where(f => f.Path.EndsWith(".xaml", StringComparison.OrdinalIgnoreCase))
                .Combine(context.AnalyzerConfigOptionsProvider)
                .Select((pair, ct) =>
                {
                    pair.Right.GetOptions(pair.Left).TryGetValue("build_metadata.AdditionalFiles.XamlPath", out var path);
                    pair.Right.GlobalOptions.TryGetValue("build_property.AssemblyName", out var asm);
                    return (Path: pair.Left.Path, Text: pair.Left.GetText(ct)?.ToString(), Logical: path, Assembly: asm);
                });

            context.RegisterSourceOutput(files.Combine(context.CompilationProvider), (spc, pair) =>
            {
                var file = pair.Left;
                if (file.Text == null || string.IsNullOrEmpty(file.Logical))
                    return;
                string source = Generate(file.Text, file.Logical.Replace('\\', '/'), file.Assembly, pair.Right);
                if (source != null)
                    spc.AddSource(Hint(file.Logical), SourceText.From(source, Encoding.UTF8));
            });
        }

        static string Hint(string logical)
        {
            var sb = new StringBuilder();
            foreach (char c in logical)
                sb.Append(char.IsLetterOrDigit(c) ? c : '_');
            return sb.Append(".g.cs").ToString();
        }

        static string Generate(string text, string logical, string assembly, Compilation compilation)
        {
            XDocument doc;
            try { doc = XDocument.Parse(text); }
            catch { return null; }
            XElement root = doc.Root;
            string cls = (string)root.Attribute(XName.Get("Class", XamlNs));
            if (string.IsNullOrEmpty(cls))
                return null;
            INamedTypeSymbol self = compilation.GetTypeByMetadataName(cls);
            if (self == null)
                return null; // no code-behind in the build: the build made no class either

            INamedTypeSymbol rootType = Resolve(root, compilation);
            var fields = new List<(string Name, string Type)>();
            foreach (XElement e in root.DescendantsAndSelf())
            {
                if (e == root || e.Name.LocalName.Contains("."))
                    continue;
                string name = (string)e.Attribute(XName.Get("Name", XamlNs)) ?? (string)e.Attribute("Name");
                if (string.IsNullOrEmpty(name) || fields.Any(f => f.Name == name))
                    continue;
                INamedTypeSymbol type = Resolve(e, compilation);
                fields.Add((name, type != null ? type.ToDisplayString(SymbolDisplayFormat.FullyQualifiedFormat) : Guess(e)));
            }

            int dot = cls.LastIndexOf('.');
            string ns = dot > 0 ? cls.Substring(0, dot) : null;
            string name0 = cls.Substring(dot + 1);
            bool isElement = Derives(rootType ?? self, "System.Windows.FrameworkElement");
            string baseClause = self.BaseType != null && self.BaseType.SpecialType == SpecialType.System_Object && rootType != null
                ? " : " + rootType.ToDisplayString(SymbolDisplayFormat.FullyQualifiedFormat) : "";

            var sb = new StringBuilder();
            sb.AppendLine("// <auto-generated> from " + logical + " </auto-generated>");
            sb.AppendLine("#pragma warning disable");
            if (ns != null) sb.AppendLine("namespace " + ns + " {");
            sb.AppendLine("partial class " + name0 + baseClause + " {");
            foreach (var f in fields)
                sb.AppendLine("    internal " + f.Type + " " + f.Name + ";");
            sb.AppendLine("    private bool _contentLoaded;");
            sb.AppendLine("    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]");
            sb.AppendLine("    public void InitializeComponent() {");
            sb.AppendLine("        if (_contentLoaded) { return; }");
            sb.AppendLine("        _contentLoaded = true;");
            sb.AppendLine("        global::System.Windows.Application.LoadComponent(this, new global::System.Uri(\"/" + assembly + ";component/" + logical + "\", global::System.UriKind.Relative));");
            if (isElement)
                foreach (var f in fields)
                    sb.AppendLine("        this." + f.Name + " = ((" + f.Type + ")(this.FindName(\"" + f.Name + "\")));");
            sb.AppendLine("    }");
            sb.AppendLine("}");
            if (ns != null) sb.AppendLine("}");
            return sb.ToString();
        }

        static bool Derives(INamedTypeSymbol type, string baseName)
        {
            for (var t = type; t != null; t = t.BaseType)
                if (t.ToDisplayString() == baseName)
                    return true;
            return false;
        }

        static IEnumerable<string> Candidates(XElement e)
        {
            string uri = e.Name.NamespaceName;
            if (KnownNamespaces.TryGetValue(uri, out var list))
                return list;
            if (uri.StartsWith("clr-namespace:", StringComparison.Ordinal))
            {
                string ns = uri.Substring("clr-namespace:".Length);
                int semi = ns.IndexOf(';');
                return new[] { semi >= 0 ? ns.Substring(0, semi) : ns };
            }
            return new string[0];
        }

        static INamedTypeSymbol Resolve(XElement e, Compilation compilation)
        {
            foreach (string ns in Candidates(e))
            {
                var t = compilation.GetTypeByMetadataName(ns + "." + e.Name.LocalName);
                if (t != null)
                    return t;
            }
            return null;
        }

        static string Guess(XElement e)
        {
            string ns = Candidates(e).FirstOrDefault();
            return "global::" + (ns != null ? ns + "." : "") + e.Name.LocalName;
        }
    }
}
