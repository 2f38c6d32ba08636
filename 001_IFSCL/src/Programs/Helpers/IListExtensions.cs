using System.Collections.Generic;

/// <summary>
/// The game's helpers on lists and arrays, written from their callers: shuffle in place, take or
/// remove a random element, and join a char array into a string. Called as extensions or as
/// IListExtensions.X(list).
/// </summary>
public static class IListExtensions
{
    /// <summary>
    /// Shuffles the list in place (Fisher-Yates), with the engine's random numbers.
    /// </summary>
    public static void Shuffle<T>(this IList<T> list)
    {
        for (int i = list.Count - 1; i > 0; i--)
        {
            int j = UnityEngine.Random.Range(0, i + 1);
            T tmp = list[i];
            list[i] = list[j];
            list[j] = tmp;
        }
    }

    /// <summary>
    /// One element at a random index; the list is left unchanged.
    /// </summary>
    public static T RandomItem<T>(this IList<T> list)
    {
        return list[UnityEngine.Random.Range(0, list.Count)];
    }

    /// <summary>
    /// Removes one element at a random index and returns it.
    /// </summary>
    public static T RemoveRandom<T>(this IList<T> list)
    {
        int i = UnityEngine.Random.Range(0, list.Count);
        T item = list[i];
        list.RemoveAt(i);
        return item;
    }

    public static string ArrayToString(this char[] array)
    {
        return new string(array);
    }
}
