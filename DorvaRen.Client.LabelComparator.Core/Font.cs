/*
 * Reads the name, size and bold and italic flags from an application font once, in the
 * constructor. Later calls to ToString format those stored values as a single line.
 */
using System.Collections.Generic;
using System.Globalization;

namespace DorvaRen.Client.LabelComparator.Core
{
    /// <summary>
    /// Display form of a text object's font, shown as name, size and style, such as "Sans, 10, Bold".
    /// </summary>
    public class Font
    {
        private readonly string name;
        private readonly float size;
        private readonly bool bold;
        private readonly bool italic;

        public Font(Tkx.Lppa.FontDisp font)
        {
            name = font.Name;
            size = font.Size;
            bold = font.Bold;
            italic = font.Italic;
        }

        public override string ToString()
        {
            var styles = new List<string>();
            if (bold)
            {
                styles.Add("Bold");
            }
            if (italic)
            {
                styles.Add("Italic");
            }
            // Neither flag gives "Regular", and both flags give "Bold Italic". For example, a bold
            // italic Arial at 10.5 prints as "Arial, 10.5, Bold Italic". The invariant culture
            // keeps the decimal point on every machine.
            string style = styles.Count == 0 ? "Regular" : string.Join(" ", styles);
            return string.Format(CultureInfo.InvariantCulture, "{0}, {1}, {2}", name, size, style);
        }
    }
}
