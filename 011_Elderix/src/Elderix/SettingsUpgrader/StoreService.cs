/*
 * Provides one process-wide Store whose file path comes from the static StoreLocation. Init
 * enables the backup timer and loads the table, and a finalizer stops the timer and does a last
 * save.
 */
using System;

namespace Elderix.SettingsUpgrader
{
    public class StoreService : Store
    {
        private static StoreService m_instance = null;
        private static string storeLocation = string.Empty;

        private StoreService()
            : base(StoreLocation)
        {
        }

        public bool Init()
        {
            EnableBackupTimer();
            Load();
            initialized = true;
            // True only when the loaded table has entries; a missing or unreadable file gives
            // false.
            return data != null && data.Count > 0;
        }

        /// <summary>
        /// Property for storing location
        /// </summary>
        public static string StoreLocation
        {
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    StoreService.storeLocation = value;
                    // storeLocation is assigned first, so if this call creates the instance, its
                    // constructor already sees the new path.
                    StoreService.Instance.Path = value;
                }
            }

            get
            {
                return StoreService.storeLocation;
            }
        }

        public static StoreService Instance
        {
            get
            {
                if (null == m_instance)
                {
                    m_instance = new StoreService();
                }

                return m_instance;
            }
        }

        public bool IsInitialized
        {
            get
            {
                return initialized;
            }
        }

        ~StoreService()
        {
            if (initialized == false)
            {
                return;
            }
            // The flag is cleared before saving; that final Save still writes only when CanSave is
            // true.
            DisableBackupTimer();
            initialized = false;
            Save();
        }
    }  // class
}  // namespace
