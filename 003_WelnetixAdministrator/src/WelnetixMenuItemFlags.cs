namespace Welnetix.Administrator
{
    /// <summary>
    /// What the selected node or tab allows; WelnetixFormMain.UpdateMenuUI turns it into the
    /// Enabled states of the menus and tools.
    /// </summary>
    internal class WelnetixMenuItemFlags
    {
        public bool IsConnected { get; set; }
        public bool IsOpened { get; set; }
        public bool IsModified { get; set; }
        public bool AllowSaveAs { get; set; }
        public bool AllowExport { get; set; }
        public bool IsCollapsed { get; set; }
        public bool IsExpanded { get; set; }
        public bool IsExpandedAll { get; set; }
        public bool NoTools { get; set; }
        public bool IsLocalNode { get; set; }
    }
}
