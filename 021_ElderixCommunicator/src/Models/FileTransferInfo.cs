namespace Elderix.Communicator.Models
{
    /// <summary>
    /// A file offered in a chat as a link: its name, where it can be fetched, and its size in
    /// bytes.
    /// </summary>
    public class FileTransferInfo
    {
        public string FileName { get; set; }

        public string Url { get; set; }

        public long Size { get; set; }
    }
}
