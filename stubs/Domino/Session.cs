// Stand-in for the Lotus Domino COM back-end classes (Interop.Domino): the session with the
// user's ID password and notes.ini, and the databases of the local client and of servers. All of
// it lives in memory for the life of the process, so every session sees the same databases.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace Domino
{
    public interface ISession
    {
        object AddressBooks { get; }

        string NotesVersion { get; }

        NotesDatabase GetDatabase(string server, string dbfile, bool createOnFail);

        string GetEnvironmentString(string vname, bool isSystem);
    }

    public class NotesSession : ISession
    {
        private static readonly object sync = new object();
        private static string idPassword;
        private static readonly Dictionary<string, string> notesIni = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<string, NotesDatabase> databases = new Dictionary<string, NotesDatabase>(StringComparer.OrdinalIgnoreCase);

        private bool initialized;

        public string NotesVersion => "Release 8.5.3 September 15, 2011";

        /// <summary>
        /// Opens the session with the user ID's password. The first session of the process sets
        /// the ID's password; every later one must give the same password.
        /// </summary>
        public void Initialize(string password)
        {
            lock (sync)
            {
                if (idPassword == null)
                    idPassword = password ?? string.Empty;
                else if (idPassword != (password ?? string.Empty))
                    throw new COMException("Notes error: Wrong Password. (Passwords are case sensitive - be sure to use correct upper and lower case.)", unchecked((int)0x80040FA0));
            }
            initialized = true;
        }

        /// <summary>The local names.nsf and the servers' directories (names.nsf), not yet opened.</summary>
        public object AddressBooks
        {
            get
            {
                CheckInitialized();
                lock (sync)
                {
                    return databases.Values.Where(db => db.FileName.Equals("names.nsf", StringComparison.OrdinalIgnoreCase)).ToArray();
                }
            }
        }

        /// <summary>
        /// The open database; a missing one is created when createOnFail is set, else null. An
        /// empty server is the local client.
        /// </summary>
        public NotesDatabase GetDatabase(string server, string dbfile, bool createOnFail)
        {
            CheckInitialized();
            NotesDatabase db;
            lock (sync)
            {
                string key = (server ?? string.Empty) + "!!" + dbfile;
                if (!databases.TryGetValue(key, out db))
                {
                    if (!createOnFail)
                        return null;
                    databases[key] = db = new NotesDatabase(server ?? string.Empty, dbfile);
                }
            }
            db.Open();
            return db;
        }

        /// <summary>A notes.ini variable; without isSystem the name is a user variable, stored with a leading "$".</summary>
        public string GetEnvironmentString(string vname, bool isSystem)
        {
            lock (sync)
            {
                return notesIni.TryGetValue(isSystem ? vname : "$" + vname, out string value) ? value : string.Empty;
            }
        }

        public void SetEnvironmentVar(string vname, object value, bool isSystem)
        {
            lock (sync)
            {
                notesIni[isSystem ? vname : "$" + vname] = Convert.ToString(value);
            }
        }

        private void CheckInitialized()
        {
            if (!initialized)
                throw new COMException("Notes error: The NotesSession has not been initialized.", unchecked((int)0x80004005));
        }
    }
}
