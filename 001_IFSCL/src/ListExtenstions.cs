/*
 * Extends List<T> with AddMany, which appends every argument in the order given.
 */
using System.Collections.Generic;

public static class ListExtenstions
{
    public static void AddMany<T>(
        this List<T> list,
        params T[] elements)
    {
        foreach (var item in elements) list.Add(item);
    }
}
