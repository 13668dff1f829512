namespace TestWinform
{
    partial class Form_ModifyIP
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxIP1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.textBoxGate4 = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.textBoxGate1 = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.textBoxGate2 = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.textBoxGate3 = new System.Windows.Forms.TextBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.textBoxMask4 = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxMask1 = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxMask2 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBoxMask3 = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.textBoxEndIP4 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxEndIP1 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxEndIP2 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxEndIP3 = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.textBoxIP4 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxIP2 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxIP3 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Left;
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "起始地址：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxIP1
            // 
            this.textBoxIP1.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxIP1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxIP1.Location = new System.Drawing.Point(71, 6);
            this.textBoxIP1.MaxLength = 3;
            this.textBoxIP1.Multiline = true;
            this.textBoxIP1.Name = "textBoxIP1";
            this.textBoxIP1.Size = new System.Drawing.Size(40, 20);
            this.textBoxIP1.TabIndex = 1;
            this.textBoxIP1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxIP1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnUpdateEndIP1);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(117, 2);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(12, 24);
            this.label2.TabIndex = 2;
            this.label2.Text = ".";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.panel5);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Location = new System.Drawing.Point(5, 3);
            this.panel1.Margin = new System.Windows.Forms.Padding(20, 20, 20, 3);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(10, 3, 10, 3);
            this.panel1.Size = new System.Drawing.Size(327, 135);
            this.panel1.TabIndex = 0;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.textBoxGate4);
            this.panel5.Controls.Add(this.label13);
            this.panel5.Controls.Add(this.textBoxGate1);
            this.panel5.Controls.Add(this.label14);
            this.panel5.Controls.Add(this.label15);
            this.panel5.Controls.Add(this.textBoxGate2);
            this.panel5.Controls.Add(this.label16);
            this.panel5.Controls.Add(this.textBoxGate3);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(10, 93);
            this.panel5.Name = "panel5";
            this.panel5.Padding = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.panel5.Size = new System.Drawing.Size(305, 30);
            this.panel5.TabIndex = 8;
            // 
            // textBoxGate4
            // 
            this.textBoxGate4.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxGate4.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxGate4.Location = new System.Drawing.Point(256, 5);
            this.textBoxGate4.MaxLength = 3;
            this.textBoxGate4.Multiline = true;
            this.textBoxGate4.Name = "textBoxGate4";
            this.textBoxGate4.Size = new System.Drawing.Size(40, 20);
            this.textBoxGate4.TabIndex = 8;
            this.textBoxGate4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxGate4.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnCheckGate4);
            this.textBoxGate4.Leave += new System.EventHandler(this.OnCheckGate);
            // 
            // label13
            // 
            this.label13.Dock = System.Windows.Forms.DockStyle.Left;
            this.label13.Location = new System.Drawing.Point(3, 3);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(65, 24);
            this.label13.TabIndex = 0;
            this.label13.Text = "网关地址：";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxGate1
            // 
            this.textBoxGate1.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxGate1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxGate1.Location = new System.Drawing.Point(71, 6);
            this.textBoxGate1.MaxLength = 3;
            this.textBoxGate1.Multiline = true;
            this.textBoxGate1.Name = "textBoxGate1";
            this.textBoxGate1.Size = new System.Drawing.Size(40, 20);
            this.textBoxGate1.TabIndex = 1;
            this.textBoxGate1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxGate1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnCheckGate1);
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(241, 6);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(12, 24);
            this.label14.TabIndex = 7;
            this.label14.Text = ".";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(117, 2);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(12, 24);
            this.label15.TabIndex = 2;
            this.label15.Text = ".";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxGate2
            // 
            this.textBoxGate2.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxGate2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxGate2.Location = new System.Drawing.Point(132, 8);
            this.textBoxGate2.MaxLength = 3;
            this.textBoxGate2.Multiline = true;
            this.textBoxGate2.Name = "textBoxGate2";
            this.textBoxGate2.Size = new System.Drawing.Size(40, 20);
            this.textBoxGate2.TabIndex = 3;
            this.textBoxGate2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxGate2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnCheckGate2);
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(180, 1);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(12, 24);
            this.label16.TabIndex = 4;
            this.label16.Text = ".";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxGate3
            // 
            this.textBoxGate3.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxGate3.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxGate3.Location = new System.Drawing.Point(196, 6);
            this.textBoxGate3.MaxLength = 3;
            this.textBoxGate3.Multiline = true;
            this.textBoxGate3.Name = "textBoxGate3";
            this.textBoxGate3.Size = new System.Drawing.Size(40, 20);
            this.textBoxGate3.TabIndex = 6;
            this.textBoxGate3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxGate3.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnCheckGate3);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.textBoxMask4);
            this.panel4.Controls.Add(this.label9);
            this.panel4.Controls.Add(this.textBoxMask1);
            this.panel4.Controls.Add(this.label10);
            this.panel4.Controls.Add(this.label11);
            this.panel4.Controls.Add(this.textBoxMask2);
            this.panel4.Controls.Add(this.label12);
            this.panel4.Controls.Add(this.textBoxMask3);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(10, 63);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.panel4.Size = new System.Drawing.Size(305, 30);
            this.panel4.TabIndex = 7;
            // 
            // textBoxMask4
            // 
            this.textBoxMask4.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxMask4.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxMask4.Location = new System.Drawing.Point(256, 6);
            this.textBoxMask4.MaxLength = 3;
            this.textBoxMask4.Multiline = true;
            this.textBoxMask4.Name = "textBoxMask4";
            this.textBoxMask4.Size = new System.Drawing.Size(40, 20);
            this.textBoxMask4.TabIndex = 8;
            this.textBoxMask4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxMask4.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnCheckMask4);
            this.textBoxMask4.Leave += new System.EventHandler(this.OnCheckMask);
            // 
            // label9
            // 
            this.label9.Dock = System.Windows.Forms.DockStyle.Left;
            this.label9.Location = new System.Drawing.Point(3, 3);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 24);
            this.label9.TabIndex = 0;
            this.label9.Text = "子网掩码：";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxMask1
            // 
            this.textBoxMask1.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxMask1.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxMask1.Location = new System.Drawing.Point(71, 6);
            this.textBoxMask1.MaxLength = 3;
            this.textBoxMask1.Multiline = true;
            this.textBoxMask1.Name = "textBoxMask1";
            this.textBoxMask1.Size = new System.Drawing.Size(40, 20);
            this.textBoxMask1.TabIndex = 1;
            this.textBoxMask1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxMask1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnCheckMask1);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(241, 6);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(12, 24);
            this.label10.TabIndex = 7;
            this.label10.Text = ".";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(117, 2);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(12, 24);
            this.label11.TabIndex = 2;
            this.label11.Text = ".";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxMask2
            // 
            this.textBoxMask2.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxMask2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxMask2.Location = new System.Drawing.Point(132, 8);
            this.textBoxMask2.MaxLength = 3;
            this.textBoxMask2.Multiline = true;
            this.textBoxMask2.Name = "textBoxMask2";
            this.textBoxMask2.Size = new System.Drawing.Size(40, 20);
            this.textBoxMask2.TabIndex = 3;
            this.textBoxMask2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxMask2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnCheckMask2);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(180, 2);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(12, 24);
            this.label12.TabIndex = 4;
            this.label12.Text = ".";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxMask3
            // 
            this.textBoxMask3.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxMask3.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxMask3.Location = new System.Drawing.Point(196, 6);
            this.textBoxMask3.MaxLength = 3;
            this.textBoxMask3.Multiline = true;
            this.textBoxMask3.Name = "textBoxMask3";
            this.textBoxMask3.Size = new System.Drawing.Size(40, 20);
            this.textBoxMask3.TabIndex = 6;
            this.textBoxMask3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxMask3.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnCheckMask3);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.textBoxEndIP4);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.textBoxEndIP1);
            this.panel3.Controls.Add(this.label6);
            this.panel3.Controls.Add(this.label7);
            this.panel3.Controls.Add(this.textBoxEndIP2);
            this.panel3.Controls.Add(this.label8);
            this.panel3.Controls.Add(this.textBoxEndIP3);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(10, 33);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.panel3.Size = new System.Drawing.Size(305, 30);
            this.panel3.TabIndex = 6;
            // 
            // textBoxEndIP4
            // 
            this.textBoxEndIP4.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxEndIP4.Location = new System.Drawing.Point(256, 6);
            this.textBoxEndIP4.MaxLength = 3;
            this.textBoxEndIP4.Multiline = true;
            this.textBoxEndIP4.Name = "textBoxEndIP4";
            this.textBoxEndIP4.ReadOnly = true;
            this.textBoxEndIP4.Size = new System.Drawing.Size(40, 20);
            this.textBoxEndIP4.TabIndex = 8;
            this.textBoxEndIP4.TabStop = false;
            this.textBoxEndIP4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label4
            // 
            this.label4.Dock = System.Windows.Forms.DockStyle.Left;
            this.label4.Location = new System.Drawing.Point(3, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 24);
            this.label4.TabIndex = 0;
            this.label4.Text = "结束地址：";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxEndIP1
            // 
            this.textBoxEndIP1.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxEndIP1.Location = new System.Drawing.Point(71, 6);
            this.textBoxEndIP1.MaxLength = 3;
            this.textBoxEndIP1.Multiline = true;
            this.textBoxEndIP1.Name = "textBoxEndIP1";
            this.textBoxEndIP1.ReadOnly = true;
            this.textBoxEndIP1.Size = new System.Drawing.Size(40, 20);
            this.textBoxEndIP1.TabIndex = 1;
            this.textBoxEndIP1.TabStop = false;
            this.textBoxEndIP1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(241, 6);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(12, 24);
            this.label6.TabIndex = 7;
            this.label6.Text = ".";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(117, 2);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(12, 24);
            this.label7.TabIndex = 2;
            this.label7.Text = ".";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxEndIP2
            // 
            this.textBoxEndIP2.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxEndIP2.Location = new System.Drawing.Point(132, 6);
            this.textBoxEndIP2.MaxLength = 3;
            this.textBoxEndIP2.Multiline = true;
            this.textBoxEndIP2.Name = "textBoxEndIP2";
            this.textBoxEndIP2.ReadOnly = true;
            this.textBoxEndIP2.Size = new System.Drawing.Size(40, 20);
            this.textBoxEndIP2.TabIndex = 3;
            this.textBoxEndIP2.TabStop = false;
            this.textBoxEndIP2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(180, 3);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(12, 24);
            this.label8.TabIndex = 4;
            this.label8.Text = ".";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxEndIP3
            // 
            this.textBoxEndIP3.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxEndIP3.Location = new System.Drawing.Point(196, 6);
            this.textBoxEndIP3.MaxLength = 3;
            this.textBoxEndIP3.Multiline = true;
            this.textBoxEndIP3.Name = "textBoxEndIP3";
            this.textBoxEndIP3.ReadOnly = true;
            this.textBoxEndIP3.Size = new System.Drawing.Size(40, 20);
            this.textBoxEndIP3.TabIndex = 6;
            this.textBoxEndIP3.TabStop = false;
            this.textBoxEndIP3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.textBoxIP4);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.textBoxIP1);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.textBoxIP2);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.textBoxIP3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(10, 3);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.panel2.Size = new System.Drawing.Size(305, 30);
            this.panel2.TabIndex = 5;
            // 
            // textBoxIP4
            // 
            this.textBoxIP4.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxIP4.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxIP4.Location = new System.Drawing.Point(256, 6);
            this.textBoxIP4.MaxLength = 3;
            this.textBoxIP4.Multiline = true;
            this.textBoxIP4.Name = "textBoxIP4";
            this.textBoxIP4.Size = new System.Drawing.Size(40, 20);
            this.textBoxIP4.TabIndex = 8;
            this.textBoxIP4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxIP4.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnUpdateEndIP4);
            this.textBoxIP4.Leave += new System.EventHandler(this.OnCheckIP);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(241, 2);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(12, 24);
            this.label5.TabIndex = 7;
            this.label5.Text = ".";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxIP2
            // 
            this.textBoxIP2.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxIP2.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxIP2.Location = new System.Drawing.Point(132, 6);
            this.textBoxIP2.MaxLength = 3;
            this.textBoxIP2.Multiline = true;
            this.textBoxIP2.Name = "textBoxIP2";
            this.textBoxIP2.Size = new System.Drawing.Size(40, 20);
            this.textBoxIP2.TabIndex = 3;
            this.textBoxIP2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxIP2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnUpdateEndIP2);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(180, 2);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(12, 24);
            this.label3.TabIndex = 4;
            this.label3.Text = ".";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxIP3
            // 
            this.textBoxIP3.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBoxIP3.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxIP3.Location = new System.Drawing.Point(196, 6);
            this.textBoxIP3.MaxLength = 3;
            this.textBoxIP3.Multiline = true;
            this.textBoxIP3.Name = "textBoxIP3";
            this.textBoxIP3.Size = new System.Drawing.Size(40, 20);
            this.textBoxIP3.TabIndex = 6;
            this.textBoxIP3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxIP3.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnUpdateEndIP3);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(158, 144);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "确定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.OnBtnModifyIP_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(257, 144);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.OnModifyIPCancel_Click);
            // 
            // Form_ModifyIP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(339, 170);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.panel1);
            this.Name = "Form_ModifyIP";
            this.Text = "修改IP";
            this.panel1.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxIP1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxIP2;
        private System.Windows.Forms.TextBox textBoxIP4;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxIP3;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.TextBox textBoxGate4;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox textBoxGate1;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox textBoxGate2;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox textBoxGate3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TextBox textBoxMask4;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBoxMask1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBoxMask2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox textBoxMask3;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TextBox textBoxEndIP4;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxEndIP1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBoxEndIP2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBoxEndIP3;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnCancel;
    }
}
