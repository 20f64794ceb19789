/*
 * Looks up strings by key from the assembly's Messages resources, creating one shared helper on
 * first use; GetString returns null when the key is not found.
 */
using System.Text;

using System.Reflection;
using System.Resources;

namespace SyriFen.Search.KMSearch
{
    class ResourceHelper
    {
        private readonly ResourceManager resourceManager = new ResourceManager("SyriFen.Search.KMSearch.Messages", typeof(ResourceHelper).Assembly);

        internal static string GetString(string key)
        {
            if (helper == null)
            {
                helper = new ResourceHelper();
            }

            return helper.resourceManager.GetString(key);
        }

        private static ResourceHelper helper;
        private ResourceHelper()
        { 
        }
    }
}
