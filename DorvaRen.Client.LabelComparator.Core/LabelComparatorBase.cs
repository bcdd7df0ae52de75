/*
 * Base for comparators that hold up to two label accessors. They either compare two labels or list
 * one label's properties, each as an iterator of object changes, and they build the document used
 * by the report. Disposing only drops the references to both labels. Dispose(bool) is virtual, so
 * a derived class can release more before or after that.
 */
using System;
using System.Drawing;
using DorvaRen.Client.LabelComparator.Core.LabelAccessors;
using DorvaRen.Client.LabelComparator.Core.Report;

namespace DorvaRen.Client.LabelComparator.Core
{
    /// <summary>
    /// Reads one or two labels and lists or compares their objects.
    /// </summary>
    public abstract class LabelComparatorBase : IDisposable
    {
        protected LabelAccessorBase _firstLabel;
        protected LabelAccessorBase _secondLabel;

        public abstract LabelAccessorBase FirstLabel { get; }

        public abstract LabelAccessorBase SecondLabel { get; }

        public abstract Image FirstDocImage { get; }

        public abstract Image SecondDocImage { get; }

        public abstract string FirstDocName { get; }

        public abstract string SecondDocName { get; }

        public abstract UpToDateBidirectionalIterator<LabelObjectChange> Compare(LabelAccessorBase firstLabel, LabelAccessorBase secondLabel);

        public abstract Lppa.DocumentWrapper GetDocumentForReport(LabelObjectsReportOptions reportOptions);

        public abstract UpToDateBidirectionalIterator<LabelObjectChange> GetLabelProperties(LabelAccessorBase label, IReportFormattingOptions reportFormattingOptions);

        /// <summary>
        /// A label checked out of the archive must be closed again when it is let go.
        /// </summary>
        protected bool IsRequiredUndoCheckOutFirstLabel
        {
            // This is true only when the first label came through LALabelAccessor; the second
            // label is never checked here.
            get { return _firstLabel is LALabelAccessor; }
        }

        public void Dispose()
        {
            Dispose(true);
            // Once Dispose has run explicitly, no finalizer needs to call Dispose(false) for this
            // object.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // This only clears references, so calling Dispose a second time does nothing more
            // here.
            _firstLabel = null;
            _secondLabel = null;
        }
    }
}
