using System.Windows.Forms;

namespace Welnetix.Administrator
{
    /// <summary>
    /// Gives the pages of the data-file wizard the header, help and status labels and the buttons
    /// of WelnetixPanelFile.
    /// </summary>
    internal class WelnetixNavigator
    {
        public Label LabelHeader { get; set; }
        public Label LabelHelp { get; set; }
        public Label LabelStatus { get; set; }
        public Button ButtonCancel { get; set; }
        public Button ButtonBack { get; set; }
        public Button ButtonNext { get; set; }
        public Button ButtonResample { get; set; }
        public Button ButtonIndexing { get; set; }
        public Button ButtonCreate { get; set; }
        public Button ButtonQuery { get; set; }
        public Button ButtonChange { get; set; }
    }
}
