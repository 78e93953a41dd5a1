namespace GameHelpers {
    using System;
    using System.Reflection;

    /// <summary>
    /// A ClassProxy is a proxy to a .NET class.  This way, we can instantiate
    /// any .NET class without having a reference to it.  This keeps our Framework
    /// small since we are not referencing every .NET library.
    /// </summary>
    public abstract class ClassProxy {

        /// <summary>
        /// Load the assembly and create our object
        /// </summary>
        protected ClassProxy(string fullAssemblyName, string className) {
            // Any load or create failure leaves m_object null, so later InvokeNonSilent calls
            // throw instead.
            try {
                Assembly assembly = Assembly.Load(fullAssemblyName);
                this.m_object = assembly.CreateInstance(className);
            }
            catch (Exception) {

            }
        }

        /// <summary>
        /// Constructor that loads the proper DLL, that contains className,
        /// and calls CreateInstance on className.
        /// </summary>
        /// <param name="fullClassName">A fully qualified, known class name</param>
        protected ClassProxy(string fullClassName) {
            this.m_object = ClassLoader.CreateInstance(fullClassName);
        }

        /// <summary>
        /// Invokes the generic method passed in with the paramaters.
        /// </summary>
        /// <param name="method">Method to call on object</param>
        /// <param name="paramaters">Paramaters to the method</param>
        /// <returns>The Object returned from the method call</returns>
        public virtual Object Invoke(String method, params Object[] paramaters) {
            // Swallows every failure, including a missing method, a null object or a null
            // argument. A method that returns null looks the same as a failure.
            try {
                return this.InvokeHelper(method, paramaters);
            }
            catch (Exception) {
            }

            // Doesnt matter what we do if they pass a method that doesnt exist.
            // If they really wanted the invoke to succeed, they woulda passed a
            // method that exists and didnt raise an exception.
            return null;
        }

        /// <summary>
        /// Invokes the generic method passed in with the paramaters.  Unlike
        /// invoke, this function raises exceptions if the method or parameters
        /// are not valid.
        /// </summary>
        /// <param name="method">Method to call on object</param>
        /// <param name="paramaters">Paramaters to the method</param>
        /// <returns>The Object returned from the method call</returns>
        public virtual Object InvokeNonSilent(String method, Object[] paramaters) {
            return this.InvokeHelper(method, paramaters);
        }

        /// <summary>
        /// Helper function that dynamically inokes the .NET class
        /// </summary>
        protected Object InvokeHelper(String method, Object[] paramaters) {
            Type type = this.m_object.GetType();

            // Overloads are matched on the runtime types of the arguments, so a null element
            // throws and a derived-type argument may find no match.
            Type[] paramtypes = new Type[paramaters.Length];
            for (int i = 0; i < paramaters.Length; i++)
                paramtypes[i] = paramaters[i].GetType();

            // GetMethod returns null when nothing matches exactly, and the Invoke below then
            // throws NullReferenceException.
            MethodInfo info = type.GetMethod(method, paramtypes);

            return info.Invoke(this.m_object, paramaters);
        }

        public static string SystemWindowsForms
        {
            // Locks on an object of its own, which the setter never replaces.
            get { lock (s_systemWindowsFormsLock) { return s_systemWindowsForms; } }
            set { lock (s_systemWindowsFormsLock) { s_systemWindowsForms = value; } }
        }
        private static object s_systemWindowsFormsLock = new object();
        private static string s_systemWindowsForms = "System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089";

        private object m_object = null;
    }
}
