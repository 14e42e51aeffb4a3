/*
 * Registry attribute that places an assembly's controls in the Visual Studio toolbox. Register
 * creates one key under ToolboxControlsInstaller, named by the assembly's full name, and stores
 * the tab name, code base and WPF flag in it. Unregister removes the same key, because both
 * methods get the key name from GetKeyName.
 */
using Microsoft.VisualStudio.Shell;
using System;

namespace CYNOTEC.Controls.AdqMmcx4Connector
{
    /// <summary>
    /// Registers the assembly's controls in the Visual Studio toolbox, under the tab given by name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public sealed class ProvideToolboxControlAttribute : RegistrationAttribute
    {
        private const string _toolboxControlsInstallerPath = "ToolboxControlsInstaller";
        private readonly string _name;
        private readonly bool _areWpfControls;

        public ProvideToolboxControlAttribute(string name, bool areWpfControls)
        {
            _name = name;
            _areWpfControls = areWpfControls;
        }

        public override void Register(RegistrationContext context)
        {
            // The key is opened in a using block so it is disposed even if writing a value throws.
            using (Key key = context.CreateKey(GetKeyName(context)))
            {
                key.SetValue(string.Empty, _name);
                key.SetValue("Codebase", context.CodeBase);
                // The flag is stored as the string "1" or "0".
                key.SetValue("WpfControls", _areWpfControls ? "1" : "0");
            }
        }

        public override void Unregister(RegistrationContext context)
        {
            context.RemoveKey(GetKeyName(context));
        }

        private static string GetKeyName(RegistrationContext context)
        {
            // A full assembly name includes the version, culture and public key token, so each
            // assembly version gets its own key.
            return _toolboxControlsInstallerPath + "\\" + context.ComponentType.Assembly.FullName;
        }
    }
}
