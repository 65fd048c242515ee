// Replacement for the CloudOnce plug-in's Cloud facade. Its cloud server is a stand-in: one JSON
// file on this machine, named by the CLOUDONCE_STORE environment variable (default
// cloudonce-store.json in the working folder).
using System;
using System.Collections.Generic;
using System.IO;
using CloudOnce.CloudPrefs;
using CloudOnce.Internal;
using CloudOnce.Internal.Utils;
using Newtonsoft.Json;

namespace CloudOnce
{
    public static class Cloud
    {
        /// <summary>Raised after each load: true when the cloud store was read and merged.</summary>
        public static event Action<bool> OnCloudLoadComplete;

        /// <summary>Sign-in services are not rebuilt: there is nothing to start.</summary>
        public static void Initialize(bool cloudSaveEnabled, bool autoSignIn, bool autoCloudLoad) { }

        static string StorePath => Environment.GetEnvironmentVariable("CLOUDONCE_STORE") ?? "cloudonce-store.json";

        static Dictionary<string, CloudRecord> ReadStore() =>
            File.Exists(StorePath)
                ? JsonConvert.DeserializeObject<Dictionary<string, CloudRecord>>(File.ReadAllText(StorePath)) ?? new Dictionary<string, CloudRecord>()
                : new Dictionary<string, CloudRecord>();

        public static class Storage
        {
            /// <summary>Uploads every value this device holds, with when it was written.</summary>
            public static void Save()
            {
                if (InternetConnectionUtils.GetConnectionStatus() != InternetConnectionStatus.Connected) return;
                Dictionary<string, CloudRecord> store;
                try { store = ReadStore(); }
                catch (Exception) { store = new Dictionary<string, CloudRecord>(); }
                foreach (string key in LocalStore.Keys()) store[key] = LocalStore.Read(key);
                File.WriteAllText(StorePath, JsonConvert.SerializeObject(store, Formatting.Indented));
            }

            /// <summary>Merges each stored value into this device's, then raises OnCloudLoadComplete.</summary>
            public static void Load()
            {
                Dictionary<string, CloudRecord> store = null;
                if (InternetConnectionUtils.GetConnectionStatus() == InternetConnectionStatus.Connected)
                {
                    try { store = ReadStore(); }
                    catch (Exception e) when (e is IOException || e is JsonException) { UnityEngine.Debug.LogWarning("Cloud load failed: " + e.Message); }
                }
                if (store != null)
                    foreach (var pair in store)
                        LocalStore.Write(pair.Key, CloudRecord.Merge(LocalStore.Read(pair.Key), pair.Value));
                OnCloudLoadComplete?.Invoke(store != null);
            }
        }
    }
}
