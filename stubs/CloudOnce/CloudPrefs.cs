// Replacement for the CloudOnce plug-in's cloud variables. Each value is kept on this device in
// PlayerPrefs under CloudOnce's own keys, with when it was written, until Cloud.Storage uploads it.
using System;
using System.Collections.Generic;
using System.Linq;
using CloudOnce.Internal;
using Newtonsoft.Json;
using UnityEngine;

namespace CloudOnce.CloudPrefs
{
    /// <summary>A value kept under one key, read as its default until one is written.</summary>
    public abstract class CloudPref<T>
    {
        readonly string key;
        readonly PersistenceType persistenceType;
        readonly T defaultValue;

        protected CloudPref(string key, PersistenceType persistenceType, T defaultValue)
        {
            this.key = key;
            this.persistenceType = persistenceType;
            this.defaultValue = defaultValue;
        }

        protected abstract T Parse(string text);

        public T Value
        {
            get { var r = LocalStore.Read(key); return r == null ? defaultValue : Parse(r.value); }
            set { LocalStore.Write(key, new CloudRecord(value.ToString(), persistenceType)); }
        }
    }

    public class CloudInt : CloudPref<int>
    {
        public CloudInt(string key, PersistenceType persistenceType, int defaultValue) : base(key, persistenceType, defaultValue) { }
        protected override int Parse(string text) => int.Parse(text);
    }

    public class CloudString : CloudPref<string>
    {
        public CloudString(string key, PersistenceType persistenceType, string defaultValue) : base(key, persistenceType, defaultValue) { }
        protected override string Parse(string text) => text;
    }

    /// <summary>One stored value, as kept on the device and in the cloud store.</summary>
    internal class CloudRecord
    {
        static long lastStamp;
        public string value;
        public long written;
        public PersistenceType type;

        public CloudRecord() { }
        public CloudRecord(string value, PersistenceType type)
        {
            this.value = value;
            this.type = type;
            written = lastStamp = Math.Max(DateTime.UtcNow.Ticks, lastStamp + 1);
        }

        /// <summary>Highest keeps the larger number, Latest the later write.</summary>
        public static CloudRecord Merge(CloudRecord local, CloudRecord cloud)
        {
            if (local == null) return cloud;
            if (cloud.type == PersistenceType.Highest)
                return long.Parse(cloud.value) > long.Parse(local.value) ? cloud : local;
            return cloud.written > local.written ? cloud : local;
        }
    }

    /// <summary>The device's copy, in PlayerPrefs, so that PlayerPrefs.DeleteAll empties it.</summary>
    internal static class LocalStore
    {
        const string Prefix = "CloudOnce.", Index = "CloudOnce..keys";

        public static IEnumerable<string> Keys() =>
            PlayerPrefs.GetString(Index).Split('\n', StringSplitOptions.RemoveEmptyEntries);

        public static CloudRecord Read(string key) =>
            PlayerPrefs.HasKey(Prefix + key) ? JsonConvert.DeserializeObject<CloudRecord>(PlayerPrefs.GetString(Prefix + key)) : null;

        public static void Write(string key, CloudRecord record)
        {
            if (!Keys().Contains(key)) PlayerPrefs.SetString(Index, PlayerPrefs.GetString(Index) + key + "\n");
            PlayerPrefs.SetString(Prefix + key, JsonConvert.SerializeObject(record));
        }
    }
}
