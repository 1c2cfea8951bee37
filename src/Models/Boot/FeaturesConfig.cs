/*
 * Holds the feature switches of the boot config: QR code, entering a code, and a hint for entering
 * a code. Each flag passes false as its default, so a switch absent from the data reads as off.
 */
namespace Models.Boot
{
#region Using Directives

using Peldevio.Collections;
using Utils.Models;

#endregion

public class FeaturesConfig : Model
{
    public FeaturesConfig()
    {
    }

    public FeaturesConfig(Dictionary<string, object> initial) : base(initial)
    {
    }

    public static FeaturesConfig Empty
    {
        get
        {
            return new FeaturesConfig();
        }
    }

    public bool qr_code
    {
        get
        {
            // The unboxing cast needs the stored value to be a bool.
            return (bool)this.Val("qr_code", false);
        }
        set
        {
            this["qr_code"] = value;
        }
    }

    public bool enter_code
    {
        get
        {
            return (bool)this.Val("enter_code", false);
        }
        set
        {
            this["enter_code"] = value;
        }
    }

    public bool enter_code_hint
    {
        get
        {
            return (bool)this.Val("enter_code_hint", false);
        }
        set
        {
            this["enter_code_hint"] = value;
        }
    }
}
}
