// Test tool: the Windows build of WPF's managed assemblies (package Microsoft.WindowsDesktop.App.Runtime.win-x64)
// are ReadyToRun images for Windows and do not load on Linux. This writes PresentationFramework, PresentationCore,
// WindowsBase and System.Xaml back IL-only and AnyCPU, and drops PresentationCore's module initializer (it loads
// Windows-only native parts), so tests can run code that names WPF types. No window is ever made.
// Usage: WpfAssemblies <input folder> <output folder>
using System;
using System.IO;
using System.Linq;
using Mono.Cecil;

string input = args[0], output = args[1];
Directory.CreateDirectory(output);
var resolver = new DefaultAssemblyResolver();
resolver.AddSearchDirectory(input);
foreach (var name in new[] { "PresentationFramework", "PresentationCore", "WindowsBase", "System.Xaml" })
{
    string target = Path.Combine(output, name + ".dll");
    if (File.Exists(target) && File.GetLastWriteTimeUtc(target) >= File.GetLastWriteTimeUtc(Path.Combine(input, name + ".dll")))
        continue;
    using var assembly = AssemblyDefinition.ReadAssembly(Path.Combine(input, name + ".dll"),
        new ReaderParameters { AssemblyResolver = resolver });
    var module = assembly.MainModule;
    module.Architecture = TargetArchitecture.I386;
    module.Attributes = ModuleAttributes.ILOnly;
    if (name == "PresentationCore")
    {
        var moduleType = module.Types.First(t => t.Name == "<Module>");
        var initializer = moduleType.Methods.FirstOrDefault(m => m.IsConstructor && m.IsStatic);
        if (initializer != null)
            moduleType.Methods.Remove(initializer);
    }
    assembly.Write(target);
}
