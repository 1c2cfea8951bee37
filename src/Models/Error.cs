/*
 * Builds an error from a raw payload that is either a message string or a dictionary with a
 * message and optional args. After parsing, a null message becomes an empty string and null args
 * an empty map, so neither property is null once constructed.
 */
namespace Models
{
using Peldevio.Collections;

public sealed class Error
{
    public Error(object data)
    {
        string text = data as string;
        if (text != null)
        {
            this.message = text;
        }
        else
        {
            // Any other payload, null included, sets neither field and falls through to the
            // defaults below.
            Dictionary<string, object> dictionary = data as Dictionary<string, object>;
            if (dictionary != null)
            {
                this.message = (dictionary["message"] as string);
                if (dictionary.ContainsKey("args"))
                {
                    this.args = new Dictionary<string, string>();
                    (dictionary["args"] as Dictionary<string, object>).ForEach(delegate(string key, object val)
                    {
                        // Arg values are stored as text via ToString, so 3 becomes "3".
                        this.args[key] = val.ToString();
                    });
                }
            }
        }
        if (this.message == null)
        {
            this.message = string.Empty;
        }
        if (this.args == null)
        {
            this.args = new Dictionary<string, string>();
        }
    }

    public string message { get; private set; }

    public Dictionary<string, string> args { get; private set; }

    public override string ToString()
    {
        return "<Error " + this.message + " with " + this.args.Count + " args>";
    }
}
}
