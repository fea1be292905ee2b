namespace iPodCleanUp
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteSongsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.check_time = new System.Windows.Forms.CheckBox();
            this.check_bit = new System.Windows.Forms.CheckBox();
            this.check_track = new System.Windows.Forms.CheckBox();
            this.check_album = new System.Windows.Forms.CheckBox();
            this.check_artist = new System.Windows.Forms.CheckBox();
            this.check_title = new System.Windows.Forms.CheckBox();
            this.btn_stop = new System.Windows.Forms.Button();
            this.radio_itunes = new System.Windows.Forms.RadioButton();
            this.radio_ipod = new System.Windows.Forms.RadioButton();
            this.btn_dead = new System.Windows.Forms.Button();
            this.btn_dups = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.contextMenuStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6});
            this.listView1.ContextMenuStrip = this.contextMenuStrip1;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView1.Location = new System.Drawing.Point(0, 6);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(853, 374);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Title";
            this.columnHeader1.Width = 88;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Artist";
            this.columnHeader2.Width = 90;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Album";
            this.columnHeader3.Width = 108;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Bit Rate";
            this.columnHeader4.Width = 83;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Track Number";
            this.columnHeader5.Width = 121;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Run Time";
            this.columnHeader6.Width = 87;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteSongsToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(157, 26);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // deleteSongsToolStripMenuItem
            // 
            this.deleteSongsToolStripMenuItem.Name = "deleteSongsToolStripMenuItem";
            this.deleteSongsToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.deleteSongsToolStripMenuItem.Text = "Delete Song(s)";
            this.deleteSongsToolStripMenuItem.Click += new System.EventHandler(this.deleteSongsToolStripMenuItem_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.check_time);
            this.groupBox1.Controls.Add(this.check_bit);
            this.groupBox1.Controls.Add(this.check_track);
            this.groupBox1.Controls.Add(this.check_album);
            this.groupBox1.Controls.Add(this.check_artist);
            this.groupBox1.Controls.Add(this.check_title);
            this.groupBox1.Location = new System.Drawing.Point(472, 9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(367, 86);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Matching Criteria";
            // 
            // check_time
            // 
            this.check_time.AutoSize = true;
            this.check_time.Location = new System.Drawing.Point(222, 57);
            this.check_time.Name = "check_time";
            this.check_time.Size = new System.Drawing.Size(72, 17);
            this.check_time.TabIndex = 5;
            this.check_time.Text = "Run Time";
            this.check_time.UseVisualStyleBackColor = true;
            // 
            // check_bit
            // 
            this.check_bit.AutoSize = true;
            this.check_bit.Location = new System.Drawing.Point(222, 28);
            this.check_bit.Name = "check_bit";
            this.check_bit.Size = new System.Drawing.Size(64, 17);
            this.check_bit.TabIndex = 4;
            this.check_bit.Text = "Bit Rate";
            this.check_bit.UseVisualStyleBackColor = true;
            // 
            // check_track
            // 
            this.check_track.AutoSize = true;
            this.check_track.Location = new System.Drawing.Point(114, 57);
            this.check_track.Name = "check_track";
            this.check_track.Size = new System.Drawing.Size(94, 17);
            this.check_track.TabIndex = 3;
            this.check_track.Text = "Track Number";
            this.check_track.UseVisualStyleBackColor = true;
            // 
            // check_album
            // 
            this.check_album.AutoSize = true;
            this.check_album.Location = new System.Drawing.Point(114, 28);
            this.check_album.Name = "check_album";
            this.check_album.Size = new System.Drawing.Size(55, 17);
            this.check_album.TabIndex = 2;
            this.check_album.Text = "Album";
            this.check_album.UseVisualStyleBackColor = true;
            // 
            // check_artist
            // 
            this.check_artist.AutoSize = true;
            this.check_artist.Location = new System.Drawing.Point(13, 57);
            this.check_artist.Name = "check_artist";
            this.check_artist.Size = new System.Drawing.Size(49, 17);
            this.check_artist.TabIndex = 1;
            this.check_artist.Text = "Artist";
            this.check_artist.UseVisualStyleBackColor = true;
            // 
            // check_title
            // 
            this.check_title.AutoSize = true;
            this.check_title.Location = new System.Drawing.Point(13, 28);
            this.check_title.Name = "check_title";
            this.check_title.Size = new System.Drawing.Size(46, 17);
            this.check_title.TabIndex = 0;
            this.check_title.Text = "Title";
            this.check_title.UseVisualStyleBackColor = true;
            // 
            // btn_stop
            // 
            this.btn_stop.Location = new System.Drawing.Point(271, 31);
            this.btn_stop.Name = "btn_stop";
            this.btn_stop.Size = new System.Drawing.Size(169, 23);
            this.btn_stop.TabIndex = 6;
            this.btn_stop.Text = "STOP";
            this.btn_stop.UseVisualStyleBackColor = true;
            this.btn_stop.Click += new System.EventHandler(this.btn_stop_Click);
            // 
            // radio_itunes
            // 
            this.radio_itunes.AutoSize = true;
            this.radio_itunes.Location = new System.Drawing.Point(12, 12);
            this.radio_itunes.Name = "radio_itunes";
            this.radio_itunes.Size = new System.Drawing.Size(57, 17);
            this.radio_itunes.TabIndex = 7;
            this.radio_itunes.TabStop = true;
            this.radio_itunes.Text = "iTunes";
            this.radio_itunes.UseVisualStyleBackColor = true;
            this.radio_itunes.CheckedChanged += new System.EventHandler(this.radio_itunes_CheckedChanged);
            // 
            // radio_ipod
            // 
            this.radio_ipod.AutoSize = true;
            this.radio_ipod.Location = new System.Drawing.Point(12, 43);
            this.radio_ipod.Name = "radio_ipod";
            this.radio_ipod.Size = new System.Drawing.Size(46, 17);
            this.radio_ipod.TabIndex = 8;
            this.radio_ipod.TabStop = true;
            this.radio_ipod.Text = "iPod";
            this.radio_ipod.UseVisualStyleBackColor = true;
            this.radio_ipod.CheckedChanged += new System.EventHandler(this.radio_ipod_CheckedChanged);
            // 
            // btn_dead
            // 
            this.btn_dead.Location = new System.Drawing.Point(120, 12);
            this.btn_dead.Name = "btn_dead";
            this.btn_dead.Size = new System.Drawing.Size(119, 23);
            this.btn_dead.TabIndex = 9;
            this.btn_dead.Text = "Find Dead Tracks";
            this.btn_dead.UseVisualStyleBackColor = true;
            this.btn_dead.Click += new System.EventHandler(this.btn_dead_Click);
            // 
            // btn_dups
            // 
            this.btn_dups.Location = new System.Drawing.Point(120, 51);
            this.btn_dups.Name = "btn_dups";
            this.btn_dups.Size = new System.Drawing.Size(119, 23);
            this.btn_dups.TabIndex = 10;
            this.btn_dups.Text = "Find Duplicates";
            this.btn_dups.UseVisualStyleBackColor = true;
            this.btn_dups.Click += new System.EventHandler(this.btn_dups_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(0, 503);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(853, 23);
            this.progressBar1.TabIndex = 11;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(-1, 487);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "label1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listView1);
            this.panel1.Location = new System.Drawing.Point(0, 101);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(853, 383);
            this.panel1.TabIndex = 13;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(853, 525);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.btn_dups);
            this.Controls.Add(this.btn_dead);
            this.Controls.Add(this.radio_ipod);
            this.Controls.Add(this.radio_itunes);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btn_stop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "iCleanUp";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox check_time;
        private System.Windows.Forms.CheckBox check_bit;
        private System.Windows.Forms.CheckBox check_track;
        private System.Windows.Forms.CheckBox check_album;
        private System.Windows.Forms.CheckBox check_artist;
        private System.Windows.Forms.CheckBox check_title;
        private System.Windows.Forms.Button btn_stop;
        private System.Windows.Forms.RadioButton radio_itunes;
        private System.Windows.Forms.RadioButton radio_ipod;
        private System.Windows.Forms.Button btn_dead;
        private System.Windows.Forms.Button btn_dups;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem deleteSongsToolStripMenuItem;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.ListView listView1;
    }
}
