using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CALREBEX;
using CALREBEX.Settings;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CALREBEX.Tests
{
    [CollectionDefinition("program")]
    public class ProgramCollection : ICollectionFixture<StandIns> { }

    /// <summary>
    /// Starts the stand-ins of stubs/ (web, FTP, board) once for all tests and points the program's
    /// settings at the web stand-in, as the start command does. Under the test host the program's
    /// folder (OpSystem.RelativePath) is the host's folder; what the tests leave there is removed.
    /// </summary>
    public class StandIns : IDisposable
    {
        public const string WebStandIn = "127.0.0.1:8765";
        public static readonly string Top = FindTop();
        public static readonly string Run = Path.Combine(Top, "run");
        static readonly string[] Leftovers = { "localSettings.config", "MyBat.bat", "tempBatch.txt", "Installer.exe", "MELDALIONew.exe", "installer-started.txt", ".data" };

        public StandIns()
        {
            Script("standins");
            // The new program of an update, as the start command serves it.
            File.Copy(typeof(MainWindow).Assembly.Location, Path.Combine(Run, "ftp", "Garsatix", "Version", "MELDALIO.exe"), true);
            File.WriteAllText(OpSystem.RelativePath + "localSettings.config",
                "<?xml version=\"1.0\"?>\n<LocalSettings><BackupServer>" + WebStandIn + "</BackupServer></LocalSettings>\n");
            GeneralSettings.BaseUrl = WebStandIn;
        }

        public void Dispose()
        {
            Thread.Sleep(2000);
            Script("stop");
            foreach (string name in Leftovers)
                File.Delete(OpSystem.RelativePath + name);
            if (Directory.Exists(OpSystem.RelativePath + "Logs"))
            {
                Directory.CreateDirectory(Path.Combine(Run, "test-logs"));
                foreach (string log in Directory.GetFiles(OpSystem.RelativePath + "Logs"))
                    File.Copy(log, Path.Combine(Run, "test-logs", Path.GetFileName(log)), true);
                Directory.Delete(OpSystem.RelativePath + "Logs", true);
            }
        }

        static void Script(string verb)
        {
            Process.Start(new ProcessStartInfo("bash", "\"" + Path.Combine(Top, "stubs", "start.sh") + "\" " + verb) { UseShellExecute = false }).WaitForExit();
        }

        static string FindTop()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "start.sh")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }

        /// <summary>The file a settings upload put into the FTP stand-in's public_html.</summary>
        public static string Uploaded(string name)
        {
            string path = Path.Combine(Run, "ftp", "public_html", name);
            return File.Exists(path) ? File.ReadAllText(path) : string.Empty;
        }

        /// <summary>Pumps the window messages of this thread until the condition holds.</summary>
        public static bool Until(Func<bool> condition, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static T Get<T>(object owner, string name)
        {
            Type type = owner as Type ?? owner.GetType();
            while (type.GetField(name, Any) == null)
                type = type.BaseType;
            return (T)type.GetField(name, Any).GetValue(owner is Type ? null : owner);
        }

        public static void Set(object owner, string name, object value)
        {
            Type type = owner as Type ?? owner.GetType();
            type.GetField(name, Any).SetValue(owner is Type ? null : owner, value);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, Any).Invoke(owner, args);
        }

        /// <summary>
        /// Closes a main window and drops the handlers it left on the static events, so that later
        /// score updates do not reach it.
        /// </summary>
        public static void Close(MainWindow window)
        {
            window.Close();
            window.Dispose();
            typeof(SportsManager).GetField("ScoresUpdated", Any).SetValue(null, null);
            typeof(ChooseFavoritesWindow).GetField("FavoritesChanged", Any).SetValue(null, null);
            MainWindow.StatusChanged -= window.UpdateStatusLabel;
        }
    }

    /// <summary>A board on the network: keeps every byte that a connection sends it.</summary>
    public class BoardListener : IDisposable
    {
        readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        readonly MemoryStream _received = new MemoryStream();
        public volatile bool Closed;

        public BoardListener()
        {
            _listener.Start();
            new Thread(() =>
            {
                try
                {
                    using (TcpClient client = _listener.AcceptTcpClient())
                    {
                        byte[] buffer = new byte[4096];
                        int count;
                        while ((count = client.GetStream().Read(buffer, 0, buffer.Length)) > 0)
                            lock (_received) _received.Write(buffer, 0, count);
                        Closed = true;
                    }
                }
                catch (SocketException) { }
            }) { IsBackground = true }.Start();
        }

        public int Port { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }

        public string Text
        {
            get { lock (_received) return Encoding.ASCII.GetString(_received.ToArray()); }
        }

        public void Dispose()
        {
            _listener.Stop();
        }
    }
}
