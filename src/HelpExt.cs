using System;
using System.Diagnostics;

namespace ManagedWinUtil
{
    public static class HelpExt
    {
        /// <summary>
        /// Opens the HTML Help file at the topic with the given map id in the HTML Help viewer.
        /// </summary>
        public static void LaunchHelpMapID(String helpfile, long helpid)
        {
            Process.Start("hh.exe", String.Format("-mapid {0} \"{1}\"", helpid, helpfile)).Dispose();
        }
    }
}
