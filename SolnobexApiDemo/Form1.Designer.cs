namespace SolnobexApiDemo
{
    using System;
    using System.Windows.Forms;

    partial class Form1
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
			this.txtUserId = new System.Windows.Forms.TextBox();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.btnLogin = new System.Windows.Forms.Button();
			this.btnRegItem = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.btnUnRegItem = new System.Windows.Forms.Button();
			this.btnQueryOrderReply = new System.Windows.Forms.Button();
			this.btnQueryMatchReply = new System.Windows.Forms.Button();
			this.btnGetUser = new System.Windows.Forms.Button();
			this.btnGetPosition = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.txtQty = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtPrice = new System.Windows.Forms.TextBox();
			this.btnSendOrder = new System.Windows.Forms.Button();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.btnCntsize = new System.Windows.Forms.Button();
			this.testEkey = new System.Windows.Forms.Button();
			this.queryregitem = new System.Windows.Forms.Button();
			this.cancelSendOrder = new System.Windows.Forms.Button();
			this.listBox2 = new System.Windows.Forms.ListBox();
			this.cbxProduct1 = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.cbxCondition = new System.Windows.Forms.ComboBox();
			this.label9 = new System.Windows.Forms.Label();
			this.cbxBuySell = new System.Windows.Forms.ComboBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label10 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnConversion = new System.Windows.Forms.Button();
			this.btnstradle = new System.Windows.Forms.Button();
			this.btntimespread = new System.Windows.Forms.Button();
			this.btnpricespread = new System.Windows.Forms.Button();
			this.rdosell = new System.Windows.Forms.RadioButton();
			this.rdobuy = new System.Windows.Forms.RadioButton();
			this.cbxproduct2 = new System.Windows.Forms.ComboBox();
			this.label7 = new System.Windows.Forms.Label();
			this.chbxbuysell = new System.Windows.Forms.CheckBox();
			this.chbxmatch = new System.Windows.Forms.CheckBox();
			this.cbxLimit = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.btnchange = new System.Windows.Forms.Button();
			this.tableLayoutPanel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtUserId
			// 
			this.txtUserId.Location = new System.Drawing.Point(53, 9);
			this.txtUserId.Name = "txtUserId";
			this.txtUserId.Size = new System.Drawing.Size(113, 22);
			this.txtUserId.TabIndex = 0;
			this.txtUserId.Text = "您的飆速帳號";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(53, 37);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.Size = new System.Drawing.Size(113, 22);
			this.txtPassword.TabIndex = 1;
			this.txtPassword.Text = "password";
			this.txtPassword.UseSystemPasswordChar = true;
			// 
			// btnLogin
			// 
			this.btnLogin.Location = new System.Drawing.Point(53, 65);
			this.btnLogin.Name = "btnLogin";
			this.btnLogin.Size = new System.Drawing.Size(75, 23);
			this.btnLogin.TabIndex = 3;
			this.btnLogin.Text = "登入";
			this.btnLogin.UseVisualStyleBackColor = true;
			this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
			// 
			// btnRegItem
			// 
			this.btnRegItem.Location = new System.Drawing.Point(9, 146);
			this.btnRegItem.Name = "btnRegItem";
			this.btnRegItem.Size = new System.Drawing.Size(72, 23);
			this.btnRegItem.TabIndex = 4;
			this.btnRegItem.Text = "註冊";
			this.btnRegItem.UseVisualStyleBackColor = true;
			this.btnRegItem.Click += new System.EventHandler(this.btnRegItem_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(41, 12);
			this.label1.TabIndex = 5;
			this.label1.Text = "帳號：";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(41, 12);
			this.label2.TabIndex = 6;
			this.label2.Text = "密碼：";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(6, 99);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(47, 12);
			this.label3.TabIndex = 8;
			this.label3.Text = "商品1：";
			// 
			// btnUnRegItem
			// 
			this.btnUnRegItem.Location = new System.Drawing.Point(95, 146);
			this.btnUnRegItem.Name = "btnUnRegItem";
			this.btnUnRegItem.Size = new System.Drawing.Size(76, 23);
			this.btnUnRegItem.TabIndex = 9;
			this.btnUnRegItem.Text = "反註冊";
			this.btnUnRegItem.UseVisualStyleBackColor = true;
			this.btnUnRegItem.Click += new System.EventHandler(this.btnUnRegItem_Click);
			// 
			// btnQueryOrderReply
			// 
			this.btnQueryOrderReply.Location = new System.Drawing.Point(8, 197);
			this.btnQueryOrderReply.Name = "btnQueryOrderReply";
			this.btnQueryOrderReply.Size = new System.Drawing.Size(104, 23);
			this.btnQueryOrderReply.TabIndex = 10;
			this.btnQueryOrderReply.Text = "委託回報查詢";
			this.btnQueryOrderReply.UseVisualStyleBackColor = true;
			this.btnQueryOrderReply.Click += new System.EventHandler(this.btnQueryOrderReply_Click);
			// 
			// btnQueryMatchReply
			// 
			this.btnQueryMatchReply.Location = new System.Drawing.Point(118, 197);
			this.btnQueryMatchReply.Name = "btnQueryMatchReply";
			this.btnQueryMatchReply.Size = new System.Drawing.Size(87, 23);
			this.btnQueryMatchReply.TabIndex = 11;
			this.btnQueryMatchReply.Text = "成交回報查詢";
			this.btnQueryMatchReply.UseVisualStyleBackColor = true;
			this.btnQueryMatchReply.Click += new System.EventHandler(this.btnQueryMatchReply_Click);
			// 
			// btnGetUser
			// 
			this.btnGetUser.Location = new System.Drawing.Point(8, 226);
			this.btnGetUser.Name = "btnGetUser";
			this.btnGetUser.Size = new System.Drawing.Size(104, 23);
			this.btnGetUser.TabIndex = 12;
			this.btnGetUser.Text = "取得使用者帳戶";
			this.btnGetUser.UseVisualStyleBackColor = true;
			this.btnGetUser.Click += new System.EventHandler(this.btnGetUser_Click);
			// 
			// btnGetPosition
			// 
			this.btnGetPosition.Location = new System.Drawing.Point(118, 226);
			this.btnGetPosition.Name = "btnGetPosition";
			this.btnGetPosition.Size = new System.Drawing.Size(86, 23);
			this.btnGetPosition.TabIndex = 13;
			this.btnGetPosition.Text = "取得部位";
			this.btnGetPosition.UseVisualStyleBackColor = true;
			this.btnGetPosition.Click += new System.EventHandler(this.btnGetPosition_Click);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(9, 261);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(41, 12);
			this.label4.TabIndex = 15;
			this.label4.Text = "口數：";
			// 
			// txtQty
			// 
			this.txtQty.Location = new System.Drawing.Point(56, 258);
			this.txtQty.Name = "txtQty";
			this.txtQty.Size = new System.Drawing.Size(113, 22);
			this.txtQty.TabIndex = 14;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(9, 289);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(41, 12);
			this.label5.TabIndex = 17;
			this.label5.Text = "價位：";
			// 
			// txtPrice
			// 
			this.txtPrice.Location = new System.Drawing.Point(56, 286);
			this.txtPrice.Name = "txtPrice";
			this.txtPrice.Size = new System.Drawing.Size(113, 22);
			this.txtPrice.TabIndex = 16;
			// 
			// btnSendOrder
			// 
			this.btnSendOrder.Location = new System.Drawing.Point(9, 393);
			this.btnSendOrder.Name = "btnSendOrder";
			this.btnSendOrder.Size = new System.Drawing.Size(71, 23);
			this.btnSendOrder.TabIndex = 18;
			this.btnSendOrder.Text = "下單";
			this.btnSendOrder.UseVisualStyleBackColor = true;
			this.btnSendOrder.Click += new System.EventHandler(this.btnSendOrder_Click);
			// 
			// listBox1
			// 
			this.listBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBox1.FormattingEnabled = true;
			this.listBox1.ItemHeight = 12;
			this.listBox1.Location = new System.Drawing.Point(0, 0);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(773, 351);
			this.listBox1.TabIndex = 19;
			// 
			// btnCntsize
			// 
			this.btnCntsize.Location = new System.Drawing.Point(86, 422);
			this.btnCntsize.Name = "btnCntsize";
			this.btnCntsize.Size = new System.Drawing.Size(86, 23);
			this.btnCntsize.TabIndex = 21;
			this.btnCntsize.Text = "取得商品基數";
			this.btnCntsize.UseVisualStyleBackColor = true;
			this.btnCntsize.Visible = false;
			this.btnCntsize.Click += new System.EventHandler(this.btnCntsize_Click);
			// 
			// testEkey
			// 
			this.testEkey.Location = new System.Drawing.Point(9, 451);
			this.testEkey.Name = "testEkey";
			this.testEkey.Size = new System.Drawing.Size(73, 23);
			this.testEkey.TabIndex = 22;
			this.testEkey.Text = "測試憑證";
			this.testEkey.UseVisualStyleBackColor = true;
			this.testEkey.Visible = false;
			this.testEkey.Click += new System.EventHandler(this.testEkey_Click);
			// 
			// queryregitem
			// 
			this.queryregitem.Location = new System.Drawing.Point(85, 451);
			this.queryregitem.Name = "queryregitem";
			this.queryregitem.Size = new System.Drawing.Size(87, 23);
			this.queryregitem.TabIndex = 23;
			this.queryregitem.Text = "取得註冊項目";
			this.queryregitem.UseVisualStyleBackColor = true;
			this.queryregitem.Visible = false;
			this.queryregitem.Click += new System.EventHandler(this.queryregitem_Click);
			// 
			// cancelSendOrder
			// 
			this.cancelSendOrder.Location = new System.Drawing.Point(10, 422);
			this.cancelSendOrder.Name = "cancelSendOrder";
			this.cancelSendOrder.Size = new System.Drawing.Size(72, 23);
			this.cancelSendOrder.TabIndex = 25;
			this.cancelSendOrder.Text = "刪單";
			this.cancelSendOrder.UseVisualStyleBackColor = true;
			this.cancelSendOrder.Click += new System.EventHandler(this.cancelSendOrder_Click);
			// 
			// listBox2
			// 
			this.listBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBox2.Font = new System.Drawing.Font("新細明體", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
			this.listBox2.FormattingEnabled = true;
			this.listBox2.ItemHeight = 12;
			this.listBox2.Location = new System.Drawing.Point(0, 0);
			this.listBox2.Name = "listBox2";
			this.listBox2.Size = new System.Drawing.Size(773, 242);
			this.listBox2.TabIndex = 26;
			// 
			// cbxProduct1
			// 
			this.cbxProduct1.FormattingEnabled = true;
			this.cbxProduct1.Location = new System.Drawing.Point(53, 96);
			this.cbxProduct1.Name = "cbxproduct1";
			this.cbxProduct1.Size = new System.Drawing.Size(113, 20);
			this.cbxProduct1.TabIndex = 27;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(9, 344);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(65, 12);
			this.label8.TabIndex = 28;
			this.label8.Text = "委託條件：";
			// 
			// cbxCondition
			// 
			this.cbxCondition.FormattingEnabled = true;
			this.cbxCondition.Items.AddRange(new object[] {
            "R",
            "I",
            "F"});
			this.cbxCondition.Location = new System.Drawing.Point(80, 341);
			this.cbxCondition.Name = "cbxCondition";
			this.cbxCondition.Size = new System.Drawing.Size(86, 20);
			this.cbxCondition.TabIndex = 29;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(9, 317);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(53, 12);
			this.label9.TabIndex = 30;
			this.label9.Text = "買賣單：";
			// 
			// cbxBuySell
			// 
			this.cbxBuySell.FormattingEnabled = true;
			this.cbxBuySell.Items.AddRange(new object[] {
            "B",
            "S"});
			this.cbxBuySell.Location = new System.Drawing.Point(80, 315);
			this.cbxBuySell.Name = "cbxBuySell";
			this.cbxBuySell.Size = new System.Drawing.Size(86, 20);
			this.cbxBuySell.TabIndex = 31;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 250F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 700F));
			this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.panel3, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 248F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(1029, 605);
			this.tableLayoutPanel1.TabIndex = 32;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.listBox1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(253, 3);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(773, 351);
			this.panel2.TabIndex = 1;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.listBox2);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(253, 360);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(773, 242);
			this.panel3.TabIndex = 2;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Silver;
			this.panel1.Controls.Add(this.label10);
			this.panel1.Controls.Add(this.groupBox1);
			this.panel1.Controls.Add(this.cbxproduct2);
			this.panel1.Controls.Add(this.label7);
			this.panel1.Controls.Add(this.chbxbuysell);
			this.panel1.Controls.Add(this.chbxmatch);
			this.panel1.Controls.Add(this.cbxLimit);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Controls.Add(this.btnchange);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.cbxBuySell);
			this.panel1.Controls.Add(this.txtUserId);
			this.panel1.Controls.Add(this.label9);
			this.panel1.Controls.Add(this.txtPassword);
			this.panel1.Controls.Add(this.cbxCondition);
			this.panel1.Controls.Add(this.btnLogin);
			this.panel1.Controls.Add(this.label8);
			this.panel1.Controls.Add(this.btnRegItem);
			this.panel1.Controls.Add(this.cbxProduct1);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.cancelSendOrder);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.btnUnRegItem);
			this.panel1.Controls.Add(this.queryregitem);
			this.panel1.Controls.Add(this.btnQueryOrderReply);
			this.panel1.Controls.Add(this.testEkey);
			this.panel1.Controls.Add(this.btnQueryMatchReply);
			this.panel1.Controls.Add(this.btnCntsize);
			this.panel1.Controls.Add(this.btnGetUser);
			this.panel1.Controls.Add(this.btnGetPosition);
			this.panel1.Controls.Add(this.btnSendOrder);
			this.panel1.Controls.Add(this.txtQty);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.txtPrice);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(3, 3);
			this.panel1.Name = "panel1";
			this.tableLayoutPanel1.SetRowSpan(this.panel1, 2);
			this.panel1.Size = new System.Drawing.Size(244, 599);
			this.panel1.TabIndex = 0;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(172, 12);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(68, 12);
			this.label10.TabIndex = 41;
			this.label10.Text = "EX: 1234567";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnConversion);
			this.groupBox1.Controls.Add(this.btnstradle);
			this.groupBox1.Controls.Add(this.btntimespread);
			this.groupBox1.Controls.Add(this.btnpricespread);
			this.groupBox1.Controls.Add(this.rdosell);
			this.groupBox1.Controls.Add(this.rdobuy);
			this.groupBox1.Location = new System.Drawing.Point(10, 480);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(194, 107);
			this.groupBox1.TabIndex = 40;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "複式下單";
			this.groupBox1.Visible = false;
			// 
			// btnConversion
			// 
			this.btnConversion.Location = new System.Drawing.Point(92, 72);
			this.btnConversion.Name = "btnConversion";
			this.btnConversion.Size = new System.Drawing.Size(83, 23);
			this.btnConversion.TabIndex = 5;
			this.btnConversion.Text = "逆轉換";
			this.btnConversion.UseVisualStyleBackColor = true;
			this.btnConversion.Click += new System.EventHandler(this.btnConversion_Click);
			// 
			// btnstradle
			// 
			this.btnstradle.Location = new System.Drawing.Point(7, 72);
			this.btnstradle.Name = "btnstradle";
			this.btnstradle.Size = new System.Drawing.Size(79, 23);
			this.btnstradle.TabIndex = 4;
			this.btnstradle.Text = "跨式勒式";
			this.btnstradle.UseVisualStyleBackColor = true;
			this.btnstradle.Click += new System.EventHandler(this.btnstradle_Click);
			// 
			// btntimespread
			// 
			this.btntimespread.Location = new System.Drawing.Point(92, 43);
			this.btntimespread.Name = "btntimespread";
			this.btntimespread.Size = new System.Drawing.Size(83, 23);
			this.btntimespread.TabIndex = 3;
			this.btntimespread.Text = "時間價差";
			this.btntimespread.UseVisualStyleBackColor = true;
			this.btntimespread.Click += new System.EventHandler(this.btntimespread_Click);
			// 
			// btnpricespread
			// 
			this.btnpricespread.Location = new System.Drawing.Point(6, 43);
			this.btnpricespread.Name = "btnpricespread";
			this.btnpricespread.Size = new System.Drawing.Size(80, 23);
			this.btnpricespread.TabIndex = 2;
			this.btnpricespread.Text = "履約價差";
			this.btnpricespread.UseVisualStyleBackColor = true;
			this.btnpricespread.Click += new System.EventHandler(this.btnpricespread_Click);
			// 
			// rdosell
			// 
			this.rdosell.AutoSize = true;
			this.rdosell.Location = new System.Drawing.Point(84, 21);
			this.rdosell.Name = "rdosell";
			this.rdosell.Size = new System.Drawing.Size(35, 16);
			this.rdosell.TabIndex = 1;
			this.rdosell.Text = "賣";
			this.rdosell.UseVisualStyleBackColor = true;
			// 
			// rdobuy
			// 
			this.rdobuy.AutoSize = true;
			this.rdobuy.Checked = true;
			this.rdobuy.Location = new System.Drawing.Point(22, 21);
			this.rdobuy.Name = "rdobuy";
			this.rdobuy.Size = new System.Drawing.Size(35, 16);
			this.rdobuy.TabIndex = 0;
			this.rdobuy.TabStop = true;
			this.rdobuy.Text = "買";
			this.rdobuy.UseVisualStyleBackColor = true;
			// 
			// cbxproduct2
			// 
			this.cbxproduct2.FormattingEnabled = true;
			this.cbxproduct2.Location = new System.Drawing.Point(53, 121);
			this.cbxproduct2.Name = "cbxproduct2";
			this.cbxproduct2.Size = new System.Drawing.Size(113, 20);
			this.cbxproduct2.TabIndex = 39;
			this.cbxproduct2.Visible = false;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(7, 124);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(47, 12);
			this.label7.TabIndex = 38;
			this.label7.Text = "商品2：";
			this.label7.Visible = false;
			// 
			// chbxbuysell
			// 
			this.chbxbuysell.AutoSize = true;
			this.chbxbuysell.Location = new System.Drawing.Point(94, 175);
			this.chbxbuysell.Name = "chbxbuysell";
			this.chbxbuysell.Size = new System.Drawing.Size(72, 16);
			this.chbxbuysell.TabIndex = 36;
			this.chbxbuysell.Text = "顯示五檔";
			this.chbxbuysell.UseVisualStyleBackColor = true;
			this.chbxbuysell.CheckedChanged += new System.EventHandler(this.chbxbuysell_CheckedChanged);
			// 
			// chbxmatch
			// 
			this.chbxmatch.AutoSize = true;
			this.chbxmatch.Location = new System.Drawing.Point(9, 175);
			this.chbxmatch.Name = "chbxmatch";
			this.chbxmatch.Size = new System.Drawing.Size(72, 16);
			this.chbxmatch.TabIndex = 35;
			this.chbxmatch.Text = "顯示成交";
			this.chbxmatch.UseVisualStyleBackColor = true;
			this.chbxmatch.CheckedChanged += new System.EventHandler(this.chbxmatch_CheckedChanged);
			// 
			// cbxLimit
			// 
			this.cbxLimit.FormattingEnabled = true;
			this.cbxLimit.Items.AddRange(new object[] {
            "L",
            "M"});
			this.cbxLimit.Location = new System.Drawing.Point(80, 367);
			this.cbxLimit.Name = "cbxLimit";
			this.cbxLimit.Size = new System.Drawing.Size(86, 20);
			this.cbxLimit.TabIndex = 34;
			this.cbxLimit.SelectedIndexChanged += new System.EventHandler(this.cbxLimit_SelectedIndexChanged);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(9, 372);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(65, 12);
			this.label6.TabIndex = 33;
			this.label6.Text = "市價限價：";
			// 
			// btnchange
			// 
			this.btnchange.Location = new System.Drawing.Point(86, 393);
			this.btnchange.Name = "btnchange";
			this.btnchange.Size = new System.Drawing.Size(72, 23);
			this.btnchange.TabIndex = 32;
			this.btnchange.Text = "改單";
			this.btnchange.UseVisualStyleBackColor = true;
			this.btnchange.Click += new System.EventHandler(this.btnchange_Click);
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1029, 605);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "Form1";
			this.Text = "飆速 API 範例 正式機";
			this.Load += new System.EventHandler(this.Form1_Load);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

        }

        #endregion
        private delegate void UpdateUICallBack(String value, ListBox ctl);
        private delegate void ClearUICallBack(ListBox ctl);
        private delegate void ButtomUICallBack(ListBox ctl);
        private delegate void UpdateLabelCallBack(String value, Label ctl);
        private delegate void UpdatePriceCallBack(String value, TextBox ctl);
        private delegate void UpdateProductCallBack(String value, ComboBox ctl);
        private delegate void RemoveOrderBack(String value, ListBox ctl);

	private System.Windows.Forms.TextBox txtUserId;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Button btnLogin;
        private System.Windows.Forms.Button btnRegItem;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnUnRegItem;
        private System.Windows.Forms.Button btnQueryOrderReply;
        private System.Windows.Forms.Button btnQueryMatchReply;
        private System.Windows.Forms.Button btnGetUser;
        private System.Windows.Forms.Button btnGetPosition;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtQty;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtPrice;
        private System.Windows.Forms.Button btnSendOrder;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.Button btnCntsize;
        private System.Windows.Forms.Button testEkey;
        private System.Windows.Forms.Button queryregitem;
        private System.Windows.Forms.Button cancelSendOrder;
        private System.Windows.Forms.ListBox listBox2;
        private System.Windows.Forms.ComboBox cbxProduct1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cbxCondition;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox cbxBuySell;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btnchange;
        private System.Windows.Forms.ComboBox cbxLimit;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox chbxbuysell;
        private System.Windows.Forms.CheckBox chbxmatch;
        private System.Windows.Forms.ComboBox cbxproduct2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnConversion;
        private System.Windows.Forms.Button btnstradle;
        private System.Windows.Forms.Button btntimespread;
        private System.Windows.Forms.Button btnpricespread;
        private System.Windows.Forms.RadioButton rdosell;
        private System.Windows.Forms.RadioButton rdobuy;
        private System.Windows.Forms.Label label10;
    }
}
