namespace Elderix.Communicator.Views.ViewModels
{
    using System.Resources;

    /// <summary>
    /// Gives access to the resources compiled into this assembly (ClientCore.g: the views and the
    /// images under Resources/).
    /// </summary>
    internal static class ResourceHelper
    {
        public static ResourceManager GetResourceManager()
        {
            return new ResourceManager("ClientCore.g", typeof(ResourceHelper).Assembly);
        }
    }
}
