/*
 * A sticker group whose uid and label live in the model data, with a Stickers list kept outside
 * it.
 */
namespace Models
{
#region Using Directives

using Peldevio.Collections;
using Utils.Models;

#endregion

public class Group : Model
{
    public Group()
    {
    }

    public Group(Dictionary<string, object> initial) : base(initial)
    {
    }

    public string uid
    {
        get
        {
            return (string)this["uid"];
        }
        set
        {
            this["uid"] = value;
        }
    }

    public string label
    {
        get
        {
            return (string)this["label"];
        }
        set
        {
            this["label"] = value;
        }
    }

    public List<Sticker> Stickers { get; private set; }

    /// <summary>
    /// Stickers stays null until the first AddSticker, so a group with no stickers has a null list.
    /// </summary>
    public void AddSticker(Sticker s)
    {
        if (this.Stickers == null)
        {
            this.Stickers = new List<Sticker>();
        }
        this.Stickers.Add(s);
    }
}
}
