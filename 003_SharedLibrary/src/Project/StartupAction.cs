namespace SCDesigner.App.AppCode
{
    /// <summary>
    /// What the designer does at start, chosen in the start dialog and kept in the settings.
    /// </summary>
    public enum StartupAction
    {
        NewProject,
        OpenProject,
        RecentProject,
        ProjectWizard
    }
}
