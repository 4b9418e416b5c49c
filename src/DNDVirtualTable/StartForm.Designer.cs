namespace DNDVirtualTable
{
    partial class StartForm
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
            this.btnDM = new System.Windows.Forms.Button();
            this.btnPlayer = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnDM
            // 
            this.btnDM.Location = new System.Drawing.Point(12, 12);
            this.btnDM.Name = "btnDM";
            this.btnDM.Size = new System.Drawing.Size(100, 40);
            this.btnDM.TabIndex = 0;
            this.btnDM.Text = "DM";
            this.btnDM.UseVisualStyleBackColor = true;
            this.btnDM.Click += new System.EventHandler(this.btnDM_Click);
            // 
            // btnPlayer
            // 
            this.btnPlayer.Location = new System.Drawing.Point(118, 12);
            this.btnPlayer.Name = "btnPlayer";
            this.btnPlayer.Size = new System.Drawing.Size(100, 40);
            this.btnPlayer.TabIndex = 1;
            this.btnPlayer.Text = "Player";
            this.btnPlayer.UseVisualStyleBackColor = true;
            this.btnPlayer.Click += new System.EventHandler(this.btnPlayer_Click);
            // 
            // StartForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(230, 64);
            this.Controls.Add(this.btnDM);
            this.Controls.Add(this.btnPlayer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "StartForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Play as";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnDM;
        private System.Windows.Forms.Button btnPlayer;
    }
}
