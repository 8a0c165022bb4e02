/*
 * Returns a sorted List copy of an array using the default comparer, leaving the array unchanged.
 */
using System.Collections.Generic;
using System.Linq;

namespace LS20Driver.Math
{
    public static class Extensions
    {
        public static List<T> SortedList<T>(this T[] array)
        {
            var list = array.ToList();
            list.Sort();
            return list;
        }
    }
}
