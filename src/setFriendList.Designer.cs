namespace OriginTool
{
    partial class setFriendList
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(setFriendList));
            this.ProxyHostsList = new System.Windows.Forms.ListBox();
            this.Fix_Btn = new System.Windows.Forms.Button();
            this.TiP = new System.Windows.Forms.Label();
            this.UpdateDate_TiP = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.update_Btn = new System.Windows.Forms.Button();
            this.Tip_Label = new System.Windows.Forms.Label();
            this.close_Btn = new System.Windows.Forms.Button();
            this.min_Btn = new System.Windows.Forms.Button();
            this.title = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ProxyHostsList
            // 
            this.ProxyHostsList.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.ProxyHostsList.FormattingEnabled = true;
            this.ProxyHostsList.ItemHeight = 17;
            this.ProxyHostsList.Location = new System.Drawing.Point(12, 54);
            this.ProxyHostsList.Name = "ProxyHostsList";
            this.ProxyHostsList.Size = new System.Drawing.Size(165, 89);
            this.ProxyHostsList.TabIndex = 0;
            this.ProxyHostsList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ProxyHostsList_MouseDoubleClick);
            // 
            // Fix_Btn
            // 
            this.Fix_Btn.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.Fix_Btn.Location = new System.Drawing.Point(183, 54);
            this.Fix_Btn.Name = "Fix_Btn";
            this.Fix_Btn.Size = new System.Drawing.Size(116, 42);
            this.Fix_Btn.TabIndex = 1;
            this.Fix_Btn.Text = "开始修复";
            this.Fix_Btn.UseVisualStyleBackColor = true;
            this.Fix_Btn.Click += new System.EventHandler(this.Fix_Btn_Click);
            // 
            // TiP
            // 
            this.TiP.AutoSize = true;
            this.TiP.BackColor = System.Drawing.Color.Transparent;
            this.TiP.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.TiP.ForeColor = System.Drawing.Color.White;
            this.TiP.Location = new System.Drawing.Point(214, 105);
            this.TiP.Name = "TiP";
            this.TiP.Size = new System.Drawing.Size(56, 17);
            this.TiP.TabIndex = 2;
            this.TiP.Text = "更新时间";
            // 
            // UpdateDate_TiP
            // 
            this.UpdateDate_TiP.BackColor = System.Drawing.Color.Transparent;
            this.UpdateDate_TiP.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.UpdateDate_TiP.ForeColor = System.Drawing.Color.White;
            this.UpdateDate_TiP.Location = new System.Drawing.Point(207, 126);
            this.UpdateDate_TiP.Name = "UpdateDate_TiP";
            this.UpdateDate_TiP.Size = new System.Drawing.Size(70, 17);
            this.UpdateDate_TiP.TabIndex = 3;
            this.UpdateDate_TiP.Text = "0000.00.00";
            this.UpdateDate_TiP.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(43, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(226, 17);
            this.label1.TabIndex = 5;
            this.label1.Text = "方案：Hosts反代服务器 服务器源：UHE";
            // 
            // update_Btn
            // 
            this.update_Btn.BackColor = System.Drawing.Color.Transparent;
            this.update_Btn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("update_Btn.BackgroundImage")));
            this.update_Btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.update_Btn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(223, 223, 223);
            this.update_Btn.FlatAppearance.BorderSize = 0;
            this.update_Btn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(213, 213, 213);
            this.update_Btn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.update_Btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.update_Btn.ForeColor = System.Drawing.Color.White;
            this.update_Btn.Location = new System.Drawing.Point(281, 125);
            this.update_Btn.Name = "update_Btn";
            this.update_Btn.Size = new System.Drawing.Size(18, 18);
            this.update_Btn.TabIndex = 6;
            this.update_Btn.UseVisualStyleBackColor = false;
            this.update_Btn.Click += new System.EventHandler(this.update_Btn_Click);
            // 
            // Tip_Label
            // 
            this.Tip_Label.AutoSize = true;
            this.Tip_Label.BackColor = System.Drawing.Color.White;
            this.Tip_Label.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Tip_Label.Location = new System.Drawing.Point(32, 90);
            this.Tip_Label.Name = "Tip_Label";
            this.Tip_Label.Size = new System.Drawing.Size(128, 17);
            this.Tip_Label.TabIndex = 7;
            this.Tip_Label.Text = "获取数据中，请稍后！";
            // 
            // close_Btn
            // 
            this.close_Btn.BackColor = System.Drawing.Color.Transparent;
            this.close_Btn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("close_Btn.BackgroundImage")));
            this.close_Btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.close_Btn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.close_Btn.FlatAppearance.BorderSize = 0;
            this.close_Btn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(101, 127, 174);
            this.close_Btn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(52, 78, 127);
            this.close_Btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.close_Btn.Location = new System.Drawing.Point(286, 2);
            this.close_Btn.Name = "close_Btn";
            this.close_Btn.Size = new System.Drawing.Size(20, 20);
            this.close_Btn.TabIndex = 9;
            this.close_Btn.UseVisualStyleBackColor = false;
            this.close_Btn.Click += new System.EventHandler(this.close_Btn_Click);
            // 
            // min_Btn
            // 
            this.min_Btn.BackColor = System.Drawing.Color.Transparent;
            this.min_Btn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("min_Btn.BackgroundImage")));
            this.min_Btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.min_Btn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.min_Btn.FlatAppearance.BorderSize = 0;
            this.min_Btn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(101, 127, 174);
            this.min_Btn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(52, 78, 127);
            this.min_Btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.min_Btn.Location = new System.Drawing.Point(264, 2);
            this.min_Btn.Name = "min_Btn";
            this.min_Btn.Size = new System.Drawing.Size(20, 20);
            this.min_Btn.TabIndex = 8;
            this.min_Btn.UseVisualStyleBackColor = false;
            this.min_Btn.Click += new System.EventHandler(this.min_Btn_Click);
            // 
            // title
            // 
            this.title.AutoSize = true;
            this.title.BackColor = System.Drawing.Color.Transparent;
            this.title.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.title.ForeColor = System.Drawing.Color.White;
            this.title.Location = new System.Drawing.Point(7, 6);
            this.title.Name = "title";
            this.title.Size = new System.Drawing.Size(104, 17);
            this.title.TabIndex = 10;
            this.title.Text = "修复好友列表离线";
            this.title.MouseDown += new System.Windows.Forms.MouseEventHandler(this.title_MouseDown);
            // 
            // setFriendList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(34, 56, 96);
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(311, 157);
            this.Controls.Add(this.title);
            this.Controls.Add(this.close_Btn);
            this.Controls.Add(this.min_Btn);
            this.Controls.Add(this.Tip_Label);
            this.Controls.Add(this.update_Btn);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.UpdateDate_TiP);
            this.Controls.Add(this.TiP);
            this.Controls.Add(this.Fix_Btn);
            this.Controls.Add(this.ProxyHostsList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "setFriendList";
            this.Text = "修复好友列表离线";
            this.Load += new System.EventHandler(this.setFriendList_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.setFriendList_MouseDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListBox ProxyHostsList;
        private System.Windows.Forms.Button Fix_Btn;
        private System.Windows.Forms.Label TiP;
        private System.Windows.Forms.Label UpdateDate_TiP;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button update_Btn;
        private System.Windows.Forms.Label Tip_Label;
        private System.Windows.Forms.Button close_Btn;
        private System.Windows.Forms.Button min_Btn;
        private System.Windows.Forms.Label title;
    }
}
