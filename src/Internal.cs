using System;

namespace NationalInstruments.VeriStand.Internal
{
    public static class DirectoryUtilities
    {
        /// <summary>
        /// The machine's common application data folder, shared by every user and process.
        /// </summary>
        public static string CommonApplicationData
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            }
        }
    }

    public static class VersionInformation
    {
        /// <summary>
        /// The major part of this assembly's version, as text.
        /// </summary>
        public static string MajorString
        {
            get
            {
                return typeof(VersionInformation).Assembly.GetName().Version.Major.ToString();
            }
        }
    }
}
