/*
 * Persists one object graph to a file with BinaryFormatter and reads it back. Loading swallows
 * every failure, including a missing file, and returns null, so callers treat null as nothing
 * stored. Saving writes through a single FileStream. When serialization of a Hashtable throws, it
 * strips the entries whose values cannot be serialized and retries, until a write succeeds or a
 * pass removes nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Elderix.SettingsUpgrader
{
    public class PersistData
    {
        /// <summary>
        /// Loads an object by this path
        /// </summary>
        /// <param name="path">Path of the file</param>
        /// <returns>Object loaded</returns>
        public static object Load(string path)
        {
            // A null binder leaves the formatter's default type resolution in place.
            return PersistData.Load(path, null);
        }
 
        static private object Load(Stream stream, SerializationBinder binder, IFormatter formatter)
        {
            try
            {
                // Rewinds so deserialization always starts at the first byte, whatever the caller
                // did with the stream.
                stream.Position = 0;
                if (binder != null)
                {
                    formatter.Binder = binder;
                }

                return formatter.Deserialize(stream);
            }
            catch (Exception)
            {
            }
            // Reached only after a deserialization failure; the exception is discarded.
            return null;
        }

        static public object Load(string path, SerializationBinder binaryBinder)
        {
            Stream stream = null;
            try
            {
                // A missing file falls through to the null return without opening anything.
                if (File.Exists(path))
                {
                    stream = new FileStream(path, FileMode.Open, FileAccess.Read);
                    return Load(stream, binaryBinder, new BinaryFormatter());
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (stream != null)
                {
                    // Runs after the inner Load has produced its result, so the stream is closed
                    // whether deserialization succeeded or not.
                    stream.Close();
                }
            }
            return null;
        }

        public static void RemoveFile(string path)
        {
            File.Delete(path);
        }
     
        static public void Save(string path, object data)
        {
            if (String.IsNullOrEmpty(path) || data == null) {
                return;
            }

            String dirPath = Path.GetDirectoryName(path);
            // A bare file name such as "settings.dat" has no directory part, so nothing is written
            // for it and no error is raised.
            if (string.IsNullOrEmpty(dirPath))
                return;
            if (!Directory.Exists(dirPath))
                Directory.CreateDirectory(dirPath);

            Stream stream;
            try
            {
                stream = new FileStream(path, FileMode.Create, FileAccess.Write);
            }
            catch (UnauthorizedAccessException)
            {
                // XOR flips the read-only flag; for a read-only file this clears it so the second
                // open can succeed.
                File.SetAttributes(path, File.GetAttributes(path) ^ FileAttributes.ReadOnly);
                stream = new FileStream(path, FileMode.Create, FileAccess.Write);
            }

            try
            {
                IFormatter formatter = new BinaryFormatter();
                while (true)
                {
                    try
                    {
                        // The stream goes back to the start before each attempt, so a retry writes
                        // over the bytes of the failed one.
                        stream.Seek(0, SeekOrigin.Begin);
                        formatter.Serialize(stream, data);
                        break;
                    }
                    catch (Exception)
                    {
                        Hashtable before = data as Hashtable;
                        // The count is taken before cleaning, and CleanData returns the same
                        // table, so comparing afterwards shows whether anything was removed.
                        // Example: 5 entries with one unserializable value gives 5 then 4, so the
                        // loop retries; 5 then 5 rethrows.
                        int count = before != null ? before.Count : -1;
                        data = CleanData(data);
                        if (before == null || before.Count == count)
                            throw;
                    }
                }
            }
            finally
            {
                stream.Close();
            }
        }

        /// <summary>
        /// Checks the parameter object to see if it is a Hashtable,
        /// then checks any items in this hashtable to see if they are
        /// serializable
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        static private object CleanData(object data)
        {
            // Anything other than a Hashtable is returned unchanged, which makes the caller in
            // Save rethrow.
            Hashtable dict = data as Hashtable;

            //if it's not a hashtable, it's probably an object 
            //we can't clean, so just return it.
            if (dict == null)
            {
                return data;
            }

            // Keys are collected and removed after the loop because a Hashtable cannot be changed
            // while it is being enumerated.
            List<String> removals = new List<string>();

            byte[] buffer = new byte[50 * 1024];

            IFormatter formatter = new BinaryFormatter();

            //try serializing each of the objects we've stored
            //and if they fail, delete them from the store
            foreach (DictionaryEntry entry in dict)
            {
                MemoryStream testStream = null;
                try
                {
                    // Each value is serialized on its own into a throwaway stream only to see
                    // whether it throws; the bytes are discarded.
                    testStream = new MemoryStream();
                    testStream.Seek(0, SeekOrigin.Begin);
                    // Serializing may fail if items in
                    // our hashtable are not serializable
                    try
                    {
                        formatter.Serialize(testStream, entry.Value);
                    }
                    catch
                    {
                        // The key is recorded in string form, and the removal below uses that
                        // string.
                        removals.Add(entry.Key.ToString());
                    }
                }
                finally
                {
                    if (testStream != null)
                    {
                        testStream.Dispose();
                    }
                }
            }

            //remove everything in the removals list
            foreach (String item in removals)
            {
                dict.Remove(item);
            }

            return dict;
        }
    }
}
