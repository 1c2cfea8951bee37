namespace Scenes.Dashboard.Views.Base.DragAndDrop
{
    /// <summary>
    /// Where a dragged sticker can be dropped.
    /// </summary>
    public interface IDropZone
    {
    }
}
