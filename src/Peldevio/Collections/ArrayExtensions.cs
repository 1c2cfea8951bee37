using System;

/// <summary>
/// ForEach on plain arrays, optionally with the index. It sits in the global namespace so every
/// file sees it.
/// </summary>
public static class ArrayExtensions
{
    public static void ForEach<T>(this T[] items, Action<T> action) => Array.ForEach(items, action);

    public static void ForEach<T>(this T[] items, Action<T, int> action)
    {
        for (int i = 0; i < items.Length; i++)
        {
            action(items[i], i);
        }
    }
}
