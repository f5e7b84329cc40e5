using System;

namespace AutoStart
    {
    partial class Autostart_Form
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Autostart_Form));
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.TW_SIZE = new System.Windows.Forms.NumericUpDown();
            this.B_SIZE = new System.Windows.Forms.Button();
            this.L_ProcessList = new System.Windows.Forms.Label();
            this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
            this.B_RESTART = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.TW_SIZE)).BeginInit();
            this.SuspendLayout();
            // 
            // TW_SIZE
            // 
            this.TW_SIZE.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TW_SIZE.Location = new System.Drawing.Point(209, 2);
            this.TW_SIZE.Name = "TW_SIZE";
            this.TW_SIZE.Size = new System.Drawing.Size(41, 20);
            this.TW_SIZE.TabIndex = 26;
            this.toolTip1.SetToolTip(this.TW_SIZE, "Select Size of Form");
            this.toolTip2.SetToolTip(this.TW_SIZE, "Number of Sizes Configurable in Configuration File");
            this.TW_SIZE.ValueChanged += new System.EventHandler(this.TW_SIZE_ValueChanged);
            this.TW_SIZE.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TW_SIZE_MouseUp);
            // 
            // B_SIZE
            // 
            this.B_SIZE.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.B_SIZE.Location = new System.Drawing.Point(250, 1);
            this.B_SIZE.Name = "B_SIZE";
            this.B_SIZE.Size = new System.Drawing.Size(50, 23);
            this.B_SIZE.TabIndex = 27;
            this.B_SIZE.Text = "SIZE";
            this.toolTip1.SetToolTip(this.B_SIZE, "Save Size and Location of Form");
            this.toolTip2.SetToolTip(this.B_SIZE, "Different Sizes Can Be Saved");
            this.B_SIZE.UseVisualStyleBackColor = true;
            this.B_SIZE.Click += new System.EventHandler(this.B_SIZE_Click);
            this.B_SIZE.MouseUp += new System.Windows.Forms.MouseEventHandler(this.B_SIZE_MouseUp);
            // 
            // L_ProcessList
            // 
            this.L_ProcessList.AutoSize = true;
            this.L_ProcessList.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.L_ProcessList.Location = new System.Drawing.Point(15, 28);
            this.L_ProcessList.Name = "L_ProcessList";
            this.L_ProcessList.Size = new System.Drawing.Size(98, 14);
            this.L_ProcessList.TabIndex = 28;
            this.L_ProcessList.Text = "Process List:";
            this.toolTip1.SetToolTip(this.L_ProcessList, "List of Processes Started");
            // 
            // toolTip2
            // 
            this.toolTip2.AutomaticDelay = 5000;
            this.toolTip2.IsBalloon = true;
            // 
            // B_RESTART
            // 
            this.B_RESTART.Location = new System.Drawing.Point(300, 1);
            this.B_RESTART.Name = "B_RESTART";
            this.B_RESTART.Size = new System.Drawing.Size(73, 23);
            this.B_RESTART.TabIndex = 29;
            this.B_RESTART.Text = "RESTART";
            this.toolTip1.SetToolTip(this.B_RESTART, "Restart Program");
            this.B_RESTART.UseVisualStyleBackColor = true;
            this.B_RESTART.Click += new System.EventHandler(this.B_RESTART_Click);
            // 
            // Autostart_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(633, 261);
            this.Controls.Add(this.B_RESTART);
            this.Controls.Add(this.L_ProcessList);
            this.Controls.Add(this.B_SIZE);
            this.Controls.Add(this.TW_SIZE);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HelpButton = false;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Autostart_Form";
            this.Text = "Autostart Form";
            this.toolTipBasicForm1.SetToolTip(this, "Basic Form");
            this.toolTipBasicApp1.SetToolTip(this, "Basic App");
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AutoStart_Form_FormClosing);
            this.Load += new System.EventHandler(this.AutoStart_Form_Load);
            this.Controls.SetChildIndex(this.TW_SIZE, 0);
            this.Controls.SetChildIndex(this.B_SIZE, 0);
            this.Controls.SetChildIndex(this.L_ProcessList, 0);
            this.Controls.SetChildIndex(this.B_RESTART, 0);
            ((System.ComponentModel.ISupportInitialize)(this.TW_SIZE)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

            }

        #endregion
        }
    }
