namespace BfCSharp
{
    partial class BfVoiceDemo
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.BfVoiceDemoTimer = new System.Windows.Forms.Timer(this.components);
            this.BfVoiceDemoListBox = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // BfVoiceDemoTimer
            // 
            this.BfVoiceDemoTimer.Interval = 10;
            this.BfVoiceDemoTimer.Tick += new System.EventHandler(this.BfVoiceDemoTimer_Tick);
            // 
            // BfVoiceDemoListBox
            // 
            this.BfVoiceDemoListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BfVoiceDemoListBox.FormattingEnabled = true;
            this.BfVoiceDemoListBox.ItemHeight = 12;
            this.BfVoiceDemoListBox.Location = new System.Drawing.Point(0, 0);
            this.BfVoiceDemoListBox.Name = "BfVoiceDemoListBox";
            this.BfVoiceDemoListBox.Size = new System.Drawing.Size(382, 266);
            this.BfVoiceDemoListBox.TabIndex = 0;
            // 
            // BfVoiceDemo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(382, 266);
            this.Controls.Add(this.BfVoiceDemoListBox);
            this.Name = "BfVoiceDemo";
            this.Text = "FenvaLor Voice Card C# Demo";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BfVoiceDemo_FormClosed);
            this.Load += new System.EventHandler(this.BfVoiceDemo_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Timer BfVoiceDemoTimer;
        private System.Windows.Forms.ListBox BfVoiceDemoListBox;
    }
}
