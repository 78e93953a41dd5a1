namespace GameHelpers {
    using System;
    using System.Reflection;
    using System.Resources;
    using System.Collections;
    using System.Globalization;
    using System.IO;

    /// <summary>
    /// Finds the cultures a game has resources for.
    /// </summary>
    public abstract class CultureLoader {
        private CultureLoader() {
        }

        /// <summary>
        /// Returns a list of Culture objects describing the cultures
        /// available for a game.
        /// </summary>
        public static CultureInfo[] GetCultures(string gameName) {

            ArrayList culturesAvailable = new ArrayList();

            // Searches beside this library's own file, not the calling game's.
            string gameDir = Paths.CurrentDirectory(Assembly.GetExecutingAssembly());

            // Get the list of directories
            string[] directories = Directory.GetDirectories(gameDir);

            // Loop over the directories.  These are potential subdirectories
            foreach (string dir in directories) {

                // A uri resource file has the form:
                // ...\foo.bar\Controller.resources.dll
                string[] files = Directory.GetFiles(dir, gameName + ".resources.dll");

                // Each match names its culture by the folder name. A folder whose name is not a
                // valid culture is skipped by the catch.
                foreach (string file in files) {

                    // Break off the dir "foo.Bar"
                    string subDir = Paths.RelativeDirectoryName(dir);

                    try {
                        // Create a culture object
                        CultureInfo ci = new CultureInfo(subDir);

                        // Add to the list
                        culturesAvailable.Add(ci);
                    }
                    catch (Exception) {
                        // doesnt matter why it failed
                    }
                }
            }

            // If we found any cultures, add english for the default.
            if (culturesAvailable.Count > 0)
                culturesAvailable.Add(new CultureInfo("en"));

            // We return an array for ease
            CultureInfo[] retArr = new CultureInfo[culturesAvailable.Count];
            for (int i = 0; i < culturesAvailable.Count; i++) {
                retArr[i] = (CultureInfo)culturesAvailable[i];
            }
            return retArr;
        }
    }
}
