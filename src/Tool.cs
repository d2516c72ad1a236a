using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace OriginTool
{
    public class Tool
    {
        /// <summary>
        /// The same path setHosts writes to.
        /// </summary>
        private const string hostpath = @"C:\WINDOWS\system32\drivers\etc\hosts";

        /// <summary>
        /// 按钮样式：flat and borderless, in the colours of the window's other buttons.
        /// </summary>
        public void Metrostyle(Button btn)
        {
            btn.FlatStyle = FlatStyle.Flat;
            btn.FlatAppearance.BorderSize = 0;
            btn.UseVisualStyleBackColor = false;
            btn.BackColor = Color.FromArgb(52, 78, 127);
            btn.ForeColor = Color.White;
            btn.FlatAppearance.MouseOverBackColor = Color.FromArgb(101, 127, 174);
            btn.FlatAppearance.MouseDownBackColor = Color.FromArgb(34, 56, 96);
        }

        /// <summary>
        /// 检查Hosts中是否已有该内容
        /// </summary>
        public static bool Checkrepeathostsip(string str)
        {
            return File.ReadAllText(hostpath).Contains(str);
        }

        /// <summary>
        /// 删除Hosts中含有该内容的行，其余保留
        /// </summary>
        public static void Recoveryhosts(string str)
        {
            File.WriteAllLines(hostpath, File.ReadAllLines(hostpath).Where(line => !line.Contains(str)).ToArray());
        }

        /// <summary>
        /// 网络是否可用
        /// </summary>
        public static bool NetworkStatus()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }
    }
}
