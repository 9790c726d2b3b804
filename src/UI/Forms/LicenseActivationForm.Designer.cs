namespace ELDALIA.LORDEBEX.Licensing.UI.Forms
{
    partial class LicenseActivationForm
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblIdentifiantMachine;
        private System.Windows.Forms.TextBox txtMachineId;
        private System.Windows.Forms.Button btnCopierIdentifiant;
        private System.Windows.Forms.Button btnImporterLicence;
        private System.Windows.Forms.Button btnQuitter;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.TextBox txtMessage;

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
            lblIdentifiantMachine = new System.Windows.Forms.Label();
            txtMachineId = new System.Windows.Forms.TextBox();
            btnCopierIdentifiant = new System.Windows.Forms.Button();
            btnImporterLicence = new System.Windows.Forms.Button();
            btnQuitter = new System.Windows.Forms.Button();
            pnlMain = new System.Windows.Forms.Panel();
            txtMessage = new System.Windows.Forms.TextBox();
            pnlMain.SuspendLayout();
            SuspendLayout();
            // 
            // lblIdentifiantMachine
            // 
            lblIdentifiantMachine.AutoSize = true;
            lblIdentifiantMachine.Location = new System.Drawing.Point(23, 87);
            lblIdentifiantMachine.Name = "lblIdentifiantMachine";
            lblIdentifiantMachine.Size = new System.Drawing.Size(123, 15);
            lblIdentifiantMachine.TabIndex = 0;
            lblIdentifiantMachine.Text = "Identifiant machine :";
            // 
            // txtMachineId
            // 
            txtMachineId.Location = new System.Drawing.Point(162, 84);
            txtMachineId.Name = "txtMachineId";
            txtMachineId.Size = new System.Drawing.Size(259, 23);
            txtMachineId.TabIndex = 1;
            txtMachineId.Text = "XXXXX-XXXXX-XXXXX-XXXXX";
            // 
            // btnCopierIdentifiant
            // 
            btnCopierIdentifiant.Location = new System.Drawing.Point(22, 120);
            btnCopierIdentifiant.Name = "btnCopierIdentifiant";
            btnCopierIdentifiant.Size = new System.Drawing.Size(124, 30);
            btnCopierIdentifiant.TabIndex = 2;
            btnCopierIdentifiant.Text = "Copier l'identifiant";
            btnCopierIdentifiant.UseVisualStyleBackColor = true;
            btnCopierIdentifiant.Click += btnCopierIdentifiant_Click;
            // 
            // btnImporterLicence
            // 
            btnImporterLicence.Location = new System.Drawing.Point(162, 120);
            btnImporterLicence.Name = "btnImporterLicence";
            btnImporterLicence.Size = new System.Drawing.Size(150, 30);
            btnImporterLicence.TabIndex = 2;
            btnImporterLicence.Text = "Importer une licence...";
            btnImporterLicence.UseVisualStyleBackColor = true;
            btnImporterLicence.Click += btnImporterLicence_Click;
            // 
            // btnQuitter
            // 
            btnQuitter.Location = new System.Drawing.Point(327, 120);
            btnQuitter.Name = "btnQuitter";
            btnQuitter.Size = new System.Drawing.Size(94, 30);
            btnQuitter.TabIndex = 2;
            btnQuitter.Text = "Quitter";
            btnQuitter.UseVisualStyleBackColor = true;
            btnQuitter.Click += btnQuitter_Click;
            // 
            // pnlMain
            // 
            pnlMain.Controls.Add(txtMessage);
            pnlMain.Controls.Add(btnQuitter);
            pnlMain.Controls.Add(btnImporterLicence);
            pnlMain.Controls.Add(btnCopierIdentifiant);
            pnlMain.Controls.Add(txtMachineId);
            pnlMain.Controls.Add(lblIdentifiantMachine);
            pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            pnlMain.Location = new System.Drawing.Point(2, 2);
            pnlMain.Margin = new System.Windows.Forms.Padding(0);
            pnlMain.Name = "pnlMain";
            pnlMain.Size = new System.Drawing.Size(450, 163);
            pnlMain.TabIndex = 3;
            // 
            // txtMessage
            // 
            txtMessage.Location = new System.Drawing.Point(23, 20);
            txtMessage.Multiline = true;
            txtMessage.Name = "txtMessage";
            txtMessage.Size = new System.Drawing.Size(398, 42);
            txtMessage.TabIndex = 3;
            // 
            // LicenseActivationForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(454, 167);
            Controls.Add(pnlMain);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "LicenseActivationForm";
            Padding = new System.Windows.Forms.Padding(2);
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Activation d'une licence";
            pnlMain.ResumeLayout(false);
            pnlMain.PerformLayout();
            ResumeLayout(false);
        }
    }
}
