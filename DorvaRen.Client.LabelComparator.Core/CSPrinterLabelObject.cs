/*
 * Wraps printer settings held in a CSPrinter. It lists and compares each public property found by
 * reflection on the native object's runtime type, except names on its own blacklist, and uses the
 * raw values rather than convertProperty. Both GetProperties and GetDifferentProperties return
 * empty lists when the native object is not a CSPrinter. A property whose getter throws is left
 * out. Row captions come from the resources, keyed by property name.
 */
using System;
using System.Collections.Generic;
using Tkx.Lppa;
using DorvaRen.Client.LabelComparator.Core.Localization.CoreResources;
using System.Drawing;

namespace DorvaRen.Client.LabelComparator.Core
{
    /// <summary>
    /// Wraps printer settings, listing every reflected public property except a blacklist.
    /// </summary>
    public class CSPrinterLabelObject : CSLabelObject
    {
        /// <summary>
        /// Replaces the base hidden-field list entirely. It is set once in the constructor and
        /// returned by NotDisplayedFields.
        /// </summary>
        private List<string> _notDisplayedFields;
        public CSPrinterLabelObject(object nativeObject) : base(nativeObject)
        {
            // Names excluded from display and comparison, mostly back references and large name
            // lists.
            _notDisplayedFields = new List<string>
            {
                "Application",
                "CheckPrinter",
                "CountryCode",
                "csParent",
                "csPrinter",
                "DeviceCodeNames",
                "DeviceFontNames",
                "Parent",
                "WindowsCodeNames",
                "WindowsFontNames"
            };
        }

        protected override string RCWType
        {
            // Any caller that reads RCWType on this wrapper gets an ApplicationException.
            get { throw new ApplicationException(CoreResources.ApplicationExceptionNonSupportedOperation); }
        }

        public override string ObjectName
        {
            get
            {
                // A fixed name. DisplayName uses its own resource rather than a lookup by this
                // name.
                return "PrinterProperties";
            }
        }

        public override string DisplayName
        {
            get
            {
                return CoreResources.PrinterProperties;
            }
        }

        protected override List<string> NotDisplayedFields
        {
            get { return _notDisplayedFields; }
        }

        public override PropertyGridList GetProperties()
        {
            var res = new PropertyGridList();

            var nativePrinter = nativeObject as CSPrinter;

            if (nativePrinter == null)
                return res;

            // Reflects on the runtime type, so the rows follow that type's public properties, in
            // an order that Type.GetProperties does not guarantee.
            var props = nativeObject.GetType().GetProperties();

            foreach (var prop in props)
            {
                try
                {
                    if (NotDisplayedFields.Contains(prop.Name))
                        continue;

                    // Raw values are passed here; convertProperty is not applied.
                    res.Add(new CustomProperty(CoreResources.ResourceManager.GetString(prop.Name),
                                               prop.GetValue(nativeObject, null), true, true));
                }
                catch (Exception) { }
            }

            return res;
        }

        protected override object convertProperty(string propertyName, object propertyValue)
        {
            // Turns any value into its text, so propertyValue must be non-null. Neither
            // GetProperties nor GetDifferentProperties in this class calls it.
            return propertyValue.ToString();
        }

        public override void GetDifferentProperties(LabelObject objToCompare, out PropertyGridList thisObjChangedPropList, out PropertyGridList objToCompareChangedPropList)
        {
            thisObjChangedPropList = new PropertyGridList();
            objToCompareChangedPropList = new PropertyGridList();

            var nativePrinter = nativeObject as CSPrinter;

            var objPrinter = objToCompare.NativeObject as CSPrinter;

            if (nativePrinter == null || objPrinter == null)
                return;

            // Properties come from this side's type. Reading one on the other object throws if
            // that object is not of this type, and the catch then skips that property.
            var props = nativePrinter.GetType().GetProperties();

            foreach (var prop in props)
            {
                try
                {
                    // A property null on one side only is reported as changed.
                    if (NotDisplayedFields.Contains(prop.Name))
                        continue;

                    // Equals uses the values' own Equals. Boxed numbers and strings compare by
                    // value, while other reference types compare as their types define.
                    if (!Equals(prop.GetValue(nativeObject, null), prop.GetValue(objToCompare.NativeObject, null)))
                    {
                        // On a difference, both sides get a row under the same caption, with the
                        // values read again from the getters.
                        thisObjChangedPropList.Add(new CustomProperty(CoreResources.ResourceManager.GetString(prop.Name),
                                                                      prop.GetValue(nativeObject, null), true, true));

                        objToCompareChangedPropList.Add(new CustomProperty(CoreResources.ResourceManager.GetString(prop.Name),
                                                                           prop.GetValue(objToCompare.NativeObject, null), true, true));
                    }
                }
                catch (Exception) { }
            }
        }

        public override INode ParentNode
        {
            get { return parentNode; }
        }
        #region Call Delegate
        /// <summary>
        /// Never assigned, so ParentNode returns null for this object.
        /// </summary>
        private INode parentNode;
        #endregion Call Delegate

        public override void Draw(Graphics surface, Color color, float selectionBorderWidth)
        {
            // Do Nothing, non drawable object
        }
    }
}
