/*
 * Holds the settings for a label-objects report. These cover which kinds of object to list, how
 * the label preview image is scaled, stored and outlined, and where and in which format the report
 * is written. Equals compares every setting one by one, and Clone gives a separate copy, so a copy
 * can be edited and later compared with the original.
 */
using System;
using System.IO;

namespace DorvaRen.Client.LabelComparator.Core.Report
{
    /// <summary>
    /// Defaults are all on except landscape orientation and export to a separate file.
    /// </summary>
    public class LabelObjectsReportFormattingOptions : IReportFormattingOptions
    {
        public bool PageOrientationLandscape { get; set; }
        public bool DisplayTodayDate { get; set; } = true;
        public bool DisplayPageNumbers { get; set; } = true;
        public bool IncludeAllObjects { get; set; } = true;
        public bool IncludeTextLabelObject { get; set; } = true;
        public bool IncludeBarcodeLabelObject { get; set; } = true;
        public bool IncludeImageLabelObject { get; set; } = true;
        public bool ReplaceVariableValuesWithX { get; set; } = true;
        public bool IncludeOnlyValidNotExpiredLabelsInFinalState { get; set; } = true;
        public bool IncludeUnusedDataSources { get; set; } = true;
        public bool IncludeNonPrintableObjects { get; set; } = true;
        /// <summary>
        /// 100 means the preview is saved at its natural size.
        /// </summary>
        public int LabelPreviewScalingPercentage { get; set; } = 100;
        public CsImageFormat LabelPreviewImageFormat { get; set; } = CsImageFormat.Png;
        public ExportLabelPreviewToSeparateFileMode ExportLabelPreviewToSeparateFile { get; set; }
        /// <summary>
        /// Built once per instance when it is created: the "Reports" folder under the current
        /// user's Personal folder, which is the Documents folder on Windows.
        /// </summary>
        public string ReportExportFolder { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Reports");
        public string ReportSubfolderNamePrefix { get; set; } = "NEWLABELS";
        public string ReportExportFormat { get; set; } = "PDF";

        /// <summary>
        /// Exact, case-sensitive match: only "excel" and "word" change the extension, and anything
        /// else, including "PDF", gives "pdf".
        /// </summary>
        public string ReportExportFileNameExtension
        {
            get
            {
                // A null ReportExportFormat throws NullReferenceException here, because the
                // instance Equals call needs a non-null string.
                if(ReportExportFormat.Equals("excel"))
                {
                    return "xls";
                }
                else if (ReportExportFormat.Equals("word"))
                {
                    return "doc";
                }
                else
                {
                    return "pdf";
                }
            }
        }

        /// <summary>
        /// Equals below compares this with float.Equals, which treats two NaN widths as equal,
        /// whereas == would not.
        /// </summary>
        public float SelectionBorderWidth { get; set; } = 2.0f;

        /// <summary>
        /// Compares every setting; GetHashCode is not overridden, so two equal instances may hash
        /// differently.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Requires the exact same runtime type, so a subclass instance never equals a base
            // instance, and the result is the same in both directions.
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false;
            }
            // The cast cannot fail, because the types were just shown to match exactly.
            LabelObjectsReportFormattingOptions other = (LabelObjectsReportFormattingOptions)obj;
            // The strings use ordinal, case-sensitive Equals. A null string on this instance
            // throws, while a null on the other instance only makes the result false.
            return PageOrientationLandscape == other.PageOrientationLandscape
                  && DisplayTodayDate == other.DisplayTodayDate
                  && DisplayPageNumbers == other.DisplayPageNumbers
                  && IncludeAllObjects == other.IncludeAllObjects
                  && IncludeTextLabelObject == other.IncludeTextLabelObject
                  && IncludeBarcodeLabelObject == other.IncludeBarcodeLabelObject
                  && IncludeImageLabelObject == other.IncludeImageLabelObject
                  && ReplaceVariableValuesWithX == other.ReplaceVariableValuesWithX
                  && IncludeOnlyValidNotExpiredLabelsInFinalState == other.IncludeOnlyValidNotExpiredLabelsInFinalState
                  && IncludeUnusedDataSources == other.IncludeUnusedDataSources
                  && IncludeNonPrintableObjects == other.IncludeNonPrintableObjects
                  && LabelPreviewScalingPercentage == other.LabelPreviewScalingPercentage
                  && LabelPreviewImageFormat == other.LabelPreviewImageFormat
                  && ExportLabelPreviewToSeparateFile == other.ExportLabelPreviewToSeparateFile
                  && ReportExportFolder.Equals(other.ReportExportFolder)
                  && ReportSubfolderNamePrefix.Equals(other.ReportSubfolderNamePrefix)
                  && ReportExportFormat.Equals(other.ReportExportFormat)
                  && SelectionBorderWidth.Equals(other.SelectionBorderWidth);
        }

        /// <summary>
        /// Shallow copy; every member is a value type or a string, so the copy shares no mutable
        /// state.
        /// </summary>
        public LabelObjectsReportFormattingOptions Clone()
        {
            // MemberwiseClone keeps the runtime type, so the as-cast returns a non-null copy even
            // for a subclass.
            return MemberwiseClone() as LabelObjectsReportFormattingOptions;
        }
    }
}
