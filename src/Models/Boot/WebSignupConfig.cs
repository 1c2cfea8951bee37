/*
 * Holds the web signup url from the boot config; IsEmpty is true when the url is null or empty,
 * and Empty builds a new instance on each read.
 */
namespace Models.Boot
{
#region Using Directives

using Peldevio.Collections;
using Utils.Models;

#endregion

public class WebSignupConfig : Model
{
    public WebSignupConfig()
    {
    }

    public WebSignupConfig(Dictionary<string, object> initial) : base(initial)
    {
    }

    public static WebSignupConfig Empty
    {
        get
        {
            return new WebSignupConfig();
        }
    }

    public string url
    {
        get
        {
            return this.Val("url", string.Empty) as string;
        }
        set
        {
            this["url"] = value;
        }
    }

    public bool IsEmpty
    {
        get
        {
            return string.IsNullOrEmpty(this.url);
        }
    }
}
}
