/*
 * Reads an embedded resource by its full manifest name from the assembly that contains this
 * helper, and returns its whole text. An unknown name throws InvalidOperationException naming the
 * resource.
 */
using System;
using System.IO;
using System.Reflection;

namespace ApiWrapper.JsonHelpers
{
    public static class ResourceHelper
    {
        public static string GetEmbeddedResourceContent(string resourceName)
        {
            var assembly = Assembly.GetExecutingAssembly();
            using (var resourceStream = assembly.GetManifestResourceStream(resourceName) ?? throw new InvalidOperationException($"Resource '{resourceName}' not found."))
            using (var reader = new StreamReader(resourceStream))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
