/*
 * Wraps a native RfTag object as a label object so it can be shown, drawn and compared with
 * another tag. The native object held by the base class is cast to RfTag wherever it is read, and
 * its codes and enum names are turned into localized text for property grid lists. Comparison
 * builds two lists or two tables side by side, adding a row to both at once so that each row on
 * one side lines up with the same row on the other. Drawing scales the tag's Left, Top, Width and
 * Height from label units to the target surface. That scaling needs the label size, which only the
 * three-argument constructor sets, so Draw and DrawRfTagImage expect an object built that way.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using Tkx.Lppa;
using System.IO;

using DorvaRen.Client.LabelComparator.Core.Localization.CoreResources;

namespace DorvaRen.Client.LabelComparator.Core
{
    /// <summary>
    /// Rf tag description class
    /// </summary>
    public class CSRfTagLabelObject : CSLabelObject
    {
        private INode parentNode;
        
        /// <summary>
        /// Check if two rf tags are comparable, base on same name and number of blocks
        /// </summary>
        /// <param name="rfTagToCompare">Rf tag label object</param>
        /// <returns>true if comparable</returns>
        public bool IsBlocksComparable(CSRfTagLabelObject rfTagToCompare)
        {
            // Both objects are cast to RfTag. They count as comparable only when their names are
            // equal and their block counts are equal. For example, the same name with 4 blocks
            // against 5 blocks gives false, and the block loops that follow rely on the counts
            // matching.
            if (((RfTag)this.nativeObject).Name.Equals(((RfTag)rfTagToCompare.NativeObject).Name)
                    && ((RfTag)this.nativeObject).BlockCount == ((RfTag)rfTagToCompare.NativeObject).BlockCount)
                return true;
            return false;
        }

        #region Helpers

        #region overload CSLabelObject
        /// <summary>
        /// Any read of this property throws an ApplicationException carrying the localized
        /// not-supported text, so base-class code must not read it for RF tags.
        /// </summary>
        protected override string RCWType
        {
            get { throw new System.ApplicationException(CoreResources.ApplicationExceptionNonSupportedOperation); }
        }

        /// <summary>
        /// A new empty list is built on each read, so no RF tag field is ever hidden, and a caller
        /// that edits the returned list does not change what later reads return.
        /// </summary>
        protected override List<string> NotDisplayedFields
        {
            get
            {
                //RFTag do not have constantly not displayed fields
                return new List<string>();
            }
        }
        #endregion

        /// <summary>
        /// Convert RfTag property value by property ID
        /// </summary>
        /// <param name="propertyID">RfTag property ID</param>
        /// <param name="propertyValue">RfTag property value</param>
        /// <returns>Converted property value</returns>
        protected object convertPropertyByID(RfTagPropertyType propertyID, object propertyValue)
        {
            // Chooses a conversion by property ID. For error code, model class and block format,
            // the value's text is matched against known codes and replaced by a localized resource
            // string. Any unmatched code, and any other ID, falls back to the value's own text.
            // The value must not be null because ToString is called on it, so both callers swap
            // null for a text value before calling.
            object convertedValue;
            switch (propertyID)
            {
                case RfTagPropertyType.rftagDataIsVisible:
                case RfTagPropertyType.rftagFlowReadDataFormat:
                case RfTagPropertyType.rftagFormatFileIsTempo:
                    // Zero maps to "False", any other integer to "True"; a value that is not an int,
                    // such as the text shown for a missing value, is shown as it is.
                    convertedValue = propertyValue is int ? ((int)propertyValue == 0 ? false : true).ToString() : propertyValue.ToString();
                    break;
                // The error code is matched on its text, so an int 2 and a string "2" both pick
                // PrinterInError. A code outside the three listed ones is shown as its raw text.
                case RfTagPropertyType.rftagErrorCode:
                    switch (propertyValue.ToString())
                    {
                        case "0":
                            convertedValue = CoreResources.NoActions;
                            break;
                        case "2":
                            convertedValue = CoreResources.PrinterInError;
                            break;
                        case "1":
                            convertedValue = CoreResources.PrinterInPause;
                            break;
                        default:
                            convertedValue = propertyValue.ToString();
                            break;
                    }
                    break;
                // Each listed model class code selects the resource of the same suffix, so "20"
                // becomes the text of Class_20. An unlisted code such as "3" is shown as "3".
                case RfTagPropertyType.rftagModelClass:
                    switch (propertyValue.ToString())
                    {
                        case "0":
                            convertedValue = CoreResources.Class_0;
                            break;
                        case "1":
                            convertedValue = CoreResources.Class_1;
                            break;
                        case "2":
                            convertedValue = CoreResources.Class_2;
                            break;
                        case "20":
                            convertedValue = CoreResources.Class_20;
                            break;
                        case "21":
                            convertedValue = CoreResources.Class_21;
                            break;
                        case "10":
                            convertedValue = CoreResources.Class_10;
                            break;
                        case "11":
                            convertedValue = CoreResources.Class_11;
                            break;
                        case "41":
                            convertedValue = CoreResources.Class_41;
                            break;
                        default:
                            convertedValue = propertyValue.ToString();
                            break;
                    }
                    break;
                // Block format codes are matched on text the same way, so "16" selects
                // BlockFormat_16. An unknown value passes through unchanged.
                case RfTagPropertyType.rftagBlockFormat:
                    switch (propertyValue.ToString())
                    {
                        case "1":
                            convertedValue = CoreResources.BlockFormat_1;
                            break;
                        case "16":
                            convertedValue = CoreResources.BlockFormat_16;
                            break;
                        case "32":
                            convertedValue = CoreResources.BlockFormat_32;
                            break;
                        case "4":
                            convertedValue = CoreResources.BlockFormat_4;
                            break;
                        case "0":
                            convertedValue = CoreResources.BlockFormat_0;
                            break;
                        case "8":
                            convertedValue = CoreResources.BlockFormat_8;
                            break;
                        case "64":
                            convertedValue = CoreResources.BlockFormat_64;
                            break;
                        case "2":
                            convertedValue = CoreResources.BlockFormat_2;
                            break;
                        default:
                            convertedValue = propertyValue.ToString();
                            break;
                    }
                    break;
                // Every other ID, such as position, size or colours, is shown as its plain text
                // without translation.
                default:
                    convertedValue = propertyValue.ToString();
                    break;
            }
            return convertedValue;
        }

        /// <summary>
        /// Convert RF tag property value
        /// </summary>
        /// <param name="propertyName">RF tag property name</param>
        /// <param name="propertyValue">RF tag property value</param>
        /// <returns>Converted RF tag property value</returns>
        protected override object convertProperty(string propertyName, object propertyValue)
        {
            // Converts the six native values that addNativeProperties and
            // addDifferensNativeProperties show. The value is matched by property name rather than
            // ID. Model and Memory reach the default branch and are shown as plain text.
            switch (propertyName)
            {
                case "Frequency":
                    // Only the first three characters of the frequency are kept and the kHz unit
                    // is appended, so "125000" becomes "125" followed by the kHz text. A value of
                    // three characters or fewer, such as "125", produces an empty string.
                    if (propertyValue.ToString().Length <= 3)
                        return string.Empty;
                    return propertyValue.ToString().Substring(0, 3) + CoreResources.kHz;

                case "ISO":
                    // ISO is cut to its first three characters with no unit. A value of length
                    // three or less is shown as empty.
                    if (propertyValue.ToString().Length <= 3)
                        return string.Empty;
                    return propertyValue.ToString().Substring(0, 3);

                case "Language":
                    // The language arrives as an enum member name such as "rftagFrench" and maps
                    // to its localized name. Any other name gives the Undefined text instead of
                    // the raw value, unlike the default branch.
                    switch (propertyValue.ToString())
                    {
                        case "rftagArabic":
                            return CoreResources.Arabic;
                        case "rftagCroatian":
                            return CoreResources.Croatian;
                        case "rftagCzech":
                            return CoreResources.Czech;
                        case "rftagDanish":
                            return CoreResources.Danish;
                        case "rftagDutch":
                            return CoreResources.Dutch;
                        case "rftagEnglish":
                            return CoreResources.English;
                        case "rftagEstonian":
                            return CoreResources.Estonian;
                        case "rftagFinnish":
                            return CoreResources.Finnish;
                        case "rftagFrench":
                            return CoreResources.French;
                        case "rftagGerman":
                            return CoreResources.German;
                        case "rftagHebrew":
                            return CoreResources.Hebrew;
                        case "rftagHungarian":
                            return CoreResources.Hungarian;
                        case "rftagItalian":
                            return CoreResources.Italian;
                        case "rftagJapanese":
                            return CoreResources.Japanese;
                        case "rftagKorean":
                            return CoreResources.Korean;
                        case "rftagLatvian":
                            return CoreResources.Latvian;
                        case "rftagLithuanian":
                            return CoreResources.Lithuanian;
                        case "rftagNorwegian":
                            return CoreResources.Norwegian;
                        case "rftagPolish":
                            return CoreResources.Polish;
                        case "rftagPortuguese":
                            return CoreResources.Portuguese;
                        case "rftagPortugueseBrazil":
                            return CoreResources.PortugueseBrazil;
                        case "rftagRussian":
                            return CoreResources.Russian;
                        case "rftagSimplifiedChinese":
                            return CoreResources.SimplifiedChinese;
                        case "rftagSlovene":
                            return CoreResources.Slovene;
                        case "rftagSpanish":
                            return CoreResources.Spanish;
                        case "rftagSwedish":
                            return CoreResources.Swedish;
                        case "rftagTraditionalChinese":
                            return CoreResources.TraditionalChinese;
                        case "rftagTurkish":
                            return CoreResources.Turkish;
                        default:
                            return CoreResources.Undefined;
                    }

                case "MeasureSystem":
                    // Dot, inch and millimeter names map to localized units. Any other name shows
                    // as Undefined.
                    switch (propertyValue.ToString())
                    {
                        case "rftagDot":
                            return CoreResources.MeasureSystem_Dot;
                        case "rftagInch":
                            return CoreResources.MeasureSystem_Inch;
                        case "rftagMillimeter":
                            return CoreResources.MeasureSystem_Millimeter;
                        default:
                            return CoreResources.Undefined;
                    }
                default:
                    return propertyValue.ToString();
            }
        }

        #endregion Helpers

        #region overload CSLabelObject
        /// <summary>
        /// Returns the stored parentNode field as it stands.
        /// </summary>
        public override INode ParentNode
        {
            get
            {
                return parentNode;
            }
        }

        /// <summary>
        /// The name is the fixed text "RfTag" for every instance, whatever the native tag is
        /// called. IsBlocksComparable reads the native name instead.
        /// </summary>
        public override string Name
        {
            get
            {
                return "RfTag";
            }
        }

        ///<summary>
        /// Draw RF tag element on given surface
        ///</summary>
        ///<param name="surface">Graphics surface</param>
        public void Render(Graphics surface)
        {
            // Stretches the resource image to Left, Top, Width and Height in the surface's current
            // units. Unlike Draw, it does not scale by the label size. The using block disposes
            // the image once it is drawn.
            using (Image rftagImage = CoreResources.rftagimage)
            {
                surface.DrawImage(
                               rftagImage,
                               this.Left,
                               this.Top,
                               this.Width,
                               this.Height);
            }
        }

        /// <summary>
        /// Draw RF tag on given surface
        /// </summary>
        /// <param name="surface">Graphics surface</param>
        /// <param name="color">Color used in rendering</param>
        /// <param name="selectionBorderWidth">Selection border width</param>
        public override void Draw(Graphics surface, System.Drawing.Color color, float selectionBorderWidth)
        {
            // The surface is switched to pixels because RealRfTagRectangle scales against
            // VisibleClipBounds, which is measured in the current page unit.
            surface.PageUnit = System.Drawing.GraphicsUnit.Pixel;
            Rectangle rf = RealRfTagRectangle(surface);
            // The outline starts 2 pixels above and left of the tag and grows by that margin plus
            // the pen width. For a rectangle at (10,20) sized 50x30 with a border of 1, the
            // outline is drawn at (8,18) sized 53x33.
            float extra = 2;

            float x = rf.Left;
            float y = rf.Top;
            float w = rf.Width + extra + selectionBorderWidth;
            float h = rf.Height + extra + selectionBorderWidth;

            using (System.Drawing.Pen pen = new System.Drawing.Pen(color, selectionBorderWidth))
            {
                surface.DrawRectangle(pen, x - extra, y - extra, w, h);
            }

        }
        #endregion overload CSLabelObject

        #region Constructor
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="nativeObject">Native RFTag object</param>
        public CSRfTagLabelObject(object nativeObject)
            : base(nativeObject)
        {
        }


        /// <summary>
        /// Reads position and size from the native properties, converted with Convert.ToInt32. When
        /// nativeObject is null, all four stay at -1. The label size given here is what
        /// RealRfTagRectangle divides by when turning positions into percentages.
        /// </summary>
        public CSRfTagLabelObject(object nativeObject, int labelHeight, int labelWidth)
            : base(nativeObject)
        {
            this.Left = -1;
            this.Top = -1;
            this.Width = -1;
            this.Height = -1;

            this.Left = nativeObject == null ? -1 : Convert.ToInt32(((RfTag)nativeObject).GetPropertyID(RfTagPropertyType.rftagLeft).Value);
            this.Top = nativeObject == null ? -1 : Convert.ToInt32(((RfTag)nativeObject).GetPropertyID(RfTagPropertyType.rftagTop).Value);
            this.Width = nativeObject == null ? -1 : Convert.ToInt32(((RfTag)nativeObject).GetPropertyID(RfTagPropertyType.rftagWidth).Value);
            // A zero width becomes 1, so the tag still has some size when scaled. The -1 set for a
            // null native object is left as it is. Height is treated the same way below.
            this.Width = this.Width == 0 ? 1 : this.Width;
            this.Height = nativeObject == null ? -1 : Convert.ToInt32(((RfTag)nativeObject).GetPropertyID(RfTagPropertyType.rftagHeight).Value);
            this.Height = this.Height == 0 ? 1 : this.Height;
            this.LabelHeight = labelHeight;
            this.LabelWidth = labelWidth;
        }
        #endregion

        #region Get properties
        /// <summary>
        /// The fixed object name also serves as the resource key that DisplayName looks up.
        /// </summary>
        public override string ObjectName
        {
            get { return "RfTag"; }
        }


        public override string DisplayName
        {
            get
            {
                // ResourceManager.GetString returns null when the resource set has no entry for
                // the key, so DisplayName can be null.
                return CoreResources.ResourceManager.GetString(ObjectName);
            }
        }
        /// <summary>
        /// Add native rf-tag properties
        /// </summary>
        /// <param name="pgl">List of RF tag's native properties</param>
        public void addNativeProperties(ref PropertyGridList pgl)
        {
            // Appends six entries in a fixed order: model (the native Name), frequency, ISO,
            // language, measure system and memory. Each value passes through convertProperty by
            // name. The list is passed by ref but only has entries added to it.
            pgl.Add(new CustomProperty(CoreResources.Model, convertProperty("Model", ((RfTag)base.nativeObject).Name), true, true));
            pgl.Add(new CustomProperty(CoreResources.Frequency, convertProperty("Frequency", ((RfTag)base.nativeObject).Frequency), true, true));
            pgl.Add(new CustomProperty(CoreResources.ISO, convertProperty("ISO", ((RfTag)base.nativeObject).ISO), true, true));
            pgl.Add(new CustomProperty(CoreResources.Language, convertProperty("Language", ((RfTag)base.nativeObject).Language), true, true));
            pgl.Add(new CustomProperty(CoreResources.MeasureSystem, convertProperty("MeasureSystem", ((RfTag)base.nativeObject).MeasureSystem), true, true));
            pgl.Add(new CustomProperty(CoreResources.Memory, convertProperty("Memory", ((RfTag)base.nativeObject).Memory), true, true));
        }

        /// <summary>
        /// Add native rf-tag different properties
        /// </summary>
        /// <param name="firstPgl">List of RF tag's native properties</param>
        /// <param name="secondPgl">List of second RF tag's native properties</param>
        /// <param name="objectToCompare">Second RF tag object</param>
        public void addDifferensNativeProperties(ref PropertyGridList firstPgl, ref PropertyGridList secondPgl, object objectToCompare)
        {
            // Each of the six native values is compared by its ToString text. When the texts
            // differ, one entry is added to each list with the same label, which keeps the two
            // lists aligned row by row. Values with equal text add nothing. For example, a
            // frequency of "125000" on both tags is skipped, while "125000" against "134200" adds
            // a row showing the converted value from each tag.
            if (((RfTag)this.nativeObject).Name.ToString() != ((RfTag)objectToCompare).Name.ToString())
            {
                firstPgl.Add(new CustomProperty(CoreResources.Model, convertProperty("Model", ((RfTag)base.nativeObject).Name), true, true));
                secondPgl.Add(new CustomProperty(CoreResources.Model, convertProperty("Model", ((RfTag)objectToCompare).Name), true, true));
            }

            if (((RfTag)this.nativeObject).Frequency.ToString() != ((RfTag)objectToCompare).Frequency.ToString())
            {
                firstPgl.Add(new CustomProperty(CoreResources.Frequency, convertProperty("Frequency", ((RfTag)base.nativeObject).Frequency), true, true));
                secondPgl.Add(new CustomProperty(CoreResources.Frequency, convertProperty("Frequency", ((RfTag)objectToCompare).Frequency), true, true));
            }

            if (((RfTag)this.nativeObject).ISO.ToString() != ((RfTag)objectToCompare).ISO.ToString())
            {
                firstPgl.Add(new CustomProperty(CoreResources.ISO, convertProperty("ISO", ((RfTag)base.nativeObject).ISO), true, true));
                secondPgl.Add(new CustomProperty(CoreResources.ISO, convertProperty("ISO", ((RfTag)objectToCompare).ISO), true, true));
            }

            if (((RfTag)this.nativeObject).Language.ToString() != ((RfTag)objectToCompare).Language.ToString())
            {
                firstPgl.Add(new CustomProperty(CoreResources.Language, convertProperty("Language", ((RfTag)base.nativeObject).Language), true, true));
                secondPgl.Add(new CustomProperty(CoreResources.Language, convertProperty("Language", ((RfTag)objectToCompare).Language), true, true));
            }

            if (((RfTag)this.nativeObject).MeasureSystem.ToString() != ((RfTag)objectToCompare).MeasureSystem.ToString())
            {
                firstPgl.Add(new CustomProperty(CoreResources.MeasureSystem, convertProperty("MeasureSystem", ((RfTag)base.nativeObject).MeasureSystem), true, true));
                secondPgl.Add(new CustomProperty(CoreResources.MeasureSystem, convertProperty("MeasureSystem", ((RfTag)objectToCompare).MeasureSystem), true, true));
            }

            if (((RfTag)this.nativeObject).Memory.ToString() != ((RfTag)objectToCompare).Memory.ToString())
            {
                firstPgl.Add(new CustomProperty(CoreResources.Memory, convertProperty("Memory", ((RfTag)base.nativeObject).Memory), true, true));
                secondPgl.Add(new CustomProperty(CoreResources.Memory, convertProperty("Memory", ((RfTag)objectToCompare).Memory), true, true));
            }

        }

        ///<summary>
        /// Get RF tag properties
        ///</summary>
        ///<returns>Property grid view object of RfTag properties</returns>
        public override PropertyGridList GetProperties()
        {
            // Starts with the six native entries, then walks the indexed properties from 0 to
            // PropertyCount - 1. The property ID is cast to RfTagPropertyType, and its ToString
            // text serves as the resource key for the label.
            PropertyGridList pgl = new PropertyGridList();

            RfTag rfTag = (RfTag)nativeObject;


            addNativeProperties(ref pgl);

            for (int i = 0; i < rfTag.PropertyCount; ++i)
            {
                RfTagProperty rftagProperty = rfTag.GetProperty(i);

                // A null value is shown as the localized Undefined text; the native property keeps
                // its null.
                object value = rftagProperty.Value;
                if (value == null)
                {
                    value = CoreResources.Undefined;
                }
                // A property is listed only when a localized name exists for its ID, so IDs with
                // no resource entry never appear in the grid.
                if (CoreResources.ResourceManager.GetString(((RfTagPropertyType)rftagProperty.ID).ToString()) != null)
                {
                    pgl.Add(new CustomProperty(CoreResources.ResourceManager.GetString(((RfTagPropertyType)rftagProperty.ID).ToString()), convertPropertyByID((RfTagPropertyType)rftagProperty.ID, value), true, true));
                }
            }
            return pgl;
        }
        #endregion Get properties

        #region RFTag image generation

        /// <summary>
        /// Calculate rf tag's rectangle
        /// </summary>
        /// <param name="surface">Graphics surface</param>
        /// <returns>Rf tag's rectangle</returns>
        Rectangle RealRfTagRectangle(Graphics surface)
        {
            // Positions are first turned into percentages of the label size and then applied to
            // the surface's visible area. For example, Left 100 on a label 400 wide is 25%, and on
            // a surface 800 pixels wide that gives x = 200. Width 50 is 12.5%, which gives 100
            // pixels. The final int casts cut off fractions.
            float xPercent = this.Left * 100f / this.LabelWidth;
            float yPercent = this.Top * 100f / this.LabelHeight;
            float w = this.Width * 100f / this.LabelWidth;
            float h = this.Height * 100f / this.LabelHeight;

            float x = surface.VisibleClipBounds.Width * xPercent / 100f;
            float y = surface.VisibleClipBounds.Height * yPercent / 100f;
            float width = surface.VisibleClipBounds.Width * w / 100f;
            float height = surface.VisibleClipBounds.Height * h / 100f;

            return new Rectangle((int)x, (int)y, (int)width, (int)height);

        }

        /// <summary>
        /// Place rectangle of rf tag instead of background rectangle
        /// </summary>
        /// <param name="labelImagePath">The path to label image</param>
        /// <returns>Temporary file location with  image of rf tag</returns>
        public string DrawRfTagImage(string labelImagePath)
        {
            // The temp file name is the source file name with dots turned into underscores, then
            // "_.bmp" appended in the temp folder. For example, "label.v2.png" becomes
            // "label_v2_.bmp". The same source name always maps to the same temp path, so a later
            // call overwrites an earlier result.
            string tempFile = System.IO.Path.GetTempPath() + System.IO.Path.GetFileNameWithoutExtension(labelImagePath).Replace(".","_") + "_.bmp";
            
            // The Bitmap keeps the source file open until it is disposed. This is why the source
            // is deleted only after all disposals below.
            System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(labelImagePath);
            System.Drawing.Graphics gl = System.Drawing.Graphics.FromImage(bitmap);
            gl.PageUnit = System.Drawing.GraphicsUnit.Pixel;

            Rectangle realRfTagRectangle = RealRfTagRectangle(gl);
            Image rftagImage = CoreResources.rftagimage;
            // The resource image is resampled to the scaled rectangle size before it is drawn.
            // DrawImageUnscaled therefore places it at that size with its top-left at the
            // rectangle's corner. The Bitmap constructor rejects a zero width or height, so the
            // scaled rectangle needs at least one pixel each way.
            System.Drawing.Bitmap rftagBmp = new System.Drawing.Bitmap(rftagImage
                                                                    , realRfTagRectangle.Width, realRfTagRectangle.Height);
            gl.DrawImageUnscaled(rftagBmp, new Rectangle(realRfTagRectangle.Left, realRfTagRectangle.Top, realRfTagRectangle.Width, realRfTagRectangle.Height));

            gl.Save();

            // The label image with the tag image painted over it is written to the temp path,
            // which this method returns.
            bitmap.Save(tempFile);

            // The graphics object is disposed before the bitmap it draws on, and everything is
            // released before the source file is deleted.
            gl.Dispose();
            rftagImage.Dispose();
            rftagBmp.Dispose();
            bitmap.Dispose();

            // The source label image is deleted, so after this call the caller should use only the
            // returned temp path.
            if (labelImagePath != null)
                File.Delete(labelImagePath);

            return tempFile;
        }

        #endregion RFTag image generation

        #region RFTag comparing

        /// <summary>
        /// Both output lists are created new, then filled in step: first with the six native value
        /// differences, then with each ID from getPropertiesIDList in that list's order. Row i of
        /// one list matches row i of the other. objToCompare must wrap an RfTag because its native
        /// object is cast directly.
        /// </summary>
        public override void GetDifferentProperties(LabelObject objToCompare,
            out PropertyGridList thisObjChangedPropList,
            out PropertyGridList objToCompareChangedPropList)
        {
            thisObjChangedPropList = new PropertyGridList();
            objToCompareChangedPropList = new PropertyGridList();

            RfTag rfTag = (RfTag)this.NativeObject;
            RfTag rfTagToCompare = (RfTag)objToCompare.NativeObject;

            addDifferensNativeProperties(ref thisObjChangedPropList, ref objToCompareChangedPropList, objToCompare.NativeObject);

            List<RfTagPropertyType> propertyIDList = getPropertiesIDList();
            foreach (RfTagPropertyType propertyID in propertyIDList)
            {
                addDifferentObjectProperties(propertyID, rfTag, rfTagToCompare, ref thisObjChangedPropList, ref objToCompareChangedPropList);
            }
        }

        /// <summary>
        /// A new list is built on each call. Its order sets the row order of the property
        /// comparison, and an ID missing from it is never compared.
        /// </summary>
        private List<RfTagPropertyType> getPropertiesIDList()
        {
            return new List<RfTagPropertyType>()
            {
                RfTagPropertyType.rftagBlockConstraintDescription,
                RfTagPropertyType.rftagBlockConstraintMessage,
                RfTagPropertyType.rftagBlockConstraintOperator,
                RfTagPropertyType.rftagBlockFormat,
                RfTagPropertyType.rftagDataBackColor,
                RfTagPropertyType.rftagModelClass,
                RfTagPropertyType.rftagHeight,
                RfTagPropertyType.rftagKey,
                RfTagPropertyType.rftagLockCode,
                RfTagPropertyType.rftagRestoreFormatFile,
                RfTagPropertyType.rftagLeft,
                RfTagPropertyType.rftagName,
                RfTagPropertyType.rftagOpenedLSA,
                RfTagPropertyType.rftagTempoUnit,
                RfTagPropertyType.rftagErrorCode,
                RfTagPropertyType.rftagProgrammingFlow,
                RfTagPropertyType.rftagDataIsVisible,
                RfTagPropertyType.rftagAppDefImageData,
                RfTagPropertyType.rftagDefaultImageData,
                RfTagPropertyType.rftagErrorImageData,
                RfTagPropertyType.rftagSelectedImageData,
                RfTagPropertyType.rftagDataLength,
                RfTagPropertyType.rftagTempoUnitIsSet,
                RfTagPropertyType.rftagPasswordIsSet,
                RfTagPropertyType.rftagProtectFormatFile,
                RfTagPropertyType.rftagRestoreFormatFileIsSet,
                RfTagPropertyType.rftagModelName,
                RfTagPropertyType.rftagDataType,
                RfTagPropertyType.rftagTop,
                RfTagPropertyType.rftagProtectFormatFileIsSet,
                RfTagPropertyType.rftagInitialisationCode,
                RfTagPropertyType.rftagRestoreTag,
                RfTagPropertyType.rftagTempoMsg,
                RfTagPropertyType.rftagRestoreTagIsSet,
                RfTagPropertyType.rftagFormatFileIsTempo,
                RfTagPropertyType.rftagFlowReadDataFormat,
                RfTagPropertyType.rftagTagID,
                RfTagPropertyType.rftagWidth,
                RfTagPropertyType.rftagOpenDatabaseConnection,
                RfTagPropertyType.rftagWorkingLSA,
                RfTagPropertyType.rftagDataForeColor,
            };
        }

        /// <summary>
        /// Handles three cases. If both tags have the property and their value texts differ, with
        /// null counted as empty text, each list gets its own converted value. If only this tag has
        /// the property, the other side shows Undefined, and the reverse when only the compared tag
        /// has it. Equal texts, or a property missing on both sides, add nothing. For example, null
        /// against "" is treated as equal, while "5" against null shows "5" and an empty value.
        /// </summary>
        private void addDifferentObjectProperties(RfTagPropertyType propertyID,
            RfTag rfTag,
            RfTag rfTagToCompare,
            ref PropertyGridList thisObjChangedPropList,
            ref PropertyGridList objToCompareChangedPropList)
            {
                // Both values default to an empty string, so convertPropertyByID never receives
                // null even when a native value is null.
                object rfTagValue = string.Empty;
                object rfTagToCompareValue = string.Empty;
                if (rfTag.GetPropertyID(propertyID) != null 
                    && rfTagToCompare.GetPropertyID(propertyID) != null
                    && (rfTagToCompare.GetPropertyID(propertyID).Value == null ? string.Empty 
                        : rfTagToCompare.GetPropertyID(propertyID).Value.ToString()) 
                    != (rfTag.GetPropertyID(propertyID).Value == null ? string.Empty
                        : rfTag.GetPropertyID(propertyID).Value.ToString()))
                {
                    if (rfTag.GetPropertyID(propertyID).Value != null)
                    {
                        rfTagValue = rfTag.GetPropertyID(propertyID).Value;
                    }
                    if (rfTagToCompare.GetPropertyID(propertyID).Value != null)
                    {
                        rfTagToCompareValue = rfTagToCompare.GetPropertyID(propertyID).Value;
                    }

                    thisObjChangedPropList.Add(new CustomProperty(
                        CoreResources.ResourceManager.GetString(((RfTagPropertyType)rfTag.GetPropertyID(propertyID).ID).ToString()),
                        convertPropertyByID(propertyID, rfTagValue), true, true));
                    objToCompareChangedPropList.Add(new CustomProperty(
                        CoreResources.ResourceManager.GetString(((RfTagPropertyType)rfTagToCompare.GetPropertyID(propertyID).ID).ToString()),
                        convertPropertyByID(propertyID, rfTagToCompareValue), true, true));
                }
                else if (rfTag.GetPropertyID(propertyID) != null && rfTagToCompare.GetPropertyID(propertyID) == null)
                {
                    if (rfTag.GetPropertyID(propertyID).Value != null)
                        rfTagValue = rfTag.GetPropertyID(propertyID).Value;
                    
                    thisObjChangedPropList.Add(new CustomProperty(
                        CoreResources.ResourceManager.GetString(((RfTagPropertyType)rfTag.GetPropertyID(propertyID).ID).ToString()),
                        convertPropertyByID(propertyID, rfTagValue), true, true));
                    objToCompareChangedPropList.Add(new CustomProperty(
                        CoreResources.ResourceManager.GetString(((RfTagPropertyType)rfTag.GetPropertyID(propertyID).ID).ToString()),
                        CoreResources.Undefined, true, true));
                }
                else if (rfTag.GetPropertyID(propertyID) == null && rfTagToCompare.GetPropertyID(propertyID) != null)
                {
                    if (rfTagToCompare.GetPropertyID(propertyID).Value != null)
                        rfTagToCompareValue = rfTagToCompare.GetPropertyID(propertyID).Value;

                    thisObjChangedPropList.Add(new CustomProperty(
                        CoreResources.ResourceManager.GetString(((RfTagPropertyType)rfTagToCompare.GetPropertyID(propertyID).ID).ToString()),
                        CoreResources.Undefined, true, true));
                    objToCompareChangedPropList.Add(new CustomProperty(
                        CoreResources.ResourceManager.GetString(((RfTagPropertyType)rfTagToCompare.GetPropertyID(propertyID).ID).ToString()),
                        convertPropertyByID(propertyID, rfTagToCompareValue), true, true));
                }
            }

            /// <summary>
            /// Turns block and field data type enum names into localized format names. Unknown
            /// names are returned unchanged.
            /// </summary>
            private string convertFormat(string value)
           {
                switch (value)
                {
                    case "rftagBlockNone":
                        return CoreResources.None;
                    case "rftagBlockAnsi":
                        return CoreResources.Ansi;
                    case "rftagBlockDate":
                        return CoreResources.Date;
                    case "rftagBlockHexa":
                        return CoreResources.Hexa;
                    case "rftagBlockInteger":
                        return CoreResources.Integer;
                    case "rftagBlockReal":
                        return CoreResources.Real;
                    case "rftagBlockStructured":
                        return CoreResources.Structured;
                    case "rftagBlockUnicode":
                        return CoreResources.Unicode;
                    default:
                        return value;
                }
            }

        #region BlocksAndFields comparing

            /// <summary>
            /// Returns false when the names or block counts differ. Otherwise it checks the blocks
            /// in index order and returns true at the first index whose blocks are not equal, and
            /// false only if every block matches. For example, with three blocks where block 1
            /// differs, the loop returns true at index 1. The cast of toCompare throws if it is not
            /// a CSRfTagLabelObject.
            /// </summary>
            public bool IsRfTagComparable(LabelObject toCompare)
            {
                if (!IsBlocksComparable((CSRfTagLabelObject)toCompare))
                    return false;
                for (int i = 0; i < ((RfTag)this.nativeObject).BlockCount; ++i)
                {
                    if (!IsBlockEquals(((RfTag)toCompare.NativeObject).GetBlock(i), i))
                        return true;
                }
                return false;
            }

            
            /// <summary>
            /// Blocks at the same index are first compared by name and by the text of their
            /// attributes and data type. After that, only this tag's block decides what else
            /// counts. If it has no linked object, the values are compared as text. If it has one,
            /// only the linked object names are compared and the values are ignored.
            /// </summary>
            private bool IsBlockEquals(RfTagBlock blockToCompare, int blockIndex)
            {
                if ((((RfTag)this.nativeObject).GetBlock(blockIndex).Name != blockToCompare.Name) ||
                    (((RfTag)this.nativeObject).GetBlock(blockIndex).Attributes.ToString() != blockToCompare.Attributes.ToString()) ||
                    (((RfTag)this.nativeObject).GetBlock(blockIndex).DataType.ToString() != blockToCompare.DataType.ToString())
                   )
                    return false;
                if ((((RfTag)this.nativeObject).GetBlock(blockIndex).LinkedObjectName.Equals(string.Empty) && ((RfTag)this.nativeObject).GetBlock(blockIndex).Value.ToString() != blockToCompare.Value.ToString())
                    || (!((RfTag)this.nativeObject).GetBlock(blockIndex).LinkedObjectName.Equals(string.Empty) && ((RfTag)this.nativeObject).GetBlock(blockIndex).LinkedObjectName != blockToCompare.LinkedObjectName))
                    return false;
                return true;
            }

            /// <summary>
            /// Name and data type must match. Values are compared only when neither field is
            /// linked, and linked names only when both are linked. A linked field against an
            /// unlinked one therefore counts as equal once name and type agree.
            /// </summary>
            private bool IsFieldsEquals(BlockField nativeField, BlockField fieldToCompare)
            {
                if ((nativeField.Name != fieldToCompare.Name)
                   || (nativeField.DataType.ToString() != fieldToCompare.DataType.ToString()))
                    return false;
                if (((nativeField.LinkedObjectName.Equals(string.Empty) && fieldToCompare.LinkedObjectName.Equals(string.Empty)) && (nativeField.Value.ToString() != fieldToCompare.Value.ToString()))
                    || (!(nativeField.LinkedObjectName.Equals(string.Empty)) && !(fieldToCompare.LinkedObjectName.Equals(string.Empty)) && (nativeField.LinkedObjectName != fieldToCompare.LinkedObjectName)))
                    return false;
                return true;
            }

            /// <summary>
            /// Fields can be compared one by one only when both blocks have the same field count
            /// and compare equal on FieldsStructure. Otherwise the field loop is skipped entirely.
            /// </summary>
            private bool IsFieldComparable(RfTagBlock nativeBlockToCompare, RfTagBlock blockToCompare)
            {
                if (nativeBlockToCompare.FieldCount == blockToCompare.FieldCount
                   && nativeBlockToCompare.FieldsStructure == blockToCompare.FieldsStructure)
                    return true;
                return false;
            }

            /// <summary>
            /// True when every bit of attributeToCheck is present in supportedAttributes. For
            /// example, supported Read|Lock checked against Lock gives true, and checked against
            /// Verify gives false. A zero attributeToCheck always gives true.
            /// </summary>
            private bool IsAttributeSupported(RfTagBlockAttribute supportedAttributes, RfTagBlockAttribute attributeToCheck)
            {
                if ((supportedAttributes & attributeToCheck) == attributeToCheck)
                    return true;
                else
                    return false;
            }

            /// <summary>
            /// Convert.ToString turns a null object into an empty string. The text is then cut at
            /// its first NUL character, so "ABC\0\0" is shown as "ABC".
            /// </summary>
            private string ConvertValue(object value)
            {
                string strValue = Convert.ToString(value);
                if (strValue.IndexOf("\0") > -1)
                    return strValue.Substring(0, strValue.IndexOf("\0"));
                else
                    return strValue;
            }
            

            /// <summary>
            /// A blank or whitespace-only linked name is shown as the None text in lower case
            /// inside parentheses.
            /// </summary>
            private string ConvertDataSource(string linkedObjectName)
            {
                if (linkedObjectName.Trim().Equals(string.Empty))
                    return string.Format("({0})",CoreResources.None.ToLower());
                return linkedObjectName;
            }

            /// <summary>
            /// Entries are keyed by the table's column names so FillBlocksRow can read them back.
            /// For Access: a set read bit gives BlockAccess_1. If read is supported but not set, a
            /// supported and set write bit gives BlockAccess_2, and no supported write bit gives
            /// NonSupported. If read is supported but not set and write is supported but not set,
            /// no Access entry is added, and FillBlocksRow then stores an empty string.
            /// </summary>
            private Hashtable ExtractAttributes(RfTagBlock block, BlocksDataSet.BlocksDataTable table)
            {
                Hashtable hashtable = new Hashtable();
                if (IsAttributeSupported(block.SupportedAttributes, RfTagBlockAttribute.rftagLSAReadAttribute))
                {
                    if ((block.Attributes & RfTagBlockAttribute.rftagLSAReadAttribute) ==
                        RfTagBlockAttribute.rftagLSAReadAttribute)
                        hashtable.Add(table.AccessColumn.ColumnName, CoreResources.BlockAccess_1);
                    else if (IsAttributeSupported(block.SupportedAttributes, RfTagBlockAttribute.rftagLSAWriteAttribute))
                    {
                        if ((block.Attributes & RfTagBlockAttribute.rftagLSAWriteAttribute) ==
                            RfTagBlockAttribute.rftagLSAWriteAttribute)
                            hashtable.Add(table.AccessColumn.ColumnName, CoreResources.BlockAccess_2);
                    }
                    else
                        hashtable.Add(table.AccessColumn.ColumnName, CoreResources.NonSupported);
                }
                else
                    hashtable.Add(table.AccessColumn.ColumnName, CoreResources.NonSupported);

                // The first else belongs to the inner test of the Lock bit, and the outer else to
                // the support test. So a supported lock shows locked or unlocked, and an
                // unsupported one shows NonSupported. Verify below follows the same pattern.
                if (IsAttributeSupported(block.SupportedAttributes, RfTagBlockAttribute.rftagLSALockAttribute))
                    if ((block.Attributes & RfTagBlockAttribute.rftagLSALockAttribute) == RfTagBlockAttribute.rftagLSALockAttribute)
                        hashtable.Add(table.LockColumn.ColumnName, CoreResources.BlockLock);
                    else
                        hashtable.Add(table.LockColumn.ColumnName, CoreResources.BlockUnlock);
                else
                    hashtable.Add(table.LockColumn.ColumnName, CoreResources.NonSupported);

                if (IsAttributeSupported(block.SupportedAttributes, RfTagBlockAttribute.rftagLSAVerifyAttribute))
                    if ((block.Attributes & RfTagBlockAttribute.rftagLSAVerifyAttribute) == RfTagBlockAttribute.rftagLSAVerifyAttribute)
                        hashtable.Add(table.VerifyColumn.ColumnName, CoreResources.BlockVerify);
                    else
                        hashtable.Add(table.VerifyColumn.ColumnName, CoreResources.BlockNonVerify);
                else
                    hashtable.Add(table.VerifyColumn.ColumnName, CoreResources.NonSupported);

                return hashtable;
            }

            /// <summary>
            /// Builds a row but does not add it, so the caller decides which table receives it and
            /// when. The index and type are stored as text, and Access, Lock and Verify come from
            /// ExtractAttributes.
            /// </summary>
            private BlocksDataSet.BlocksRow FillBlocksRow(BlocksDataSet.BlocksDataTable blocksTable
               , RfTagBlock blockToInsert)
            {
                BlocksDataSet.BlocksRow row = blocksTable.NewBlocksRow();
                row.Index = blockToInsert.Index.ToString();
                row.Type = blockToInsert.Name.ToString();
                row.Value =  ConvertValue(blockToInsert.Value);
                row.Format = convertFormat(blockToInsert.DataType.ToString());
                row.DataSource = ConvertDataSource(blockToInsert.LinkedObjectName);

                Hashtable attributes = ExtractAttributes(blockToInsert, blocksTable);
                row.Access = Convert.ToString(attributes[blocksTable.AccessColumn.ColumnName]);
                row.Lock = Convert.ToString(attributes[blocksTable.LockColumn.ColumnName]);
                row.Verify = Convert.ToString(attributes[blocksTable.VerifyColumn.ColumnName]);
                return row;
            }

            /// <summary>
            /// The empty Index marks the row as a field that belongs to the block above it. Access,
            /// Lock and Verify are copied from the last row already in the table. Callers add the
            /// block row before its fields, and each field row carries the same copied values, so
            /// the last row always holds the block's values. The table therefore needs at least one
            /// row before this call.
            /// </summary>
            private BlocksDataSet.BlocksRow FillFieldsRow(BlocksDataSet.BlocksDataTable blocksTable
         , RfTagBlock blockToInsert, int fieldIndex)
            {
                BlocksDataSet.BlocksRow row = blocksTable.NewBlocksRow();
                row.Index = string.Empty;
                row.Type = blockToInsert.GetField(fieldIndex).Name.ToString();
                row.Value = ConvertValue(blockToInsert.GetField(fieldIndex).Value.ToString());
                row.Format = convertFormat(blockToInsert.GetField(fieldIndex).DataType.ToString());
                row.DataSource = ConvertDataSource(blockToInsert.GetField(fieldIndex).LinkedObjectName);
                row.Access = Convert.ToString(((BlocksDataSet.BlocksRow)blocksTable.Rows[blocksTable.Rows.Count - 1]).Access);
                row.Lock = Convert.ToString(((BlocksDataSet.BlocksRow)blocksTable.Rows[blocksTable.Rows.Count - 1]).Lock);
                row.Verify = Convert.ToString(((BlocksDataSet.BlocksRow)blocksTable.Rows[blocksTable.Rows.Count - 1]).Verify);
                return row;
            }

            /// <summary>
            /// Only this tag's blocks are walked. In Change mode, each differing block is paired
            /// with the compared tag's block at the same index. The compared tag therefore needs at
            /// least as many blocks, which IsBlocksComparable checks. Deletion and Addition list
            /// every block and field of this tag in the first table and leave the second empty. Any
            /// other change type returns both tables empty.
            /// </summary>
            public DataSet GetDifferentBlocks(CSRfTagLabelObject objectToCompare, ChangeType changeType)
            {
                RfTag nativeRfTag = (RfTag)this.nativeObject;

                DataSet dataSet = new DataSet();

                BlocksDataSet.BlocksDataTable blocksTable = new BlocksDataSet.BlocksDataTable();
                BlocksDataSet.BlocksDataTable blocksTableToCompare = new BlocksDataSet.BlocksDataTable();

                for (int i = 0, cnt = nativeRfTag.BlockCount; i < cnt; ++i)
                {
                    if (changeType.Equals(ChangeType.Change))
                    {
                        FillTablesWithDifferentBlocks(i,nativeRfTag,objectToCompare.NativeObject,blocksTable,blocksTableToCompare);
                    }
                    else if (changeType.Equals(ChangeType.Deletion) || changeType.Equals(ChangeType.Addition))
                    {
                        FillWholeBlockTable(blocksTable, i, nativeRfTag);
                    }
                }
                // The two tables are given fixed names, Blocks and BlocksToCompare, before being
                // added to the returned DataSet in that order.
                blocksTable.TableName = "Blocks";
                blocksTableToCompare.TableName = "BlocksToCompare";
                dataSet.Tables.Add(blocksTable);
                dataSet.Tables.Add(blocksTableToCompare);
                return dataSet;
            }

            /// <summary>
            /// Fills given tables with different blocks and their fields
            /// </summary>
            /// <param name="blockIndex">Block's index used in comparing</param>
            /// <param name="nativeRfTag">RF tag object that used in comparing</param>
            /// <param name="nativeObjectToCompare">RF tag object to compare</param>
            /// <param name="blocksTable">Table that filled with different blocks from nativeRfTag (first rf tag)</param>
            /// <param name="blocksTableToCompare">Table that filled with different blocks from nativeObjectToCompare (second rf tag)</param>
            private void FillTablesWithDifferentBlocks(int blockIndex,RfTag nativeRfTag, object nativeObjectToCompare
                            , BlocksDataSet.BlocksDataTable blocksTable,BlocksDataSet.BlocksDataTable blocksTableToCompare)
            {
                // Blocks that are equal add no rows. Otherwise one block row goes into each table,
                // followed by the differing fields, so the two tables stay aligned row for row.
                RfTagBlock blockToCompare = ((RfTag)nativeObjectToCompare).GetBlock(blockIndex);
                
                if (IsBlockEquals(blockToCompare, blockIndex))
                    return;

                blocksTable.AddBlocksRow(FillBlocksRow(blocksTable, nativeRfTag.GetBlock(blockIndex)));
                blocksTableToCompare.AddBlocksRow(FillBlocksRow(blocksTableToCompare, blockToCompare));
                FillTablesWithDifferentFields(blocksTable, blocksTableToCompare, blockIndex, nativeRfTag, blockToCompare);
            }

            /// <summary>
            /// Fill two tables with different fields block by block
            /// </summary>
            /// <param name="blocksTable">Table that filled with different fields from nativeRfTag</param>
            /// <param name="blocksTableToCompare">Table that filled with different blocks from rftagBlockToCompare</param>
            /// <param name="blockIndex">Block's index used in comparing</param>
            /// <param name="nativeRfTag">RF tag object that used in comparing</param>
            /// <param name="rfTagBlockToCompare">RF tag's block object to compare</param>
            private void FillTablesWithDifferentFields(BlocksDataSet.BlocksDataTable blocksTable, BlocksDataSet.BlocksDataTable blocksTableToCompare
                                   ,int blockIndex, RfTag nativeRfTag, RfTagBlock rfTagBlockToCompare)
            {
                // The loop runs up to the compared block's field count, which the check above has
                // made equal to this block's count. Each differing field adds a row to both
                // tables, keeping them paired.
                if (IsFieldComparable(nativeRfTag.GetBlock(blockIndex), rfTagBlockToCompare))
                {
                    for (int i = 0; i < rfTagBlockToCompare.FieldCount; ++i)
                    {
                        if (!IsFieldsEquals(nativeRfTag.GetBlock(blockIndex).GetField(i), rfTagBlockToCompare.GetField(i)))
                        {
                            blocksTable.AddBlocksRow(FillFieldsRow(blocksTable, nativeRfTag.GetBlock(blockIndex), i));
                            blocksTableToCompare.AddBlocksRow(FillFieldsRow(blocksTableToCompare, rfTagBlockToCompare, i));
                        }
                    }
                }
            }

            /// <summary>
            /// Fill table with complete set of blocks and it's fields
            /// </summary>
            /// <param name="blocksTable">Table that filled blocks with it's fields from nativeRfTag</param>
            /// <param name="blockIndex">Block's index used in comparing</param>
            /// <param name="nativeRfTag">RF tag object that used in comparing</param>
            private void FillWholeBlockTable(BlocksDataSet.BlocksDataTable blocksTable,int blockIndex,RfTag nativeRfTag)
            {
                // The block row is added before its fields because FillFieldsRow copies Access,
                // Lock and Verify from the last row in the table.
                blocksTable.AddBlocksRow(FillBlocksRow(blocksTable, nativeRfTag.GetBlock(blockIndex)));
                for (int j = 0; j < nativeRfTag.GetBlock(blockIndex).FieldCount; ++j)
                {
                    blocksTable.AddBlocksRow(FillFieldsRow(blocksTable, nativeRfTag.GetBlock(blockIndex), j));
                }
                            
            }
            #endregion BlocksAndFields comparing

        #endregion RFTag comparing
    }

}
