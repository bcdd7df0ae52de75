/*
 * Maps wrapped label objects and image formats to the types the report uses. ToReportLabelObject
 * tests the native object against DrawObject, DrawPlugin and Text, and looks up the variables that
 * object draws from. It fills each report column from whichever of these it found and leaves the
 * other columns as empty strings.
 */
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using Tkx.Lppa;
using DorvaRen.Client.LabelComparator.Core.LppaExtensions;

namespace DorvaRen.Client.LabelComparator.Core
{
    /// <summary>
    /// Turns wrapped label objects and formats into the plain types a report uses.
    /// </summary>
    public static class CSLabelObjectConverter
    {
        /// <summary>
        /// Fills one report row; columns the object has no data for stay empty. Sizes are shown in
        /// the label's unit.
        /// </summary>
        public static Report.LabelObject ToReportLabelObject(CSLabelObject labelObject, Variables variables)
        {
            DrawObject drawObject = labelObject.NativeObject as DrawObject;
            DrawPlugin drawPlugin = labelObject.NativeObject as DrawPlugin;
            Text text = labelObject.NativeObject as Text;
            // An object that is not a DrawPlugin gets no data source names and an empty variable
            // name.
            List<string> dataSourceNames = drawPlugin == null ? new List<string>() : CSHelper.GetDataSourceNames(drawPlugin.DataSourceNames);
            string variableName = drawPlugin == null ? string.Empty : drawPlugin.VariableName;
            // The lookup order is data source names first and the variable name last. If several
            // of these are formulas, the first data source's formula is used. Names that match no
            // variable are dropped.
            List<Variable> sources = dataSourceNames.Concat(new[] { variableName })
                .Select(name => variables.FindByName(name)).Where(v => v != null).ToList();
            Formula formula = sources.OfType<Formula>().FirstOrDefault();
            // A free variable counts only if its prompt is non-empty, so one with an empty prompt
            // never hides a later one that has a prompt.
            Free prompted = sources.OfType<Free>().FirstOrDefault(v => !string.IsNullOrEmpty(v.Prompt));

            // The font size is appended with the current culture. For example, Arial at 10.5 gives
            // "Arial 10.5", or "Arial 10,5" under a culture that uses a decimal comma.
            return new Report.LabelObject
            {
                HighlightColor = labelObject.SelectionBorderColor,
                Name = labelObject.ObjectName,
                Type = labelObject.TypeName,
                DataSourceNames = string.Join(", ", dataSourceNames),
                VariableName = variableName,
                Formula = formula == null ? string.Empty : formula.Expression,
                FontNameSize = text == null ? string.Empty : text.Font.Name + " " + text.Font.Size,
                Prompt = prompted == null ? string.Empty : prompted.Prompt,
                Location = drawObject == null ? string.Empty : CSHelper.FixCodesoftSizeStr(drawObject.Left) + "/" + CSHelper.FixCodesoftSizeStr(drawObject.Top),
                AnchorPosition = drawObject == null ? string.Empty : drawObject.AnchorPoint.ToString(),
                AnchorLocation = drawObject == null ? string.Empty : CSHelper.FixCodesoftSizeStr(drawObject.X) + "/" + CSHelper.FixCodesoftSizeStr(drawObject.Y)
            };
        }

        public static ImageFormat ToNetImageFormat(CsImageFormat imageFormat)
        {
            // Any value other than Bmp, Jpg or Gif maps to Png, including values the enum does not
            // name.
            switch (imageFormat)
            {
                case CsImageFormat.Bmp:
                    return ImageFormat.Bmp;
                case CsImageFormat.Jpg:
                    return ImageFormat.Jpeg;
                case CsImageFormat.Gif:
                    return ImageFormat.Gif;
                default:
                    return ImageFormat.Png;
            }
        }
    }
}
