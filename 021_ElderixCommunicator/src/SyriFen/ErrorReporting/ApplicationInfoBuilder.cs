using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Elderix.Communicator.Settings;

namespace SyriFen.ErrorReporting
{
    /// <summary>
    /// Builds the application details of an error report from the running program: its product
    /// name, assembly name and version, where it runs from, and the log files of the user's data
    /// folder and of the third-party folder.
    /// </summary>
    public class ApplicationInfoBuilder : IApplicationInfoBuilder
    {
        public ApplicationInfo BuildApplicationInfo(String thirdPartyFolder)
        {
            Assembly assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            AssemblyName name = assembly.GetName();
            var product = (AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute));
            var info = new ApplicationInfo
            {
                ProductId = name.Name,
                ProductName = product != null ? product.Product : name.Name,
                ProductVersion = name.Version.ToString()
            };
            info.CustomInfo["Application Path"] = Path.GetDirectoryName(assembly.Location);
            info.CustomInfo["CLR Version"] = Environment.Version.ToString();
            foreach (string folder in new[] { ApplicationSettings.Default.UserDataDirectory, thirdPartyFolder })
            {
                if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
                {
                    info.ApplicationFiles.AddRange(Directory.GetFiles(folder, "*.log").OrderBy(f => f));
                }
            }

            return info;
        }
    }
}
