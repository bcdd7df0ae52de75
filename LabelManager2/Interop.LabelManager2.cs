#pragma warning disable CS1591, CS0108, CS0114

namespace LabelManager2
{
    /// <summary>Base for added counter</summary>
    public enum enumCounterBase : int
    {
        /// <summary>Numbers are expressed with base 2</summary>
        lppxBaseBinary = 2,

        /// <summary>Numbers are expressed with base 8</summary>
        lppxBaseOctal = 8,

        /// <summary>Numbers are expressed with base 10 (standard numbers)</summary>
        lppxBaseDecimal = 10,

        /// <summary>Numbers are expressed with base 16</summary>
        lppxBaseHexadecimal = 16,

        /// <summary>Numbers are expressed with base 26 and the digits are 26 characters in the ANSI alphabet</summary>
        lppxBaseAlphabetic = 26,

        /// <summary>Numbers are expressed with base 36 and the digits are 10 numbers + 26 characters in the ANSI alphabet</summary>
        lppxBaseAlphaNumeric = 36,

        /// <summary>User define</summary>
        lppxBaseCustom = 255,
    }

    /// <summary>Data source</summary>
    public enum enumDataSource : int
    {
        /// <summary>The data source that contributes to the content of the object come from a counter.</summary>
        lppxDataSourceCounter = 1,
        /// <summary>
        /// Table lookup sits at 2 between counter and date.
        /// </summary>
        lppxDataSourceTableLookup = 2,

        /// <summary>The data source that contributes to the content of the object come from a date contributor.</summary>
        lppxDataSourceDate = 3,

        /// <summary>The content of the object is calculated from a formula.</summary>
        lppxDataSourceFormula = 4,

        /// <summary>The data source that contributes to the content of the object come from free fields.</summary>
        lppxDataSourceFree = 5,

        /// <summary>The content of the object is linked to a form variable.</summary>
        lppxDataSourceForm = 6,

        /// <summary>The content of the object is given by a database field.</summary>
        lppxDataSourceDataBase = 7,
    }

    /// <summary>Database Find referential</summary>
    public enum enumDatabaseFind : int
    {
        /// <summary>References on first record of the database</summary>
        lppxDatabaseFindFirst = 1,

        /// <summary>References on the previous record of the database</summary>
        lppxDatabaseFindPrev = 2,

        /// <summary>References on the next record of the database</summary>
        lppxDatabaseFindNext = 3,

        /// <summary>References on last record of the database</summary>
        lppxDatabaseFindLast = 4,
    }

    /// <summary>Database type</summary>
    public enum enumDatabaseType : int
    {
        /// <summary>No type for database.</summary>
        lppxDatabaseTypeNull = 0,

        /// <summary>Universal Database connectivity.</summary>
        lppxDatabaseTypeOLEDB = 1,

        /// <summary>Open DataBase connectivity.</summary>
        lppxDatabaseTypeODBC = 2,

        /// <summary>ASCII format.</summary>
        lppxDatabaseTypeASCII = 3,
    }

    /// <summary>
    /// Date type values are 0 to 2 with no gaps.
    /// </summary>
    public enum enumDateType : int
    {
        /// <summary>
        /// Zero is the default value of this enum, so an unset field reads as lppxSoftwareDate.
        /// </summary>
        lppxSoftwareDate = 0,
        lppxPrinterDate = 1,
        lppxOptimizedDate = 2,
    }

    /// <summary>Dialog types for controller</summary>
    public enum enumDialogType : int
    {
        /// <summary>
        /// Values 1 to 10 identify the dialog shown by the controller; none is zero, so a default
        /// value matches no dialog.
        /// </summary>
        lppxPrinterSelectDialog = 1,

        lppxOptionsDialog = 2,

        lppxFormDialog = 3,

        lppxPrinterSetupDialog = 4,

        lppxPageSetupDialog = 5,

        lppxDocumentPropertiesDialog = 6,

        lppxPrintDialog = 7,

        lppxAddPrinterDialog = 8,
        /// <summary>
        /// Values 9 and 10 follow the dialogs in the same numbering and share this enum.
        /// </summary>
        lppxLasLogin = 9,
        lppxLasCheckout = 10,
    }

    /// <summary>Different preview mode</summary>
    public enum enumDisplayPrintMode : int
    {
        /// <summary>
        /// Zero is lppxDisplayPrintModeDirect, so an unset value selects direct mode rather than a
        /// preview.
        /// </summary>
        lppxDisplayPrintModeDirect = 0,
        lppxDisplayPrintModeSimple = 1,
        lppxDisplayPrintModeExpanded = 2,
        lppxDisplayPrintModeSearchInDatabase = 3,
        lppxDisplayPrintModeDatabaseQueryResult = 4,
    }

    /// <summary>Dither method</summary>
    public enum enumDitherMethod : int
    {
        /// <summary>
        /// Zero is lppxImageNone and is the default when no dither method is set.
        /// </summary>
        lppxImageNone = 0,
        lppxImageBayer = 1,
        lppxImageBurkes = 2,
        lppxImageFloyd = 3,
        lppxImageGrayscale = 4,
        lppxImageFixedpalette = 5,
        lppxImageHalftone = 6,
        lppxImageThresHold = 7,
    }

    /// <summary>Document Object</summary>
    public enum enumDocObject : int
    {
        /// <summary>
        /// Object kinds start at 1; a default value of 0 names no object kind.
        /// </summary>
        lppxObjectText = 1,
        lppxObjectBarCode = 2,
        lppxObjectImage = 3,
        lppxObjectLine = 4,
        lppxObjectRectangle = 5,
        lppxObjectEllipse = 6,
        lppxObjectPolygon = 7,
        lppxObjectOblique = 8,
        lppxObjectRoundRect = 9,
        lppxObjectOLEObject = 10,
        lppxObjectPolyline = 11,
        lppxObjectColorField = 12,
        lppxObjectListField = 13,
        lppxObjectRichTextField = 14,
        lppxObjectTextArt = 15,
    }

    /// <summary>
    /// Values start at 1, so 0 does not name any end-of-printing reason.
    /// </summary>
    public enum enumEndPrinting : int
    {
        lppxEndOfJob = 1,
        lppxCancelled = 2,
        lppxSystemFailure = 3,
    }

    /// <summary>Font style</summary>
    public enum enumFontStyle : int
    {
        /// <summary>Regular.</summary>
        lppxFontStyleRegular = 1,

        /// <summary>Bold.</summary>
        lppxFontStyleBold = 2,

        /// <summary>Italic.</summary>
        lppxFontStyleItalic = 4,

        /// <summary>Bold Italic.</summary>
        lppxFontStyleBoldItalic = 8,
    }

    /// <summary>HumanReadable Position.</summary>
    public enum enumHRPosition : int
    {
        /// <summary>No position.</summary>
        lppxHRNone = 0,

        /// <summary>Position "Below".</summary>
        lppxHRBelow = 1,

        /// <summary>Position "Above".</summary>
        lppxHRAbove = 2,

        /// <summary>Position "Free".</summary>
        lppxHRFree = 3,
    }

    /// <summary>Image Type</summary>
    public enum enumImage : int
    {
        /// <summary>Fixed Ratio image</summary>
        lppxImageFixedRatio = 2,

        /// <summary>Stretchable image</summary>
        lppxImageStrechable = 1,

        /// <summary>Non resizable image</summary>
        lppxImageNoneResizable = 0,
    }

    /// <summary>Kind of printer devices allowed in a specified scope.</summary>
    public enum enumKindOfPrinters : int
    {
        /// <summary>Specified scope contains internal printers only</summary>
        lppxInternalPrinters = 1,
        /// <summary>
        /// lppxAllPrinters (3) equals lppxInternalPrinters | lppxWindowsPrinters, so these values
        /// also read as bits.
        /// </summary>
        lppxWindowsPrinters = 2,

        /// <summary>Specified scope contains both internal and Windows's printers</summary>
        lppxAllPrinters = 3,
    }

    /// <summary>Language</summary>
    public enum enumLanguage : int
    {
        /// <summary>
        /// Languages are numbered from 1 with no zero member; a default value of 0 names no
        /// language.
        /// </summary>
        lppxEnglish = 1,

        lppxFrench = 2,

        lppxGerman = 3,

        lppxItalian = 4,

        lppxSpanish = 5,

        lppxDanish = 6,

        lppxSwedish = 7,

        lppxJapanese = 8,

        lppxHungarian = 9,

        lppxDutch = 10,

        lppxCzech = 11,

        lppxNorwegian = 12,

        lppxFinnish = 13,

        lppxPortuguese = 14,

        lppxSimplifiedChinese = 15,

        lppxTraditionalChinese = 16,

        lppxKorean = 17,

        lppxPolish = 18,

        lppxTurkish = 19,

        lppxArabic = 20,

        lppxHebrew = 21,

        lppxRussian = 22,

        lppxPortugueseBrazil = 23,

        lppxCroatian = 24,

        lppxEstonian = 25,

        lppxLatvian = 26,

        lppxLithuanian = 27,

        lppxSlovene = 28,
    }

    /// <summary>Different unity for the measures</summary>
    public enum enumMeasureSystem : int
    {
        /// <summary>
        /// Zero is lppxMillimeter, so millimetres are the default unit.
        /// </summary>
        lppxMillimeter = 0,

        lppxInch = 1,
    }

    public enum enumPausedReasonPrinting : int
    {
        /// <summary>
        /// Value 1 has no member here; a value of 1 received from COM casts without error but
        /// matches no name.
        /// </summary>
        lppxGenericError = 0,
        lppxNoPaper = 2,
        lppxNoRibbon = 3,
        lppxPortNotAvailable = 4,

        lppxPrinterNotReady = 5,

        lppxCommunicationError = 6,

        lppxHeadLifted = 7,
    }

    /// <summary>'lppxPreviewBorder' draw the border of the labels; 'lppxPreviewBackground' draw the label, 'lppxPreviewObjectsBefore' draw objects localized before the requested object, 'lppxPreviewObject' draw requested object, 'lppxPreviewObjectsAfter' display ojects localized after the requested object, 'lppxPreviewObjectsAll' draw all the objects</summary>
    public enum enumPreviewFlags : int
    {
        lppxPreviewBorder = 1,
        lppxPreviewBackground = 2,
        /// <summary>
        /// Zero cannot be tested with a bitwise AND; test that the masked object bits equal zero
        /// instead.
        /// </summary>
        lppxPreviewObjectsNone = 0,
        /// <summary>
        /// The object-selection values sit in one nibble and are numbered 1 to 4 there (256, 512,
        /// 768, 1024), not one bit each. Compare them after masking with lppxPreviewObjectsMask,
        /// since 768 has the bits of 256 and 512 both set.
        /// </summary>
        lppxPreviewObjectsBefore = 256,
        lppxPreviewObject = 512,
        lppxPreviewObjectsAfter = 768,
        lppxPreviewObjectsAll = 1024,
        /// <summary>
        /// Preview flags combine by bitwise OR: low bits select border and background, bits 8 to 11
        /// hold the object selection, bits 12 to 15 the output format. This mask is 0x0F00 and
        /// covers the object-selection values above.
        /// </summary>
        lppxPreviewObjectsMask = 3840,
        lppxPreviewOutputWmf = 4096,
        lppxPreviewOutputEmf = 8192,
        /// <summary>
        /// This mask is 0xF000 and isolates lppxPreviewOutputWmf (4096) and lppxPreviewOutputEmf
        /// (8192); for example 4096 | 512 | 1 asks for border plus the requested object, output as
        /// WMF.
        /// </summary>
        lppxPreviewOutputMask = 61440,
    }

    public enum enumPrintMode : int
    {
        /// <summary>
        /// Print modes are powers of two, so they can be OR-ed into one value; for example 2 | 256
        /// is 258.
        /// </summary>
        lppxPrintModeTest = 1,
        lppxPrintModeDirect = 2,
        lppxPrintModeMergeAll = 4,
        lppxPrintModeMerge = 8,
        lppxPrintModeInfile = 256,
        lppxPrintModeRePrint = 512,
    }

    public enum enumPrintingOptimizationMode : int
    {
        /// <summary>
        /// Zero disables optimisation and is the default value.
        /// </summary>
        lppxOptimizationNone = 0,
        lppxOptimizationThermalPrintersOnly = 1,
        lppxOptimizationAllPrinters = 2,
    }

    /// <summary>States about the property variable.</summary>
    public enum enumProperty : int
    {
        /// <summary>Internal values for variable property. This latter is a numeric value.</summary>
        lppxPropertyTypeNumber = 1,

        /// <summary>Internal values for variable property. This latter is a boolean.</summary>
        lppxPropertyTypeBoolean = 2,

        /// <summary>Internal values for variable property. This latter is a date.</summary>
        lppxPropertyTypeDate = 3,

        /// <summary>Internal values for variable property.  This latter is a string.</summary>
        lppxPropertyTypeString = 4,

        /// <summary>Internal values for variable property.  This latter is a float.</summary>
        lppxPropertyTypeFloat = 5,
    }

    public enum enumRotation : int
    {
        /// <summary>
        /// Quarter turns numbered 0 to 3; value times 90 gives the angle, for example 3 is 270
        /// degrees, read here as 90 to the left.
        /// </summary>
        lppxNoRotation = 0,

        lppx90DegreeRight = 1,

        lppxUpSideDown = 2,

        lppx90DegreeLeft = 3,
    }

    /// <summary>Printer setting mode</summary>
    public enum enumSettingsMode : int
    {
        /// <summary>Generic mode</summary>
        lppxSettingModeGeneric = 0,

        /// <summary>User mode</summary>
        lppxSettingModeUser = 1,

        /// <summary>Station mode</summary>
        lppxSettingModeStation = 2,
    }

    public enum enumShared : int
    {
        lppxSharedForm = 1,
        lppxSharedFree = 2,
        /// <summary>
        /// Declared order differs from numeric order: lppxSharedCounter is 0 and so is the default,
        /// not lppxSharedForm.
        /// </summary>
        lppxSharedCounter = 0,
        lppxSharedList = 3,
    }

    public enum enumSupportType : int
    {
        /// <summary>
        /// Zero is lppxNoSupport, so a default-initialised field means no media type is set.
        /// </summary>
        lppxNoSupport = 0,
        lppxLabelGap = 1,
        lppxContinuous = 2,
        lppxLabelMark = 3,
        lppxLabelHole = 4,
        lppxVarLength = 5,
        lppxLabelMarkAbove = 6,
        lppxLabelMarkBelow = 7,
        lppxLabelNotch = 8,
        lppxFanfoldInto = 9,
        lppxFanfoldOver = 10,
        lppxLowerDown = 11,
        lppxLowerUp = 12,
        lppxUpperDown = 13,
        lppxUpperUp = 14,
        lppxAdvancedGap = 15,
        lppxAdvancedNotch = 16,
    }

    public enum enumSwitchToExFlags : int
    {
        /// <summary>
        /// Flags for a switch call; lppxNull (0) requests no option and lppxCreatePrinterIfNotExist
        /// (1) can be OR-ed in.
        /// </summary>
        lppxNull = 0,
        lppxCreatePrinterIfNotExist = 1,
    }

    /// <summary>Symbology type for controller</summary>
    public enum enumSymbology : int
    {
        /// <summary>
        /// Values are not contiguous: gaps such as 60 to 64, 82, 84, 90 to 96, 108 to 119 and 138
        /// have no member, so do not iterate by incrementing or treat the range as dense.
        /// </summary>
        lppxCode11 = 49,
        lppx25Interleave = 50,
        lppxCode39 = 51,
        lppxCode49 = 52,
        lppxMaxicode = 53,
        lppxCode16K = 54,
        lppxGermanPostcode = 55,
        lppxEAN8 = 56,
        lppxUPCE = 57,
        lppxBC412 = 58,
        lppxMicroPDF = 59,
        /// <summary>
        /// Code 93 starts a second block at 65 after 59; keep each value exactly as listed because
        /// the numbers are passed across COM as they stand.
        /// </summary>
        lppxCode93 = 65,
        lppx25Beared = 66,
        lppxCode128 = 67,
        lppxEAN128 = 68,
        lppxEAN13 = 69,
        lppxCode39Full = 70,
        lppxCode128Auto = 71,
        lppxCodablockF = 72,
        lppx25Industrial = 73,
        lppx25Standard = 74,
        lppxCodabar = 75,
        lppxLogmars = 76,
        lppxMsi = 77,
        lppxCodablockA = 78,
        lppxPostnet = 79,
        lppxPlessey = 80,
        lppxCode128SSCC = 81,
        lppxUPCExtended = 83,
        lppxUPCA = 85,
        lppxUPCEXT2 = 86,
        lppxUPCEXT5 = 87,
        lppxCode25PRDG = 88,
        lppxUPCWEIGHT = 89,
        lppxUPCEPLUS2 = 97,
        lppxUPCEPLUS5 = 98,
        lppxUPCAPLUS2 = 99,
        lppxUPCAPLUS5 = 100,
        lppxEAN8PLUS2 = 101,
        lppxEAN8PLUS5 = 102,
        lppxEAN13PLUS2 = 103,
        lppxEAN13PLUS5 = 104,
        lppxITF = 105,
        lppx25MatrixEuropean = 106,
        lppx25MatrixJapan = 107,
        lppxDatamatrix = 120,
        lppxItf14 = 121,
        lppxPdf = 122,
        lppxQrcode = 123,
        lppxRss = 124,
        lppxComposite = 125,
        lppxTLC39 = 126,
        lppxCIP = 127,
        lppxAztec = 128,
        lppxAztecMesa = 129,
        lppxEAN14 = 130,
        lppxBookland = 131,
        lppxPlanet = 132,
        lppxPharmacode = 133,
        lppxItf16 = 134,
        lppxVericode = 135,
        lppxCode93i = 136,
        lppxRM4SCC = 137,
        lppxIntelligentMail = 139,
        lppxISBN13 = 140,
        lppxChineseSensibleCode = 141,
    }

    /// <summary>Different trigger mode</summary>
    public enum enumTriggerForm : int
    {
        /// <summary>No trigger</summary>
        lppxNever = 1,

        /// <summary>Triggered on each serie</summary>
        lppxForEachSerie = 2,

        /// <summary>Triggered on each label</summary>
        lppxForEachLabel = 3,
    }

    /// <summary>Different trigger mode</summary>
    public enum enumTriggerMode : int
    {
        /// <summary>Update after a certain number of label has been printed.</summary>
        lppxNumberOfPrintedLabels = 1,

        /// <summary>Update when another counter has reached the reset.</summary>
        lppxResetOfAnotherCounter = 2,
    }

    /// <summary>Vertical alignment</summary>
    public enum enumVerticalAlignment : int
    {
        /// <summary>
        /// Zero is lppxAlignTop and is the default alignment.
        /// </summary>
        lppxAlignTop = 0,
        lppxAlignMiddle = 1,
        lppxAlignBottom = 2,
    }

    public enum enumViewMode : int
    {
        /// <summary>
        /// Values start at 1; a default of 0 names no view mode.
        /// </summary>
        lppxViewModeName = 1,
        lppxViewModeSize = 2,
        lppxViewModeValue = 3,
        lppxViewModeForm = 4,
    }

    public enum enumWindowState : int
    {
        /// <summary>
        /// Values start at 1, so 0 is not a valid window state.
        /// </summary>
        lppxNormal = 1,
        lppxMinimized = 2,
        lppxMaximized = 3,
    }
}
#pragma warning restore CS1591, CS0108, CS0114
