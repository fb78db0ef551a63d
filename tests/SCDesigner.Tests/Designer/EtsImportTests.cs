using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SCDesigner.Helper;
using Xunit;

namespace SCDesigner.Tests.Designer
{
    public class EtsImportTests
    {
        static List<object> Read(string text)
        {
            // The temporary file is deleted in finally, even when ReadFile throws.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, text);
            try { return SCETSExportedFile.ReadFile(path); }
            finally { File.Delete(path); }
        }

        [Fact]
        public void FourColumnExportBuildsGroupTreeAndAddressList()
        {
            // Each row's leading tabs give its depth in the group tree. Only the full address row
            // "1/2/3" enters the address list, as "address:name".
            var result = Read("\"Lights\"\t\t\t\"1/-/-\"\r\n\t\"Ground floor\"\t\t\"1/2/-\"\r\n\t\t\"Kitchen\"\t\"1/2/3\"\r\n");
            var root = (TreeNode)result[0];
            var addresses = (List<string>)result[1];
            Assert.Equal(new[] { "1/2/3:Kitchen" }, addresses);
            Assert.Equal("1 Lights", root.Nodes[0].Text);
            Assert.Equal("2 Ground floor", root.Nodes[0].Nodes[0].Text);
            Assert.Equal("3 Kitchen", root.Nodes[0].Nodes[0].Nodes[0].Text);
        }

        [Fact]
        public void OldSixColumnExportIsReadWhenNothingElseMatched()
        {
            // This format has unquoted names, and the address parts sit in three separate columns.
            // It is read only when the other formats did not match.
            var result = Read("Lights\t\t\t1\t\t\n\tFloor\t\t1\t2\t\n\t\tLamp\t1\t2\t3\n");
            Assert.Equal(new[] { "1/2/3:Lamp" }, (List<string>)result[1]);
            Assert.Equal("3 Lamp", ((TreeNode)result[0]).Nodes[0].Nodes[0].Nodes[0].Text);
        }
    }
}
