/*
 * Holds the game_over section of the boot config: text, url, button text and title, each with an
 * empty string as its default.
 */
namespace Models.Boot
{
#region Using Directives

using Peldevio.Collections;
using Utils.Models;

#endregion

public class GameOverConfig : Model
{
public GameOverConfig()
{
}

public GameOverConfig(Dictionary<string, object> initial) : base(initial)
{
}

public static GameOverConfig Empty
{
get
{
return new GameOverConfig();
}
}

public string text
{
get
{
return this.Val("text", string.Empty) as string;
}
set
{
this["text"] = value;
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

public string button_text
{
get
{
return this.Val("button_text", string.Empty) as string;
}
set
{
this["button_text"] = value;
}
}

public string title
{
get
{
return this.Val("title", string.Empty) as string;
}
set
{
this["title"] = value;
}
}

public bool HasURL
{
get
{
return !string.IsNullOrEmpty(this.url);
}
}

public bool IsEmpty
{
get
{
// Empty only when all four are null or empty, so Config.HasGameOver is true even if just the title
// is set.
return (string.IsNullOrEmpty(this.text) && string.IsNullOrEmpty(this.url) && string.IsNullOrEmpty(this.button_text) && string.IsNullOrEmpty(this.title));
}
}
}
}
