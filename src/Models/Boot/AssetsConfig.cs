/*
 * Holds the assets section of the boot config: a host and a manifest name, where manifest passes
 * manifest.json as its default.
 */
namespace Models.Boot
{
#region Using Directives

using Peldevio.Collections;
using Utils.Models;

#endregion

public class AssetsConfig : Model
{
    public const string DefaultManifest = "manifest.json";

    public AssetsConfig()
    {
    }

    public AssetsConfig(Dictionary<string, object> intial) : base(intial)
    {
    }

    public static AssetsConfig Empty
    {
        get
        {
            return new AssetsConfig();
        }
    }

    public string host
    {
        get
        {
            return this.Val("host", string.Empty) as string;
        }
        set
        {
            this["host"] = value;
        }
    }

    public string manifest
    {
        get
        {
            return this.Val("manifest", DefaultManifest) as string;
        }
        set
        {
            this["manifest"] = value;
        }
    }

    public bool IsEmpty
    {
        get
        {
            // Empty when there is no host and the manifest is still the default, or when the
            // manifest is null or empty. Example: host "" with manifest "a.json" is not empty,
            // while host "x" with manifest "" is.
            return (string.IsNullOrEmpty(this.host) && this.manifest == DefaultManifest) || string.IsNullOrEmpty(this.manifest);
        }
    }
}
}
