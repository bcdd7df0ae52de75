using System;
using System.IO;
using System.Linq;
using DorvaRen.Client.LabelComparator.Core;
using DorvaRen.Client.LabelComparator.Core.LabelAccessors;
using DorvaRen.Client.LabelComparator.Core.Report;
using DorvaRen.Common.UI;
using Xunit;

// The label application is one per process, and its last error belongs to the last open.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DorvaRen.Client.LabelComparator.Core.Tests
{
    /// <summary>
    /// Writes label files in the stand-in's XML format and opens them as the program does.
    /// </summary>
    internal static class TestLabels
    {
        /// <summary>
        /// 100 x 50 mm: a text bound to a variable, a text not bound, an EAN13 barcode bound to a
        /// variable, an image, a rectangle visible but not printable, one variable of each data
        /// source, document properties, a printer and an RF tag with two blocks.
        /// </summary>
        public const string Rich = @"
  <Format LabelWidth='100000' LabelHeight='50000' SupportType='LabelGap'/>
  <Background Color='0xFFFFE0'/>
  <DocumentProperty Name='Title' Value='Rich label'/>
  <DocumentProperty Name='Author' Value='Tester'/>
  <DocumentProperty Name='RevisionNumber' Value='3'/>
  <Printer Name='Thermal 300' Port='USB001' Resolution='300'/>
  <Text Name='ProductText' Left='10000' Top='5000' Width='40000' Height='10000' VariableName='Product' DataSourceNames='Product' Value='Widget' Alignment='CENTERED'>
    <Font Name='Arial' Size='12' Bold='true'/>
  </Text>
  <Text Name='Caption' Left='10000' Top='20000' Width='30000' Height='5000' Value='Fixed text'/>
  <Barcode Name='Ean' Left='55000' Top='5000' Width='40000' Height='20000' VariableName='EanCode' DataSourceNames='EanCode' Symbology='lppxEAN13' Value='4006381333931'/>
  <Image Name='Logo' Left='10000' Top='30000' Width='15000' Height='10000' VariableName='LogoFile' DataSourceNames='LogoFile' FileName='logo.png'/>
  <Rectangle Name='Draft' Left='60000' Top='30000' Width='20000' Height='10000' Printable='false'/>
  <Free Name='Product' Value='Widget' Length='30'/>
  <Form Name='Operator' Value='Anna' Prompt='Operator name?'/>
  <Database Name='EanCode' Value='4006381333931'/>
  <Free Name='LogoFile' Value='logo.png'/>
  <Counter Name='Serial' Value='0001'/>
  <Date Name='Today' Value='2026-12-14' OffsetUnit='OFF_DAY'/>
  <Formula Name='FullName' Value='Widget-0001' Expression='{Product} + &quot;-&quot; + {Serial}'/>
  <TableLookup Name='Price' Value='9.90' TableName='Prices'/>
  <RfTag Name='UHF Gen2' Frequency='868000' ISO='18000-6C' Language='rftagEnglish' MeasureSystem='rftagMillimeter' Memory='512'>
    <Property ID='rftagLeft' Value='50000'/>
    <Property ID='rftagTop' Value='25000'/>
    <Property ID='rftagWidth' Value='25000'/>
    <Property ID='rftagHeight' Value='10000'/>
    <Property ID='rftagDataIsVisible' Value='1'/>
    <Property ID='rftagKey' Value='00AF'/>
    <Block Index='0' Name='EPC' Attributes='rftagLSAReadAttribute, rftagLSALockAttribute' SupportedAttributes='rftagLSAReadAttribute, rftagLSAWriteAttribute, rftagLSALockAttribute' DataType='rftagBlockHexa' Value='3000'>
      <Field Name='Header' DataType='rftagBlockHexa' Value='30'/>
    </Block>
    <Block Index='1' Name='User' DataType='rftagBlockAnsi' Value='hello' LinkedObjectName='Caption'/>
  </RfTag>";

        public static string Write(string body, int version = 9)
        {
            string path = Path.Combine(Path.GetTempPath(), "label_" + Guid.NewGuid().ToString("N") + ".lab");
            File.WriteAllText(path, "<Label Version='" + version + "' PrintingOptimizationMode='lppoAllPrinters'>" + body.Replace('\'', '"') + "</Label>");
            return path;
        }

        public static CSLabelGetProperties NewComparator()
        {
            return new CSLabelGetProperties(new ScreenResolution(96, 96));
        }

        /// <summary>
        /// Opens a label as the program does and returns its entries in order.
        /// </summary>
        public static LabelObjectChange[] Entries(CSLabelGetProperties comparator, string path)
        {
            return comparator.GetLabelProperties(new LabelAccessorBase(path), new LabelObjectsReportFormattingOptions()).GetList().ToArray();
        }

        public static LabelObject Entry(LabelObjectChange[] entries, string displayName)
        {
            return entries.Single(e => e.FirstObject.DisplayName == displayName).FirstObject;
        }

        public static object Row(LabelObject labelObject, string caption)
        {
            return labelObject.GetProperties().Single(p => p.Name == caption).Value;
        }
    }
}
