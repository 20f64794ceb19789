/*
 * Describes one contact source folder: its path, name, source name, id, a WellKnownObject and a
 * recursion flag. GetObjectData writes each value under its own key, and a matching constructor
 * reads them back. Both wrap every key in a separate try/catch, so one bad or missing value is
 * logged and the rest still go through. Equals decides identity from folder name, path, recursion
 * flag and object only.
 */
using System;
using System.Runtime.Serialization;

using Common.Logging;

namespace Elderix.Communicator.Settings
{
    [Serializable]
    public class ContactLocationData : IEquatable<ContactLocationData>
    {
        /// <summary>
        /// Per-instance logger that the serialization constructor and GetObjectData use to report a
        /// key that fails.
        /// </summary>
        readonly ILog logger = LogManager.GetLogger<ContactLocationData>();

        public ContactLocationData()
        {
        }

        public ContactLocationData(string folderPath, string folderName, string sourceName, string id, WellKnownObject wellKnownObject, bool isRecursive)
        {
            this.FolderPath = folderPath;
            this.FolderName = folderName;
            this.SourceName = sourceName;
            this.Id = id;
            this.Object = wellKnownObject;
            this.IsRecursive = isRecursive;
        }

        /// <summary>
        /// A key that is missing or cannot be read leaves its property at the default (null for the
        /// strings, false for IsRecursive). The remaining keys are still tried in order.
        /// </summary>
        public ContactLocationData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                this.SourceName = info.GetString("sourceName");
            }
            catch (Exception ex)
            {
                this.logger.ErrorFormat("Exception:", ex);
            }

            try
            {
                this.FolderName = info.GetString("folderName");
            }
            catch (Exception ex)
            {
                this.logger.ErrorFormat("Exception:", ex);
            }

            try
            {
                this.FolderPath = info.GetString("folderPath");
            }
            catch (Exception ex)
            {
                this.logger.ErrorFormat("Exception:", ex);
            }

            try
            {
                this.Id = info.GetString("id");
            }
            catch (Exception ex)
            {
                this.logger.ErrorFormat("Exception:", ex);
            }

            try
            {
                // The value under "data" is read but not assigned anywhere, and GetObjectData
                // writes no such key. A failure here is logged like the other keys.
                info.GetValue("data", typeof(object));
            }
            catch (Exception ex)
            {
                this.logger.ErrorFormat("Exception:", ex);
            }
            try
            {
                // The cast to WellKnownObject runs inside the try, so a stored value of another
                // type is logged and Object keeps its default.
                this.Object = (WellKnownObject)info.GetValue("obj", typeof(WellKnownObject));
            }
            catch (Exception ex)
            {
                this.logger.ErrorFormat("Exception:", ex);
            }

            try
            {
                this.IsRecursive = info.GetBoolean("isrecursive");
            }
            catch (Exception ex)
            {
                this.logger.ErrorFormat("Exception:", ex);
            }
        }

        public string FolderPath { get; set; }

        public string FolderName { get; set; }

        public string SourceName { get; set; }

        public string Id { get; set; }

        public WellKnownObject Object { get; set; }

        public bool IsRecursive { get; set; }

        /// <summary>
        /// Key names here must match those read by the serialization constructor exactly, including
        /// the lower-case "isrecursive" and the camel-cased names.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            try
            {
                info.AddValue("sourceName", this.SourceName);
            }
            catch (Exception ex)
            {
                this.logger.ErrorFormat("Exception:", ex);
            }

            try
            {
                info.AddValue("folderName", this.FolderName);
            }
            catch (Exception ex)
            {
                this.logger.ErrorFormat("Exception:", ex);
            }

            try
            {
                info.AddValue("folderPath", this.FolderPath);
            }
            catch (Exception ex)
            {
                this.logger.ErrorFormat("Exception:", ex);
            }

            try
            {
                info.AddValue("id", this.Id);
            }
            catch (Exception ex)
            {
                this.logger.ErrorFormat("Exception:", ex);
            }

            try
            {
                info.AddValue("obj", this.Object);
            }
            catch (Exception ex)
            {
                this.logger.ErrorFormat("Exception:", ex);
            }

            try
            {
                info.AddValue("isrecursive", this.IsRecursive);
            }
            catch (Exception ex)
            {
                this.logger.ErrorFormat("Exception:", ex);
            }
        }

        /// <summary>
        /// SourceName and Id take no part, so two locations that differ only in those count as
        /// equal. Collection Contains reaches this method through the default equality comparer, so
        /// ContactIndexingSettingsData.Equals treats such locations as matches.
        /// </summary>
        public bool Equals(ContactLocationData other)
        {
            return
                this.FolderName == other.FolderName &&
                this.FolderPath == other.FolderPath &&
                this.IsRecursive == other.IsRecursive &&
                this.Object == other.Object;
        }
    }
}
