namespace GameHelpers {
    using System;
    using System.Reflection;
    using System.Collections;

    /// <summary>
    /// This is a support class for other classes that need reflection and
    /// need to load a DLL.
    /// </summary>
    public abstract class ClassLoader {

        /// <summary>
        /// Don't allow for creation
        /// </summary>
        private ClassLoader() {
        }

        /// <summary>
        /// Instantiate an object from a fully qualified class name
        /// </summary>
        /// <param name="fullClassName">The class to instantiate</param>
        /// <returns>The Object</returns>
        public static object CreateInstance(string fullClassName) {

            // First, see if the object has already been loaded
            Object instance = CreateKnownInstance(fullClassName);
            if (instance != null)
                return instance;

            ArrayList arr = GetTypeList(fullClassName);

            // Tries the longest dotted prefix first, then shorter ones. For "A.B.C" it loads
            // "A.B.C", then "A.B", then "A", and the first assembly that holds the type wins.
            for (int i = arr.Count; i > 0; i--) {

                // Rebuilds the candidate name from the first i pieces, so any empty pieces dropped
                // by GetTypeList also vanish from it.
                string assemblyName = "";
                for (int j = 0; j < i; j++) {
                    assemblyName = assemblyName + arr[j];
                    if (j < i - 1)
                        assemblyName += ".";
                }
                // A failed load moves on to the next shorter prefix.
                try {
                    Assembly a = Assembly.Load(assemblyName);
                    // If the assembly loads but lacks the type, this gives null, and the next
                    // shorter prefix is tried.
                    instance = a.CreateInstance(fullClassName);
                    if (instance == null)
                        continue;

                    // Add to the hash for later lookups
                    AddKnownInstance(fullClassName, a);

                    // Returning here keeps later, shorter prefixes from being tried once the type
                    // is found.
                    return instance;
                }
                catch (Exception) {
                }
            }

            // Didnt load anything
            return null;
        }

        /// <summary>
        /// Create an instance of a known object
        /// </summary>
        protected static object CreateKnownInstance(string fullClassName) {
            // Null and empty names never reach the cache, so the caller falls through to
            // GetTypeList, which returns no pieces, and ends with null.
            if (fullClassName == null || fullClassName.Length < 1)
                return null;

            Assembly assembly = null;
            // The cache is shared by all threads, so reads and writes both take its lock.
            lock (s_assemblyHash) {
                assembly = (Assembly)s_assemblyHash[fullClassName];
            }
            if (assembly == null)
                return null;

            // Each call makes a new object; only the assembly is cached, not the instance.
            return assembly.CreateInstance(fullClassName);
        }

        /// <summary>
        /// Add a known instance to the hash
        /// </summary>
        protected static void AddKnownInstance(string fullClassName, Assembly assembly) {
            lock (s_assemblyHash) {
                // Indexer assignment overwrites an existing entry, so two threads racing on the
                // same name do not throw.
                s_assemblyHash[fullClassName] = assembly;
            }
        }

        /// <summary>
        /// Returns the dot separated pieces of the passed class name.
        /// Ex: s = MyNamespace1.MyNamespace2.SomeClass
        ///     output = "MyNamespace1" "MyNamespace2" "SomeClass"
        /// </summary>
        /// <param name="str">A fully qualified class with namespaces</param>
        /// <returns>An ArrayList of the pieces</returns>
        protected static ArrayList GetTypeList(string str) {
            ArrayList ret = new ArrayList();

            if (str == null || str.Length < 1)
                return ret;

            string remaining = str;

            while (true) {

                // Empty pieces from leading, doubled or trailing dots are skipped. For "A..B." the
                // result is "A", "B".
                int iNext = remaining.IndexOf(".", 0, remaining.Length);

                // Didnt find .
                if (iNext < 0) {
                    // Only add if theres something left
                    if (remaining.Length > 0)
                        ret.Add(remaining);
                    return ret;
                }

                string piece = remaining.Substring(0, iNext);
                if (piece.Length > 0)
                    ret.Add(piece);

                // End of the string
                if (iNext == remaining.Length - 1)
                    return ret;

                // Drops the piece and its dot. For "A.B" with iNext 1, len is 1 and remaining
                // becomes "B".
                int len = remaining.Length - iNext - 1;
                remaining = remaining.Substring(iNext + 1, len);
            }

        }

        private static Hashtable s_assemblyHash = new Hashtable();
    }

}
