/*
 * Records a whole HKLM key tree when constructed. On Dispose it deletes the key and rebuilds it
 * from that record, so values and sub-keys a test adds disappear and removed ones come back.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace Telnolia.AutoPack.Tests
{
    /// <summary>
    /// Keeps a key of HKLM (Mono's registry store here) with all its values and sub-keys,
    /// and puts it back as it was on Dispose, so a test leaves the registry as it found it.
    /// </summary>
    sealed class RegistrySnapshot : IDisposable
    {
        readonly string path;
        readonly Saved saved;

        public RegistrySnapshot(string path)
        {
            this.path = path;
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(path))
            {
                // Null marks a key that did not exist, and Dispose then only deletes whatever the
                // test created.
                saved = key == null ? null : Save(key);
            }
        }

        public void Dispose()
        {
            // Passing false means no exception is thrown when the key is already gone.
            Registry.LocalMachine.DeleteSubKeyTree(path, false);
            if (saved != null)
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(path))
                {
                    Restore(key, saved);
                }
            }
        }

        /// <summary>
        /// One node of the saved tree: a key's values and its sub-keys, each keyed by name.
        /// </summary>
        class Saved
        {
            public readonly Dictionary<string, object> Values = new Dictionary<string, object>();
            public readonly Dictionary<string, Saved> Keys = new Dictionary<string, Saved>();
        }

        /// <summary>
        /// Depth first: the values, then each sub-key, opened read-only and saved recursively.
        /// </summary>
        static Saved Save(RegistryKey key)
        {
            Saved saved = new Saved();
            foreach (string name in key.GetValueNames())
                saved.Values[name] = key.GetValue(name);
            foreach (string name in key.GetSubKeyNames())
                using (RegistryKey sub = key.OpenSubKey(name))
                    saved.Keys[name] = Save(sub);
            return saved;
        }

        /// <summary>
        /// Rebuilds the tree under a freshly created key in the same order as Save.
        /// </summary>
        static void Restore(RegistryKey key, Saved saved)
        {
            foreach (KeyValuePair<string, object> value in saved.Values)
                key.SetValue(value.Key, value.Value);
            foreach (KeyValuePair<string, Saved> sub in saved.Keys)
                using (RegistryKey subKey = key.CreateSubKey(sub.Key))
                    Restore(subKey, sub.Value);
        }
    }
}
