using System;
using System.Collections.Generic;

/// <summary>
/// Extension methods for enumerable sequences
/// </summary>
public static class EnumerableExtensions
{
    /// <summary>
    /// Performs the action on each element of the sequence.
    /// </summary>
    /// <typeparam name="T">The element type.</typeparam>
    /// <param name="enumerable">The sequence.</param>
    /// <param name="action">The action to perform.</param>
    public static void ForEach<T>(this IEnumerable<T> enumerable, Action<T> action)
    {
        // Runs immediately over the whole sequence. On a List<T>, the instance List.ForEach is
        // chosen over this extension.
        foreach (T item in enumerable)
        {
            action(item);
        }
    }
}
