namespace Syromex.AppFramework.Foundation
{
    partial class ProxySettingPage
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.imgNet = new WUL.Ctrls.GImage();
            this.labNetConfig = new WUL.Ctrls.GLabel();
            this.labNetTypes = new WUL.Ctrls.GLabel();
            this.cbbNetType = new WUL.Ctrls.GComboBox();
            this.tbServer = new WUL.Ctrls.GTextBox();
            this.tbPort = new WUL.Ctrls.GTextBox();
            this.labServer = new WUL.Ctrls.GLabel();
            this.labPort = new WUL.Ctrls.GLabel();
            this.labUsername = new WUL.Ctrls.GLabel();
            this.tbUsername = new WUL.Ctrls.GTextBox();
            this.labPassword = new WUL.Ctrls.GLabel();
            this.tbPassword = new WUL.Ctrls.GTextBox();
            this.labDomain = new WUL.Ctrls.GLabel();
            this.tbDomain = new WUL.Ctrls.GTextBox();
            this.btnTest = new WUL.Ctrls.GButton();
            this.ImgServer = new WUL.Ctrls.GImage();
            this.labLoginServer = new WUL.Ctrls.GLabel();
            this.labServertype = new WUL.Ctrls.GLabel();
            this.cbbServerType = new WUL.Ctrls.GComboBox();
            this.labServerAddr = new WUL.Ctrls.GLabel();
            this.tbServerAddr = new WUL.Ctrls.GTextBox();
            this.labServerPort = new WUL.Ctrls.GLabel();
            this.tbServerPort = new WUL.Ctrls.GTextBox();
            this.btnConfirm = new WUL.Ctrls.GButton();
            this.btnCancel = new WUL.Ctrls.GButton();
            this.lbErrorProxyAddress = new WUL.Ctrls.GLabel();
            this.lbErrorProxyPort = new WUL.Ctrls.GLabel();
            this.lbErrorSerAddr = new WUL.Ctrls.GLabel();
            this.lbErrorServerPort = new WUL.Ctrls.GLabel();
            ((System.ComponentModel.ISupportInitialize)(this.imgNet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImgServer)).BeginInit();
            this.SuspendLayout();
            // 
            // imgNet
            // 
            this.imgNet.Location = new System.Drawing.Point(63, 65);
            this.imgNet.Name = "imgNet";
            this.imgNet.Size = new System.Drawing.Size(28, 27);
            this.imgNet.SkinName = "ImgNetConfig";
            this.imgNet.TabIndex = 22;
            // 
            // labNetConfig
            // 
            this.labNetConfig.AutoSize = true;
            this.labNetConfig.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labNetConfig.ForeColor = System.Drawing.Color.FromArgb(69, 69, 69);
            this.labNetConfig.Location = new System.Drawing.Point(100, 70);
            this.labNetConfig.Name = "labNetConfig";
            this.labNetConfig.Size = new System.Drawing.Size(118, 17);
            this.labNetConfig.Text = "network setting";
            // 
            // labNetTypes
            // 
            this.labNetTypes.AutoHeight = true;
            this.labNetTypes.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labNetTypes.ForeColor = System.Drawing.Color.FromArgb(69, 69, 69);
            this.labNetTypes.Location = new System.Drawing.Point(1, 128);
            this.labNetTypes.Name = "labNetTypes";
            this.labNetTypes.Size = new System.Drawing.Size(120, 17);
            this.labNetTypes.Text = "type:";
            this.labNetTypes.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbbNetType
            // 
            this.cbbNetType.AutoSize = false;
            this.cbbNetType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbNetType.Font = new System.Drawing.Font("Tahoma", 10F);
            this.cbbNetType.ForeColor = System.Drawing.Color.FromArgb(69, 69, 69);
            this.cbbNetType.Location = new System.Drawing.Point(127, 124);
            this.cbbNetType.Name = "cbbNetType";
            this.cbbNetType.Size = new System.Drawing.Size(200, 25);
            this.cbbNetType.TabStop = true;
            this.cbbNetType.TextChanged += new System.EventHandler(this.cbbNetType_TextChanged);
            // 
            // tbServer
            // 
            this.tbServer.AutoSize = false;
            this.tbServer.BackColor = System.Drawing.Color.White;
            this.tbServer.Font = new System.Drawing.Font("Tahoma", 14F);
            this.tbServer.ForeColor = System.Drawing.Color.FromArgb(69, 69, 69);
            this.tbServer.Location = new System.Drawing.Point(439, 116);
            this.tbServer.MaxLength = 50;
            this.tbServer.Name = "tbServer";
            this.tbServer.Padding = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this.tbServer.Size = new System.Drawing.Size(136, 42);
            this.tbServer.TabIndex = 1;
            this.tbServer.TabStop = true;
            // 
            // tbPort
            // 
            this.tbPort.AutoSize = false;
            this.tbPort.BackColor = System.Drawing.Color.White;
            this.tbPort.Font = new System.Drawing.Font("Tahoma", 14F);
            this.tbPort.ForeColor = System.Drawing.Color.FromArgb(69, 69, 69);
            this.tbPort.Location = new System.Drawing.Point(671, 117);
            this.tbPort.MaxLength = 5;
            this.tbPort.Name = "tbPort";
            this.tbPort.Padding = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this.tbPort.Size = new System.Drawing.Size(84, 42);
            this.tbPort.TabIndex = 2;
            this.tbPort.TabStop = true;
            // 
            // labServer
            // 
            this.labServer.AutoHeight = true;
            this.labServer.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labServer.ForeColor = System.Drawing.Color.FromArgb(69, 69, 69);
            this.labServer.Location = new System.Drawing.Point(332, 128);
            this.labServer.Name = "labServer";
            this.labServer.Size = new System.Drawing.Size(105, 17);
            this.labServer.Text = "address:";
            this.labServer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labPort
            // 
            this.labPort.AutoHeight = true;
            this.labPort.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labPort.ForeColor = System.Drawing.Color.FromArgb(69, 69, 69);
            this.labPort.Location = new System.Drawing.Point(590, 128);
            this.labPort.Name = "labPort";
            this.labPort.Size = new System.Drawing.Size(80, 17);
            this.labPort.Text = "port:";
            this.labPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labUsername
            // 
            this.labUsername.AutoHeight = true;
            this.labUsername.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labUsername.ForeColor = System.Drawing.Color.FromArgb(69, 69, 69);
            this.labUsername.Location = new System.Drawing.Point(1, 168);
            this.labUsername.Name = "labUsername";
            this.labUsername.Size = new System.Drawing.Size(120, 17);
            this.labUsername.Text = "user name:";
            this.labUsername.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbUsername
            // 
            this.tbUsername.AutoSize = false;
            this.tbUsername.BackColor = System.Drawing.Color.White;
            this.tbUsername.Font = new System.Drawing.Font("Tahoma", 14F);
            this.tbUsername.ForeColor = System.Drawing.Color.FromArgb(69, 69, 69);
            this.tbUsername.Location = new System.Drawing.Point(123, 156);
            this.tbUsername.MaxLength = 50;
            this.tbUsername.Name = "tbUsername";
            this.tbUsername.Padding = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this.tbUsername.Size = new System.Drawing.Size(210, 42);
            this.tbUsername.TabIndex = 3;
            this.tbUsername.TabStop = true;
            // 
            // labPassword
            // 
            this.labPassword.AutoHeight = true;
            this.labPassword.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labPassword.ForeColor = System.Drawing.Color.FromArgb(69, 69, 69);
            this.labPassword.Location = new System.Drawing.Point(331, 168);
            this.labPassword.Name = "labPassword";
            this.labPassword.Size = new System.Drawing.Size(105, 17);
            this.labPassword.Text = "password:";
            this.labPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbPassword
            // 
            this.tbPassword.AutoSize = false;
            this.tbPassword.BackColor = System.Drawing.Color.White;
            this.tbPassword.Font = new System.Drawing.Font("Tahoma", 14F);
            this.tbPassword.ForeColor = System.Drawing.Color.FromArgb(69, 69, 69);
            this.tbPassword.Location = new System.Drawing.Point(439, 156);
            this.tbPassword.MaxLength = 50;
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.Padding = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new System.Drawing.Size(136, 42);
            this.tbPassword.TabIndex = 4;
            this.tbPassword.TabStop = true;
            // 
            // labDomain
            // 
            this.labDomain.AutoHeight = true;
            this.labDomain.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labDomain.ForeColor = System.Drawing.Color.FromArgb(69, 69, 69);
            this.labDomain.Location = new System.Drawing.Point(590, 168);
            this.labDomain.Name = "labDomain";
            this.labDomain.Size = new System.Drawing.Size(80, 17);
            this.labDomain.Text = "domain:";
            this.labDomain.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbDomain
            // 
            this.tbDomain.AutoSize = false;
            this.tbDomain.BackColor = System.Drawing.Color.White;
            this.tbDomain.Font = new System.Drawing.Font("Tahoma", 14F);
            this.tbDomain.ForeColor = System.Drawing.Color.FromArgb(69, 69, 69);
            this.tbDomain.Location = new System.Drawing.Point(671, 156);
            this.tbDomain.MaxLength = 50;
            this.tbDomain.Name = "tbDomain";
            this.tbDomain.Padding = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this.tbDomain.Size = new System.Drawing.Size(84, 42);
            this.tbDomain.TabIndex = 5;
            this.tbDomain.TabStop = true;
            // 
            // btnTest
            // 
            this.btnTest.BackgroundSkin = "ButtonNetworkTest";
            this.btnTest.Font = new System.Drawing.Font("Tahoma", 10F);
            this.btnTest.ForeColor = System.Drawing.Color.White;
            this.btnTest.Location = new System.Drawing.Point(676, 205);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(74, 23);
            this.btnTest.TabIndex = 6;
            this.btnTest.Text = "test";
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // ImgServer
            // 
            this.ImgServer.Location = new System.Drawing.Point(63, 253);
            this.ImgServer.Name = "ImgServer";
            this.ImgServer.Size = new System.Drawing.Size(22, 26);
            this.ImgServer.SkinName = "ImgServer";
            // 
            // labLoginServer
            // 
            this.labLoginServer.AutoSize = true;
            this.labLoginServer.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.labLoginServer.ForeColor = System.Drawing.Color.FromArgb(69, 69, 69);
            this.labLoginServer.Location = new System.Drawing.Point(100, 258);
            this.labLoginServer.Name = "labLoginServer";
            this.labLoginServer.Size = new System.Drawing.Size(51, 17);
            this.labLoginServer.Text = "server";
            // 
            // labServertype
            // 
            this.labServertype.AutoHeight = true;
            this.labServertype.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labServertype.ForeColor = System.Drawing.Color.FromArgb(69, 69, 69);
            this.labServertype.Location = new System.Drawing.Point(1, 309);
            this.labServertype.Name = "labServertype";
            this.labServertype.Size = new System.Drawing.Size(120, 17);
            this.labServertype.Text = "type:";
            this.labServertype.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cbbServerType
            // 
            this.cbbServerType.AutoSize = false;
            this.cbbServerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbServerType.Font = new System.Drawing.Font("Tahoma", 10F);
            this.cbbServerType.ForeColor = System.Drawing.Color.FromArgb(69, 69, 69);
            this.cbbServerType.Location = new System.Drawing.Point(127, 305);
            this.cbbServerType.Name = "cbbServerType";
            this.cbbServerType.Size = new System.Drawing.Size(200, 25);
            this.cbbServerType.TabIndex = 7;
            this.cbbServerType.TabStop = true;
            this.cbbServerType.TextChanged += new System.EventHandler(this.cbbServerType_TextChanged);
            // 
            // labServerAddr
            // 
            this.labServerAddr.AutoHeight = true;
            this.labServerAddr.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labServerAddr.ForeColor = System.Drawing.Color.FromArgb(69, 69, 69);
            this.labServerAddr.Location = new System.Drawing.Point(332, 309);
            this.labServerAddr.Name = "labServerAddr";
            this.labServerAddr.Size = new System.Drawing.Size(105, 17);
            this.labServerAddr.Text = "address:";
            this.labServerAddr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbServerAddr
            // 
            this.tbServerAddr.AutoSize = false;
            this.tbServerAddr.BackColor = System.Drawing.Color.White;
            this.tbServerAddr.Font = new System.Drawing.Font("Tahoma", 14F);
            this.tbServerAddr.ForeColor = System.Drawing.Color.FromArgb(69, 69, 69);
            this.tbServerAddr.Location = new System.Drawing.Point(439, 297);
            this.tbServerAddr.MaxLength = 50;
            this.tbServerAddr.Name = "tbServerAddr";
            this.tbServerAddr.Padding = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this.tbServerAddr.Size = new System.Drawing.Size(136, 42);
            this.tbServerAddr.TabIndex = 8;
            this.tbServerAddr.TabStop = true;
            // 
            // labServerPort
            // 
            this.labServerPort.AutoHeight = true;
            this.labServerPort.Font = new System.Drawing.Font("Tahoma", 10F);
            this.labServerPort.ForeColor = System.Drawing.Color.FromArgb(69, 69, 69);
            this.labServerPort.Location = new System.Drawing.Point(590, 309);
            this.labServerPort.Name = "labServerPort";
            this.labServerPort.Size = new System.Drawing.Size(80, 17);
            this.labServerPort.Text = "port:";
            this.labServerPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbServerPort
            // 
            this.tbServerPort.AutoSize = false;
            this.tbServerPort.BackColor = System.Drawing.Color.White;
            this.tbServerPort.Font = new System.Drawing.Font("Tahoma", 14F);
            this.tbServerPort.ForeColor = System.Drawing.Color.FromArgb(69, 69, 69);
            this.tbServerPort.Location = new System.Drawing.Point(671, 298);
            this.tbServerPort.MaxLength = 5;
            this.tbServerPort.Name = "tbServerPort";
            this.tbServerPort.Padding = new System.Windows.Forms.Padding(6, 7, 6, 7);
            this.tbServerPort.Size = new System.Drawing.Size(84, 42);
            this.tbServerPort.TabIndex = 9;
            this.tbServerPort.TabStop = true;
            // 
            // btnConfirm
            // 
            this.btnConfirm.BackgroundSkin = "ButtonBigBlue";
            this.btnConfirm.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnConfirm.ForeColor = System.Drawing.Color.FromArgb(69, 69, 69);
            this.btnConfirm.Location = new System.Drawing.Point(241, 403);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(150, 33);
            this.btnConfirm.TabIndex = 10;
            this.btnConfirm.Text = "Confirm";
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackgroundSkin = "ButtonBigWhite";
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(69, 69, 69);
            this.btnCancel.Location = new System.Drawing.Point(423, 403);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(150, 33);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lbErrorProxyAddress
            // 
            this.lbErrorProxyAddress.AutoEllipsis = true;
            this.lbErrorProxyAddress.AutoSize = true;
            this.lbErrorProxyAddress.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbErrorProxyAddress.ForeColor = System.Drawing.Color.Red;
            this.lbErrorProxyAddress.Location = new System.Drawing.Point(579, 130);
            this.lbErrorProxyAddress.Name = "lbErrorProxyAddress";
            this.lbErrorProxyAddress.Size = new System.Drawing.Size(16, 17);
            this.lbErrorProxyAddress.Text = "*";
            this.lbErrorProxyAddress.Visible = false;
            // 
            // lbErrorProxyPort
            // 
            this.lbErrorProxyPort.AutoEllipsis = true;
            this.lbErrorProxyPort.AutoSize = true;
            this.lbErrorProxyPort.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbErrorProxyPort.ForeColor = System.Drawing.Color.Red;
            this.lbErrorProxyPort.Location = new System.Drawing.Point(760, 130);
            this.lbErrorProxyPort.Name = "lbErrorProxyPort";
            this.lbErrorProxyPort.Size = new System.Drawing.Size(16, 17);
            this.lbErrorProxyPort.Text = "*";
            this.lbErrorProxyPort.Visible = false;
            // 
            // lbErrorSerAddr
            // 
            this.lbErrorSerAddr.AutoEllipsis = true;
            this.lbErrorSerAddr.AutoSize = true;
            this.lbErrorSerAddr.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbErrorSerAddr.ForeColor = System.Drawing.Color.Red;
            this.lbErrorSerAddr.Location = new System.Drawing.Point(579, 311);
            this.lbErrorSerAddr.Name = "lbErrorSerAddr";
            this.lbErrorSerAddr.Size = new System.Drawing.Size(16, 17);
            this.lbErrorSerAddr.Text = "*";
            this.lbErrorSerAddr.Visible = false;
            // 
            // lbErrorServerPort
            // 
            this.lbErrorServerPort.AutoEllipsis = true;
            this.lbErrorServerPort.AutoSize = true;
            this.lbErrorServerPort.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbErrorServerPort.ForeColor = System.Drawing.Color.Red;
            this.lbErrorServerPort.Location = new System.Drawing.Point(760, 311);
            this.lbErrorServerPort.Name = "lbErrorServerPort";
            this.lbErrorServerPort.Size = new System.Drawing.Size(16, 17);
            this.lbErrorServerPort.Text = "*";
            this.lbErrorServerPort.Visible = false;
            // 
            // ProxySettingPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Font = new System.Drawing.Font("Tahoma", 9F);
            this.GControls.Add(this.btnCancel);
            this.GControls.Add(this.btnConfirm);
            this.GControls.Add(this.tbServerPort);
            this.GControls.Add(this.labServerPort);
            this.GControls.Add(this.tbServerAddr);
            this.GControls.Add(this.labServerAddr);
            this.GControls.Add(this.cbbServerType);
            this.GControls.Add(this.labServertype);
            this.GControls.Add(this.labLoginServer);
            this.GControls.Add(this.ImgServer);
            this.GControls.Add(this.btnTest);
            this.GControls.Add(this.tbDomain);
            this.GControls.Add(this.labDomain);
            this.GControls.Add(this.tbPassword);
            this.GControls.Add(this.labPassword);
            this.GControls.Add(this.tbUsername);
            this.GControls.Add(this.labUsername);
            this.GControls.Add(this.labPort);
            this.GControls.Add(this.labServer);
            this.GControls.Add(this.tbPort);
            this.GControls.Add(this.tbServer);
            this.GControls.Add(this.cbbNetType);
            this.GControls.Add(this.labNetTypes);
            this.GControls.Add(this.labNetConfig);
            this.GControls.Add(this.imgNet);
            this.GControls.Add(this.lbErrorProxyAddress);
            this.GControls.Add(this.lbErrorProxyPort);
            this.GControls.Add(this.lbErrorSerAddr);
            this.GControls.Add(this.lbErrorServerPort);
            this.Name = "ProxySettingPage";
            this.Size = new System.Drawing.Size(814, 504);
            this.Load += new System.EventHandler(this.ProxySettingPage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.imgNet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImgServer)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private WUL.Ctrls.GImage imgNet;
        private WUL.Ctrls.GLabel labNetConfig;
        private WUL.Ctrls.GLabel labNetTypes;
        private WUL.Ctrls.GComboBox cbbNetType;
        private WUL.Ctrls.GTextBox tbServer;
        private WUL.Ctrls.GTextBox tbPort;
        private WUL.Ctrls.GLabel labServer;
        private WUL.Ctrls.GLabel labPort;
        private WUL.Ctrls.GLabel labUsername;
        private WUL.Ctrls.GTextBox tbUsername;
        private WUL.Ctrls.GLabel labPassword;
        private WUL.Ctrls.GTextBox tbPassword;
        private WUL.Ctrls.GLabel labDomain;
        private WUL.Ctrls.GTextBox tbDomain;
        private WUL.Ctrls.GButton btnTest;
        private WUL.Ctrls.GImage ImgServer;
        private WUL.Ctrls.GLabel labLoginServer;
        private WUL.Ctrls.GLabel labServertype;
        private WUL.Ctrls.GComboBox cbbServerType;
        private WUL.Ctrls.GLabel labServerAddr;
        private WUL.Ctrls.GTextBox tbServerAddr;
        private WUL.Ctrls.GLabel labServerPort;
        private WUL.Ctrls.GTextBox tbServerPort;
        private WUL.Ctrls.GButton btnConfirm;
        private WUL.Ctrls.GButton btnCancel;
        private WUL.Ctrls.GLabel lbErrorProxyAddress;
        private WUL.Ctrls.GLabel lbErrorProxyPort;
        private WUL.Ctrls.GLabel lbErrorSerAddr;
        private WUL.Ctrls.GLabel lbErrorServerPort;
    }
}
