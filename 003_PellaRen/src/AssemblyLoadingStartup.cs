using System;
using System.Reflection;
using System.IO;

namespace PellaRen
{
    /// <summary>
    /// Entry point that installs the assembly resolver before any WPF type loads, so that
    /// referenced libraries can be served from embedded resources.
    /// </summary>
    public class AssemblyLoadingStartup
    {
        [STAThread]
        public static void Main()
        {
            // Hook the AssemblyResolve event that is raised whenever the (CLR) fails to resolve an assembly reference.
            AppDomain.CurrentDomain.AssemblyResolve += OnResolveAssembly;

            // We can now start the application regularly

            // The original Main method for your WPF application.
            PellaRen.App.Main();
        }


        /// <summary>
        /// Handles the AssemblyResolve event of the CurrentDomain control.
        /// </summary>
        private static Assembly OnResolveAssembly(object sender, ResolveEventArgs args)
        {
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            AssemblyName assemblyName = new AssemblyName(args.Name);

            // The resource is looked up by simple name plus ".dll", for example
            // "Xceed.Wpf.Toolkit.dll"; a non-invariant culture adds a folder prefix such as
            // "de\Xceed.Wpf.Toolkit.dll".
            string path = assemblyName.Name + ".dll";
            if (assemblyName.CultureInfo != null && assemblyName.CultureInfo.Equals(System.Globalization.CultureInfo.InvariantCulture) == false)
            {
                path = String.Format(@"{0}\{1}", assemblyName.CultureInfo, path);
            }

            using (Stream stream = executingAssembly.GetManifestResourceStream(path))
            {
                // Returning null lets the runtime continue its normal failure path for assemblies
                // that are not embedded.
                if (stream == null)
                    return null;

                byte[] assemblyRawBytes = new byte[stream.Length];
                // Reads the whole resource in one call, relying on the manifest stream returning
                // all bytes at once.
                stream.Read(assemblyRawBytes, 0, assemblyRawBytes.Length);

                return Assembly.Load(assemblyRawBytes);
            }
        }

    }

}
