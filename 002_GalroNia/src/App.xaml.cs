using System;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;

namespace GalroNia
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        public App()
        {
            // Registered in the constructor, before StartupUri loads the main window, so
            // referenced assemblies can be found in embedded resources from the first window
            // onward.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
        }
        /// <summary>
        /// Handles assemblies the loader cannot find on disk by loading them from the application's
        /// own resources.
        /// </summary>
        Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // Figure out which assembly is being referenced.
            var assemblyName = new AssemblyName(args.Name.Contains(',') ? args.Name.Substring(0, args.Name.IndexOf(',')) : args.Name.Replace(".dll", ""));

            var sb = new StringBuilder();
            // Resource keys use underscores where assembly names have dots, so the name is mapped
            // the same way before lookup.
            sb.Append(assemblyName.Name.Replace(".", "_"));

            // Satellite resource assemblies are not embedded; returning null lets the normal
            // fallback continue instead of recursing on the resource lookup below.
            if (sb.ToString().EndsWith("_resources"))
                return null;

            // Retrieve the assembly data from the embedded resource.
            var rm = new System.Resources.ResourceManager(GetType().Namespace + ".Properties.Resources", Assembly.GetExecutingAssembly());
            // If no resource has this key, the result is null and null is returned so the normal fallback continues.
            var assemblyData = (byte[])rm.GetObject(sb.ToString());
            if (assemblyData == null)
                return null;

            // Load and return the assembly.
            return Assembly.Load(assemblyData);
        }
        protected override void OnStartup(StartupEventArgs e)
        {
            // With no command-line arguments, startup runs unchanged.
            if (e.Args == null || e.Args.Length <= 0)
            {
                base.OnStartup(e);
            }
            else if (e.Args != null && e.Args.Length > 0)
            {
                // Either way the first argument is stored in Properties so other code can read it
                // later; only this one value also passes null event args to the base.
                if (e.Args[0].ToString() == "EvteRexPlanner")
                {
                    Properties["ArbitraryArgName"] = e.Args[0];
                    base.OnStartup(null);
                }
                else
                {
                    Properties["ArbitraryArgName"] = e.Args[0];
                    base.OnStartup(e);
                }
            }
        }
    }
}
