// Stand-in for the label-design application's .NET API (Tkx.Lppa), written from the calls of the core.
// It does not reproduce any real product: a plain application that opens label files of the stand-in's own
// XML format (see LabelReader.cs).

using System.Collections.Generic;
using System.IO;

namespace Tkx.Lppa
{
    public class Application
    {
        /// <summary>GetLastError() after a label whose Version is greater than the application's Version.</summary>
        internal const int ErrorNewerLabel = 14;

        /// <summary>GetLastError() after a failed open (missing file, not XML, wrong root).</summary>
        internal const int ErrorUnreadableLabel = 1;

        private int lastError;

        public Application()
        {
            this.Options = new Options();
            this.Documents = new Documents(this);
        }

        public Options Options { get; }

        public Documents Documents { get; }

        /// <summary>The application's own version; labels with a greater Version still open, with error 14.</summary>
        public int Version
        {
            get { return 10; }
        }

        public int GetLastError()
        {
            return this.lastError;
        }

        internal Document OpenLabel(string fileName)
        {
            Document document = LabelReader.Read(this, fileName);
            if (document == null)
            {
                this.lastError = ErrorUnreadableLabel;
            }
            else
            {
                this.lastError = document.Version > this.Version ? ErrorNewerLabel : 0;
            }
            return document;
        }
    }

    public class Options
    {
        internal Options()
        {
            this.MeasureSystem = enumMeasureSystem.Metric;
        }

        public bool LoadPrinter { get; set; }

        public bool LoadPrinterSetup { get; set; }

        public bool DoNotDisplayWarning { get; set; }

        public bool OpenReadOnly { get; set; }

        public enumMeasureSystem MeasureSystem { get; set; }
    }

    public class Documents
    {
        private readonly Application application;

        internal Documents(Application application)
        {
            this.application = application;
        }

        /// <summary>Reads the label; null when the file is not a readable label. readOnly changes nothing here.</summary>
        public Document Open(string fileName, bool readOnly)
        {
            return this.application.OpenLabel(fileName);
        }
    }

    /// <summary>A label archive over a folder: labels are checked out as files of that folder.</summary>
    public class LabelArchive
    {
        private readonly string folder;
        private readonly Application application = new Application();
        private readonly HashSet<string> checkedOut = new HashSet<string>();

        public LabelArchive(string folder)
        {
            this.folder = folder;
        }

        /// <summary>Plain stand-in of the sign-in: every user is accepted.</summary>
        public bool Connect(string user, string password, string clientName, TypeVersionType type)
        {
            return true;
        }

        /// <summary>
        /// Opens Path.Combine(folder, path) like Documents.Open; version and readOnly change nothing here. A label
        /// stays checked out until its document is closed, and a second checkout of it meanwhile gives null.
        /// </summary>
        public Document CheckOut(string path, int version, bool readOnly)
        {
            string fileName = this.folder == null || path == null ? null : Path.GetFullPath(Path.Combine(this.folder, path));
            if (fileName == null || this.checkedOut.Contains(fileName))
            {
                return null;
            }
            Document document = this.application.OpenLabel(fileName);
            if (document != null)
            {
                this.checkedOut.Add(fileName);
                document.Closed = () => this.checkedOut.Remove(fileName);
            }
            return document;
        }
    }
}
