using System;
using System.IO;
using DorvaRen.Common.Utility.Json;

namespace DorvaRen.Common
{
    /// <summary>
    /// Settings of one assembly, read once from "&lt;assembly name&gt;.json" beside the assembly
    /// that declares T. Without that file the settings are a new T.
    /// </summary>
    public static class AssemblyConfigSettings<T> where T : new()
    {
        private static readonly Lazy<T> instance = new Lazy<T>(Load);

        public static T Instance
        {
            get { return instance.Value; }
        }

        private static T Load()
        {
            string path = GetSettingsFilePath();
            if (path == null || !File.Exists(path))
            {
                return new T();
            }
            return JsonHelper.DeserializeFile<T>(path);
        }

        private static string GetSettingsFilePath()
        {
            var assembly = typeof(T).Assembly;
            // Location is empty for an assembly loaded from bytes; there is no folder to look in then.
            if (string.IsNullOrEmpty(assembly.Location))
            {
                return null;
            }
            return Path.Combine(Path.GetDirectoryName(assembly.Location), assembly.GetName().Name + ".json");
        }
    }
}
