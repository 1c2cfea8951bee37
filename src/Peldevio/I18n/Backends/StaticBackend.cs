using Peldevio.Collections;
using Peldevio.Logging;
using UnityEngine;

namespace Peldevio.I18n.Backends
{
	/// <summary>
	/// Provides a generic backend to find translations in simple static structures.
	/// </summary>
	public class StaticBackend : IBackend {

        /// <summary>
        /// Shared by all instances; never mutate it.
        /// </summary>
        protected static readonly Dictionary<string, object> EMPTY_DATA = new Dictionary<string, object>();

        /// <summary>
        /// Specifies an additional postfix to test when retrieving values.
        /// if a value with this key and the postfix may be found,
        /// this key is preferred.
        /// </summary>
        public const string OVERRIDE_POSTFIX = "__mobile";
            
        /// <summary>
        /// Holds the original structure from JSON deserialization
        /// </summary>
        /// <value>The JSON structure.</value>
        protected IDictionary<string,object> data = EMPTY_DATA;

        protected Peldevio.Logging.Logger logger = new Peldevio.Logging.Logger("StaticBackend");

        /// <summary>
        /// Returns the string value for the key.
        /// </summary>
        /// <param name="key"></param>
        public virtual string Get(string key)
        {
            string[] parts = key.Split('.');
            IDictionary<string, object> obj = data;
            for (int i = 0; i < parts.Length; i++)
            {
                object found = null;
                string name = parts[i];

                // A "__mobile" variant of each segment is preferred over the plain name at every
                // level.
                string name_override = name + OVERRIDE_POSTFIX;
                if (obj.ContainsKey(name_override)){
                    found = obj[name_override];
                }else if(obj.ContainsKey(name)){
                    found = obj[name];
                }else{
                    return null;
                }

                if (found != null)
                {
                    if (i == parts.Length - 1)
                    {
                        string value = found as string;
                        if (found != null){
                            return value;
                        }
                        else{
                            break;
                        }
                        
                    }
                    
                    else
                    {
                        // A non-dictionary in the middle of the path ends the lookup with null.
                        var encapsulated = found as IDictionary<string, object> ;
                        if (encapsulated != null)
                        {
                            obj = encapsulated;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                else
                {
                    break;
                }
            }
            return null;
        }

        /// <summary>
        /// Determines if the key has a translation
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool Has(string key)
        {
            return (Get(key) != null);
        }

        /// <summary>
        /// Changes the locale.
        /// </summary>
        /// <param name="locale">Locale.</param>
        public virtual void ChangeLocale(Locale locale)
        {
            // Loads Resources/Locales/<locale>; a missing asset clears the data.
            var txt = UnityEngine.Resources.Load("Locales/" + locale.PeldevioValue, typeof (TextAsset)) as TextAsset;
            if (txt != null) {
                setDataFromJsonText(txt.text);
            } else {
                data = EMPTY_DATA;
            }
        }

        /// <summary>
        /// Sets the data from json text.
        /// </summary>
        protected void setDataFromJsonText(string text){
            // Invalid JSON or a non-object root falls back to empty data and logs the text.
            data = Json.Deserialize(text) as IDictionary<string, object>;
            if (data == null) {
                data = EMPTY_DATA;
                logger.Warn("DeserializeObject of JSON failed", text);
            }
        }
    }
}
