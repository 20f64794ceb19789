using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Elderix.Communicator.Settings;
using Elderix.SettingsUpgrader.Contacts;
using SyriFen.DesktopAssistant.PIM;
using SyriFen.Library;
using Xunit;

namespace Elderix.SettingsUpgrader.Tests
{
    public class LegacyStoreTests
    {
        /// <summary>
        /// Writes types under the names the legacy client stored them with (current name, legacy
        /// name, legacy assembly), as a legacy settings file holds them.
        /// </summary>
        private sealed class LegacyNames : SerializationBinder
        {
            private readonly Dictionary<Type, Tuple<string, string>> names = new Dictionary<Type, Tuple<string, string>>
            {
                { typeof(TeleworkerSettings), Tuple.Create("SyriFen.YA3.TeleworkerSettings", "YA3") },
                { typeof(CachedNumber), Tuple.Create("SyriFen.YA3.Services.DialService.CachedNumber", "YA3") },
                { typeof(ContactLocationList), Tuple.Create("SyriFen.DesktopAssistant.PIM.ContactLocationList", "DesktopAssistant") },
                { typeof(ContactLocation), Tuple.Create("SyriFen.DesktopAssistant.PIM.ContactLocation", "DesktopAssistant") },
                { typeof(ContactIndexingSettings), Tuple.Create("SyriFen.DesktopAssistant.PIM.ContactIndexingSettings", "DesktopAssistant") },
                { typeof(WellKnownObject), Tuple.Create("SyriFen.PIM.WellKnownObject", "PIM") },
                { typeof(StatusUsageTracker), Tuple.Create("SyriFen.YA3.NoLongerKnownType", "YA3") },
            };

            public override void BindToName(Type serializedType, out string assemblyName, out string typeName)
            {
                Tuple<string, string> legacy;
                if (this.names.TryGetValue(serializedType, out legacy))
                {
                    assemblyName = legacy.Item2;
                    typeName = legacy.Item1;
                    return;
                }

                assemblyName = serializedType.Assembly.FullName;
                typeName = serializedType.FullName;
                foreach (var pair in this.names)
                {
                    typeName = typeName.Replace(pair.Key.AssemblyQualifiedName, pair.Value.Item1 + ", " + pair.Value.Item2);
                }
            }

            public override Type BindToType(string assemblyName, string typeName)
            {
                return null;
            }
        }

        private static string WriteLegacyStore(Hashtable data)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "settings.dat");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var stream = File.Create(path))
            {
                new BinaryFormatter { Binder = new LegacyNames() }.Serialize(stream, data);
            }

            return path;
        }

        /// <summary>
        /// Loads the file as Upgrader.LoadFile does, with the binder its ConfigureBinder sets up.
        /// The Upgrader constructor itself also registers the PIM sources, whose types do not load
        /// under Mono, so the binder is configured on an Upgrader that was not constructed.
        /// </summary>
        private static bool LoadLikeTheUpgrader(string path)
        {
            var upgrader = FormatterServices.GetUninitializedObject(typeof(Upgrader));
            var binder = new CustomDeserializationBinder();
            typeof(Upgrader).GetField("customBinder", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(upgrader, binder);
            typeof(Upgrader).GetMethod("ConfigureBinder", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(upgrader, null);

            StoreService.StoreLocation = path;
            StoreService.Instance.BinaryBinder = binder;
            return StoreService.Instance.Init();
        }

        /// <summary>
        /// The upgrader's binder turns the legacy names (plain and as generic arguments) into the
        /// current types, so the store it loads holds objects the migration steps can read.
        /// </summary>
        [Fact]
        public void LegacyStoreLoadsIntoCurrentTypes()
        {
            var location = new ContactLocation(new ContactLocationData(@"Outlook\Contacts", "Contacts", "Outlook", "F1", WellKnownObject.RootFolder, true));
            var indexing = new ContactIndexingSettings(new ContactIndexingSettingsData()) { Interval = TimeSpan.FromDays(2) };
            indexing.Locations.Add(location);
            string path = WriteLegacyStore(new Hashtable
            {
                { "TeleworkerSettings", new TeleworkerSettings { Enabled = true, DN = "2001", YAServerPort = "36005" } },
                { "ContactImport.ContactLocations", new ContactLocationList { location } },
                { "UCA3ContactIndexingSettings", indexing },
                { "SyriFen.YA3.Services.DialService.DialService", new Dictionary<string, CachedNumber> { { "5551234", new CachedNumber { NumberToDial = "95551234", Confirmed = true } } } },
            });

            Assert.True(LoadLikeTheUpgrader(path));
            StoreService store = StoreService.Instance;

            var teleworker = Assert.IsType<TeleworkerSettings>(store["TeleworkerSettings"]);
            Assert.True(teleworker.Enabled);
            Assert.Equal("2001", teleworker.DN);
            var imported = Assert.IsType<ContactLocation>(Assert.IsType<ContactLocationList>(store["ContactImport.ContactLocations"])[0]);
            ContactLocationData data = imported.GetData();
            Assert.Equal(@"Outlook\Contacts", data.FolderPath);
            Assert.Equal(WellKnownObject.RootFolder, data.Object);
            Assert.True(data.IsRecursive);
            ContactIndexingSettingsData indexingData = Assert.IsType<ContactIndexingSettings>(store["UCA3ContactIndexingSettings"]).GetData();
            Assert.Equal(TimeSpan.FromDays(2).ToString(), indexingData.IndexInterval);
            Assert.Equal("F1", indexingData.Locations.Single().Id);
            var cached = Assert.IsType<Dictionary<string, CachedNumber>>(store["SyriFen.YA3.Services.DialService.DialService"]);
            Assert.Equal("95551234", cached["5551234"].NumberToDial);
            Directory.Delete(Path.GetDirectoryName(path), true);
        }

        /// <summary>
        /// One stored type that neither the binder nor any assembly knows makes the whole file
        /// unreadable: Init reports nothing loaded and the store comes up empty rather than failing.
        /// </summary>
        [Fact]
        public void UnknownLegacyTypeLeavesTheStoreEmpty()
        {
            string path = WriteLegacyStore(new Hashtable
            {
                { "TeleworkerSettings", new TeleworkerSettings { Enabled = true } },
                { "StatusUsage", new StatusUsageTracker(3) },
            });

            Assert.False(LoadLikeTheUpgrader(path));
            Assert.False(StoreService.Instance.ContainsKey("TeleworkerSettings"));
            Assert.False(StoreService.Instance.ContainsKey("StatusUsage"));
            Directory.Delete(Path.GetDirectoryName(path), true);
        }

        private sealed class NotSerializable
        {
        }

        /// <summary>
        /// When one stored value cannot be serialized, the cleanup pass drops only that value: a
        /// large but serializable setting is saved with the rest.
        /// </summary>
        [Fact]
        public void SaveKeepsALargeSettingWhenAnotherCannotBeSerialized()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "settings.dat");
            string large = new string('x', 60 * 1024);
            PersistData.Save(path, new Hashtable { { "Large", large }, { "Broken", new NotSerializable() } });

            var loaded = Assert.IsType<Hashtable>(PersistData.Load(path));
            Assert.Equal(large, loaded["Large"]);
            Assert.False(loaded.ContainsKey("Broken"));
            Directory.Delete(Path.GetDirectoryName(path), true);
        }

        /// <summary>
        /// A stored phone comes back with the dial type it was saved with.
        /// </summary>
        [Fact]
        public void PhoneKeepsItsDialTypeThroughTheStore()
        {
            var stream = new MemoryStream();
            new BinaryFormatter().Serialize(stream, new Phone { DialType = DialType.SoftPhone });
            stream.Position = 0;
            Assert.Equal(DialType.SoftPhone, Assert.IsType<Phone>(new BinaryFormatter().Deserialize(stream)).DialType);
        }
    }
}
