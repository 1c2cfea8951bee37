/// <summary>
/// Declares one method that returns an icon name as a string.
/// </summary>
public interface IHierarchyIcon
{
    string GetIconName();
}
