using Peldevio.Collections;

namespace Utils.Models
{
    /// <summary>
    /// A string-keyed bag of attributes. A missing attribute reads as null, or as the default
    /// given to Val.
    /// </summary>
    public class Model
    {
        private readonly Dictionary<string, object> attributes = new Dictionary<string, object>();

        public Model()
        {
        }

        /// <summary>
        /// Runs the virtual Update, so subclasses turn the raw data into their own types.
        /// </summary>
        public Model(Dictionary<string, object> initial)
        {
            Update(initial);
        }

        public object this[string key]
        {
            get { return attributes.Get(key); }
            set { Set(key, value); }
        }

        protected virtual void Set(string key, object value)
        {
            attributes[key] = value;
        }

        protected object Val(string key, object defaultValue)
        {
            return attributes.ContainsKey(key) ? attributes[key] : defaultValue;
        }

        public virtual void Update(Dictionary<string, object> data)
        {
            data.ForEach((key, value) => attributes[key] = value);
        }

        public virtual void Clear()
        {
            attributes.Clear();
        }
    }
}
