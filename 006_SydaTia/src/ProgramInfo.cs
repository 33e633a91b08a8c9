/*
 * Returns the file version string of the process's entry assembly, or an empty string when there
 * is no entry assembly or it has no file version attribute.
 */
using System.Reflection;

namespace SydaTia
{
    public class ProgramInfo
    {
        public static string FileVersionFromAssembly()
        {
            string fileVersion = string.Empty;

            Assembly assembly = Assembly.GetEntryAssembly();
            if (assembly != null)
            {
                object[] objects = assembly.GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false);

                if (objects != null && objects.Length > 0)
                {
                    fileVersion = ((AssemblyFileVersionAttribute)objects[0]).Version;
                }
            }

            return fileVersion;
        }
    }
}
