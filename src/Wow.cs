using System;

namespace PassportPhotoPluginInstallation
{
    public static class Wow
    {
        /// <summary>
        /// Whether Windows is 64 bit, also when this process runs as 32 bit under WOW64.
        /// </summary>
        public static bool Is64BitOperatingSystem
        {
            get { return Environment.Is64BitOperatingSystem; }
        }
    }
}
