namespace BrateLin.MainForm
{
    partial class DealerLogin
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
            this.lblManuFacturer = new System.Windows.Forms.Label();
            this.txtManuFacturer = new System.Windows.Forms.TextBox();
            this.lblDealerNo = new System.Windows.Forms.Label();
            this.txtDealerNo = new System.Windows.Forms.TextBox();
            this.lblLoginName = new System.Windows.Forms.Label();
            this.txtLoginName = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btnLogin = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // lblManuFacturer
            // 
            this.lblManuFacturer.Location = new System.Drawing.Point(20, 23);
            this.lblManuFacturer.Name = "lblManuFacturer";
            this.lblManuFacturer.Size = new System.Drawing.Size(90, 20);
            this.lblManuFacturer.Text = "厂家明码";
            // 
            // txtManuFacturer
            // 
            this.txtManuFacturer.Location = new System.Drawing.Point(115, 20);
            this.txtManuFacturer.Name = "txtManuFacturer";
            this.txtManuFacturer.Size = new System.Drawing.Size(180, 25);
            this.txtManuFacturer.TabIndex = 0;
            // 
            // lblDealerNo
            // 
            this.lblDealerNo.Location = new System.Drawing.Point(20, 63);
            this.lblDealerNo.Name = "lblDealerNo";
            this.lblDealerNo.Size = new System.Drawing.Size(90, 20);
            this.lblDealerNo.Text = "经销商编号";
            // 
            // txtDealerNo
            // 
            this.txtDealerNo.Location = new System.Drawing.Point(115, 60);
            this.txtDealerNo.Name = "txtDealerNo";
            this.txtDealerNo.Size = new System.Drawing.Size(180, 25);
            this.txtDealerNo.TabIndex = 1;
            // 
            // lblLoginName
            // 
            this.lblLoginName.Location = new System.Drawing.Point(20, 103);
            this.lblLoginName.Name = "lblLoginName";
            this.lblLoginName.Size = new System.Drawing.Size(90, 20);
            this.lblLoginName.Text = "登录名";
            // 
            // txtLoginName
            // 
            this.txtLoginName.Location = new System.Drawing.Point(115, 100);
            this.txtLoginName.Name = "txtLoginName";
            this.txtLoginName.Size = new System.Drawing.Size(180, 25);
            this.txtLoginName.TabIndex = 2;
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new System.Drawing.Point(20, 143);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(90, 20);
            this.lblPassword.Text = "密码";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(115, 140);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(180, 25);
            this.txtPassword.TabIndex = 3;
            // 
            // btnLogin
            // 
            this.btnLogin.Appearance.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.btnLogin.Appearance.Options.UseFont = true;
            this.btnLogin.Location = new System.Drawing.Point(115, 180);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(180, 36);
            this.btnLogin.TabIndex = 4;
            this.btnLogin.Text = "登录";
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // DealerLogin
            // 
            this.AcceptButton = this.btnLogin;
            this.ClientSize = new System.Drawing.Size(320, 235);
            this.Controls.Add(this.lblManuFacturer);
            this.Controls.Add(this.txtManuFacturer);
            this.Controls.Add(this.lblDealerNo);
            this.Controls.Add(this.txtDealerNo);
            this.Controls.Add(this.lblLoginName);
            this.Controls.Add(this.txtLoginName);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnLogin);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "DealerLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "经销商登录";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblManuFacturer;
        private System.Windows.Forms.TextBox txtManuFacturer;
        private System.Windows.Forms.Label lblDealerNo;
        private System.Windows.Forms.TextBox txtDealerNo;
        private System.Windows.Forms.Label lblLoginName;
        private System.Windows.Forms.TextBox txtLoginName;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private DevExpress.XtraEditors.SimpleButton btnLogin;
    }
}
