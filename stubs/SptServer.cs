// Plain stand-in for the SPT server's assemblies (SPTarkov.DI, SPTarkov.Server.Core), which no
// registry serves: only the members this mod calls.
using System.Reflection;
using System.Text.Json;

namespace SPTarkov.DI.Annotations
{
    public enum InjectionType { Singleton }

    [AttributeUsage(AttributeTargets.Class)]
    public class Injectable(InjectionType injectionType, Type? typeOverride, int typePriority) : Attribute
    {
        public InjectionType InjectionType { get; } = injectionType;
        public Type? TypeOverride { get; } = typeOverride;
        public int TypePriority { get; set; } = typePriority;
    }
}

namespace SPTarkov.Server.Core.DI
{
    public interface IOnLoad { Task OnLoad(); }
}

namespace SPTarkov.Server.Core.Models.Utils
{
    public interface ISptLogger<T>
    {
        void Info(string data);
        void Error(string data, Exception ex);
    }

    public class ConsoleLogger<T> : ISptLogger<T>
    {
        public void Info(string data) => Console.WriteLine(data);
        public void Error(string data, Exception ex) => Console.WriteLine($"{data} {ex.Message}");
    }
}

namespace SPTarkov.Server.Core.Helpers
{
    public class ModHelper
    {
        public string GetAbsolutePathToModFolder(Assembly modAssembly) => Path.GetDirectoryName(modAssembly.Location)!;

        public T GetJsonDataFromFile<T>(string folder, string fileName) =>
            JsonSerializer.Deserialize<T>(File.ReadAllText(Path.Join(folder, fileName)))!;
    }
}

namespace SPTarkov.Server.Core.Models.Spt.Mod
{
    public abstract record AbstractModMetadata
    {
        public abstract string ModGuid { get; init; }
        public abstract string Name { get; init; }
        public abstract string Author { get; init; }
        public abstract List<string>? Contributors { get; init; }
        public abstract SemanticVersioning.Version Version { get; init; }
        public abstract SemanticVersioning.Range SptVersion { get; init; }
        public abstract List<string>? Incompatibilities { get; init; }
        public abstract Dictionary<string, SemanticVersioning.Range>? ModDependencies { get; init; }
        public abstract string? Url { get; init; }
        public abstract bool? IsBundleMod { get; init; }
        public abstract string? License { get; init; }
    }
}
