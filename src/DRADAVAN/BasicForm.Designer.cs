namespace DRADAVAN
{
    partial class BasicForm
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
            this.toolTipBasicForm1 = new System.Windows.Forms.ToolTip(this.components);
            this.L_Status = new System.Windows.Forms.Label();
            this.L_Error = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // L_Status
            // 
            this.L_Status.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.L_Status.Name = "L_Status";
            this.L_Status.Size = new System.Drawing.Size(290, 15);
            this.L_Status.TabIndex = 101;
            this.toolTipBasicForm1.SetToolTip(this.L_Status, "Function and Status");
            // 
            // L_Error
            // 
            this.L_Error.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.L_Error.ForeColor = System.Drawing.Color.Red;
            this.L_Error.Name = "L_Error";
            this.L_Error.Size = new System.Drawing.Size(290, 15);
            this.L_Error.TabIndex = 102;
            this.toolTipBasicForm1.SetToolTip(this.L_Error, "Error");
            // 
            // BasicForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(290, 83);
            this.Controls.Add(this.L_Status);
            this.Controls.Add(this.L_Error);
            this.Name = "BasicForm";
            this.Text = "Basic Form";
            this.ResumeLayout(false);

        }

        #endregion
        public System.Windows.Forms.ToolTip toolTipBasicForm1;
        protected System.Windows.Forms.Label L_Status;
        protected System.Windows.Forms.Label L_Error;
    }
}
