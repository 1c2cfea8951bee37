/*
 * Holds the list of locales the boot config offers. Update rebuilds the raw available value as a
 * string[] after the base update, because the getter reads it with an as string[] cast.
 */
namespace Models.Boot
{
#region Using Directives

using Peldevio.Collections;
using System;
using System.Linq;
using Utils.Models;
using Utils.Remote.Mapping;

#endregion

public class LocalesConfig : Model
{
    public LocalesConfig()
    {
    }

    public LocalesConfig(Dictionary<string, object> intial) : base(intial)
    {
    }

    public static LocalesConfig Empty
    {
        get
        {
            return new LocalesConfig();
        }
    }

    public string[] available
    {
        get
        {
            // An empty array default lets IsLocaleAvailable and IsEmpty run when nothing was set.
            return this.Val("available", new string[0]) as string[];
        }
        set
        {
            this["available"] = value;
        }
    }

    public bool IsLocaleAvailable(string desired)
    {
        // Exact match: with available {"en","de"}, "en" is found but "EN" is not.
        return Array.IndexOf(this.available, desired) > -1;
    }

    public override void Update(Dictionary<string, object> data)
    {
        base.Update(data);
        if (data.Has("available"))
        {
            this.available = Reader.Lists.String(data, "available", new List<string>(0)).ToArray();
        }
    }

    public bool IsEmpty
    {
        get
        {
            return this.available.Length <= 0;
        }
    }
}
}
