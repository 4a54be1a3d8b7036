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
            this.SuspendLayout();
            // 
            // BfVoiceDemoTimer
            // 
            this.BfVoiceDemoTimer.Interval = 10;
            this.BfVoiceDemoTimer.Tick += new System.EventHandler(this.BfVoiceDemoTimer_Tick);
            // 
            // BfVoiceDemo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(382, 266);
            this.Name = "BfVoiceDemo";
            this.Text = "FenvaLor Voice Card C# Demo";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BfVoiceDemo_FormClosed);
            this.Load += new System.EventHandler(this.BfVoiceDemo_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Timer BfVoiceDemoTimer;
    }
}
