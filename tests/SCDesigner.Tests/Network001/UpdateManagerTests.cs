using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SCDesigner.App.TCForms;
using SCDesigner.Tests.Designer001;
using Xunit;

namespace SCDesigner.Tests.Network001
{
    /// <summary>
    /// The update manager with its update server set to an HTTP server on this machine: it lists the
    /// products whose information the server gives and downloads the chosen update.
    /// </summary>
    [Collection("Main window")]
    public class UpdateManagerTests
    {
        private readonly MainWindowFixture window;

        public UpdateManagerTests(MainWindowFixture window)
        {
            this.window = window;
        }

        private static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        private static object Field(object form, string name)
        {
            return form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        private static void Click(object form, string handler)
        {
            form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void ProductsFromTheUpdateServerAreListedAndTheChosenUpdateIsDownloaded()
        {
            int port;
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string root = "http://127.0.0.1:" + port + "/";
            string lang = Program.Settings.Language.ToUpper();
            byte[] update = Encoding.UTF8.GetBytes("panel software 3.2");
            // The updates folder is the user's, shared with other runs: the file name is this run's own.
            string file = "iseopc2_" + Guid.NewGuid().ToString("N") + ".msi";
            string info = "[Global]\r\nVersion=3.2\r\nSize=" + update.Length + "\r\nDate" + lang + "=1.2.2026\r\nLocation" + lang + "=" + root + "files/" + file + "\r\n";

            HttpListener server = new HttpListener();
            server.Prefixes.Add(root);
            server.Start();
            Thread serve = new Thread(delegate ()
            {
                try
                {
                    while (server.IsListening)
                    {
                        HttpListenerContext context = server.GetContext();
                        string path = context.Request.Url.AbsolutePath;
                        byte[] body = path == "/updates/iseopc2.ini" ? Encoding.UTF8.GetBytes(info)
                            : path == "/files/" + file ? update : null;
                        context.Response.StatusCode = body == null ? 404 : 200;
                        if (body != null)
                            context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception) { }
            });
            serve.IsBackground = true;
            serve.Start();

            string serverBefore = Program.Settings.UpdateServer;
            Program.Settings.UpdateServer = root + "updates/";
            string saved = Program.PathUpdates + "\\" + file;
            File.Delete(saved);
            try
            {
                using (UpdateManager manager = new UpdateManager())
                {
                    Click(manager, "btnRefresh_Click");
                    ListView products = (ListView)Field(manager, "listProducts");
                    Button refresh = (Button)Field(manager, "btnRefresh");
                    WaitFor(() => refresh.Enabled);
                    Assert.Equal(1, products.Items.Count);
                    Assert.Equal("Ixvara PC 2", products.Items[0].Text);
                    Assert.Equal("3.2", products.Items[0].SubItems[2].Text);

                    IntPtr handle = products.Handle;
                    products.Items[0].Selected = true;
                    Click(manager, "btnDownload_Click");
                    ListView downloads = (ListView)Field(manager, "listDownloads");
                    Assert.Equal(file, downloads.Items[0].Text);
                    WebClient client = ((WebClient[])Field(manager, "webClients"))[int.Parse(downloads.Items[0].SubItems[3].Text)];
                    WaitFor(() => !client.IsBusy);
                    Assert.Equal(update, File.ReadAllBytes(saved));
                }
            }
            finally
            {
                Program.Settings.UpdateServer = serverBefore;
                server.Close();
                File.Delete(saved);
                File.Delete(Program.PathUpdates + "\\iseopc2.ini");
            }
        }
    }
}
