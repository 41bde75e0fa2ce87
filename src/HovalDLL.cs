using System;
using isc.Eng35.Hov;
using System.IO;
using System.Reflection;

namespace Caissons
{
    /// <summary>
    /// The shared engine instance starts once, via the Hoval static field. A startup that throws
    /// fails the Hoval type, so no calculation runs against an unstarted engine.
    /// </summary>
    public class HovalDLL
    {
        public static HovEngine hovEngine = new HovEngine();

        public static string AssemblyDirectory
        {
            get
            {
                string codeBase = Assembly.GetExecutingAssembly().CodeBase;
                UriBuilder uri = new UriBuilder(codeBase);
                string path = Uri.UnescapeDataString(uri.Path);
                // CodeBase is a file URI, so it is unescaped to turn %20 back into a space.
                return Path.GetDirectoryName(path);
            }
        }
        public HovalDLL() {

            try
            {
                // Backslashes are doubled to stay valid inside the JSON string.
                string str = "{ \"CMD\":\"STARTUP\",\"ProgKey\":\"<PROG_KEY>\",\"DataPath\":\""
                    + AssemblyDirectory.Replace("\\", "\\\\") +
                    "\"}";
                hovEngine.ExecuteCommand(ref str);
            }
            catch (Exception) { throw; }
        }




    }
}
