// Stand-in for the label-design application's .NET API (Tkx.Lppa), written from the calls of the core.
// It does not reproduce any real product: it reads label files of the stand-in's own plain XML format below.
//
// Label file format (XML without namespace; element and attribute names are case-sensitive):
//
//   <Label Version WindowsGraphicalEmulation IsResolutionIndependentWysiwyg RefreshDatabaseBeforePrinting
//          PrintingOptimizationMode>                           the root; any other root makes the file unreadable
//     <Format LabelWidth LabelHeight SupportType/>
//     <Background Color Picture/>
//     <DocumentProperty Name Value/>                           Name is Title, Subject, Author, Keywords, Comments,
//                                                              Template, LastAuthor or RevisionNumber
//     <Printer Name Port Resolution/>
//     objects, one element each, kept in file order:
//     <Text>, <Barcode>, <Image>, <Line>, <Rectangle>, <Ellipse>, <Polygon>, <Oblique>, <RoundRect>, <OLEObject>,
//     <ListField>, <RichText>, <TextArt>
//       all:                       Name Visible Printable Left Top Width Height AnchorPoint
//       Text, Barcode, Image also: VariableName DataSourceNames (comma-separated variable names)
//       Text:      Value WordWrap WordHyphenation BackMode Alignment FitToFrame, and a child <Font Name Size Bold Italic/>
//       Barcode:   Value Symbology HRAlignment CheckMode HRPosition BackMode Shape HRCheckCharacter InnerRadius
//                  NarrowBarWidth HRGap BarHeight Ratio
//       Image:     FileName VertFlip HorzFlip Negative Method Ratio NumColors
//       Line, Rectangle, Ellipse, Polygon, Oblique, RoundRect: LineWidth BackMode Closed
//       OLEObject: ClassName
//     variables, one element each, kept in file order (all: Name Value Length):
//       <Free>, <Form>, <Database>: Prompt ISO BaseType IncludeInLogFile CounterUse UpdateAfterPrinting Required
//                                   SharedCounter TriggerMode (Form and Database are Free with DS_FORM / DS_DATABASE)
//       <Counter>:     IncludeInLogFile ISO SharedCounter BaseType TriggerMode Increment
//       <Date>:        IncludeInLogFile OffsetVariableObject OffsetValue OffsetUnit Format
//       <Formula>:     Expression IncludeInLogFile ISO SharedCounter CounterUse BaseType TableName DatabaseType TriggerMode
//       <TableLookup>: IncludeInLogFile ISO SharedCounter CounterUse BaseType TableName DatabaseType TriggerMode
//     <RfTag Name Frequency ISO Language MeasureSystem Memory>  at most one (the first counts)
//       <Property ID Value/>                                  ID is a RfTagPropertyType name
//       <Block Index Name Attributes SupportedAttributes DataType Value LinkedObjectName FieldsStructure>
//         <Field Name DataType Value LinkedObjectName/>
//       </Block>
//     </RfTag>
//   </Label>
//
// Each attribute sets the property of the same name. Numbers are decimal (ints may also be 0x hex; Size uses a '.'),
// booleans true/false (or 1/0), enums are member names (flag enums: names separated by commas, e.g.
// "rftagLSAReadAttribute, rftagLSAWriteAttribute"). Sizes and positions are thousandths of the measure unit (100000
// = 100 mm), LineWidth, InnerRadius, NarrowBarWidth, HRGap and BarHeight hundredths, Ratio tenths; Color is 0xRRGGBB.
// Unknown elements and attributes, and values that do not convert, are ignored.
// Missing attributes get plain defaults: 0, false, "", an enum's first member; except Visible and Printable true,
// BackMode 1 (transparent), NumColors 16777216, Background Color 0xFFFFFF, Font Arial 10, a variable's Length the length
// of its Value, a block's Index its position among the blocks.
// RfTag property values: null when the Value attribute is missing; rftagDataIsVisible, rftagFlowReadDataFormat,
// rftagFormatFileIsTempo, rftagLeft, rftagTop, rftagWidth and rftagHeight are ints (0 when not a number);
// rftagErrorCode, rftagModelClass, rftagBlockFormat, rftagDataLength, rftagDataBackColor and rftagDataForeColor are
// ints when they are numbers; every other value is a string.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Security;
using System.Xml;
using System.Xml.Linq;

namespace Tkx.Lppa
{
    internal static class LabelReader
    {
        private static readonly RfTagPropertyType[] IntProperties =
        {
            RfTagPropertyType.rftagDataIsVisible, RfTagPropertyType.rftagFlowReadDataFormat,
            RfTagPropertyType.rftagFormatFileIsTempo, RfTagPropertyType.rftagLeft, RfTagPropertyType.rftagTop,
            RfTagPropertyType.rftagWidth, RfTagPropertyType.rftagHeight,
        };

        private static readonly RfTagPropertyType[] NumericCodeProperties =
        {
            RfTagPropertyType.rftagErrorCode, RfTagPropertyType.rftagModelClass, RfTagPropertyType.rftagBlockFormat,
            RfTagPropertyType.rftagDataLength, RfTagPropertyType.rftagDataBackColor, RfTagPropertyType.rftagDataForeColor,
        };

        /// <summary>The document read from the file, or null when the file is missing, not XML or has another root.</summary>
        internal static Document Read(Application application, string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }

            XDocument xml;
            try
            {
                xml = XDocument.Load(fileName);
            }
            catch (IOException)
            {
                return null;
            }
            catch (XmlException)
            {
                return null;
            }
            catch (UnauthorizedAccessException)
            {
                return null;
            }
            catch (ArgumentException)
            {
                return null;
            }
            catch (NotSupportedException)
            {
                return null;
            }
            catch (SecurityException)
            {
                return null;
            }

            XElement root = xml.Root;
            if (root == null || root.Name.LocalName != "Label")
            {
                return null;
            }

            Document document = new Document(application, Path.GetFileName(fileName));
            Apply(document, root);
            List<DocObject> objects = new List<DocObject>();
            List<Variable> variables = new List<Variable>();
            foreach (XElement element in root.Elements())
            {
                string name = element.Name.LocalName;
                DocObject docObject = CreateObject(name);
                Variable variable = CreateVariable(name);
                if (docObject != null)
                {
                    Apply(docObject, element);
                    Text text = docObject as Text;
                    if (text != null && element.Element("Font") != null)
                    {
                        Apply(text.Font, element.Element("Font"));
                    }
                    objects.Add(docObject);
                }
                else if (variable != null)
                {
                    Apply(variable, element);
                    if (element.Attribute("Length") == null)
                    {
                        variable.Length = variable.Value.Length;
                    }
                    variables.Add(variable);
                }
                else if (name == "Format")
                {
                    Apply(document.Format, element);
                }
                else if (name == "Background")
                {
                    Apply(document.Background, element);
                }
                else if (name == "Printer")
                {
                    Apply(document.Printer, element);
                }
                else if (name == "DocumentProperty")
                {
                    DocumentProperty property = document.BuiltInDocumentProperties.Find((string)element.Attribute("Name"));
                    if (property != null)
                    {
                        property.Value = (string)element.Attribute("Value") ?? string.Empty;
                    }
                }
                else if (name == "RfTag" && document.Tag == null)
                {
                    document.Tag = ReadRfTag(element);
                }
            }
            document.DocObjects = new DocObjects(objects);
            document.Variables = new Variables(variables);
            return document;
        }

        private static DocObject CreateObject(string elementName)
        {
            switch (elementName)
            {
                case "Text":
                    return new Text();
                case "Barcode":
                    return new Barcode();
                case "Image":
                    return new ImageObject();
                case "Line":
                    return new Shape(DocObjectType.SHAPE_LINE);
                case "Rectangle":
                    return new Shape(DocObjectType.SHAPE_RECT);
                case "Ellipse":
                    return new Shape(DocObjectType.SHAPE_ELLIPSE);
                case "Polygon":
                    return new Shape(DocObjectType.SHAPE_POLYGON);
                case "Oblique":
                    return new Shape(DocObjectType.SHAPE_OBLIQUE);
                case "RoundRect":
                    return new Shape(DocObjectType.SHAPE_ROUNDEDRECT);
                case "OLEObject":
                    return new OLEObject();
                case "ListField":
                    return new DrawObject(DocObjectType.LISTFIELD_OBJ);
                case "RichText":
                    return new DrawObject(DocObjectType.RICHTEXT_OBJ);
                case "TextArt":
                    return new DrawObject(DocObjectType.TEXTART_OBJ);
                default:
                    return null;
            }
        }

        private static Variable CreateVariable(string elementName)
        {
            switch (elementName)
            {
                case "Free":
                    return new Free(DataSourceType.DS_FREE);
                case "Form":
                    return new Free(DataSourceType.DS_FORM);
                case "Database":
                    return new Free(DataSourceType.DS_DATABASE);
                case "Counter":
                    return new Counter();
                case "Date":
                    return new DateTime();
                case "Formula":
                    return new Formula();
                case "TableLookup":
                    return new TableLookup();
                default:
                    return null;
            }
        }

        private static RfTag ReadRfTag(XElement element)
        {
            RfTag tag = new RfTag();
            Apply(tag, element);
            foreach (XElement child in element.Elements())
            {
                if (child.Name.LocalName == "Property")
                {
                    RfTagPropertyType id;
                    string idText = (string)child.Attribute("ID");
                    if (Enum.TryParse(idText, out id) && Enum.IsDefined(typeof(RfTagPropertyType), id))
                    {
                        tag.Add(new RfTagProperty(id, PropertyValue(id, (string)child.Attribute("Value"))));
                    }
                }
                else if (child.Name.LocalName == "Block")
                {
                    RfTagBlock block = new RfTagBlock(tag.BlockCount);
                    Apply(block, child);
                    foreach (XElement fieldElement in child.Elements("Field"))
                    {
                        BlockField field = new BlockField();
                        Apply(field, fieldElement);
                        block.Add(field);
                    }
                    tag.Add(block);
                }
            }
            return tag;
        }

        private static object PropertyValue(RfTagPropertyType id, string text)
        {
            if (text == null)
            {
                return null;
            }
            object number = null;
            bool isNumber = TryConvert(text, typeof(int), out number);
            if (Array.IndexOf(IntProperties, id) >= 0)
            {
                object flag;
                if (isNumber)
                {
                    return number;
                }
                return TryConvert(text, typeof(bool), out flag) ? ((bool)flag ? 1 : 0) : 0;
            }
            if (isNumber && Array.IndexOf(NumericCodeProperties, id) >= 0)
            {
                return number;
            }
            return text;
        }

        /// <summary>Sets each property that has a setter and is named like an attribute; other attributes are ignored.</summary>
        private static void Apply(object target, XElement element)
        {
            foreach (XAttribute attribute in element.Attributes())
            {
                PropertyInfo property = target.GetType().GetProperty(attribute.Name.LocalName, BindingFlags.Public | BindingFlags.Instance);
                MethodInfo setter = property == null ? null : property.GetSetMethod(true);
                object value;
                if (setter != null && TryConvert(attribute.Value, property.PropertyType, out value))
                {
                    setter.Invoke(target, new[] { value });
                }
            }
        }

        private static bool TryConvert(string text, System.Type type, out object value)
        {
            value = null;
            string trimmed = text.Trim();
            try
            {
                if (type == typeof(string) || type == typeof(object))
                {
                    value = text;
                }
                else if (type == typeof(int))
                {
                    value = trimmed.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                        ? System.Convert.ToInt32(trimmed.Substring(2), 16)
                        : int.Parse(trimmed, NumberStyles.Integer, CultureInfo.InvariantCulture);
                }
                else if (type == typeof(short))
                {
                    value = short.Parse(trimmed, NumberStyles.Integer, CultureInfo.InvariantCulture);
                }
                else if (type == typeof(float))
                {
                    value = float.Parse(trimmed, NumberStyles.Float, CultureInfo.InvariantCulture);
                }
                else if (type == typeof(bool))
                {
                    value = trimmed == "1" || (trimmed != "0" && bool.Parse(trimmed));
                }
                else if (type.IsEnum)
                {
                    value = Enum.Parse(type, trimmed);
                }
            }
            catch (FormatException)
            {
                value = null;
            }
            catch (OverflowException)
            {
                value = null;
            }
            catch (ArgumentException)
            {
                value = null;
            }
            return value != null;
        }
    }
}
