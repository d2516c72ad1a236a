/*
 * Shows a borderless window that downloads a list of proxy IP addresses from the page named by the
 * RuleListUrl setting, then writes the chosen address into the Windows hosts file for seven fixed
 * EA host names. Loading the form, and each press of the refresh button, starts a background
 * thread running RefreshRuleList. That method parses the page, fills the list box through Invoke
 * calls and sets isRefreshOK. Clicking the fix button or double-clicking a row calls setHosts,
 * which strips the text after the last tab from the selected row, validates the IP, removes any
 * earlier entries and appends new ones. Dragging the title label or the form background moves the
 * window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;

namespace OriginTool
{
    public partial class setFriendList : Form
    {
        public setFriendList()
        {
            InitializeComponent();
            // Set after InitializeComponent but before the form is shown, so the centring still
            // applies on first display.
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
        }

        private void setFriendList_Load(object sender, EventArgs e)
        {
            //保存按钮样式
            new Tool().Metrostyle(Fix_Btn);

            UpdateDate_TiP.Text = "刷新中";
            // The download runs off the UI thread so the form paints and stays responsive. Being a
            // background thread, it does not keep the process alive if the window is closed
            // mid-download.
            Thread refreshThread = new Thread(new ThreadStart(RefreshRuleList));
            refreshThread.IsBackground = true;
            refreshThread.Start();

        }
        //接收程序集的 dll
        [DllImport("user32.dll", EntryPoint = "SendMessageA")]
        private static extern int SendMessage(int hwnd, int wMsg, int wParam, int lParam);   // 窗体移动
        [DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
        private static extern int ReleaseCapture();  // 窗体移动
        /// <summary>
        /// Sending WM_NCLBUTTONDOWN with HTCAPTION makes Windows treat a press as a press on a
        /// title bar. This lets the borderless form (FormBorderStyle.None) be dragged.
        /// </summary>
        private const int WM_NCLBUTTONDOWN = 0x00A1;  // 窗体移动
        private const int HTCAPTION = 2;              // 窗体移动

        /// <summary>
        /// Slots 1 to 10 hold the trimmed text of the RuleList1 to RuleList10 paragraphs. Slot 0 is
        /// never filled, and the fill loop starts at 1.
        /// </summary>
        private string[] RLIST = new string[11];
        /// <summary>
        /// Written by the refresh thread. Read on the UI thread only after RefreshRuleList has
        /// returned, inside the Invoke in update_Btn_Click.
        /// </summary>
        private bool isRefreshOK = false;

        /// <summary>
        /// Each of the seven host names gets one hosts line pointing at the chosen IP. The " #OT"
        /// tail follows the host name, and in hosts-file syntax everything after '#' is a comment.
        /// </summary>
        private string[] Ruleurls = {
            "rtm.tnt-ea.com #OT",
            "pin-river.data.ea.com #OT",
            "pin-em.data.ea.com #OT",
            "river.data.ea.com #OT",
            "info.social.ea.com #OT",
            "friends.gs.ea.com #OT",
            "groups.gameservices.ea.com #OT"
        };
        
        private void Fix_Btn_Click(object sender, EventArgs e)
        {
            if (ProxyHostsList.SelectedItems.Count != 0)//判断是否选择
            {
                // Only Ruleurls[0] is passed in. setHosts reads entries 1 to 6 from the array
                // directly.
                setHosts(Ruleurls[0]);//进行设置
            }
            else
            {
                MessageBox.Show("您还没选择左侧需要设置的IP地址，请选中后重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// 开始设置Hosts
        /// </summary>
        /// <param name="ruleURL">解析规则地址</param>
        private void setHosts(string ruleURL)
        {
            string hostpath = @"C:\WINDOWS\system32\drivers\etc\hosts";
            int num_index = ProxyHostsList.SelectedIndex;//获取选择的行
            string ProxyHostsList_val = ProxyHostsList.SelectedItem.ToString();//获取选择的值
            // Index 0 is the header row after a good refresh, or the error text after a failed
            // one. Neither holds an address, so both are refused here.
            if (num_index != 0)
            {
                //去除服务器源
                try
                {
                    ProxyHostsList_val = ProxyHostsList_val.Remove(ProxyHostsList_val.LastIndexOf('\t'), 4);
                }
                catch
                {
                    try
                    {
                        ProxyHostsList_val = ProxyHostsList_val.Remove(ProxyHostsList_val.LastIndexOf('\t'), 3);//可能出现少一个TAB的情况
                    }
                    catch
                    { }
                }
                ProxyHostsList_val = ProxyHostsList_val.Trim();
                IPAddress proxyAddress;
                if (!IPAddress.TryParse(ProxyHostsList_val, out proxyAddress))
                {
                    MessageBox.Show("所选的IP地址格式有误，请重新选择或刷新列表后重试！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The hosts file gets the parsed address's own string form, not the raw list text.
                ProxyHostsList_val = proxyAddress.ToString();
                // Clear the read-only attribute first, or removing an earlier fix or opening the
                // file for append throws. The attribute is not restored afterwards.
                File.SetAttributes(hostpath, File.GetAttributes(hostpath) & ~FileAttributes.ReadOnly);
                // If an earlier fix exists, remove all seven entries before writing. Otherwise
                // repeated fixes would stack duplicate lines. This runs only once the selection
                // has passed the checks above, so a rejected one keeps the earlier fix.
                if (Tool.Checkrepeathostsip(ruleURL))//检查是否有解析设置
                {
                    for (int i = 0; i < Ruleurls.Length; i++)
                    {
                        Tool.Recoveryhosts(Ruleurls[i]);
                    }
                }
                // FileMode.Append opens the file positioned at its end, so the existing content is
                // kept.
                FileStream hostsStream = new FileStream(hostpath, FileMode.Append);
                StreamWriter sw = new StreamWriter(hostsStream, Encoding.UTF8);
                bool result = false;
                try
                {
                    StringBuilder sb = new StringBuilder();
                    // Every entry begins with "\r\n". The first new line therefore starts on its
                    // own line even when the file's last line has no line break, and WriteLine
                    // ends the block with a final break.
                    sb.Append("\r\n" + ProxyHostsList_val);
                    sb.Append(" ");
                    sb.Append(ruleURL);
                    sb.Append("\r\n" + ProxyHostsList_val);
                    sb.Append(" ");
                    sb.Append(Ruleurls[1]);
                    sb.Append("\r\n" + ProxyHostsList_val);
                    sb.Append(" ");
                    sb.Append(Ruleurls[2]);
                    sb.Append("\r\n" + ProxyHostsList_val);
                    sb.Append(" ");
                    sb.Append(Ruleurls[3]);
                    sb.Append("\r\n" + ProxyHostsList_val);
                    sb.Append(" ");
                    sb.Append(Ruleurls[4]);
                    sb.Append("\r\n" + ProxyHostsList_val);
                    sb.Append(" ");
                    sb.Append(Ruleurls[5]);
                    sb.Append("\r\n" + ProxyHostsList_val);
                    sb.Append(" ");
                    sb.Append(Ruleurls[6]);
                    // All seven lines are written in one call, so an exception inside the try
                    // leaves result false.
                    sw.WriteLine(sb.ToString());
                    result = true;
                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.ToString());
                }
                finally
                {
                    if (sw != null)
                    {
                        sw.Close();
                    }
                    if (hostsStream != null)
                    {
                        hostsStream.Close();
                    }
                }
                // result is true only when the whole block was written without an exception.
                if (result)
                {
                    MessageBox.Show("修复成功！请重启Origin是否生效！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("修复失败！\n\n请联系作者/论坛，发送错误报告！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                MessageBox.Show("您的选择有误！请勿选择标题，请重新选择您要修改的HostsIP！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        //从服务器刷新解析列表
        private void RefreshRuleList()
        {
            // Runs on the refresh thread, so every control change goes through Invoke, which
            // blocks until the UI thread has run the delegate.
            ProxyHostsList.Invoke(new Action(() =>
            {
                ProxyHostsList.Items.Clear();
            }));

            if (Tool.NetworkStatus())
            {
                try
                {
                    using (WebClient wc = new WebClient())
                    {
                        wc.Encoding = Encoding.UTF8;
                        // A missing RuleListUrl key hands null to DownloadString, which throws and
                        // lands in the catch below, as a network error would.
                        string html = wc.DownloadString(System.Configuration.ConfigurationManager.AppSettings["RuleListUrl"]);
                        // Without RegexOptions.Singleline, ".*?" stops at a line break, so each
                        // paragraph's text must sit on one line of the page. A paragraph that is
                        // not found yields an empty string, which the fill loop skips.
                        Regex r1 = new Regex("<p class=\"RuleList1\">(?<RuleList1>.*?)</p>");
                        Regex r2 = new Regex("<p class=\"RuleList2\">(?<RuleList2>.*?)</p>");
                        Regex r3 = new Regex("<p class=\"RuleList3\">(?<RuleList3>.*?)</p>");
                        Regex r4 = new Regex("<p class=\"RuleList4\">(?<RuleList4>.*?)</p>");
                        Regex r5 = new Regex("<p class=\"RuleList5\">(?<RuleList5>.*?)</p>");
                        Regex r6 = new Regex("<p class=\"RuleList6\">(?<RuleList6>.*?)</p>");
                        Regex r7 = new Regex("<p class=\"RuleList7\">(?<RuleList7>.*?)</p>");
                        Regex r8 = new Regex("<p class=\"RuleList8\">(?<RuleList8>.*?)</p>");
                        Regex r9 = new Regex("<p class=\"RuleList9\">(?<RuleList9>.*?)</p>");
                        Regex r10 = new Regex("<p class=\"RuleList10\">(?<RuleList10>.*?)</p>");
                        Regex rupdate = new Regex("<p class=\"UpdateDate\">(?<UpdateDate>.*?)</p>");
                        
                        RLIST[1] = r1.Match(html).Groups["RuleList1"].Value.Trim();
                        RLIST[2] = r2.Match(html).Groups["RuleList2"].Value.Trim();
                        RLIST[3] = r3.Match(html).Groups["RuleList3"].Value.Trim();
                        RLIST[4] = r4.Match(html).Groups["RuleList4"].Value.Trim();
                        RLIST[5] = r5.Match(html).Groups["RuleList5"].Value.Trim();
                        RLIST[6] = r6.Match(html).Groups["RuleList6"].Value.Trim();
                        RLIST[7] = r7.Match(html).Groups["RuleList7"].Value.Trim();
                        RLIST[8] = r8.Match(html).Groups["RuleList8"].Value.Trim();
                        RLIST[9] = r9.Match(html).Groups["RuleList9"].Value.Trim();
                        RLIST[10] = r10.Match(html).Groups["RuleList10"].Value.Trim();
                        string Udate = rupdate.Match(html).Groups["UpdateDate"].Value.Trim();

                        ProxyHostsList.Invoke(new Action(() =>
                        {
                            // Added first so it takes index 0, which setHosts refuses as a
                            // selection.
                            ProxyHostsList.Items.Add("IP地址\t\t地区");
                        }));

                        UpdateDate_TiP.Invoke(new Action(() =>
                        {
                            UpdateDate_TiP.Text = Udate;
                        }));

                        for (int i = 1; i < RLIST.Length; i++)
                        {
                            if (!string.IsNullOrEmpty(RLIST[i]))
                            {
                                ProxyHostsList.Invoke(new Action(() =>
                                {
                                    // The lambda captures the loop variable i. Because Invoke
                                    // waits for the delegate to finish, i still holds this pass's
                                    // value when it is read.
                                    ProxyHostsList.Items.Add(RLIST[i]);
                                }));
                            }
                        }

                        Tip_Label.Invoke(new Action(() =>
                        {
                            Tip_Label.Visible = false;
                        }));
                        // Only a full successful parse sets this flag. The download-error and
                        // no-network paths clear it.
                        isRefreshOK = true;
                        // Only the success path enables the button here. After a failed manual
                        // refresh, the continuation in update_Btn_Click enables it instead. On the
                        // load path it was never disabled.
                        update_Btn.Invoke(new Action(() =>
                        {
                            update_Btn.Enabled = true;
                        }));
                    }
                }
                catch (Exception ex) //获取最新数据时出现错误
                {
                    string errorReport = string.Format("尝试获取最新数据时出现错误！\n\n以下是错误报告：\n{0}", ex.ToString());
                    ProxyHostsList.Invoke(new Action(() =>
                    {
                        ProxyHostsList.Items.Add("获取最新数据失败！");
                    }));

                    Tip_Label.Invoke(new Action(() =>
                    {
                        Tip_Label.Visible = false;
                    }));
                    isRefreshOK = false;
                    // Shown from the worker thread with no owner window. The refresh does not go
                    // on until the box is dismissed.
                    MessageBox.Show(errorReport, "更新数据错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                }
            }
            else//没有网络
            {
                ProxyHostsList.Invoke(new Action(() =>
                {
                    ProxyHostsList.Items.Add("没有网络，获取失败！");
                }));

                Tip_Label.Invoke(new Action(() =>
                {
                    Tip_Label.Visible = false;
                }));
                isRefreshOK = false;
            }
        }

        //刷新
        private void update_Btn_Click(object sender, EventArgs e)
        {
            // Clears the rows on the UI thread before the worker starts, and the worker clears
            // them again through Invoke. The button stays disabled until the refresh ends, so a
            // second refresh cannot start on top of this one.
            ProxyHostsList.Items.Clear();
            Tip_Label.Visible = true;
            update_Btn.Enabled = false;

            UpdateDate_TiP.Text = "刷新中";
            // The flag is checked only once this refresh has ended, on the UI thread through Invoke.
            Thread refreshThread = new Thread(new ThreadStart(() =>
            {
                RefreshRuleList();
                update_Btn.Invoke(new Action(() =>
                {
                    // After a download error the user first sees the detailed report from
                    // RefreshRuleList, then this message. With no network only this message
                    // appears.
                    if (!isRefreshOK)
                    {
                        MessageBox.Show("更新失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        update_Btn.Enabled = true;
                    }
                }));
            }));
            refreshThread.IsBackground = true;
            refreshThread.Start();
        }
        #region 窗体移动
        private void title_MouseDown(object sender, MouseEventArgs e)
        {
            ReleaseCapture();
            // The same call is wired to the form background below, so a press on either one starts
            // a window drag.
            SendMessage(this.Handle.ToInt32(), WM_NCLBUTTONDOWN, HTCAPTION, 0);
        }
        private void setFriendList_MouseDown(object sender, MouseEventArgs e)
        {
            ReleaseCapture();
            SendMessage(this.Handle.ToInt32(), WM_NCLBUTTONDOWN, HTCAPTION, 0);
        }
        #endregion
        private void close_Btn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void min_Btn_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        private void ProxyHostsList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click goes through the same selection check as the button. With nothing
            // selected, it shows the same prompt.
            Fix_Btn_Click(sender, e);
        }
    }
}
