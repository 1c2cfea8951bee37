/*
 * Top-level boot configuration with typed sections for api, assets, locales, game over and
 * features. Update hands the raw dictionary to the base Model, then replaces each section present
 * with a typed object built from that section's nested dictionary, so the typed getters find
 * config objects. Each getter passes a fresh Empty instance as its default, and the Has checks
 * call IsEmpty on what the getter returns. IsValid needs api, assets and locales; game over and
 * features are optional.
 */
namespace Models.Boot
{
using Peldevio.Collections;
using Utils.Models;

public class Config : Model
{
    public Config()
    {
    }

    public Config(Dictionary<string, object> initial) : base(initial)
    {
    }

    public ApiConfig api
    {
        get
        {
            return this.Val("api", ApiConfig.Empty) as ApiConfig;
        }
        set
        {
            this["api"] = value;
        }
    }

    public AssetsConfig assets
    {
        get
        {
            return this.Val("assets", AssetsConfig.Empty) as AssetsConfig;
        }
        set
        {
            this["assets"] = value;
        }
    }

    public LocalesConfig locales
    {
        get
        {
            return this.Val("locales", LocalesConfig.Empty) as LocalesConfig;
        }
        set
        {
            this["locales"] = value;
        }
    }

    public GameOverConfig game_over
    {
        get
        {
            return this.Val("game_over", GameOverConfig.Empty) as GameOverConfig;
        }
        set
        {
            this["game_over"] = value;
        }
    }

    public FeaturesConfig features
    {
        get
        {
            return this.Val("features", FeaturesConfig.Empty) as FeaturesConfig;
        }
        set
        {
            this["features"] = value;
        }
    }

    public bool IsValid
    {
        get
        {
            return this.HasApiConfig && this.HasAssets && this.HasLocales;
        }
    }

    public bool HasGameOver
    {
        get
        {
            return !this.game_over.IsEmpty;
        }
    }

    public bool HasApiConfig
    {
        get
        {
            return !this.api.IsEmpty;
        }
    }

    public bool HasAssets
    {
        get
        {
            return !this.assets.IsEmpty;
        }
    }

    public bool HasLocales
    {
        get
        {
            return !this.locales.IsEmpty;
        }
    }

    public override void Update(Dictionary<string, object> data)
    {
        // The base update must run first, so the typed sections set below are what these keys hold
        // afterwards.
        base.Update(data);
        if (data.Has("api"))
        {
            // A section that is not a dictionary reaches the constructor as null through the as
            // cast.
            this.api = new ApiConfig(data["api"] as Dictionary<string, object>);
        }
        if (data.Has("assets"))
        {
            this.assets = new AssetsConfig(data["assets"] as Dictionary<string, object>);
        }
        if (data.Has("locales"))
        {
            this.locales = new LocalesConfig(data["locales"] as Dictionary<string, object>);
        }
        if (data.Has("game_over"))
        {
            this.game_over = new GameOverConfig(data["game_over"] as Dictionary<string, object>);
        }
        if (data.Has("features"))
        {
            this.features = new FeaturesConfig(data["features"] as Dictionary<string, object>);
        }
    }
}
}
