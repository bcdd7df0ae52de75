/*
 * Builds the data a label-objects report needs from one document. It renders the label preview to
 * temporary image files and draws a coloured outline for each chosen object on a reloaded copy. It
 * then writes the converted objects, unused variables and label size into the report options
 * passed in. CreatePreviewsAndInitReportOptions is the one public method and runs these steps in
 * order. The object list and the validated image format are each worked out once and kept in
 * fields, so within one instance the previews, outline colours and report rows all refer to the
 * same objects and file type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Tkx.Lppa;
using Tkx.Lppa.Collections;
using DorvaRen.Client.LabelComparator.Core.Lppa;
using DorvaRen.Client.LabelComparator.Core.LppaExtensions;
using DorvaRen.Common.Helpers;
using Image = System.Drawing.Image;

namespace DorvaRen.Client.LabelComparator.Core.Report
{
    public class ReportDataPreparer
    {
        #region Private Variables
        /// <summary>
        /// Supplies every object, variable, label size and rendered image used in this class.
        /// </summary>
        private DocumentWrapper _firstDoc;
        /// <summary>
        /// Null until LabelObjectsForReport first runs; it is read only through that property, so
        /// colours and widths are set once.
        /// </summary>
        private IList<CSLabelObject> _labelObjectsForReport;
        /// <summary>
        /// Read for its formatting settings and written with paths, sizes, objects and data
        /// sources; the results reach the caller through this object, not through return values.
        /// </summary>
        private  readonly LabelObjectsReportOptions _reportOptions;
        /// <summary>
        /// Null until ImageFormat first validates the configured format.
        /// </summary>
        private CsImageFormat? _imageFormat;
        #endregion

        #region Init
        public ReportDataPreparer(DocumentWrapper firstDoc, LabelObjectsReportOptions reportOptions)
        {
            _firstDoc = firstDoc;
            _reportOptions = reportOptions;
        }

        /// <summary>
        /// Only drops the two references; it closes no files and disposes no images.
        /// </summary>
        ~ReportDataPreparer()
        {
            _labelObjectsForReport = null;
            _firstDoc = null;
        }
        #endregion

        /// <summary>
        /// Writes the plain preview first because the bordered one is drawn onto a reloaded copy of
        /// that file.
        /// </summary>
        public void CreatePreviewsAndInitReportOptions(bool createLabelPreviewsInSeparateFiles)
        {
            // Each call to GetImageFilePathForReport gives a new temp path, such as
            // img_<time>_<guid>.png for Png, so the plain and bordered report previews never
            // overwrite each other.
            _reportOptions.LabelPreviewForReportWithoutBorders.FilePath = ReportHelper.GetImageFilePathForReport(ImageFormat);
            SaveToFileLabelPreviewWithoutBorders(_reportOptions.FormattingOptions.LabelPreviewScalingPercentage, _reportOptions.LabelPreviewForReportWithoutBorders.FilePath);

            // In WithBorders mode the plain separate file is not kept; its path is reused further
            // down for the bordered image.
            if(createLabelPreviewsInSeparateFiles
               && _reportOptions.FormattingOptions.ExportLabelPreviewToSeparateFile != ExportLabelPreviewToSeparateFileMode.WithBorders)
            {
                // The separate file uses its own scaling percentage, which may differ from the
                // report preview's.
                SaveToFileLabelPreviewWithoutBorders(_reportOptions.LabelPreviewSeparateFile.ImageScalingPercentage,
                                                     _reportOptions.LabelPreviewSeparateFile.FilePathToPreviewWithoutBorders);
            }

            // Reads back the plain file just written; this bitmap is then drawn on, so it serves
            // as the source for the bordered report preview.
            var labelPreviewWithoutBorders = IOHelper.ReadImageFromFile(_reportOptions.LabelPreviewForReportWithoutBorders.FilePath);
            _reportOptions.LabelPreviewForReportWithBorders.FilePath = ReportHelper.GetImageFilePathForReport(ImageFormat);
            SaveToFileLabelPreviewWithBorders(labelPreviewWithoutBorders, _reportOptions.LabelPreviewForReportWithBorders.FilePath);
            // Both report previews come from the same bitmap, so they have the same size.
            _reportOptions.LabelPreviewForReportWithoutBorders.ImageSize = labelPreviewWithoutBorders.Size;
            _reportOptions.LabelPreviewForReportWithBorders.ImageSize = labelPreviewWithoutBorders.Size;
            // Disposed only after its size is taken; the bordered file has already been saved.
            labelPreviewWithoutBorders.Dispose();

            // Every mode except DoNotExport enters this block. For example, in a mode other than
            // WithBorders, the plain separate file written above is reloaded and an outlined copy
            // is saved to FilePathToPreviewWithBorders, so both files are kept.
            if(createLabelPreviewsInSeparateFiles
                && _reportOptions.FormattingOptions.ExportLabelPreviewToSeparateFile != ExportLabelPreviewToSeparateFileMode.DoNotExport)
            {
                string filePathWithoutBorders;
                // WithBorders mode saves a plain render to the bordered path, then overwrites it
                // with the outlined version.
                if (_reportOptions.FormattingOptions.ExportLabelPreviewToSeparateFile
                    == ExportLabelPreviewToSeparateFileMode.WithBorders)
                {
                    filePathWithoutBorders = _reportOptions.LabelPreviewSeparateFile.FilePathToPreviewWithBorders;
                    SaveToFileLabelPreviewWithoutBorders(_reportOptions.LabelPreviewSeparateFile.ImageScalingPercentage, filePathWithoutBorders);
                }
                else
                {
                    filePathWithoutBorders = _reportOptions.LabelPreviewSeparateFile.FilePathToPreviewWithoutBorders;
                }

                // A fresh bitmap at the separate-file scale, so the outlines go onto an image of
                // that size rather than onto the report-sized preview.
                var tmpLabelPreviewWithoutBorders = IOHelper.ReadImageFromFile(filePathWithoutBorders);
                SaveToFileLabelPreviewWithBorders(tmpLabelPreviewWithoutBorders, _reportOptions.LabelPreviewSeparateFile.FilePathToPreviewWithBorders);
                tmpLabelPreviewWithoutBorders.Dispose();
            }

            // Must follow the border drawing, so each row's highlight colour matches the outline
            // already drawn.
            _reportOptions.LabelObjects = LabelObjectsForReport.Select(lo => CSLabelObjectConverter
                .ToReportLabelObject(lo, _firstDoc.Variables)).ToList();

            // When this is off, UnusedDataSources is not assigned and keeps whatever value it
            // already had.
            if(_reportOptions.FormattingOptions.IncludeUnusedDataSources)
            {
                _reportOptions.UnusedDataSources = GetUnusedDataSources(_reportOptions.LabelObjects);
            }

            // Taken from the document itself, not from the rendered image size.
            _reportOptions.LabelSize = _firstDoc.GetSizeStr();
        }

        /// <summary>
        /// Validated once and cached, so every file in one run uses the same format.
        /// </summary>
        private CsImageFormat ImageFormat
        {
            get
            {
                if (!_imageFormat.HasValue)
                {
                    // Whatever the validator returns is stored, even if it differs from the
                    // configured format; later changes to the options are not seen by this
                    // instance.
                    _imageFormat = Validator.ValidateImageFormatForReport(_reportOptions.FormattingOptions.LabelPreviewImageFormat);
                }
                return _imageFormat.Value;
            }
        }

        private void SaveToFileLabelPreviewWithoutBorders(int scalingPercentage, string filePath)
        {
            // Renders the document straight to the file at the given percentage, in the cached
            // format, so the extension chosen for the path and the file content agree.
            _firstDoc.CopyImageToFile(ImageFormat, scalingPercentage, filePath);
        }

        /// <summary>
        /// Draws onto the image passed in, so the caller's bitmap is changed; the caller saves it
        /// and disposes it.
        /// </summary>
        private void SaveToFileLabelPreviewWithBorders(Image labelPreviewWithoutBorders, string filePath)
        {
            // Graphics.FromImage throws for images with an indexed pixel format, so this step
            // depends on the reloaded preview not being indexed.
            Graphics g = Graphics.FromImage(labelPreviewWithoutBorders);
            foreach (CSLabelObject csLabelObject in LabelObjectsForReport)
            {
                // Each object draws its outline with the colour and width set in
                // LabelObjectsForReport.
                csLabelObject.DrawSelectionBorder(g);
            }
            // Saved while the Graphics is still open, using the same cached format as the plain
            // render.
            labelPreviewWithoutBorders.Save(filePath, CSLabelObjectConverter.ToNetImageFormat(ImageFormat));
            g.Dispose();
        }

        /// <summary>
        /// Built once; colours come from one generator, each excluding black and white and the
        /// colours already used, so outlines differ from each other and from the usual label
        /// colours.
        /// </summary>
        private IList<CSLabelObject> LabelObjectsForReport
        {
            get
            {
                if (_labelObjectsForReport == null)
                {
                    // The list must exist before the loop below, which sets colours on its items
                    // in list order.
                    _labelObjectsForReport = GetObjectsForReport();
                    UniqueColorGenerator generator = new UniqueColorGenerator();
                    // Black and White are passed to the generator as colours it must not return.
                    List<Color> usedColors = new List<Color>
                    {
                        Color.Black, Color.White
                    };
                    foreach (CSLabelObject csLabelObject in _labelObjectsForReport)
                    {
                        // Colours are given out in list order, so a different object order gives
                        // objects different colours.
                        csLabelObject.SelectionBorderColor = generator.NextColor(usedColors);
                        // All outlines share one width from the formatting options.
                        csLabelObject.SelectionBorderWidth = _reportOptions.FormattingOptions.SelectionBorderWidth;
                    }
                }
                return _labelObjectsForReport;
            }
        }

        /// <summary>
        /// Without IncludeAllObjects, only visible text, barcode and image objects bound to a
        /// variable or data source are kept.
        /// </summary>
        private IList<CSLabelObject> GetObjectsForReport()
        {
            IList<CSLabelObject> result = new List<CSLabelObject>();
            // Every visible object is kept in document order, whatever its kind and whether or not
            // it is bound, with the factory type taken from docObj.Type.
            if(_reportOptions.FormattingOptions.IncludeAllObjects)
            {
                for (int i = 0; i < _firstDoc.DocObjects.Count; i++)
                {
                    DocObject docObj = _firstDoc.DocObjects[i];
                    // Hidden objects are left out in both branches.
                    if(docObj.Visible)
                    {
                        result.Add(CSLabelObjectFactory.CreateCSLabelObject(docObj.Type, docObj, _firstDoc.Format.LabelHeight,
                                                                            _firstDoc.Format.LabelWidth, _firstDoc.DocObjects));
                    }
                }
            }
            else
            {
                // This branch adds all texts, then all barcodes, then all images. So an image
                // placed before a text in the document comes after it in the report and in the
                // colour order.
                if(_reportOptions.FormattingOptions.IncludeTextLabelObject)
                {
                    for (int i = 0; i < _firstDoc.DocObjects.Texts.Count; i++)
                    {
                        Text text = _firstDoc.DocObjects.Texts[i];
                        // A visible text with fixed content and neither a variable nor a data
                        // source is left out.
                        if(text.Visible && (!string.IsNullOrEmpty(text.VariableName) || !string.IsNullOrEmpty(text.DataSourceNames)))
                        {
                            result.Add(CSLabelObjectFactory.CreateCSLabelObject(DocObjectType.Text, text, _firstDoc.Format.LabelHeight,
                                                                                _firstDoc.Format.LabelWidth, _firstDoc.DocObjects));
                        }
                    }
                }
                if (_reportOptions.FormattingOptions.IncludeBarcodeLabelObject)
                {
                    for (int i = 0; i < _firstDoc.DocObjects.Barcodes.Count; i++)
                    {
                        Barcode barcode = _firstDoc.DocObjects.Barcodes[i];
                        if(barcode.Visible && (!string.IsNullOrEmpty(barcode.VariableName) || !string.IsNullOrEmpty(barcode.DataSourceNames)))
                        {
                            result.Add(CSLabelObjectFactory.CreateCSLabelObject(DocObjectType.Barcode, barcode, _firstDoc.Format.LabelHeight,
                                                                                _firstDoc.Format.LabelWidth, _firstDoc.DocObjects));
                        }
                    }
                }
                if (_reportOptions.FormattingOptions.IncludeImageLabelObject)
                {
                    for (int i = 0; i < _firstDoc.DocObjects.Images.Count; i++)
                    {
                        ImageObject image = _firstDoc.DocObjects.Images[i];
                        if (image.Visible && (!string.IsNullOrEmpty(image.VariableName) || !string.IsNullOrEmpty(image.DataSourceNames)))
                        {
                            result.Add(CSLabelObjectFactory.CreateCSLabelObject(DocObjectType.Image, image, _firstDoc.Format.LabelHeight,
                                                                                _firstDoc.Format.LabelWidth, _firstDoc.DocObjects));
                        }
                    }
                }
            }
            // May be empty; then no outlines are drawn and the report gets an empty object list.
            return result;
        }

        /// <summary>
        /// A variable counts as unused when no text, barcode or image names it, whatever the report
        /// filters select; the labelObjects parameter is not read.
        /// </summary>
        private IList<LabelDataSource> GetUnusedDataSources(IList<LabelObject> labelObjects)
        {
            IList<LabelDataSource> result = new List<LabelDataSource>();
            // Names come from every text, barcode and image, including hidden ones and kinds that
            // the report filters leave out.
            IList<string> allObjDataSources = GetAllObjectsDataSources();
            // Example: with variables A and B, where one text names A, only B is reported, with
            // its DataSource as the Type.
            for (int i = 0; i < _firstDoc.Variables.Count; i++)
            {
                var variable = _firstDoc.Variables[i];
                // Exact, case-sensitive name match.
                if (!allObjDataSources.Any(name => name.Equals(variable.Name)))
                {
                    result.Add(new LabelDataSource { Name = variable.Name, Type = variable.DataSource });
                }
            }

            return result;
        }

        private IList<string> GetAllObjectsDataSources()
        {
            // A name may appear several times when several objects share it; the Any check in
            // GetUnusedDataSources is not affected by repeats.
            List<string> result = new List<string>();
            for (int i = 0; i < _firstDoc.DocObjects.Texts.Count; i++)
            {
                Text text = _firstDoc.DocObjects.Texts[i];
                // Each object supplies its own list of names through GetDataSourceNames, and all
                // of them are appended.
                result.AddRange(text.GetDataSourceNames());
            }

            for (int i = 0; i < _firstDoc.DocObjects.Barcodes.Count; i++)
            {
                Barcode barcode = _firstDoc.DocObjects.Barcodes[i];
                result.AddRange(barcode.GetDataSourceNames());
            }

            for (int i = 0; i < _firstDoc.DocObjects.Images.Count; i++)
            {
                ImageObject image = _firstDoc.DocObjects.Images[i];
                result.AddRange(image.GetDataSourceNames());
            }
            return result;
        }
    }
}
