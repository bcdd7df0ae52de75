/*
 * Keeps a fixed table that maps each fixed-length barcode symbology to its data length, for code
 * that checks or builds barcode values.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using LabelManager2;

namespace DorvaRen.Client.LabelComparator.Core.Helpers
{
    /// <summary>
    /// The dictionary is wrapped read-only, so Add, Remove or an indexer set throws
    /// NotSupportedException. A symbology that is not listed gives false from TryGetValue and a
    /// KeyNotFoundException from the indexer. Add-on entries equal the base length plus the add-on
    /// digits: EAN-8 with a five-digit add-on is 7 + 5 = 12, and UPC-A with two is 11 + 2 = 13.
    /// </summary>
    public static class BarcodeHelper
    {
        /// <summary>
        /// Data length, without the check digit, of each symbology that only takes data of one
        /// length. Symbologies of variable length are not listed.
        /// </summary>
        public static IDictionary<enumSymbology, int> BarcodesValueLength { get; } =
            new ReadOnlyDictionary<enumSymbology, int>(new Dictionary<enumSymbology, int>
            {
                { enumSymbology.lppxEAN8, 7 },
                { enumSymbology.lppxEAN8PLUS2, 9 },
                { enumSymbology.lppxEAN8PLUS5, 12 },
                { enumSymbology.lppxEAN13, 12 },
                { enumSymbology.lppxEAN13PLUS2, 14 },
                { enumSymbology.lppxEAN13PLUS5, 17 },
                { enumSymbology.lppxUPCA, 11 },
                { enumSymbology.lppxUPCAPLUS2, 13 },
                { enumSymbology.lppxUPCAPLUS5, 16 },
                { enumSymbology.lppxUPCE, 6 },
                { enumSymbology.lppxUPCEPLUS2, 8 },
                { enumSymbology.lppxUPCEPLUS5, 11 },
                { enumSymbology.lppxUPCEXT2, 2 },
                { enumSymbology.lppxUPCEXT5, 5 },
                { enumSymbology.lppxItf14, 13 },
                { enumSymbology.lppxItf16, 15 },
                { enumSymbology.lppxEAN14, 13 },
                { enumSymbology.lppxCode128SSCC, 17 },
                { enumSymbology.lppxISBN13, 12 },
            });
    }
}
