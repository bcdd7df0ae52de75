using System.Collections.Generic;

namespace DorvaRen.Client.LabelComparator.Core
{
    /// <summary>
    /// An enumerator that can also step back, and whose list can change while it is in use.
    /// </summary>
    public interface IUpToDateBidirectionalIterator<T> : IEnumerator<T>
    {
        bool IsLast { get; }

        bool IsAfterLast { get; }

        bool IsFirst { get; }

        bool IsBeforeFirst { get; }

        bool IsEmpty { get; }

        void Add(T item);

        void AddBeforeCurrent(T item);

        void Remove();

        bool MovePrevious();

        IList<T> GetList();
    }
}
