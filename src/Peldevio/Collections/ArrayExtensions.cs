using System;

/// <summary>
/// ForEach on plain arrays. It sits in the global namespace so every file sees it.
/// </summary>
public static class ArrayExtensions
{
    public static void ForEach<T>(this T[] items, Action<T> action) => Array.ForEach(items, action);
}
