/*
 * Tests for the setFriendList window that drive it on the test thread and read its private fields
 * and invoke protected methods by reflection. The constructor resets the hosts file to Before and
 * switches to a fresh working folder. Serve answers every request with the current page text. Open
 * and WaitFor pump messages while a timer closes message boxes and records their text. Parallel
 * runs are disabled because the tests share the hosts file, the process working directory and one
 * listening port.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using OriginTool;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FriendListFix.Tests
{
    /// <summary>
    /// Drives the window on the test thread, as Program runs it. Each test works in a temporary
    /// working folder that holds the hosts stand-in, and serves the rule-list page on the port
    /// named in App.config.
    /// </summary>
    public class SetFriendListTests : IDisposable
    {
        const string Hosts = @"C:\WINDOWS\system32\drivers\etc\hosts";
        /// <summary>
        /// These two lines must survive every fix; the tests check hosts still starts with them, or
        /// is unchanged when no fix is made.
        /// </summary>
        const string Before = "127.0.0.1 localhost\n::1 localhost\n";
        /// <summary>
        /// The third row's address is not an IP, so choosing row 3 must give the format error.
        /// </summary>
        const string Page = "<p class=\"RuleList1\">192.0.2.1\t\t测试一</p>\n<p class=\"RuleList3\">198.51.100.2\t\t北京</p>\n"
            + "<p class=\"RuleList4\">not-an-address\t\t测试二</p>\n<p class=\"UpdateDate\">2026.12.01</p>\n";

        readonly string oldDir = Environment.CurrentDirectory;
        /// <summary>
        /// A random name gives each test instance its own empty folder.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// Texts of the message boxes that WaitFor's timer closed, in the order it found them.
        /// </summary>
        readonly List<string> dialogs = new List<string>();
        HttpListener server;
        /// <summary>
        /// The server thread reads this on each request, so assigning it changes what the next
        /// refresh receives.
        /// </summary>
        string page = Page;
        setFriendList window;

        public SetFriendListTests()
        {
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
            File.WriteAllText(Hosts, Before);
        }

        public void Dispose()
        {
            // The window may already be disposed, as after close_Btn is clicked.
            if (window != null && !window.IsDisposed) window.Dispose();
            // This stays null in tests that never call Serve; closing it makes GetContext throw,
            // which ends the server thread.
            if (server != null) server.Close();
            Environment.CurrentDirectory = oldDir;
            Directory.Delete(dir, true);
        }

        void Serve()
        {
            server = new HttpListener();
            server.Prefixes.Add("http://127.0.0.1:18731/");
            server.Start();
            // A background thread does not keep the test process alive.
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext context;
                    try { context = server.GetContext(); } catch { return; }
                    // UTF-8 carries the Chinese region names in the rows.
                    byte[] body = Encoding.UTF8.GetBytes(page);
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Serves the page, shows the window, which runs Load, and waits until its refresh has filled the list.
        /// </summary>
        void Open()
        {
            Serve();
            window = new setFriendList();
            window.Show();
            WaitFor(() => !Get<Label>("Tip_Label").Visible);
        }

        /// <summary>
        /// Pumps the window's messages until the condition holds. A timer closes every message
        /// box on the way (they are modal, and its ticks run inside their loops) and keeps its text.
        /// </summary>
        void WaitFor(Func<bool> condition, Action action = null)
        {
            // Forms already recorded, so a form still open on a later tick is not recorded or
            // closed twice.
            var seen = new HashSet<Form>();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // ToArray snapshots the open forms, leaving out the main window, before any of
                // them is closed.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != window && seen.Add(f)).ToArray())
                {
                    // A form with a private msgbox_text field is recorded by that field's value,
                    // and any other form by its Text.
                    var text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    dialogs.Add(text == null ? form.Text : (string)text.GetValue(form));
                    // BeginInvoke posts the close, so it runs after this tick handler returns.
                    form.BeginInvoke(new Action(form.Close));
                }
            };
            timer.Start();
            // The action runs after the timer starts, so a modal box it shows is closed by the
            // timer's ticks.
            if (action != null) action();
            var clock = Stopwatch.StartNew();
            // Gives up after 20 seconds; the assertion below then fails.
            while (!condition() && clock.Elapsed < TimeSpan.FromSeconds(20))
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // About 200 ms of extra pumping lets pending messages, such as dialog closes, finish
            // before the timer is disposed.
            for (int i = 0; i < 20; i++) { Application.DoEvents(); Thread.Sleep(10); }
            timer.Dispose();
            Assert.True(condition());
        }

        /// <summary>
        /// Runs the action and waits for the message box it shows.
        /// </summary>
        void Act(Action action)
        {
            int count = dialogs.Count;
            // Waits until at least one more dialog has been recorded than before the action.
            WaitFor(() => dialogs.Count > count, action);
        }

        T Get<T>(string name)
        {
            // Reads a private instance field of the window by name; a wrong name makes GetField
            // return null and this throws.
            return (T)typeof(setFriendList).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
        }

        static void Raise(Control control, string method, EventArgs e)
        {
            // Calls a protected On… method to raise an event that has no public trigger.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        string[] Items()
        {
            return Get<ListBox>("ProxyHostsList").Items.Cast<string>().ToArray();
        }

        void Fix(int row)
        {
            // Row 0 is the header row "IP地址\t\t地区", not an address.
            Get<ListBox>("ProxyHostsList").SelectedIndex = row;
            Act(() => Get<Button>("Fix_Btn").PerformClick());
        }

        static string[] Rules(string address)
        {
            return new[] { "rtm.tnt-ea.com", "pin-river.data.ea.com", "pin-em.data.ea.com", "river.data.ea.com",
                "info.social.ea.com", "friends.gs.ea.com", "groups.gameservices.ea.com" }.Select(d => address + " " + d + " #OT").ToArray();
        }

        static string[] FixLines()
        {
            // Lines carrying the #OT marker.
            return File.ReadAllLines(Hosts).Where(l => l.Contains("#OT")).ToArray();
        }

        [Fact]
        public void Load_StylesFixButton_AndFillsListFromThePage()
        {
            Open();
            var fix = Get<Button>("Fix_Btn");
            Assert.Equal(FlatStyle.Flat, fix.FlatStyle);
            Assert.Equal(0, fix.FlatAppearance.BorderSize);
            Assert.Equal(new[] { "IP地址\t\t地区", "192.0.2.1\t\t测试一", "198.51.100.2\t\t北京", "not-an-address\t\t测试二" }, Items());
            Assert.Equal("2026.12.01", Get<Label>("UpdateDate_TiP").Text);
            Assert.True(Get<Button>("update_Btn").Enabled);
            Assert.Empty(dialogs);
        }

        [Fact]
        public void RefreshButton_LoadsTheChangedPage()
        {
            Open();
            page = "<p class=\"RuleList2\">203.0.113.9\t\t测试三</p><p class=\"UpdateDate\">2026.12.02</p>";
            // Waits for the header plus the single new row, with the tip hidden again.
            WaitFor(() => Items().Length == 2 && !Get<Label>("Tip_Label").Visible, () => Get<Button>("update_Btn").PerformClick());
            Assert.Equal(new[] { "IP地址\t\t地区", "203.0.113.9\t\t测试三" }, Items());
            Assert.Equal("2026.12.02", Get<Label>("UpdateDate_TiP").Text);
            Assert.True(Get<Button>("update_Btn").Enabled);
            Assert.Empty(dialogs);

            // A failed refresh after a good one reports 更新失败 once it ends, and enables the button again.
            server.Close();
            // With the server closed, the refresh fails: first an error box, then 更新失败.
            WaitFor(() => dialogs.Count == 2 && Get<Button>("update_Btn").Enabled, () => Get<Button>("update_Btn").PerformClick());
            Assert.StartsWith("尝试获取最新数据时出现错误！", dialogs[0]);
            Assert.Equal("更新失败！", dialogs[1]);
        }

        [Fact]
        public void DownloadError_ListsTheFailure()
        {
            // Serve is never called, so nothing answers the request made during Load.
            window = new setFriendList();
            // Show is passed as the action, so the box shown while it loads is caught.
            WaitFor(() => dialogs.Count == 1 && !Get<Label>("Tip_Label").Visible, window.Show);
            Assert.Equal(new[] { "获取最新数据失败！" }, Items());
            Assert.StartsWith("尝试获取最新数据时出现错误！", dialogs.Single());
        }

        [Fact]
        public void Fix_WritesTheSevenRules_AndASecondFixReplacesThem()
        {
            Open();
            Fix(1);
            Assert.Equal(Rules("192.0.2.1"), FixLines());
            Fix(2);
            // Only the new address's seven rules remain after the second fix.
            Assert.Equal(Rules("198.51.100.2"), FixLines());
            Assert.StartsWith(Before, File.ReadAllText(Hosts));
            Assert.All(dialogs, d => Assert.StartsWith("修复成功", d));
        }

        [Fact]
        public void DoubleClickOnARow_Fixes()
        {
            Open();
            var list = Get<ListBox>("ProxyHostsList");
            list.SelectedIndex = 2;
            // A click count of 2 makes this a double click.
            Act(() => Raise(list, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0)));
            Assert.Equal(Rules("198.51.100.2"), FixLines());
        }

        [Fact]
        public void Fix_WithNoAddressChosen_LeavesHostsAlone()
        {
            Open();
            Act(() => Get<Button>("Fix_Btn").PerformClick());
            // Row 0 is the header and row 3 holds not-an-address.
            Fix(0);
            Fix(3);
            Assert.Equal(3, dialogs.Count);
            Assert.StartsWith("您还没选择", dialogs[0]);
            Assert.StartsWith("您的选择有误", dialogs[1]);
            Assert.StartsWith("所选的IP地址格式有误", dialogs[2]);
            Assert.Equal(Before, File.ReadAllText(Hosts));
        }

        [Fact]
        public void CloseAndMinimizeButtons()
        {
            Open();
            // Minimizing is awaited by pumping messages; the close click then disposes the window.
            WaitFor(() => window.WindowState == FormWindowState.Minimized, Get<Button>("min_Btn").PerformClick);
            Get<Button>("close_Btn").PerformClick();
            Assert.True(window.IsDisposed);
        }

        [Fact]
        public void MouseDownOnTitle_DragsWithoutError()
        {
            Open();
            Raise(Get<Label>("title"), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Raise(window, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            // The only check is that mouse-down on the title and on the window leaves it open.
            Assert.False(window.IsDisposed);
        }
    }
}
