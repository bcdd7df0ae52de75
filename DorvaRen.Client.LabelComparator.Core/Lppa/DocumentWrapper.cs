/*
 * Wraps a label-design document so the comparator can render preview images at a bounded size and
 * temporarily change what the label shows. Image export passes the requested scaling through a
 * check that shrinks it when the longest side would exceed a fixed pixel count. Variable values
 * can be swapped for placeholder strings of '1' or 'X' and later restored, and visible
 * non-printable objects can be hidden and shown again. Each swap pairs with its undo through a
 * boolean flag and a list cached on the first call, so repeated calls reapply the same recorded
 * values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DorvaRen.Client.LabelComparator.Core.Helpers;
using DorvaRen.Client.LabelComparator.Core.LppaExtensions;
using DorvaRen.Common;
using DorvaRen.Common.UI;
using DorvaRen.Common.Utility.Json;
using Application = Tkx.Lppa.Application;

namespace DorvaRen.Client.LabelComparator.Core.Lppa
{
  /// <summary>
  /// Holds one document and the screen resolution used to size previews; the swap and hide state
  /// below belongs to this instance.
  /// </summary>
  public class DocumentWrapper
  {
    /// <summary>
    /// Upper bound, in pixels, for the longer side of a preview image after scaling.
    /// </summary>
    private const int MaxDocPreviewImageDimensionPixels = 3000;
    /// <summary>
    /// True while the placeholder values are applied; guards against applying twice and against
    /// restoring when nothing was replaced.
    /// </summary>
    private bool _isReplacedVariableValuesWithX;
    /// <summary>
    /// True while the recorded non-printable objects are hidden.
    /// </summary>
    private bool _isMadeInvisibleNonPrintableObjects;
    /// <summary>
    /// Built on the first replacement and reused afterwards; each entry keeps a variable's value
    /// from before the first replacement and its placeholder.
    /// </summary>
    private List<VariableValues> _variablesToReplaceWithX;
    /// <summary>
    /// Names of objects that were visible but not printable when first hidden, so only those are
    /// made visible again.
    /// </summary>
    private List<string> _originallyVisibleNonPrintableObjects;
    /// <summary>
    /// Lazily built names of all non-formula variables, used to find which plain variables a
    /// formula references.
    /// </summary>
    private List<string> _variablesExceptFormulas;

    public DocumentWrapper(Tkx.Lppa.Document doc, ScreenResolution screenResolution)
    {
      this.LppaDocument = doc;
      this.ScreenResolution = screenResolution;
    }

    /// <summary>
    /// Only drops the reference when collected; the document is not closed here.
    /// </summary>
    ~DocumentWrapper() => this.LppaDocument = null;

    public Tkx.Lppa.Document LppaDocument { get; private set; }

    protected ScreenResolution ScreenResolution { get; }

    /// <summary>
    /// Builds a size text such as width x height followed by the unit name of the application's
    /// current measure system.
    /// </summary>
    public string GetSizeStr() => CSHelper.FixCodesoftSizeStr(this.LppaDocument.Format.LabelWidth) + "x" + CSHelper.FixCodesoftSizeStr(this.LppaDocument.Format.LabelHeight) + " " + CSApplication.Instance.Application.Options.GetUnitName();

    public string Name => this.LppaDocument.Name;

    public Application Application => this.LppaDocument.Application;

    public Tkx.Lppa.Format Format => this.LppaDocument.Format;

    public Tkx.Lppa.DocumentProperties BuiltInDocumentProperties => this.LppaDocument.BuiltInDocumentProperties;

    public Tkx.Lppa.DocObjects DocObjects => this.LppaDocument.DocObjects;

    public Tkx.Lppa.Variables Variables => this.LppaDocument.Variables;

    public Tkx.Lppa.Printer Printer => this.LppaDocument.Printer;

    public string CopyImageToFile(
      Tkx.Lppa.BitsPerPixel colors,
      CsImageFormat format,
      int rotation,
      int scaling,
      string filename)
    {
      // The requested scaling may be lowered so the exported image stays within the pixel cap.
      int newScalingPercent;
      this.FixPreviewImageScaling(scaling, out newScalingPercent);
      return this.LppaDocument.CopyImageToFile(colors, format, (short) rotation, (short) newScalingPercent, filename);
    }

    /// <summary>
    /// Exports at 24 bits per pixel with no rotation.
    /// </summary>
    public string CopyImageToFile(CsImageFormat imageFormat, int scaling, string filename) => this.CopyImageToFile(Tkx.Lppa.BitsPerPixel.Bpp24, imageFormat, 0, scaling, filename);
    /// <summary>
    /// Computes the preview's pixel size from the label size, screen DPI and scaling, and lowers
    /// the scaling in proportion when the longer side exceeds the cap.
    /// </summary>
    private void FixPreviewImageScaling(int scalingPercent, out int newScalingPercent)
    {
      float widthInches = CSHelper.FixCodesoftSize(this.LppaDocument.Format.LabelWidth);
      float heightInches = CSHelper.FixCodesoftSize(this.LppaDocument.Format.LabelHeight);
      // Metric sizes are taken as millimetres and turned into inches so they can be multiplied by
      // DPI.
      if (this.Application.Options.MeasureSystem == Tkx.Lppa.enumMeasureSystem.Metric)
      {
        widthInches /= 25.4f;
        heightInches /= 25.4f;
      }
      SizeF sizeF = new SizeF(widthInches * this.ScreenResolution.DpiX * scalingPercent / 100f, heightInches * this.ScreenResolution.DpiY * scalingPercent / 100f);
      float maxDimension = Math.Max(sizeF.Width, sizeF.Height);
      if (maxDimension > MaxDocPreviewImageDimensionPixels)
      {
        // Example: a label 100 units wide in metric is 3.937 in; at 96 DPI and 1000% that is about
        // 3779.5 px, so the scaling becomes 3000000 / 3779.5, rounded to 794%.
        newScalingPercent = Convert.ToInt32(scalingPercent * MaxDocPreviewImageDimensionPixels / maxDimension);
        if (Logger.IsInfoEnabled)
          Logger.Info($"Preview image scaling {scalingPercent}% for document {this.Name} (width={widthInches} inch, height={heightInches} inch) is too large. Fixed to new scaling {newScalingPercent}%");
      }
      else
        newScalingPercent = scalingPercent;
    }

    public Tkx.Lppa.RfTag RfTag(int reserved) => this.LppaDocument.RfTag(reserved);

    /// <summary>
    /// Closes and saves; use the overload to close without saving.
    /// </summary>
    public void Close() => this.LppaDocument.Close(true);

    public void Close(bool save) => this.LppaDocument.Close(save);

    /// <summary>
    /// On the first call, decides per variable which placeholder to use and records the originals;
    /// later calls only reapply the recorded placeholders.
    /// </summary>
    public void ReplaceVariableValuesWithX()
    {
      if (this._isReplacedVariableValuesWithX)
        return;
      if (this._variablesToReplaceWithX == null)
      {
        this._variablesToReplaceWithX = new List<VariableValues>();
        List<string> variableNamesToExclude = new List<string>();
        // Plain variables feeding a visible barcode get a string of '1' characters, so barcode
        // symbols are still drawn.
        for (int index = 0; index < this.LppaDocument.DocObjects.Barcodes.Count; ++index)
        {
          Tkx.Lppa.Barcode barcode = this.LppaDocument.DocObjects.Barcodes[index];
          if (barcode != null && barcode.Visible && !string.IsNullOrEmpty(barcode.DataSourceNames))
          {
            foreach (string sourceName in barcode.GetDataSourceNames())
            {
              Tkx.Lppa.Variable variable = this.LppaDocument.Variables.FindByName(sourceName);
              if (variable != null)
              {
                string xxxRepresentation;
                // The length comes from a per-symbology table when it has an entry, otherwise from
                // the barcode's current value length, capped by configuration.
                if (!BarcodeHelper.BarcodesValueLength.ContainsKey(barcode.Symbology))
                  xxxRepresentation = new string('1', this.GetXxxValueLength(barcode.Value.Length));
                else
                  xxxRepresentation = new string('1', BarcodeHelper.BarcodesValueLength[barcode.Symbology]);
                // For a formula source, the plain variables it references are excluded from the
                // 'X' pass and keep their values, so the formula still evaluates to its original
                // result.
                if (variable.DataSource != Tkx.Lppa.DataSourceType.Formula)
                {
                  // Only the first occurrence is recorded, so ValueOriginal holds the value from
                  // before any replacement even if the variable feeds several barcodes.
                  if (!this._variablesToReplaceWithX.Any(x => x.VariableName.Equals(variable.Name)))
                    this._variablesToReplaceWithX.Add(new VariableValues()
                    {
                      VariableName = variable.Name,
                      ValueOriginal = variable.Value,
                      ValueXXX = xxxRepresentation
                    });
                  variable.Value = xxxRepresentation;
                  // Excluded so the final pass below does not overwrite the '1' string with 'X'.
                  if (!variableNamesToExclude.Contains(sourceName))
                    variableNamesToExclude.Add(sourceName);
                }
                else
                {
                  foreach (string formulaVariable in this.GetFormulaVariables(sourceName))
                  {
                    if (!variableNamesToExclude.Contains(formulaVariable))
                      variableNamesToExclude.Add(formulaVariable);
                  }
                }
              }
            }
          }
        }
        // Variables feeding visible images are only excluded, never replaced, so image data
        // sources keep their original values.
        for (int index = 0; index < this.LppaDocument.DocObjects.Images.Count; ++index)
        {
          Tkx.Lppa.ImageObject image = this.LppaDocument.DocObjects.Images[index];
          if (image != null && image.Visible && !string.IsNullOrEmpty(image.DataSourceNames))
          {
            foreach (string sourceName in image.GetDataSourceNames())
            {
              Tkx.Lppa.Variable variable = this.LppaDocument.Variables.FindByName(sourceName);
              if (variable != null)
              {
                if (variable.DataSource != Tkx.Lppa.DataSourceType.Formula)
                {
                  if (!variableNamesToExclude.Contains(sourceName))
                    variableNamesToExclude.Add(sourceName);
                }
                else
                {
                  foreach (string formulaVariable in this.GetFormulaVariables(sourceName))
                  {
                    if (!variableNamesToExclude.Contains(formulaVariable))
                      variableNamesToExclude.Add(formulaVariable);
                  }
                }
              }
            }
          }
        }
        // All variables not excluded above get 'X' strings of their own length, capped by
        // configuration.
        for (int index = 0; index < this.LppaDocument.Variables.Count; ++index)
        {
          Tkx.Lppa.Variable variable = this.LppaDocument.Variables[index];
          if (variable != null && !variableNamesToExclude.Contains(variable.Name))
          {
            string xxxRepresentation = new string('X', this.GetXxxValueLength(variable.Length));
            if (!this._variablesToReplaceWithX.Any(x => x.VariableName.Equals(variable.Name)))
              this._variablesToReplaceWithX.Add(new VariableValues()
              {
                VariableName = variable.Name,
                ValueOriginal = variable.Value,
                ValueXXX = xxxRepresentation
              });
            variable.Value = xxxRepresentation;
          }
        }
      }
      else
      {
        // The cached list already holds the placeholders, so the barcode and image scan is not
        // repeated.
        foreach (VariableValues variableValues in this._variablesToReplaceWithX)
        {
          Tkx.Lppa.Variable variable = this.LppaDocument.Variables[variableValues.VariableName];
          if (variable != null)
            variable.Value = variableValues.ValueXXX;
        }
      }
      this._isReplacedVariableValuesWithX = true;
    }

    /// <summary>
    /// Returns the smaller of the variable length and the configured maximum; with a maximum of 20,
    /// a length of 35 gives 20 and a length of 8 gives 8.
    /// </summary>
    private int GetXxxValueLength(int variableLength) => variableLength <= AssemblyConfigSettings<ConfigSettings>.Instance.MaximumStringLengthOfReplacedWithXxxValue ? variableLength : AssemblyConfigSettings<ConfigSettings>.Instance.MaximumStringLengthOfReplacedWithXxxValue;

    private List<string> GetFormulaVariables(string formulaName)
    {
      Tkx.Lppa.Formula formula = this.LppaDocument.Variables.Formulas.FindByName(formulaName);
      // A variable counts as referenced when its name appears in braces in the expression, for
      // example "{Lot}".
      return this.VariablesExceptFormulas.Where(x => formula.Expression.Contains("{" + x + "}")).ToList();
    }

    private List<string> VariablesExceptFormulas
    {
      get
      {
        if (this._variablesExceptFormulas == null)
        {
          this._variablesExceptFormulas = new List<string>();
          for (int index = 0; index < this.LppaDocument.Variables.Count; ++index)
          {
            Tkx.Lppa.Variable variable = this.LppaDocument.Variables[index];
            if (variable != null && variable.DataSource != Tkx.Lppa.DataSourceType.Formula)
              this._variablesExceptFormulas.Add(variable.Name);
          }
        }
        return this._variablesExceptFormulas;
      }
    }

    /// <summary>
    /// Writes back the values recorded before the first replacement; it does nothing unless the
    /// placeholders are currently applied.
    /// </summary>
    public void RestoreOriginalVariableValues()
    {
      if (!this._isReplacedVariableValuesWithX)
        return;
      foreach (VariableValues variableValues in this._variablesToReplaceWithX)
      {
        Tkx.Lppa.Variable variable = this.LppaDocument.Variables[variableValues.VariableName];
        if (variable != null)
          variable.Value = variableValues.ValueOriginal;
      }
      this._isReplacedVariableValuesWithX = false;
    }

    /// <summary>
    /// Makes visible again only the objects recorded by the hide call, and only while they are
    /// hidden.
    /// </summary>
    public void ShowNonPrintableObjects()
    {
      if (!this._isMadeInvisibleNonPrintableObjects)
        return;
      foreach (string nonPrintableObject in this._originallyVisibleNonPrintableObjects)
        this.LppaDocument.DocObjects[nonPrintableObject].Visible = true;
      this._isMadeInvisibleNonPrintableObjects = false;
    }

    public void HideNonPrintableObjects()
    {
      if (this._isMadeInvisibleNonPrintableObjects)
        return;
      if (this._originallyVisibleNonPrintableObjects == null)
      {
        this._originallyVisibleNonPrintableObjects = new List<string>();
        for (int index = 0; index < this.LppaDocument.DocObjects.Count; ++index)
        {
          Tkx.Lppa.DocObject docObject = this.LppaDocument.DocObjects[index];
          // Objects that are already hidden are left out of the list, so showing never reveals
          // something that was hidden beforehand.
          if (docObject.Visible && !docObject.Printable)
          {
            docObject.Visible = false;
            if (!this._originallyVisibleNonPrintableObjects.Contains(docObject.Name))
              this._originallyVisibleNonPrintableObjects.Add(docObject.Name);
          }
        }
      }
      else
      {
        foreach (string nonPrintableObject in this._originallyVisibleNonPrintableObjects)
          this.LppaDocument.DocObjects[nonPrintableObject].Visible = false;
      }
      this._isMadeInvisibleNonPrintableObjects = true;
    }
  }

  /// <summary>
  /// One variable's value from before the first replacement and its placeholder, used to swap
  /// between the two.
  /// </summary>
  public class VariableValues
  {
    public string VariableName { get; set; }

    public string ValueOriginal { get; set; }

    public string ValueXXX { get; set; }
  }
}
