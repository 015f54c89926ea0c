namespace RFE.View
{
    partial class MainFrame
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
            this.groupBoxPackage = new System.Windows.Forms.GroupBox();
            this.labelUser = new System.Windows.Forms.Label();
            this.textBoxUser = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.labelDomain = new System.Windows.Forms.Label();
            this.textBoxDomain = new System.Windows.Forms.TextBox();
            this.labelFile = new System.Windows.Forms.Label();
            this.textBoxFile = new System.Windows.Forms.TextBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.labelComments = new System.Windows.Forms.Label();
            this.textBoxComments = new System.Windows.Forms.TextBox();
            this.buttonCreate = new System.Windows.Forms.Button();
            this.groupBoxKey = new System.Windows.Forms.GroupBox();
            this.labelAesKey = new System.Windows.Forms.Label();
            this.textBoxAesKey = new System.Windows.Forms.TextBox();
            this.labelDerBytes = new System.Windows.Forms.Label();
            this.textBoxDerBytes = new System.Windows.Forms.TextBox();
            this.buttonSaveKey = new System.Windows.Forms.Button();
            this.progressBarStatus = new System.Windows.Forms.ProgressBar();
            this.labelStatus = new System.Windows.Forms.Label();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.groupBoxPackage.SuspendLayout();
            this.groupBoxKey.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxPackage
            // 
            this.groupBoxPackage.Controls.Add(this.labelUser);
            this.groupBoxPackage.Controls.Add(this.textBoxUser);
            this.groupBoxPackage.Controls.Add(this.labelPassword);
            this.groupBoxPackage.Controls.Add(this.textBoxPassword);
            this.groupBoxPackage.Controls.Add(this.labelDomain);
            this.groupBoxPackage.Controls.Add(this.textBoxDomain);
            this.groupBoxPackage.Controls.Add(this.labelFile);
            this.groupBoxPackage.Controls.Add(this.textBoxFile);
            this.groupBoxPackage.Controls.Add(this.buttonBrowse);
            this.groupBoxPackage.Controls.Add(this.labelComments);
            this.groupBoxPackage.Controls.Add(this.textBoxComments);
            this.groupBoxPackage.Controls.Add(this.buttonCreate);
            this.groupBoxPackage.Location = new System.Drawing.Point(12, 12);
            this.groupBoxPackage.Name = "groupBoxPackage";
            this.groupBoxPackage.Size = new System.Drawing.Size(396, 210);
            this.groupBoxPackage.TabIndex = 0;
            this.groupBoxPackage.Text = "Package";
            // 
            // labelUser
            // 
            this.labelUser.AutoSize = true;
            this.labelUser.Location = new System.Drawing.Point(10, 22);
            this.labelUser.Name = "labelUser";
            this.labelUser.TabIndex = 0;
            this.labelUser.Text = "User:";
            // 
            // textBoxUser
            // 
            this.textBoxUser.Location = new System.Drawing.Point(90, 19);
            this.textBoxUser.Name = "textBoxUser";
            this.textBoxUser.Size = new System.Drawing.Size(290, 20);
            this.textBoxUser.TabIndex = 1;
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(10, 48);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.TabIndex = 2;
            this.labelPassword.Text = "Password:";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(90, 45);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Size = new System.Drawing.Size(290, 20);
            this.textBoxPassword.TabIndex = 3;
            this.textBoxPassword.UseSystemPasswordChar = true;
            // 
            // labelDomain
            // 
            this.labelDomain.AutoSize = true;
            this.labelDomain.Location = new System.Drawing.Point(10, 74);
            this.labelDomain.Name = "labelDomain";
            this.labelDomain.TabIndex = 4;
            this.labelDomain.Text = "Domain:";
            // 
            // textBoxDomain
            // 
            this.textBoxDomain.Location = new System.Drawing.Point(90, 71);
            this.textBoxDomain.Name = "textBoxDomain";
            this.textBoxDomain.Size = new System.Drawing.Size(290, 20);
            this.textBoxDomain.TabIndex = 5;
            // 
            // labelFile
            // 
            this.labelFile.AutoSize = true;
            this.labelFile.Location = new System.Drawing.Point(10, 100);
            this.labelFile.Name = "labelFile";
            this.labelFile.TabIndex = 6;
            this.labelFile.Text = "File:";
            // 
            // textBoxFile
            // 
            this.textBoxFile.Location = new System.Drawing.Point(90, 97);
            this.textBoxFile.Name = "textBoxFile";
            this.textBoxFile.Size = new System.Drawing.Size(209, 20);
            this.textBoxFile.TabIndex = 7;
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(305, 95);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowse.TabIndex = 8;
            this.buttonBrowse.Text = "Browse...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // labelComments
            // 
            this.labelComments.AutoSize = true;
            this.labelComments.Location = new System.Drawing.Point(10, 126);
            this.labelComments.Name = "labelComments";
            this.labelComments.TabIndex = 9;
            this.labelComments.Text = "Comments:";
            // 
            // textBoxComments
            // 
            this.textBoxComments.Location = new System.Drawing.Point(90, 123);
            this.textBoxComments.Multiline = true;
            this.textBoxComments.Name = "textBoxComments";
            this.textBoxComments.Size = new System.Drawing.Size(290, 45);
            this.textBoxComments.TabIndex = 10;
            // 
            // buttonCreate
            // 
            this.buttonCreate.Location = new System.Drawing.Point(305, 176);
            this.buttonCreate.Name = "buttonCreate";
            this.buttonCreate.Size = new System.Drawing.Size(75, 23);
            this.buttonCreate.TabIndex = 11;
            this.buttonCreate.Text = "Create";
            this.buttonCreate.UseVisualStyleBackColor = true;
            this.buttonCreate.Click += new System.EventHandler(this.buttonCreate_Click);
            // 
            // groupBoxKey
            // 
            this.groupBoxKey.Controls.Add(this.labelAesKey);
            this.groupBoxKey.Controls.Add(this.textBoxAesKey);
            this.groupBoxKey.Controls.Add(this.labelDerBytes);
            this.groupBoxKey.Controls.Add(this.textBoxDerBytes);
            this.groupBoxKey.Controls.Add(this.buttonSaveKey);
            this.groupBoxKey.Location = new System.Drawing.Point(12, 228);
            this.groupBoxKey.Name = "groupBoxKey";
            this.groupBoxKey.Size = new System.Drawing.Size(396, 75);
            this.groupBoxKey.TabIndex = 1;
            this.groupBoxKey.Text = "AES key";
            // 
            // labelAesKey
            // 
            this.labelAesKey.AutoSize = true;
            this.labelAesKey.Location = new System.Drawing.Point(10, 22);
            this.labelAesKey.Name = "labelAesKey";
            this.labelAesKey.TabIndex = 0;
            this.labelAesKey.Text = "AES key:";
            // 
            // textBoxAesKey
            // 
            this.textBoxAesKey.Location = new System.Drawing.Point(90, 19);
            this.textBoxAesKey.Name = "textBoxAesKey";
            this.textBoxAesKey.Size = new System.Drawing.Size(209, 20);
            this.textBoxAesKey.TabIndex = 1;
            // 
            // labelDerBytes
            // 
            this.labelDerBytes.AutoSize = true;
            this.labelDerBytes.Location = new System.Drawing.Point(10, 48);
            this.labelDerBytes.Name = "labelDerBytes";
            this.labelDerBytes.TabIndex = 2;
            this.labelDerBytes.Text = "Derive bytes:";
            // 
            // textBoxDerBytes
            // 
            this.textBoxDerBytes.Location = new System.Drawing.Point(90, 45);
            this.textBoxDerBytes.Name = "textBoxDerBytes";
            this.textBoxDerBytes.Size = new System.Drawing.Size(209, 20);
            this.textBoxDerBytes.TabIndex = 3;
            // 
            // buttonSaveKey
            // 
            this.buttonSaveKey.Location = new System.Drawing.Point(305, 43);
            this.buttonSaveKey.Name = "buttonSaveKey";
            this.buttonSaveKey.Size = new System.Drawing.Size(75, 23);
            this.buttonSaveKey.TabIndex = 4;
            this.buttonSaveKey.Text = "Save";
            this.buttonSaveKey.UseVisualStyleBackColor = true;
            this.buttonSaveKey.Click += new System.EventHandler(this.buttonSaveKey_Click);
            // 
            // progressBarStatus
            // 
            this.progressBarStatus.Location = new System.Drawing.Point(12, 309);
            this.progressBarStatus.Name = "progressBarStatus";
            this.progressBarStatus.Size = new System.Drawing.Size(396, 23);
            this.progressBarStatus.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBarStatus.TabIndex = 2;
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(12, 338);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.TabIndex = 3;
            this.labelStatus.Text = "Status:";
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Programs and scripts (*.exe;*.msi;*.bat;*.reg)|*.exe;*.msi;*.bat;*.reg";
            // 
            // MainFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 360);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.progressBarStatus);
            this.Controls.Add(this.groupBoxKey);
            this.Controls.Add(this.groupBoxPackage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "MainFrame";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Restricted File Executer";
            this.Load += new System.EventHandler(this.MainFrame_Load);
            this.groupBoxPackage.ResumeLayout(false);
            this.groupBoxPackage.PerformLayout();
            this.groupBoxKey.ResumeLayout(false);
            this.groupBoxKey.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxPackage;
        private System.Windows.Forms.Label labelUser;
        private System.Windows.Forms.TextBox textBoxUser;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.Label labelDomain;
        private System.Windows.Forms.TextBox textBoxDomain;
        private System.Windows.Forms.Label labelFile;
        private System.Windows.Forms.TextBox textBoxFile;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.Label labelComments;
        private System.Windows.Forms.TextBox textBoxComments;
        private System.Windows.Forms.Button buttonCreate;
        private System.Windows.Forms.GroupBox groupBoxKey;
        private System.Windows.Forms.Label labelAesKey;
        private System.Windows.Forms.TextBox textBoxAesKey;
        private System.Windows.Forms.Label labelDerBytes;
        private System.Windows.Forms.TextBox textBoxDerBytes;
        private System.Windows.Forms.Button buttonSaveKey;
        private System.Windows.Forms.ProgressBar progressBarStatus;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
    }
}
