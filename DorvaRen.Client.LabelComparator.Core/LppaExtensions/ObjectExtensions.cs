/*
 * Adds extension helpers to the label-design object model that the document wrapper relies on. The
 * name lookups scan a collection in index order and return the first entry whose name matches
 * case-insensitively, or null when none match. Data-source name lists for barcodes, images and
 * texts are all parsed by the same helper. The remaining helpers map the measure system to a unit
 * label and connect to a label archive under a fixed client name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DorvaRen.Client.LabelComparator.Core.Lppa;

namespace DorvaRen.Client.LabelComparator.Core.LppaExtensions
{
  public static class BarcodeExt
  {
    public static List<string> GetDataSourceNames(this Tkx.Lppa.Barcode barcode) => CSHelper.GetDataSourceNames(barcode.DataSourceNames);
  }

  public static class DatesExt
  {
    /// <summary>
    /// Ordinal, case-insensitive match, so "date1" finds "Date1"; returns null when nothing
    /// matches.
    /// </summary>
    public static Tkx.Lppa.DateTime FindByName(this Tkx.Lppa.Dates dates, string dateName)
    {
      for (int index = 0; index < dates.Count; ++index)
      {
        if (dates[index].Name.Equals(dateName, StringComparison.OrdinalIgnoreCase))
          return dates[index];
      }
      return null;
    }
  }

  public static class FormulasExt
  {
    public static Tkx.Lppa.Formula FindByName(this Tkx.Lppa.Formulas formulas, string formulaName)
    {
      for (int index = 0; index < formulas.Count; ++index)
      {
        if (formulas[index].Name.Equals(formulaName, StringComparison.OrdinalIgnoreCase))
          return formulas[index];
      }
      return null;
    }
  }

  public static class ImageObjectExt
  {
    public static List<string> GetDataSourceNames(this Tkx.Lppa.ImageObject image) => CSHelper.GetDataSourceNames(image.DataSourceNames);
  }

  public static class LabelArchiveExt
  {
    /// <summary>
    /// Supplies a fixed client name and version type, so callers give only the user name and
    /// password.
    /// </summary>
    public static bool Connect(this Tkx.Lppa.LabelArchive labelArchive, string userName, string password) => labelArchive.Connect(userName, password, "DorvaRen.Client.LabelComparator", Tkx.Lppa.TypeVersionType.TypeVersion);
  }

  public static class OptionsExt
  {
    public static string GetUnitName(this Tkx.Lppa.Options options)
    {
      // Metric gives "mm" and Inch gives "in"; any other value is named through the GraphicsUnit
      // enum by its numeric value.
      switch (options.MeasureSystem)
      {
        case Tkx.Lppa.enumMeasureSystem.Metric:
          return "mm";
        case Tkx.Lppa.enumMeasureSystem.Inch:
          return "in";
        default:
          return Enum.GetName(typeof (GraphicsUnit), options.MeasureSystem);
      }
    }
  }

  public static class TextExt
  {
    public static List<string> GetDataSourceNames(this Tkx.Lppa.Text text) => CSHelper.GetDataSourceNames(text.DataSourceNames);
  }

  public static class VariablesExt
  {
    /// <summary>
    /// Used by the wrapper to resolve barcode and image data-source names; the first
    /// case-insensitive match wins and null means the variable is absent.
    /// </summary>
    public static Tkx.Lppa.Variable FindByName(this Tkx.Lppa.Variables variables, string varName)
    {
      for (int index = 0; index < variables.Count; ++index)
      {
        if (variables[index].Name.Equals(varName, StringComparison.OrdinalIgnoreCase))
          return variables[index];
      }
      return null;
    }
  }
}
