// Stand-in for the label-design application's .NET API (Tkx.Lppa), written from the calls of the core.
// It does not reproduce any real product: names and values are the ones the core uses.

using System;

namespace Tkx.Lppa
{
    public enum enumMeasureSystem
    {
        Metric = 0,
        Inch = 1,
    }

    public enum BitsPerPixel
    {
        Bpp1,
        Bpp8,
        Bpp24,
    }

    public enum SupportType
    {
        NoSupport = 0,
        LabelGap = 1,
        Continuous = 2,
        LabelMark = 3,
        LabelHole = 4,
        VarLength = 5,
        LabelMarkAbove = 6,
        LabelMarkBelow = 7,
        LabelNotch = 8,
        FanfoldInto = 9,
        FanfoldOver = 10,
        LowerDown = 11,
        LowerUp = 12,
        UpperDown = 13,
        UpperUp = 14,
        AdvancedGap = 15,
        AdvancedNotch = 16,
    }

    public enum AnchorPoint
    {
        TopLeft,
        TopCenter,
        TopRight,
        CenterLeft,
        Center,
        CenterRight,
        BottomLeft,
        BottomCenter,
        BottomRight,
    }

    // Aliases share a value with a plain name. Enum.GetName/ToString find a name by binary search over the values
    // sorted in declaration order, so the aliases are declared where the search meets the plain name
    // (checked under Mono: ToString() gives the plain names).
    public enum DocObjectType
    {
        Text = 1,
        Barcode = 2,
        Image = 3,
        TEXT_OBJ = 1,
        BARCODE_OBJ = 2,
        IMAGE_OBJ = 3,
        SHAPE_LINE = 4,
        SHAPE_RECT = 5,
        SHAPE_ELLIPSE = 6,
        SHAPE_POLYGON = 7,
        SHAPE_OBLIQUE = 8,
        SHAPE_ROUNDEDRECT = 9,
        OLE_OBJ = 10,
        LISTFIELD_OBJ = 13,
        RICHTEXT_OBJ = 14,
        TEXTART_OBJ = 15,
    }

    // Aliases placed so that ToString() gives the plain names (see DocObjectType).
    public enum DataSourceType
    {
        Formula = 4,
        Lookup = 2,
        DS_COUNTER = 1,
        DS_TABLE_LOOkUP = 2,
        DS_DATE = 3,
        DS_FROM_FORMULA = 4,
        DS_FREE = 5,
        DS_FORM = 6,
        DS_DATABASE = 7,
        Triggered = 8,
        Sequence = 9,
    }

    // Aliases placed so that ToString() gives the plain names (see DocObjectType).
    public enum TriggerMode
    {
        MODE_NUMBER_OF_PRINTED_LABELS = 1,
        lppmNumbersOfPrintedLabels = 1,
        lppmResetOfAnotherCounter = 2,
        MODE_RESET_ON_ANOTHER_COUNTER = 2,
    }

    public enum DatabaseType
    {
        DB_TYPE_NULL = 0,
        DB_TYPE_OLEDB = 1,
        DB_TYPE_ODBC = 2,
        DB_TYPE_ASCII = 3,
    }

    public enum OffsetUnit
    {
        OFF_MINUTE,
        OFF_HOUR,
        OFF_DAY,
        OFF_MONTH,
    }

    public enum Alignment
    {
        LEFT_ALIGNED,
        CENTERED,
        RIGHT_ALIGNED,
        JUSTIFY,
    }

    public enum HumanReadablePosition
    {
        HRP_NONE = 0,
        HRP_BELOW = 1,
        HRP_ABOVE = 2,
        HRP_FREE = 3,
    }

    public enum BackgroundMode
    {
        TRANSPARENT = 1,
        OPAQUE_BK = 2,
    }

    public enum ReductionAlgorithm
    {
        NOTHING = 0,
        BAYER = 1,
        BURKES = 2,
        FLOYD = 3,
        GRAYSCALE = 4,
    }

    public enum ImageRatio
    {
        AUTORATIO = 0,
        FREERATIO = 1,
        FIXEDRATIO = 2,
    }

    public enum PrintingOptimizationMode
    {
        lppoNone = 0,
        lppoThermalPrintersOnly = 1,
        lppoAllPrinters = 2,
    }

    public enum TypeVersionType
    {
        TypeVersion,
    }

    [Flags]
    public enum RfTagBlockAttribute
    {
        rftagLSANoAttribute = 0,
        rftagLSAReadAttribute = 1,
        rftagLSAWriteAttribute = 2,
        rftagLSALockAttribute = 4,
        rftagLSAVerifyAttribute = 8,
    }

    public enum RfTagBlockDataType
    {
        rftagBlockNone,
        rftagBlockAnsi,
        rftagBlockDate,
        rftagBlockHexa,
        rftagBlockInteger,
        rftagBlockReal,
        rftagBlockStructured,
        rftagBlockUnicode,
    }

    public enum RfTagLanguage
    {
        rftagArabic,
        rftagCroatian,
        rftagCzech,
        rftagDanish,
        rftagDutch,
        rftagEnglish,
        rftagEstonian,
        rftagFinnish,
        rftagFrench,
        rftagGerman,
        rftagHebrew,
        rftagHungarian,
        rftagItalian,
        rftagJapanese,
        rftagKorean,
        rftagLatvian,
        rftagLithuanian,
        rftagNorwegian,
        rftagPolish,
        rftagPortuguese,
        rftagPortugueseBrazil,
        rftagRussian,
        rftagSimplifiedChinese,
        rftagSlovene,
        rftagSpanish,
        rftagSwedish,
        rftagTraditionalChinese,
        rftagTurkish,
    }

    public enum RfTagMeasureSystem
    {
        rftagDot,
        rftagInch,
        rftagMillimeter,
    }

    public enum RfTagPropertyType
    {
        rftagAppDefImageData,
        rftagBlockConstraintDescription,
        rftagBlockConstraintMessage,
        rftagBlockConstraintOperator,
        rftagBlockFormat,
        rftagDataBackColor,
        rftagDataForeColor,
        rftagDataIsVisible,
        rftagDataLength,
        rftagDataType,
        rftagDefaultImageData,
        rftagErrorCode,
        rftagErrorImageData,
        rftagFlowReadDataFormat,
        rftagFormatFileIsTempo,
        rftagHeight,
        rftagInitialisationCode,
        rftagKey,
        rftagLeft,
        rftagLockCode,
        rftagModelClass,
        rftagModelName,
        rftagName,
        rftagOpenDatabaseConnection,
        rftagOpenedLSA,
        rftagPasswordIsSet,
        rftagProgrammingFlow,
        rftagProtectFormatFile,
        rftagProtectFormatFileIsSet,
        rftagRestoreFormatFile,
        rftagRestoreFormatFileIsSet,
        rftagRestoreTag,
        rftagRestoreTagIsSet,
        rftagSelectedImageData,
        rftagTagID,
        rftagTempoMsg,
        rftagTempoUnit,
        rftagTempoUnitIsSet,
        rftagTop,
        rftagWidth,
        rftagWorkingLSA,
    }
}
