/*
 * Copies a model's schema attributes to and from PlayerPrefs, one string entry per key named id, a
 * dot and the key; Load, Save and Delete touch only those entries.
 */
using Peldevio.Collections;
using UnityEngine;

namespace Utils.Models
{
    /// <summary>
    /// Keeps the schema's attributes of a model in the player preferences, under the given id.
    /// </summary>
    public class ModelPersistence
    {
        public enum DumpType
        {
            String
        }

        private readonly Model model;
        private readonly string id;
        private readonly Dictionary<string, DumpType> schema;

        public ModelPersistence(Model model, string id, Dictionary<string, DumpType> schema)
        {
            this.model = model;
            this.id = id;
            this.schema = schema;
        }

        public void Load()
        {
            schema.ForEach((key, type) =>
            {
                // Values come back as strings whatever they held before Save, and keys absent from
                // the preferences leave the model's attribute as it is.
                if (PlayerPrefs.HasKey(prefKey(key))) model[key] = PlayerPrefs.GetString(prefKey(key));
            });
        }

        public void Save()
        {
            schema.ForEach((key, type) =>
            {
                // A null attribute removes its entry, so the next Load leaves that attribute
                // untouched.
                if (model[key] == null) PlayerPrefs.DeleteKey(prefKey(key));
                else PlayerPrefs.SetString(prefKey(key), model[key].ToString());
            });
            PlayerPrefs.Save();
        }

        public void Delete()
        {
            schema.ForEach((key, type) => PlayerPrefs.DeleteKey(prefKey(key)));
            PlayerPrefs.Save();
        }

        private string prefKey(string key)
        {
            return id + "." + key;
        }
    }
}
