/*
 * Before normal WPF startup, joins all command-line arguments into one space-separated string and
 * stores it in the application's Properties under "ArbitraryArgName"; when there are no arguments
 * nothing is stored.
 */
using System;
using System.Linq;
using System.Windows;

namespace PellaRen
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            if (e.Args != null)
            {
                if (e.Args.Length > 0)
                {
                    int argCount = e.Args.Count();
                    string arbArg = e.Args[0];

                    if (argCount > 1)
                    {
                        for (int i = 1; i < argCount; i++)
                        {
                            // Example: the arguments "a.txt" and "b" become "a.txt b", so two
                            // separate arguments and one argument holding a space end up as the
                            // same string.
                            arbArg += " " + e.Args[i];
                        }
                    }

                    this.Properties["ArbitraryArgName"] = arbArg;
                    base.OnStartup(e);
                }
                else
                {
                    base.OnStartup(e);
                }
            }
            else
            {
                base.OnStartup(e);
            }
        }      
    }
}
