using System;
using System.Collections;
using System.Collections.Generic;
using DorvaRen.Client.LabelComparator.Core.Localization.CoreResources;

namespace DorvaRen.Client.LabelComparator.Core
{
    /// <summary>
    /// Execute a pointer that always has upTodate value.
    /// </summary>
    public class UpToDateBidirectionalIterator<T> : IUpToDateBidirectionalIterator<T>
        where T : new()
    {
        private LinkedListNode<T> currentNode;
        private LinkedListNode<T> first;
        private LinkedListNode<T> last;
        private LinkedList<T> list;

         public UpToDateBidirectionalIterator():this(null)
         {
         }

        /// <summary>
        /// Init with various data.
        /// </summary>
        public UpToDateBidirectionalIterator(IEnumerable<T> collection)
         {
            if (collection == null)
            {
                list = new LinkedList<T>();
            }
            else
            {
                list = new LinkedList<T>(collection);
            }

            // Two sentinel nodes bracket the real items, so the list is never empty and
            // currentNode never needs to be null.
            first = new LinkedListNode<T>(new T());
            last = new LinkedListNode<T>(new T());
            list.AddFirst(first);
            list.AddLast(last);
            // Starts on the leading sentinel, so the first MoveNext lands on the first real item,
            // as with IEnumerator.
            currentNode = list.First;
         }


        /// <summary>
        /// Check if current value is last.
        /// </summary>
        public bool IsLast
        {
            get
            {
                // True when the next node is the trailing sentinel; on an empty list this holds
                // while before the first item.
                return currentNode.Next == last;
            }
        }

        /// <summary>
        /// After last
        /// </summary>
        public bool IsAfterLast
        {
            get { return currentNode == last; }
        }


        /// <summary>
        /// Check if current value is first
        /// </summary>
        public bool IsFirst
        {
            get { return currentNode.Previous == first; }
        }

        /// <summary>
        /// Before first
        /// </summary>
        public bool IsBeforeFirst
        {
            get { return currentNode == first; }
        }

        /// <summary>
        /// Add item to at the end
        /// </summary>
        /// <param name="item"></param>
        public void Add(T item)
        {
            // Inserts before the trailing sentinel, so the new item becomes the last real item.
            list.AddBefore(last, item);
        }

        /// <summary>
        /// Insert item in the middle
        /// </summary>
        /// <param name="item"></param>
        public void AddBeforeCurrent(T item)
        {
            // On the leading sentinel the item goes right after it, so it stays inside the bracketed
            // range and the next MoveNext lands on it.
            if (currentNode == first)
                list.AddAfter(first, item);
            else
                list.AddBefore(currentNode, item);
        }

        /// <summary>
        /// Remove the last item
        /// </summary>
        public void Remove()
        {
            // Does nothing when only the two sentinels remain.
            if(last.Previous != first)
            {
                // Steps back first so currentNode never points at a node that has been removed
                // from the list.
                if(last.Previous == currentNode)
                {
                    currentNode = currentNode.Previous;
                }

                list.Remove(last.Previous);
            }
        }


        /// <summary>
        /// Move value to previous and check previous IsBeforeFirst
        /// </summary>
        public bool MovePrevious()
        {
            // Returns false both when already before the first item and when the move reaches that
            // position.
            if (currentNode != first)
            {
                currentNode = currentNode.Previous;
                if (currentNode != first)
                    return true;
                else
                    return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// If it's relevant then get current value else throw exception
        /// </summary>
        public T Current
        {
            get
            {
                // Both sentinels hold a default-built T, not data, so reading them throws instead.
                if (currentNode != first && currentNode != last)
                    return currentNode.Value;
                else
                    throw new IndexOutOfRangeException(CoreResources.IndexOutOfRangeExceptionCurrentNodeNotAvalable);
            }
        }

        /// <summary>
        /// Release all the data
        /// </summary>
        public void Dispose()
        {
            // The sentinels are cleared too; using the iterator after Dispose is not supported.
            list.Clear();
        }

        object IEnumerator.Current
        {
            get
            {
                if (currentNode != first && currentNode != last)
                    return currentNode.Value;
                else throw new IndexOutOfRangeException(CoreResources.IndexOutOfRangeExceptionCurrentNodeNotAvalable);
            }
        }

        /// <summary>
        /// Check if there is a value, if true, then set current value to it
        /// </summary>
        public bool MoveNext()
        {
            // After MoveNext returns false the iterator rests on the trailing sentinel, and later
            // calls keep returning false.
            if (currentNode != last)
            {
                currentNode = currentNode.Next;
                if (currentNode != last)
                    return true;
                else return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Set current value to before first
        /// </summary>
        public void Reset()
        {
            currentNode = first;
        }

        /// <summary>
        /// Get all the elements that are in the list
        /// </summary>
        public IList<T> GetList()
        {
            T[] array = new T[list.Count];
            list.CopyTo(array, 0);
            List<T> result = new List<T>();
            // Skips index 0 and the last index, which are the two sentinels.
            for (int i = 1; i < array.Length - 1; i++)
            {
                result.Add(array[i]);
            }
            return result;
        }

        /// <summary>
        /// Check if iterator is empty
        /// </summary>
        public bool IsEmpty
        {
            // With no items the sentinels are adjacent, so one of these pairs holds whether the
            // iterator rests before or after them.
            get { return IsBeforeFirst && IsLast || IsAfterLast && IsFirst; }
        }
    }
}
