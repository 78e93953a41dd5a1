namespace GameHelpers {
    using System;
    using System.Collections;
    using System.IO;
    using System.Reflection;

    /// <summary>
    /// Finds types in the DLLs next to an assembly.
    /// </summary>
    public abstract class TypeLoader {
        private TypeLoader() {
        }

        /// <summary>
        /// Based on a assembly, this method uses the directory path of that assembly to
        /// determine all the dlls in that directory.  It then extracts all the types from
        /// those dlls, creating an array of types that inherit from searchType.
        /// </summary>
        public static Type[] GetTypes(Assembly assembly, Type searchType) {
            ArrayList typeCollection = new ArrayList();

            string dir = Paths.CurrentDirectory(assembly);

            // Get the list of DLLs
            string[] dlls = Directory.GetFiles(dir, "*.dll");
            foreach (string dll in dlls) {

                // A DLL in the folder that is not a loadable .NET assembly, or one with a type
                // that cannot load, is skipped, so the games in the other DLLs are still found.
                Type[] types;
                try {
                    Assembly a = Assembly.LoadFrom(dll);
                    types = a.GetTypes();
                }
                catch (Exception) {
                    continue;
                }
                foreach (Type t in types) {
                    // Keeps only concrete classes, so interfaces, structs and abstract bases are
                    // left out, even when they match searchType.
                    if (t.IsClass && !t.IsAbstract && searchType.IsAssignableFrom(t))
                        typeCollection.Add(t);
                }
            }

            // Translate to a Type[]
            Type[] result = new Type[typeCollection.Count];
            for (int i = 0; i < typeCollection.Count; i++)
                result[i] = (Type)typeCollection[i];

            return result;
        }

    }
}
