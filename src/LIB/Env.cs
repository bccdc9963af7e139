/*
 * Reads and writes keys in an Env.ini file through the Windows profile-string API. GetEnv fills
 * the caller's StringBuilder, with a buffer size of 255 and an empty default when the key is
 * missing. SetEnv writes the given value under the section and key.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace RENVILIO.LIB
{
    public static class Env
    {
        /// <summary>
        /// Fixed when the type initializes, so later changes to the current directory do not move
        /// it.
        /// </summary>
        public static string FilePath = System.IO.Directory.GetCurrentDirectory() + @"\Env.ini";

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        public static void GetEnv(string section, string key, StringBuilder temp)
        {
            GetPrivateProfileString(section, key, "", temp, 255, FilePath);
        }

        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        public static void SetEnv(string section, string key, string temp)
        {
            WritePrivateProfileString(section, key, temp, FilePath);
        }
    }
}
