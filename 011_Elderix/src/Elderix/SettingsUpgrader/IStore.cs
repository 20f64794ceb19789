/*
 * Store of named values with explicit Load and Save, removal by key, and a settable binder for
 * binary serialization.
 */
using System.Runtime.Serialization;

namespace Elderix.SettingsUpgrader
{
	public interface IStore
	{
		object this[string name] { get; set; }
		void Load();
		void Save();
        void Forget(string name);
		bool CanSave { get; set; }
		SerializationBinder BinaryBinder { set; }
	}
}
