namespace SCDesigner.App.AppCode
{
    /// <summary>
    /// How a new project is made: empty, or with the project wizard.
    /// </summary>
    public enum ProjectCreationAction
    {
        EmptyProject,
        ProjectWizard
    }
}
