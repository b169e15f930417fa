/*
 * Checks that the XAML and code refer only to windows and resource parts that exist in the built
 * Commond assembly. Src climbs from the test output folder to the 001_Commond source tree, and
 * WindowTypes collects the full names of the types whose base type is a reference to
 * System.Windows.Window. The theory matches every SubFormName attribute of a XAML file against
 * that set. The fact matches image URIs and the startup page against the keys of the compiled
 * Commond.g.resources stream.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection.Metadata;
using System.Reflection.PortableExecutable;
using System.Resources;
using System.Text.RegularExpressions;
using Xunit;

namespace Commond.Tests
{
    public class StartTests
    {
        static string Src(string path)
        {
            var dir = new DirectoryInfo(System.AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "001_Commond"))) dir = dir.Parent;
            return Path.Combine(dir.FullName, "001_Commond", "src", path);
        }

        // Read from the metadata: Mono can't load types whose base class is WPF's Window.
        static HashSet<string> WindowTypes()
        {
            using (var pe = new PEReader(File.OpenRead(typeof(AppContext).Assembly.Location)))
            {
                var md = pe.GetMetadataReader();
                var set = new HashSet<string>();
                foreach (var t in md.TypeDefinitions.Select(md.GetTypeDefinition))
                {
                    // Base types defined in this assembly or given by any other handle kind are
                    // skipped, so only direct subclasses of the referenced Window are collected.
                    if (t.BaseType.Kind != HandleKind.TypeReference) continue;
                    var b = md.GetTypeReference((TypeReferenceHandle)t.BaseType);
                    // Names are built as "Namespace.Name", the form SubFormName values are
                    // compared in.
                    if (md.GetString(b.Namespace) == "System.Windows" && md.GetString(b.Name) == "Window")
                        set.Add(md.GetString(t.Namespace) + "." + md.GetString(t.Name));
                }
                return set;
            }
        }

        [Theory]
        [InlineData("UserContorl/UCSectionButton.xaml")]
        [InlineData("MainWindow.xaml")]
        public void EveryLauncherOpensAWindowOfTheAssembly(string xaml)
        {
            var windows = WindowTypes();
            // Each SubFormName="…" attribute yields its quoted value, and duplicates are kept.
            var names = Regex.Matches(File.ReadAllText(Src(xaml)), "SubFormName=\"([^\"]+)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            // The picker offers each of the 41 section windows once.
            if (xaml.StartsWith("UserContorl")) Assert.Equal(41, names.Distinct().Count());
            // Every captured name, duplicates included, must be a collected window;
            // MainWindow.xaml gets only this check.
            Assert.All(names, n => Assert.Contains(n, windows));
        }

        [Fact]
        public void ImagesLoadedByUriAndTheStartPageAreResourcesOfTheAssembly()
        {
            var keys = new HashSet<string>();
            // WPF stores XAML pages and resources in "<assembly>.g.resources" under lowercase
            // keys, hence the ToLowerInvariant calls below.
            using (var r = new ResourceReader(typeof(AppContext).Assembly.GetManifestResourceStream("Commond.g.resources")))
                foreach (DictionaryEntry e in r) keys.Add((string)e.Key);
            // Pack URIs "/Commond;component/X" and relative URIs "./X" both resolve to the part X of the application.
            var names = Directory.GetFiles(Src(""), "*.*", SearchOption.AllDirectories).Where(f => f.EndsWith(".cs") || f.EndsWith(".xaml"))
                .SelectMany(f => Regex.Matches(File.ReadAllText(f), "\"(?:/Commond;component/|\\./)([^\"]+\\.(?:gif|png|jpg))\"", RegexOptions.IgnoreCase).Cast<Match>())
                .Select(m => m.Groups[1].Value.ToLowerInvariant()).ToList();
            // 33 distinct image paths are referenced across all .cs and .xaml files, so adding or
            // removing one changes this count.
            Assert.Equal(33, names.Distinct().Count());
            // StartupUri is resolved against the application root, not against App.xaml's folder.
            names.Add(Regex.Match(File.ReadAllText(Src("App.xaml")), "StartupUri=\"(\\w+)\\.xaml\"").Groups[1].Value.ToLowerInvariant() + ".baml");
            // Compiled pages are stored as BAML, so a StartupUri such as "Main.xaml" becomes the
            // key "main.baml". The pattern \w+ only matches a page at the root.
            Assert.All(names, n => Assert.Contains(n, keys));
        }
    }
}
