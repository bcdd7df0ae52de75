namespace DorvaRen.Client.LabelComparator.Core
{
    /// <summary>
    /// The printer of a label, with the printer's settings as its own public properties so they
    /// can be listed and compared by reflection.
    /// </summary>
    public class CSPrinter
    {
        public CSPrinter(Tkx.Lppa.Printer printer)
        {
            csPrinter = printer;
        }

        public Tkx.Lppa.Printer csPrinter { get; }

        public string Name
        {
            get { return csPrinter.Name; }
        }

        public string Port
        {
            get { return csPrinter.Port; }
        }

        public int Resolution
        {
            get { return csPrinter.Resolution; }
        }
    }
}
