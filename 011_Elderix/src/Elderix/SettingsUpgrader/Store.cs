/*
 * Keeps a keyed settings table in memory, loads it from a file path and saves it back through
 * PersistData. Load must run before the indexer or Forget, which throw until it has. An optional
 * 30-second timer saves automatically when the table has changed since the last save. While that
 * timer is enabled, every save also writes a ".bak" copy, which Load falls back to when the main
 * file yields nothing. Saves happen only while CanSave is true.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Timers;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Elderix.SettingsUpgrader
{
    public class Store : IStore
    {
        protected bool initialized = false;
        protected System.Collections.Hashtable data;
        private string path = null;
        private System.Timers.Timer timer = null;
        private DateTime lastModified = new DateTime();
        private DateTime lastSaved = new DateTime();
        private SerializationBinder binaryBinder;
 
        protected void EnableBackupTimer()
        {
            lastModified = System.DateTime.Now;
            // Putting lastSaved one second after lastModified keeps timer ticks from saving until
            // the table is actually changed.
            lastSaved = System.DateTime.Now + TimeSpan.FromSeconds(1);
            timer = new System.Timers.Timer(30000);
            timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);
            timer.Start();
        }

        protected void DisableBackupTimer()
        {
            // Assumes EnableBackupTimer ran; with no timer this line throws.
            timer.Elapsed -= new ElapsedEventHandler(timer_Elapsed);
            timer.Stop();
            timer.Close();
            timer = null;
        }

        private bool BackupEnabled
        {
            get
            {
                return (null != timer);
            }
        }

        private string BackupPath
        {
            get
            {
                return path + ".bak";
            }
        }

        //--------------------------------------------------------
        // public methods
        //--------------------------------------------------------
        public Store(string path)
        {
            // A null path becomes empty, and PersistData.Save ignores an empty path, so such a
            // store never writes.
            this.path = path == null ? string.Empty : path;
            initialized = false;
        }

        //--------------------------------------------------------
        // public properties
        //--------------------------------------------------------
        public string Path
        {
            set
            {
                this.path = value;
            }
        }

        public void Load()
        {
            data = (System.Collections.Hashtable)PersistData.Load(path, binaryBinder);

            // The backup file is consulted only when the timer is enabled, since only then is it
            // written.
            if (data == null && BackupEnabled)
            {
                data = (System.Collections.Hashtable)PersistData.Load(BackupPath, binaryBinder);
            }

            if (data == null)
            {
                // Any load failure ends in an empty table, so data is non-null after Load.
                data = new System.Collections.Hashtable();
            }
            
            if(data.ContainsKey("SyriFen.YA3.AttendentConsole.ConsoleWindow::shortcutPanel")) {
                data.Remove("SyriFen.YA3.AttendentConsole.ConsoleWindow::shortcutPanel");
            }
            this.initialized = true;
        }

        public void Save()
        {
            Hashtable temporary = null;
            string localPath = null;
            string localBackupPath = null;

            // CanSave is an auto-property that starts false, so nothing is written until a caller
            // sets it.
            if (!CanSave)
            {
                return;
            }

            // Hashtable.Clone is shallow: the copy shares values but not the table. Entries that
            // PersistData.Save strips as unserializable therefore disappear from the copy only,
            // and the live table keeps them.
            temporary = (Hashtable)data.Clone();
            localPath = path;
            if (BackupEnabled)
            {
                localBackupPath = BackupPath;
            }

            if (localPath != null)
            {
                PersistData.Save(localPath, temporary);
            }
            if (localBackupPath != null)
            {
                PersistData.Save(localBackupPath, temporary);
            }

            lastSaved = System.DateTime.Now;
        }

        /// <summary>
        /// Forget that a name ever existed in the data for this store.
        /// </summary>
        /// <param name="name">Name to forget</param>
        public void Forget(string name)
        {
            if (!initialized)
            {
                throw new ApplicationException("Store: not initialized.");
            }

            data.Remove(name);
            lastModified = System.DateTime.Now;
        }

        public SerializationBinder BinaryBinder
        {
            set
            {
                binaryBinder = value;
            }
        }

        public bool CanSave
        {
            get;
            set;
        }

        #region Indexer
        public object this[string name]
        {
            get
            {
                if (!initialized)
                {
                    throw new ApplicationException("Store: not initialized.");
                }

                // Stop followed by Start restarts the full 30-second interval, so steady reads and
                // writes keep postponing the automatic save.
                if (BackupEnabled) timer.Stop();
                object result = data[name];
                if (BackupEnabled) timer.Start();
                return result;
            }
            set
            {
                if (!initialized)
                {
                    throw new ApplicationException("Store: not initialized.");
                }

                if (BackupEnabled) timer.Stop();
                data[name] = value;
                if (BackupEnabled) timer.Start();

                lastModified = System.DateTime.Now;
            }
        }
        #endregion

        public bool ContainsKey(string key)
        {
            // Unlike the indexer this does not check initialized; before Load, data is null.
            return data.ContainsKey(key);
        }

        private void timer_Elapsed(object sender, EventArgs args)
        {
            // Skips the save when nothing has changed since the last one; lastModified moves only
            // in the indexer setter and Forget.
            if (lastSaved >= lastModified)
            {
                return;
            }

            Save();
        }
    }
}
