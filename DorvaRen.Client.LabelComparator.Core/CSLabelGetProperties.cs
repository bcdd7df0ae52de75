/*
 * Loads a single label and turns its contents into a list of LabelObjectChange entries so the
 * comparator's report code can show one label's properties. Every entry is a Deletion with the
 * label object as the first object and no second object. GetLabelProperties checks the accessor,
 * closes the previously loaded label and calls GetProperties. GetProperties opens the document
 * through CreateDocumentObject, writes a preview image file, then adds each section through
 * InsertItem, which keeps entries of the same object type together. The opened document, printer
 * wrapper and image path stay in fields that FirstDocImage, FirstDocName and GetDocumentForReport
 * read later, so a label must be loaded before those are used. FreeFiles deletes the preview file,
 * and Dispose also drops the fields.
 */
using System;
using System.Drawing;
using System.IO;
using Tkx.Lppa;
using DorvaRen.Client.LabelComparator.Core.Exceptions;
using DorvaRen.Client.LabelComparator.Core.Localization.CoreResources;
using DorvaRen.Client.LabelComparator.Core.LabelAccessors;
using DorvaRen.Client.LabelComparator.Core.Lppa;
using DorvaRen.Client.LabelComparator.Core.Report;
using DorvaRen.Common.Helpers;
using DorvaRen.Common.UI;

namespace DorvaRen.Client.LabelComparator.Core
{
    /// <summary>
    /// Implements the comparator base for one label only: it lists the properties of the first
    /// label and exposes no second document.
    /// </summary>
    public class CSLabelGetProperties : LabelComparatorBase
    {
        /// <summary>
        /// Set to true by FreeFiles as well as by Dispose, which is why GetProperties clears it
        /// again straight after calling FreeFiles; CheckDisposed throws whenever it is true.
        /// </summary>
        private bool _isDisposed;
        /// <summary>
        /// Path of the preview image written in GetProperties; FirstDocImage reads this file and
        /// FreeFiles deletes it, and it stays null until a label has been loaded.
        /// </summary>
        private string _firstImgPath;

        /// <summary>
        /// The opened label; null until GetProperties succeeds and cleared again by Dispose.
        /// </summary>
        private DocumentWrapper _firstDoc;

        /// <summary>
        /// Built from the opened document's printer in GetProperties and read only by GetPrinters.
        /// </summary>
        private CSPrinter _firstPrinter;

        /// <summary>
        /// Deletes the preview image if one was written, and as a side effect marks the instance as
        /// disposed.
        /// </summary>
        private void FreeFiles()
        {
            if (_firstImgPath != null)
            {
                File.Delete(_firstImgPath);
            }
            _isDisposed = true;
        }

        /// <summary>
        /// The resolution is handed to every DocumentWrapper that CreateDocumentObject builds.
        /// </summary>
        public CSLabelGetProperties(ScreenResolution screenResolution)
        {
            ScreenResolution = screenResolution;
        }

        protected ScreenResolution ScreenResolution { get; }

        public override LabelAccessorBase FirstLabel
        {
            get
            {
                CheckDisposed();
                // Returns the accessor stored by GetLabelProperties.
                return _firstLabel;
            }
        }

        public override LabelAccessorBase SecondLabel
        {
            get
            {
                CheckDisposed();
                return _secondLabel;
            }
        }

        public override Image FirstDocImage
        {
            get
            {
                CheckDisposed();
                // Reads the preview file again on every access instead of keeping an Image in
                // memory.
                return IOHelper.ReadImageFromFile(_firstImgPath);
            }
        }

        /// <summary>
        /// Only one label is loaded, so there is never a second preview image.
        /// </summary>
        public override Image SecondDocImage => null;

        public override string FirstDocName
        {
            get
            {
                CheckDisposed();
                // Before a label has been loaded _firstDoc is null, and this access throws
                // NullReferenceException.
                return _firstDoc.Name;
            }
        }

        public override string SecondDocName
        {
            get { throw new NotImplementedException(); }
        }

        public override UpToDateBidirectionalIterator<LabelObjectChange> Compare(LabelAccessorBase firstLabel, LabelAccessorBase secondLabel)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets the document for report.
        /// </summary>
        /// <param name="reportOptions">The report options.</param>
        /// <returns>Document</returns>
        public override DocumentWrapper GetDocumentForReport(LabelObjectsReportOptions reportOptions)
        {
            CheckDisposed();

            // Uses _firstLabel?.Path because this method can be called before any label has been
            // set.
            if (_firstDoc == null || _firstDoc.LppaDocument == null)
            {
                throw new LabelIsCheckedOutOrDamagedOrMissingException(_firstLabel?.Path);
            }

            if (_firstDoc.Application.GetLastError() == 14)
            {
                throw new OldCodesoftException();
            }

            // Both branches set the document state explicitly, so formatting options from an
            // earlier report do not carry over to this one.
            if (reportOptions.FormattingOptions.IncludeNonPrintableObjects)
            {
                _firstDoc.ShowNonPrintableObjects();
            }
            else
            {
                _firstDoc.HideNonPrintableObjects();
            }

            if (reportOptions.FormattingOptions.ReplaceVariableValuesWithX)
            {
                _firstDoc.ReplaceVariableValuesWithX();
            }
            else
            {
                _firstDoc.RestoreOriginalVariableValues();
            }

            return _firstDoc;
        }

        /// <summary>
        /// Compares the properties.
        /// </summary>
        /// <param name="label">The label.</param>
        /// <param name="reportFormattingOptions">The <see cref="IReportFormattingOptions" />.</param>
        /// <exception cref="ArgumentNullException"><paramref name="label" /> is <see langword="null" />.</exception>
        /// <exception cref="System.NotSupportedException">LabelAccessorBase is LALabelAccessor and
        /// CSApplication.LabelArchive is null. The reason for throwing the exception is you cannot open the label because the
        /// LabelArchive is null in the CSClientEngine. When injecting the CSClientEngine of the LabelComparator from the
        /// Platform System the LabelArchive is not set therefore it is assumed that you are using standalone client
        /// and did not intend to compare LA Label. Pass a valid path to a label instead of PID 
        /// or set the LabelArchive property to a valid archive object.</exception>
        /// <returns>The differences</returns>
        /// <exception cref="ObjectDisposedException">Object already disposed.</exception>
        public override UpToDateBidirectionalIterator<LabelObjectChange> GetLabelProperties(LabelAccessorBase label, IReportFormattingOptions reportFormattingOptions)
        {
            CheckDisposed();

            if (label == null)
            {
                throw new ArgumentNullException(CoreResources.ArgumentNullException_FirstLabel);
            }

            // Checked before the previous label is closed, so a rejected call leaves the currently
            // loaded label open.
            if (label is LALabelAccessor && CSApplication.Instance.LabelArchive == null)
            {
                throw new NotSupportedException(CoreResources.NonSupportedExceptionGetLabelDetailsLAClientNull);
            }

            // Closes the previously loaded label, if any, before the new accessor replaces it.
            FirstLabel?.Close(false);

            _firstLabel = label;

            return GetProperties(reportFormattingOptions);
        }

        private UpToDateBidirectionalIterator<LabelObjectChange> GetProperties(IReportFormattingOptions reportFormattingOptions)
        {
            // Removes the previous preview file; FreeFiles also sets _isDisposed, and the next
            // line clears it so the getters keep working.
            FreeFiles();
            _isDisposed = false;

            // Each Get* step below inserts into this same list and returns it.
            UpToDateBidirectionalIterator<LabelObjectChange> allChanges = new UpToDateBidirectionalIterator<LabelObjectChange>();

            _firstDoc = CreateDocumentObject(_firstLabel);
            // An open that produced no underlying document is reported as a checked out, damaged
            // or missing label.
            if (_firstDoc == null || _firstDoc.LppaDocument == null)
            {
                throw new LabelIsCheckedOutOrDamagedOrMissingException(_firstLabel.Path);
            }

            if (_firstDoc.Application.GetLastError() == 14)
            {
                throw new OldCodesoftException();
            }

            // The printer wrapper is created once here and reused by GetPrinters.
            _firstPrinter = new CSPrinter(_firstDoc.Printer);

            // Image format and scaling come from the report formatting options; the returned path
            // is what FirstDocImage reads and FreeFiles deletes.
            _firstImgPath = _firstDoc.CopyImageToFile(reportFormattingOptions.LabelPreviewImageFormat, reportFormattingOptions.LabelPreviewScalingPercentage, "");

            // The order of these calls sets the order of the type groups, because InsertItem
            // appends a type it has not seen yet at the end; draw objects therefore come first and
            // statistics last.
            allChanges = GetObjects(allChanges);

            allChanges = GetDataSources(allChanges);

            allChanges = GetPageSetup(allChanges);

            allChanges = GetDocumentProperties(allChanges);

            allChanges = GetRfTags(allChanges);

            allChanges = GetPrinters(allChanges);

            allChanges = GetDocumentExtendedProperties(allChanges);

            allChanges = GetStatisticsProperties(allChanges);

            // InsertItem leaves the iterator wherever its last insertion stopped, so the list is
            // rewound before it is returned.
            allChanges.Reset();
            return allChanges;
        }

        private UpToDateBidirectionalIterator<LabelObjectChange> GetRfTags(UpToDateBidirectionalIterator<LabelObjectChange> changes)
        {
            // Only the RF tag at index 0 is read; the label height and width go to the factory
            // along with it.
            LabelObject labelObject = CSLabelObjectFactory.CreateCSRfTagLabelObject(_firstDoc.RfTag(0), _firstDoc.Format.LabelHeight, _firstDoc.Format.LabelWidth);

            // A Deletion with no second object is how a property of this single label is
            // represented, that is, as present only in the first label.
            LabelObjectChange labelObjectChange = new LabelObjectChange(ChangeType.Deletion, labelObject, null);

            changes = InsertItem(changes, labelObjectChange);

            return changes;
        }

        private UpToDateBidirectionalIterator<LabelObjectChange> GetDocumentProperties(UpToDateBidirectionalIterator<LabelObjectChange> changes)
        {
            LabelObject labelObject = CSLabelObjectFactory.CreateCSDocumentPropertiesLabelObject(_firstDoc.BuiltInDocumentProperties);

            LabelObjectChange labelObjectChange = new LabelObjectChange(ChangeType.Deletion, labelObject, null);

            changes = InsertItem(changes, labelObjectChange);

            return changes;
        }

        private UpToDateBidirectionalIterator<LabelObjectChange> GetDocumentExtendedProperties(UpToDateBidirectionalIterator<LabelObjectChange> changes)
        {
            LabelObject labelObject = new CSExtDocPropsLabelObject(_firstDoc.LppaDocument);

            LabelObjectChange change = new LabelObjectChange(ChangeType.Deletion, labelObject, null);

            changes = InsertItem(changes, change);

            return changes;
        }

        private UpToDateBidirectionalIterator<LabelObjectChange> GetStatisticsProperties(UpToDateBidirectionalIterator<LabelObjectChange> changes)
        {
            LabelObject labelObject = new CSStatisticsLabelObject(_firstDoc.LppaDocument);

            LabelObjectChange change = new LabelObjectChange(ChangeType.Deletion, labelObject, null);

            changes = InsertItem(changes, change);

            return changes;
        }

        private UpToDateBidirectionalIterator<LabelObjectChange> GetPrinters(UpToDateBidirectionalIterator<LabelObjectChange> changes)
        {
            LabelObject labelObject = new CSPrinterLabelObject(_firstPrinter);

            LabelObjectChange change = new LabelObjectChange(ChangeType.Deletion, labelObject, null);

            changes = InsertItem(changes, change);

            return changes;
        }

        private UpToDateBidirectionalIterator<LabelObjectChange> GetPageSetup(UpToDateBidirectionalIterator<LabelObjectChange> changes)
        {
            LabelObject labelObject = CSLabelObjectFactory.CreateCSPageSetupLabelObject(_firstDoc.Format);

            LabelObjectChange change = new LabelObjectChange(ChangeType.Deletion, labelObject, null);

            changes = InsertItem(changes, change);

            return changes;
        }

        private UpToDateBidirectionalIterator<LabelObjectChange> GetDataSources(UpToDateBidirectionalIterator<LabelObjectChange> changes)
        {
            // Adds one entry per variable, built from the variable, its data source and the whole
            // variable collection.
            for (int i = 0; i < _firstDoc.Variables.Count; i++)
            {
                LabelObject labelObject = CSLabelObjectFactory.CreateCSDataSourceLabelObject(_firstDoc.Variables[i].DataSource, _firstDoc.Variables[i], _firstDoc.Variables);

                LabelObjectChange change = new LabelObjectChange(ChangeType.Deletion, labelObject, null);

                changes = InsertItem(changes, change);
            }

            return changes;
        }

        private UpToDateBidirectionalIterator<LabelObjectChange> GetObjects(UpToDateBidirectionalIterator<LabelObjectChange> changes)
        {
            // Each document object is cast to DrawObject to read its Type; an item that is not a
            // DrawObject throws InvalidCastException.
            for (int i = 0; i < _firstDoc.DocObjects.Count; i++)
            {
                LabelObject labelObject = CSLabelObjectFactory.CreateCSLabelObject(
                    ((DrawObject)_firstDoc.DocObjects[i]).Type,
                    _firstDoc.DocObjects[i],
                    _firstDoc.Format.LabelHeight,
                    _firstDoc.Format.LabelWidth,
                    _firstDoc.DocObjects);

                LabelObjectChange change = new LabelObjectChange(ChangeType.Deletion, labelObject, null);

                changes = InsertItem(changes, change);
            }

            return changes;
        }

        /// <summary>
        /// Orders the CodeSoftPageProperties by CodeSoftDrawObjectType and adds the passed CodeSoftPageProperties on the end of the Drawobjects list.
        /// </summary>
        /// <param name="changesTarget">The drawobject change list.</param>
        /// <param name="toInsert">The drawobject change to insert.</param>
        private static UpToDateBidirectionalIterator<LabelObjectChange> InsertItem(UpToDateBidirectionalIterator<LabelObjectChange> changesTarget, LabelObjectChange toInsert)
        {
            // Rewinds first because the scan below must begin at the first entry.
            changesTarget.Reset();
            Type currentType = null;
            // An entry whose relevant native object is null is dropped and the list is returned
            // unchanged: the second object for Addition, the first for Deletion, and either one
            // for Change.
            if ((toInsert.ChangeType == ChangeType.Addition && toInsert.SecondObject.NativeObject == null)
                || (toInsert.ChangeType == ChangeType.Deletion && toInsert.FirstObject.NativeObject == null)
                || (toInsert.ChangeType == ChangeType.Change && (toInsert.SecondObject.NativeObject == null || toInsert.FirstObject.NativeObject == null)))
            {
                return changesTarget;
            }

            // Example: with [A1, A2, B1] and A3 to insert, A1 sets currentType to A, A2 keeps it,
            // and B1 differs, so A3 goes before B1, giving [A1, A2, A3, B1]. A type not present
            // yet is appended at the end.
            while (changesTarget.MoveNext())
            {
                // Each stored entry must have at least one object; if both are null, newType stays
                // null and the Equals call below throws.
                Type newType = null;
                if (changesTarget.Current.SecondObject != null)
                {
                    newType = changesTarget.Current.SecondObject.GetType();
                }
                else if (changesTarget.Current.FirstObject != null)
                {
                    newType = changesTarget.Current.FirstObject.GetType();
                }

                if ((toInsert.ChangeType.Equals(ChangeType.Addition) || toInsert.ChangeType.Equals(ChangeType.Change)) && newType.Equals(toInsert.SecondObject.GetType())
                    || toInsert.ChangeType.Equals(ChangeType.Deletion) && newType.Equals(toInsert.FirstObject.GetType()))
                {
                    currentType = newType;
                }

                // The first entry of a different type after a matching run marks the end of that
                // run, which is where the new entry goes.
                if (currentType != null && currentType.Equals(newType) == false)
                {
                    changesTarget.AddBeforeCurrent(toInsert);
                    break;
                }
            }

            // Appends when no entry of the same type was found, or when the matching run reached
            // the end of the list.
            if (currentType == null || currentType != null && changesTarget.IsAfterLast)
            {
                changesTarget.Add(toInsert);
            }

            return changesTarget;
        }

        private DocumentWrapper CreateDocumentObject(LabelAccessorBase label)
        {
            Document labelDocument = null;
            // The shared application's open options are remembered here and restored after the
            // open, also when it fails. This way the forced values below do not outlast this call.
            bool currentOptionsLoadPrinter = CSApplication.Instance.Application.Options.LoadPrinter;
            bool currentOptionsLoadPrinterSetup = CSApplication.Instance.Application.Options.LoadPrinterSetup;
            bool currentOptionsDoNotDisplayWarning = CSApplication.Instance.Application.Options.DoNotDisplayWarning;
            bool currentOptionsOpenReadOnly = CSApplication.Instance.Application.Options.OpenReadOnly;

            // Forces loading of the printer and its setup, suppresses warnings and opens read-only
            // while this label is opened.
            CSApplication.Instance.Application.Options.LoadPrinter = true;
            CSApplication.Instance.Application.Options.LoadPrinterSetup = true;
            CSApplication.Instance.Application.Options.DoNotDisplayWarning = true;
            CSApplication.Instance.Application.Options.OpenReadOnly = true;
            try
            {
                // An archive label is checked out by its path; this needs the application's
                // LabelArchive.
                if (label is LALabelAccessor laLabelAccessor)
                {
                    if (CSApplication.Instance.LabelArchive != null)
                    {
                        labelDocument = CSApplication.Instance.LabelArchive.CheckOut(laLabelAccessor.Path, 0, true);
                        laLabelAccessor.Document = labelDocument; // Is required, otherwise Disposing issues.
                    }
                    else
                    {
                        throw new NotSupportedException(CoreResources.NonSupportedExceptionGetLabelDetailsLAClientNull);
                    }
                }

                else if (IOHelper.IsPathValidAndRooted(label.Path) && File.Exists(label.Path))
                {
                    labelDocument = CSApplication.Instance.Application.Documents.Open(label.Path, true);
                }
                else
                {
                    throw new NotSupportedException(CoreResources.NonSupportedExceptionGetLabelDetailsLabelPathNotValid);
                }
            }
            finally
            {
                CSApplication.Instance.Application.Options.LoadPrinter = currentOptionsLoadPrinter;
                CSApplication.Instance.Application.Options.LoadPrinterSetup = currentOptionsLoadPrinterSetup;
                CSApplication.Instance.Application.Options.DoNotDisplayWarning = currentOptionsDoNotDisplayWarning;
                CSApplication.Instance.Application.Options.OpenReadOnly = currentOptionsOpenReadOnly;
            }
            // labelDocument is null here only if the archive checkout returned null; the caller's
            // null checks handle that case.
            return new DocumentWrapper(labelDocument, ScreenResolution);
        }

        /// <summary>
        /// The finalizer calls Dispose(false) so the preview file is also deleted when Dispose is
        /// never called explicitly.
        /// </summary>
        ~CSLabelGetProperties()
        {
            Dispose(false);
        }

        protected override void Dispose(bool disposing)
        {
            // Skipped once the instance is marked disposed, so repeated calls do nothing.
            if (!_isDisposed)
            {
                // Any exception from closing the label or deleting the file is swallowed;
                // base.Dispose still runs, but _isDisposed then stays false.
                try
                {
                    // The label is closed only when the base's IsRequiredUndoCheckOutFirstLabel is
                    // true.
                    if (IsRequiredUndoCheckOutFirstLabel)
                    {
                        FirstLabel?.Close(false);
                    }
                    FreeFiles();

                    _firstPrinter = null;

                    _firstDoc = null;

                    _isDisposed = true;
                }
                catch (Exception)
                {
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }

        /// <summary>
        /// Guards the public members; it throws once Dispose has run, or after FreeFiles when no
        /// reload has followed.
        /// </summary>
        protected void CheckDisposed()
        {
            if (_isDisposed)
            {
                throw new ObjectDisposedException(CoreResources.ObjectDisposedExceptionCSLabelComparator);
            }
        }
    }
}
