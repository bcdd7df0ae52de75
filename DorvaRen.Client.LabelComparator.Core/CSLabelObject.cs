using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using DorvaRen.Client.LabelComparator.Core.Localization.CoreResources;

namespace DorvaRen.Client.LabelComparator.Core
{
    /// <summary>
    /// Base of every wrapper of a native label object. Its properties are read by reflection on
    /// the type named by RCWType, loaded from Lppanet.dll in the current directory, and each row
    /// is captioned through CoreResources and shown through convertProperty.
    /// </summary>
    public abstract class CSLabelObject : LabelObject
    {
        private static readonly List<string> SizeProperties = new List<string> { "Left", "Top", "Width", "Height", "X", "Y" };

        protected CSLabelObject(object nativeObject)
            : base(nativeObject)
        {
        }

        /// <summary>
        /// Drawable objects take their place and size from the native draw object; they are kept in
        /// label units and scaled to the drawing surface in Draw.
        /// </summary>
        protected CSLabelObject(Tkx.Lppa.DocObjectType type, object nativeObject, int labelHeight, int labelWidth)
            : base(nativeObject)
        {
            ObjectType = type;
            LabelHeight = labelHeight;
            LabelWidth = labelWidth;
            Tkx.Lppa.DrawObject drawObject = nativeObject as Tkx.Lppa.DrawObject;
            if (drawObject != null)
            {
                Left = drawObject.Left;
                Top = drawObject.Top;
                Width = drawObject.Width;
                Height = drawObject.Height;
            }
        }

        internal Tkx.Lppa.DocObjectType ObjectType { get; }

        public int Left { get; protected set; }

        public int Top { get; protected set; }

        public int Width { get; protected set; }

        public int Height { get; protected set; }

        public int LabelHeight { get; protected set; }

        public int LabelWidth { get; protected set; }

        public Color SelectionBorderColor { get; set; }

        public float SelectionBorderWidth { get; set; }

        /// <summary>
        /// Full name of the native type whose properties are listed; by default the runtime type of
        /// the native object.
        /// </summary>
        protected virtual string RCWType
        {
            get { return nativeObject.GetType().FullName; }
        }

        /// <summary>
        /// A new list on each read, so subclasses can add their own names to it.
        /// </summary>
        protected virtual List<string> NotDisplayedFields
        {
            get { return new List<string>(); }
        }

        public override INode ParentNode
        {
            get { return null; }
        }

        public override string ObjectName
        {
            get { return ((Tkx.Lppa.DocObject)nativeObject).Name; }
        }

        public override string DisplayName
        {
            get { return ObjectName; }
        }

        public virtual string Name
        {
            get { return ObjectName; }
        }

        /// <summary>
        /// The localized type name, as the Type row shows it.
        /// </summary>
        internal string TypeName
        {
            get { return convertProperty("Type", ObjectType).ToString(); }
        }

        /// <summary>
        /// Positions and sizes are shown in the label's unit; any other value is returned as it is.
        /// </summary>
        protected virtual object convertProperty(string propertyName, object propertyValue)
        {
            if (SizeProperties.Contains(propertyName) && propertyValue is int)
            {
                return CSHelper.FixCodesoftSizeStr((int)propertyValue);
            }
            return propertyValue;
        }

        private PropertyInfo[] RCWProperties
        {
            get { return Assembly.LoadFile(Path.Combine(Context.CurrentDirectory, "Lppanet.dll")).GetType(RCWType).GetProperties(); }
        }

        private static string Caption(string propertyName)
        {
            return CoreResources.ResourceManager.GetString(propertyName) ?? propertyName;
        }

        public override PropertyGridList GetProperties()
        {
            PropertyGridList res = new PropertyGridList();
            List<string> notDisplayedFields = NotDisplayedFields;
            foreach (PropertyInfo prop in RCWProperties)
            {
                // Each property is read separately so one failing getter only drops that row.
                try
                {
                    object value = prop.GetValue(nativeObject, null);
                    if (notDisplayedFields.Contains(prop.Name) || value == null)
                        continue;
                    res.Add(new CustomProperty(Caption(prop.Name), convertProperty(prop.Name, value), true, true));
                }
                catch (Exception) { }
            }
            return res;
        }

        /// <summary>
        /// One row pair for each property whose shown values differ; a property null on either
        /// side is skipped.
        /// </summary>
        public override void GetDifferentProperties(LabelObject objToCompare, out PropertyGridList thisObjChangedPropList, out PropertyGridList objToCompareChangedPropList)
        {
            thisObjChangedPropList = new PropertyGridList();
            objToCompareChangedPropList = new PropertyGridList();
            List<string> notDisplayedFields = NotDisplayedFields;
            foreach (PropertyInfo prop in RCWProperties)
            {
                try
                {
                    object thisValue = prop.GetValue(nativeObject, null);
                    object otherValue = prop.GetValue(objToCompare.NativeObject, null);
                    if (notDisplayedFields.Contains(prop.Name) || thisValue == null || otherValue == null)
                        continue;
                    object thisShown = convertProperty(prop.Name, thisValue);
                    object otherShown = convertProperty(prop.Name, otherValue);
                    if (thisShown.ToString() != otherShown.ToString())
                    {
                        thisObjChangedPropList.Add(new CustomProperty(Caption(prop.Name), thisShown, true, true));
                        objToCompareChangedPropList.Add(new CustomProperty(Caption(prop.Name), otherShown, true, true));
                    }
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Outlines the object's rectangle, scaled from label units to the visible bounds of the
        /// surface.
        /// </summary>
        public virtual void Draw(Graphics surface, Color color, float selectionBorderWidth)
        {
            surface.PageUnit = GraphicsUnit.Pixel;
            RectangleF bounds = surface.VisibleClipBounds;
            float x = bounds.Width * Left / LabelWidth;
            float y = bounds.Height * Top / LabelHeight;
            float w = bounds.Width * Width / LabelWidth;
            float h = bounds.Height * Height / LabelHeight;
            using (Pen pen = new Pen(color, selectionBorderWidth))
            {
                surface.DrawRectangle(pen, x, y, w, h);
            }
        }

        public void DrawSelectionBorder(Graphics g)
        {
            Draw(g, SelectionBorderColor, SelectionBorderWidth);
        }
    }
}
