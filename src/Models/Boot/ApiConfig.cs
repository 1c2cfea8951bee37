/*
 * Wraps the api section of the boot config, whose only value is the endpoint; an empty endpoint
 * makes IsEmpty true, which Config.HasApiConfig and Config.IsValid build on.
 */
namespace Models.Boot
{
#region Using Directives

using Peldevio.Collections;
using System.Text;
using Utils.Models;

#endregion

public class ApiConfig : Model
{
    public ApiConfig()
    {
    }

    public ApiConfig(Dictionary<string, object> intial) : base(intial)
    {
    }

    public static ApiConfig Empty
    {
        // Builds a new instance on every read, so a caller that changes it doesn't change what
        // other callers get.
        get
        {
            return new ApiConfig();
        }
    }

    public string endpoint
    {
        get
        {
            return this.Val("endpoint", string.Empty) as string;
        }
        set
        {
            this["endpoint"] = value;
        }
    }

    public bool IsEmpty
    {
        get
        {
            return string.IsNullOrEmpty(this.endpoint);
        }
    }

    public override string ToString()
    {
        return new StringBuilder("<ApiConfig").Append(" endpoint: ").Append(this.endpoint).Append(">").ToString();
    }
}
}
