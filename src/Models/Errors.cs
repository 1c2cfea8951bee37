/*
 * Reads validation errors from model data, where each attribute key holds a list of messages, plus
 * a general error string under "error".
 */
namespace Models
{
using Peldevio.Collections;
using Utils;
using Utils.Extensions;
using Utils.Models;

public class Errors : Model
{
    public Errors()
    {
    }

    public Errors(Dictionary<string, object> data) : base(data)
    {
    }

    public string error
    {
        get
        {
            return (string)this.Val("error", string.Empty);
        }
    }

    public bool has_errors_for(string attribute)
    {
        // A value that is not a List<object>, or an empty list, counts as no errors.
        return this.errors_for(attribute) != null && this.errors_for(attribute).Count > 0;
    }

    public List<object> errors_for(string attribute)
    {
        return this[attribute] as List<object>;
    }

    public string error_for(string attribute)
    {
        string result;
        if (this.has_errors_for(attribute))
        {
            // Only the first message is returned; a first entry that isn't a string gives null.
            result = (this.errors_for(attribute)[0] as string);
        }
        else
        {
            result = null;
        }
        return result;
    }

    public static readonly Errors Empty = new Errors();
}
}
