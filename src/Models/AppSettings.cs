/*
 * Holds app settings, at present only the locale, through a ModelPersistence set up with the name
 * "singleton" and locale dumped as a string. The constructor loads stored values at once, and
 * changes are only written out when Save is called.
 */
namespace Models
{
#region Using Directives

using Peldevio.Collections;
using System;
using Utils;
using Utils.Models;

#endregion

public class AppSettings : Model
{
    public AppSettings()
    {
        this.persistence = new ModelPersistence(this, "singleton", new Dictionary<string, ModelPersistence.DumpType>
        {
            {
                "locale",
                ModelPersistence.DumpType.String
            }
        });
        this.persistence.Load();
    }

    public string locale
    {
        get
        {
            // null is passed as the default so has_locale can tell that no locale was set.
            return this.Val("locale", null) as string;
        }
        set
        {
            this["locale"] = value;
        }
    }

    public bool has_locale
    {
        get
        {
            return this.locale != null;
        }
    }

    public void Save()
    {
        this.persistence.Save();
    }

    private ModelPersistence persistence;
}
}
