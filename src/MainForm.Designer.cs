namespace PlanetsAndOrbs
{
    partial class MainForm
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
            this.picture = new System.Windows.Forms.PictureBox();
            this.dlgSkyColor = new System.Windows.Forms.ColorDialog();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.dlgHorizontColor = new System.Windows.Forms.ColorDialog();
            this.dlgSkyImage = new System.Windows.Forms.OpenFileDialog();
            this.numObjects = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.pbHorizontColor = new System.Windows.Forms.Button();
            this.pbSkyColor = new System.Windows.Forms.Button();
            this.pbRender = new System.Windows.Forms.Button();
            this.pbSkyImage = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.progress = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.picture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numObjects)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // picture
            // 
            this.picture.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.picture.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.picture.Location = new System.Drawing.Point(0, 0);
            this.picture.Name = "picture";
            this.picture.Size = new System.Drawing.Size(706, 313);
            this.picture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picture.TabIndex = 0;
            this.picture.TabStop = false;
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // dlgSkyImage
            // 
            this.dlgSkyImage.Filter = "Pictures|*.jpg;*png;*.bmp";
            // 
            // numObjects
            // 
            this.numObjects.Location = new System.Drawing.Point(64, 19);
            this.numObjects.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.numObjects.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numObjects.Name = "numObjects";
            this.numObjects.Size = new System.Drawing.Size(120, 20);
            this.numObjects.TabIndex = 1;
            this.numObjects.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 21);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(46, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Objects:";
            // 
            // pbHorizontColor
            // 
            this.pbHorizontColor.Location = new System.Drawing.Point(190, 16);
            this.pbHorizontColor.Name = "pbHorizontColor";
            this.pbHorizontColor.Size = new System.Drawing.Size(86, 26);
            this.pbHorizontColor.TabIndex = 4;
            this.pbHorizontColor.Text = "Horizont Color";
            this.pbHorizontColor.UseVisualStyleBackColor = true;
            this.pbHorizontColor.Click += new System.EventHandler(this.pbHorizontColor_Click);
            // 
            // pbSkyColor
            // 
            this.pbSkyColor.Location = new System.Drawing.Point(282, 16);
            this.pbSkyColor.Name = "pbSkyColor";
            this.pbSkyColor.Size = new System.Drawing.Size(86, 26);
            this.pbSkyColor.TabIndex = 7;
            this.pbSkyColor.Text = "Sky Color";
            this.pbSkyColor.UseVisualStyleBackColor = true;
            this.pbSkyColor.Click += new System.EventHandler(this.pbSelectFog_Click);
            // 
            // pbRender
            // 
            this.pbRender.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pbRender.Location = new System.Drawing.Point(581, 16);
            this.pbRender.Name = "pbRender";
            this.pbRender.Size = new System.Drawing.Size(119, 26);
            this.pbRender.TabIndex = 5;
            this.pbRender.Text = "Start Rendering";
            this.pbRender.UseVisualStyleBackColor = true;
            this.pbRender.Click += new System.EventHandler(this.pbRender_Click);
            // 
            // pbSkyImage
            // 
            this.pbSkyImage.Location = new System.Drawing.Point(374, 16);
            this.pbSkyImage.Name = "pbSkyImage";
            this.pbSkyImage.Size = new System.Drawing.Size(87, 26);
            this.pbSkyImage.TabIndex = 8;
            this.pbSkyImage.Text = "Sky Image";
            this.pbSkyImage.UseVisualStyleBackColor = true;
            this.pbSkyImage.Click += new System.EventHandler(this.pbSkyImage_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.numObjects);
            this.groupBox2.Controls.Add(this.progress);
            this.groupBox2.Controls.Add(this.pbSkyImage);
            this.groupBox2.Controls.Add(this.pbRender);
            this.groupBox2.Controls.Add(this.pbSkyColor);
            this.groupBox2.Controls.Add(this.pbHorizontColor);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox2.Location = new System.Drawing.Point(0, 319);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(706, 77);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Controls";
            // 
            // progress
            // 
            this.progress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progress.Location = new System.Drawing.Point(6, 45);
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(694, 23);
            this.progress.TabIndex = 9;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(706, 396);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.picture);
            this.Name = "MainForm";
            this.Text = "Planets And Orbs 3D Raytracer";
            ((System.ComponentModel.ISupportInitialize)(this.picture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numObjects)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox picture;
        private System.Windows.Forms.ColorDialog dlgSkyColor;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.Windows.Forms.ColorDialog dlgHorizontColor;
        private System.Windows.Forms.OpenFileDialog dlgSkyImage;
        private System.Windows.Forms.NumericUpDown numObjects;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button pbHorizontColor;
        private System.Windows.Forms.Button pbSkyColor;
        private System.Windows.Forms.Button pbRender;
        private System.Windows.Forms.Button pbSkyImage;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ProgressBar progress;
    }
}
