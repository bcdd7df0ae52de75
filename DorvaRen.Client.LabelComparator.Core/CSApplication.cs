namespace DorvaRen.Client.LabelComparator.Core
{
    /// <summary>
    /// The one label application of the process, shared by every comparator. LabelArchive stays
    /// null until a caller connects an archive and sets it.
    /// </summary>
    public class CSApplication
    {
        private static CSApplication _instance;

        private CSApplication()
        {
            Application = new Tkx.Lppa.Application();
        }

        public static CSApplication Instance
        {
            get { return _instance ?? (_instance = new CSApplication()); }
        }

        public Tkx.Lppa.Application Application { get; }

        public Tkx.Lppa.LabelArchive LabelArchive { get; set; }
    }
}
