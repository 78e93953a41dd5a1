namespace GameHelpers {
    using System.IO;
    using System.Reflection;
    using System.Resources;

    public abstract class Paths {
        private Paths() {
        }

        /// <summary>
        /// Returns the text after the last backslash or platform separator. For "C:\g\en-US" it
        /// gives "en-US"; a trailing separator gives "".
        /// </summary>
        public static string RelativeDirectoryName(string absolute) {
            if (absolute.Length < 1)
                return absolute;

            for (int i = absolute.Length - 1; i >= 0; i--) {

                // Windows directory chars
                if ('\\' == absolute[i] || Path.DirectorySeparatorChar == absolute[i]) {
                    if (i == absolute.Length - 1)
                        return "";
                    return absolute.Substring(i + 1, absolute.Length - i - 1);
                }
            }

            // No \ are found in the string
            return absolute;
        }

        /// <summary>
        /// Get the directory of this assembly.
        /// </summary>
        public static string CurrentDirectory() {
            return Paths.CurrentDirectory(Assembly.GetExecutingAssembly());
        }

        /// <summary>
        /// Get the directory of the passed assembly.
        /// </summary>
        public static string CurrentDirectory(Assembly assembly) {
            // Only the first module's path is used.
            Module[] arrMods = assembly.GetModules();

            // Everything in this app domain is in a single module, assembly
            // can be used instead.
            string modName = arrMods[0].FullyQualifiedName;

            // Strip off the file name
            for (int j = modName.Length - 1; j >= 0; j--)
                if (modName[j] == '\\' || modName[j] == Path.DirectorySeparatorChar)
                    return modName.Substring(0, j);

            // No slashes found
            return modName;
        }

    }
}
