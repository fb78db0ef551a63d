using System.Linq;
using SCDesigner.App.AppCode;
using SCDesigner.App.SCControls;
using Xunit;

namespace SCDesigner.Tests.Designer001
{
    /// <summary>
    /// Copy and paste of objects as the main window's edit menu does it: through the clipboard,
    /// onto the same page (moved by the paste distance) and onto another page.
    /// </summary>
    [Collection("Main window")]
    public class PasteTests
    {
        private readonly MainWindowFixture window;

        public PasteTests(MainWindowFixture window)
        {
            this.window = window;
        }

        [Fact]
        public void CopiedButtonIsPastedOnItsPageAndOnAnotherPage()
        {
            window.Call("CreateNewProject");
            DesignerProject project = Program.CurrentProject;
            SCButton button = new SCButton { Id = project.Properties.CreateUniqueId() };
            project.ActivePage.AddControl(button, true);
            button.Selected = true;

            project.Copy();
            project.Paste();
            SCButton pasted = Assert.Single(project.ActivePage.Controls.OfType<SCButton>().Where(b => b != button));
            Assert.NotEqual(button.Name, pasted.Name);
            Assert.Equal(button.RealLocation.X + DesignerProject.DIST, pasted.RealLocation.X);

            window.Call("AddNewPage", false);
            Assert.Equal(1, project.ActivePageIndex);
            project.Paste();
            Assert.Single(project.ActivePage.Controls.OfType<SCButton>());
        }
    }
}
