namespace GameHelpers {
    using System;
    using System.Reflection;
    using System.Resources;
    using System.Text;
    using System.Collections;
    using System.Globalization;

    /// <summary>
    /// Loads and caches resource managers and their strings.
    /// </summary>
    public abstract class ResourceLoader {

        /// <summary>
        /// Get the string specified by the i18nParams with the culture info
        /// </summary>
        /// <param name="ip"></param>
        /// <param name="ci"></param>
        public static string GetString(i18nParams ip, CultureInfo ci) {
            try {
                ResourceManager rm = ResourceLoader.GetResourceManager(ip);
                if (rm == null)
                    return "";

                // The ResourceManager falls back through parent cultures. A missing key yields
                // null, not "".
                return rm.GetString(ip.Key, ci);
            }
            catch (Exception) {
                // do nothing - method signature doesnt throw exceptions
            }
            return "";
        }

        public static ResourceManager GetResourceManager(i18nParams ip) {
            try {
                ResourceManager rm = null;
                // Two threads missing the cache at once both build a manager; the second one
                // replaces the first in the cache, and both callers get a manager.
                lock (s_resourceHash) {
                    rm = (ResourceManager)s_resourceHash[ip.Resource];
                }
                if (rm != null)
                    return rm;

                string[] pieces = ip.Resource.Split('.');
                // The assembly name is taken as the text before the first dot of the resource
                // name. For "Game.Strings" it loads "Game".
                Assembly assembly = Assembly.Load(pieces[0]);
                rm = new ResourceManager(ip.Resource, assembly);
                lock (s_resourceHash) {
                    s_resourceHash[ip.Resource] = rm;
                }
                return rm;
            }
            catch (Exception) {
            }
            // Failures are not cached, so every call for a bad resource retries the load.
            return null;
        }

        private ResourceLoader() {
        }

        private static Hashtable s_resourceHash = new Hashtable();
    }
}
