using Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools.Ribbon;

namespace PelvoLor
{
    /// <summary>
    /// The class Word loads: it keeps the Word application it is handed and gives Word the ribbon.
    /// </summary>
    public class ThisAddIn
    {
        public static ThisAddIn Instance { get; private set; }

        public Application Application { get; private set; }

        public ThisAddIn(Application application)
        {
            Application = application;
            Instance = this;
        }

        public OfficeRibbon CreateRibbonObjects()
        {
            return new MainRibbon();
        }
    }
}
