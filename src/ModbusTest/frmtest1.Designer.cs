namespace ModBusTest
{
    partial class frmTest1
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
            this.btnTest = new System.Windows.Forms.Button();
            this.btnReadRegisters = new System.Windows.Forms.Button();
            this.txtConsole = new System.Windows.Forms.TextBox();
            this.btnGetAzimuth = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnTest
            // 
            this.btnTest.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTest.Location = new System.Drawing.Point(65, 115);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(171, 42);
            this.btnTest.TabIndex = 1;
            this.btnTest.Text = "Write Registers";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // btnReadRegisters
            // 
            this.btnReadRegisters.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReadRegisters.Location = new System.Drawing.Point(65, 175);
            this.btnReadRegisters.Name = "btnReadRegisters";
            this.btnReadRegisters.Size = new System.Drawing.Size(171, 37);
            this.btnReadRegisters.TabIndex = 2;
            this.btnReadRegisters.Text = "Read Registers";
            this.btnReadRegisters.UseVisualStyleBackColor = true;
            this.btnReadRegisters.Click += new System.EventHandler(this.btnReadRegisters_Click);
            // 
            // txtConsole
            // 
            this.txtConsole.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtConsole.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtConsole.Location = new System.Drawing.Point(0, 229);
            this.txtConsole.Multiline = true;
            this.txtConsole.Name = "txtConsole";
            this.txtConsole.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtConsole.Size = new System.Drawing.Size(800, 221);
            this.txtConsole.TabIndex = 3;
            // 
            // btnGetAzimuth
            // 
            this.btnGetAzimuth.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGetAzimuth.Location = new System.Drawing.Point(525, 120);
            this.btnGetAzimuth.Name = "btnGetAzimuth";
            this.btnGetAzimuth.Size = new System.Drawing.Size(185, 37);
            this.btnGetAzimuth.TabIndex = 4;
            this.btnGetAzimuth.Text = "Get Azimuth";
            this.btnGetAzimuth.UseVisualStyleBackColor = true;
            this.btnGetAzimuth.Click += new System.EventHandler(this.btnGetAzimuth_Click);
            // 
            // frmTest1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.btnGetAzimuth);
            this.Controls.Add(this.txtConsole);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.btnReadRegisters);
            this.Name = "frmTest1";
            this.Text = "frmTest1";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Button btnReadRegisters;
        private System.Windows.Forms.TextBox txtConsole;
        private System.Windows.Forms.Button btnGetAzimuth;
    }
}
