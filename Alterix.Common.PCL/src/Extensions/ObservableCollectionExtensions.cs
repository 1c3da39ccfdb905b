/*
 * Adds items to an observable collection one by one, and forces change notifications for every
 * item by removing and reinserting it in place.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Alterix.Common.PCL.Extensions
{
    public static class ObservableCollectionExtensions
    {
        public static void AddRange<T>(this ObservableCollection<T> collection, IEnumerable<T> data)
        {
            foreach (var item in data) 
            {
                collection.Add(item);
            }
        }

        public static void TriggerChangeOnAll<T>(this ObservableCollection<T> collection)
        {
            for (int index = 0; index < collection.Count; index++) 
            {
                var saveItem = collection[index];
                // Calling Remove and then Insert at the same index keeps order and count
                // unchanged, while raising one Remove and one Add notification per item.
                collection.RemoveAt(index);
                collection.Insert(index, saveItem);
            }
        }
    }
}
