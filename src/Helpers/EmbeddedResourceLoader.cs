/*
 * Reads resources embedded in the assembly that holds this class, either as a whole string or as
 * an open stream.
 */
using System.IO;
using System.Reflection;

namespace Peach.Dashboard.KPI.Helpers
{
    /// <summary>
    /// Helper function to load files embeded into your assembly..
    /// </summary>
    public static class EmbeddedResourceLoader
    {
        public static string GetEmbeddedResourceContent(string resourceName)
        {
            var assembly = Assembly.GetExecutingAssembly();
            var rns = assembly.GetManifestResourceNames();
            // GetManifestResourceStream returns null for an unknown name, and the StreamReader
            // constructor then throws ArgumentNullException.
            using (Stream stream = assembly.GetManifestResourceStream(resourceName))
            using (StreamReader reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }

        public static Stream GetEmbeddedResourceStream(string resourceName)
        {
            var assembly = Assembly.GetExecutingAssembly();
            // Returns null for an unknown name, and the caller owns and disposes the stream.
            return assembly.GetManifestResourceStream(resourceName);
        }
    }
}
