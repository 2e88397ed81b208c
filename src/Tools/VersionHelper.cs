using System;
using System.Reflection;

namespace GARDENIA.Tools
{
    public class VersionHelper
    {
        public static string GetVersion()
        {
            string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            version = version.Substring(0, version.LastIndexOf("."));
            return "v" + version;
        }
    }
}
