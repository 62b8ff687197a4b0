namespace ModbusTest
{
    partial class FormCom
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCom));
            this.cB_PortName = new System.Windows.Forms.ComboBox();
            this.cB_BaudRate = new System.Windows.Forms.ComboBox();
            this.cB_DataBits = new System.Windows.Forms.ComboBox();
            this.cB_Parity = new System.Windows.Forms.ComboBox();
            this.cB_StopBits = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btn_Ok = new System.Windows.Forms.Button();
            this.cB_Mbus_RTS = new System.Windows.Forms.CheckBox();
            this.cB_Mbus_DTR = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel_Com = new System.Windows.Forms.Panel();
            this.label17 = new System.Windows.Forms.Label();
            this.lbl_State = new System.Windows.Forms.Label();
            this.label215 = new System.Windows.Forms.Label();
            this.label219 = new System.Windows.Forms.Label();
            this.label226 = new System.Windows.Forms.Label();
            this.label222 = new System.Windows.Forms.Label();
            this.label221 = new System.Windows.Forms.Label();
            this.txt_InstantaneousFlow = new System.Windows.Forms.TextBox();
            this.txt_CumulativeFlow = new System.Windows.Forms.TextBox();
            this.txt_AccumulatedHeat = new System.Windows.Forms.TextBox();
            this.txt_OutletTemp = new System.Windows.Forms.TextBox();
            this.txt_InletTemp = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txt_InstantaneousHeat = new System.Windows.Forms.TextBox();
            this.gB_Read = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txt_ModbusAddress = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txt_Address = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txt_Vision = new System.Windows.Forms.TextBox();
            this.txt_BaudRate = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.txt_Type = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.tx_Time = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txt_State = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txt_AccumulatedCool = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.txt_Address16 = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.txt_Address10 = new System.Windows.Forms.NumericUpDown();
            this.btn_Send = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.btn_10to16 = new System.Windows.Forms.Button();
            this.txt_Send = new System.Windows.Forms.TextBox();
            this.txt_Receive = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.lbl_Message = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.txt_Length16 = new System.Windows.Forms.TextBox();
            this.btn_Length10to16 = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.txt_Length10 = new System.Windows.Forms.NumericUpDown();
            this.txt_Read = new System.Windows.Forms.RichTextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.txt_Start16 = new System.Windows.Forms.TextBox();
            this.btn_Start10to16 = new System.Windows.Forms.Button();
            this.label28 = new System.Windows.Forms.Label();
            this.txt_Start10 = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.txt_Comand16 = new System.Windows.Forms.TextBox();
            this.btn_Comand10to16 = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.txt_Comand10 = new System.Windows.Forms.NumericUpDown();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.txt_FloatNewAddress10 = new System.Windows.Forms.NumericUpDown();
            this.label29 = new System.Windows.Forms.Label();
            this.btn_FloatNewAddress10to16 = new System.Windows.Forms.Button();
            this.txt_FloatAddress10 = new System.Windows.Forms.NumericUpDown();
            this.label22 = new System.Windows.Forms.Label();
            this.btn_FloatAddress10to16 = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.txt_FloatAddress16 = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txt_FloatNewAddress16 = new System.Windows.Forms.TextBox();
            this.txt_FloatRead = new System.Windows.Forms.RichTextBox();
            this.btn_SetAddress = new System.Windows.Forms.Button();
            this.btn_Read = new System.Windows.Forms.Button();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.txt_MbusReceive = new System.Windows.Forms.TextBox();
            this.txt_MbusSend = new System.Windows.Forms.TextBox();
            this.txt_MbusContent = new System.Windows.Forms.TextBox();
            this.btn_AddressRead = new System.Windows.Forms.Button();
            this.txt_MbusAddress = new System.Windows.Forms.TextBox();
            this.txt_MbusCommand = new System.Windows.Forms.TextBox();
            this.txt_MbusTitle = new System.Windows.Forms.TextBox();
            this.btn_MbusSend = new System.Windows.Forms.Button();
            this.errorCom = new System.Windows.Forms.ErrorProvider(this.components);
            this.groupBox1.SuspendLayout();
            this.panel_Com.SuspendLayout();
            this.gB_Read.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txt_Address10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_Length10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_Start10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_Comand10)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txt_FloatNewAddress10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_FloatAddress10)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorCom)).BeginInit();
            this.SuspendLayout();
            // 
            // cB_PortName
            // 
            this.cB_PortName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_PortName.FormattingEnabled = true;
            this.cB_PortName.Location = new System.Drawing.Point(75, 30);
            this.cB_PortName.Name = "cB_PortName";
            this.cB_PortName.Size = new System.Drawing.Size(121, 20);
            this.cB_PortName.TabIndex = 0;
            // 
            // cB_BaudRate
            // 
            this.cB_BaudRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_BaudRate.FormattingEnabled = true;
            this.cB_BaudRate.Items.AddRange(new object[] {
            "1200",
            "2400",
            "4800",
            "9600",
            "19200"});
            this.cB_BaudRate.Location = new System.Drawing.Point(75, 56);
            this.cB_BaudRate.Name = "cB_BaudRate";
            this.cB_BaudRate.Size = new System.Drawing.Size(121, 20);
            this.cB_BaudRate.TabIndex = 1;
            // 
            // cB_DataBits
            // 
            this.cB_DataBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_DataBits.FormattingEnabled = true;
            this.cB_DataBits.Items.AddRange(new object[] {
            "5",
            "6",
            "7",
            "8"});
            this.cB_DataBits.Location = new System.Drawing.Point(75, 108);
            this.cB_DataBits.Name = "cB_DataBits";
            this.cB_DataBits.Size = new System.Drawing.Size(121, 20);
            this.cB_DataBits.TabIndex = 2;
            // 
            // cB_Parity
            // 
            this.cB_Parity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_Parity.FormattingEnabled = true;
            this.cB_Parity.Items.AddRange(new object[] {
            "None",
            "Odd",
            "Even",
            "Mark",
            "Space"});
            this.cB_Parity.Location = new System.Drawing.Point(75, 82);
            this.cB_Parity.Name = "cB_Parity";
            this.cB_Parity.Size = new System.Drawing.Size(121, 20);
            this.cB_Parity.TabIndex = 3;
            // 
            // cB_StopBits
            // 
            this.cB_StopBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cB_StopBits.FormattingEnabled = true;
            this.cB_StopBits.Items.AddRange(new object[] {
            "1",
            "1.5",
            "2"});
            this.cB_StopBits.Location = new System.Drawing.Point(75, 134);
            this.cB_StopBits.Name = "cB_StopBits";
            this.cB_StopBits.Size = new System.Drawing.Size(121, 20);
            this.cB_StopBits.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "串口号:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "波特率:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 111);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "数据位:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(18, 85);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 12);
            this.label4.TabIndex = 8;
            this.label4.Text = "校验:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 137);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 12);
            this.label5.TabIndex = 9;
            this.label5.Text = "停止位:";
            // 
            // btn_Ok
            // 
            this.btn_Ok.Location = new System.Drawing.Point(123, 185);
            this.btn_Ok.Name = "btn_Ok";
            this.btn_Ok.Size = new System.Drawing.Size(75, 23);
            this.btn_Ok.TabIndex = 10;
            this.btn_Ok.Text = "打开";
            this.btn_Ok.UseVisualStyleBackColor = true;
            this.btn_Ok.Click += new System.EventHandler(this.btn_Ok_Click);
            // 
            // cB_Mbus_RTS
            // 
            this.cB_Mbus_RTS.AutoSize = true;
            this.cB_Mbus_RTS.Location = new System.Drawing.Point(154, 2);
            this.cB_Mbus_RTS.Name = "cB_Mbus_RTS";
            this.cB_Mbus_RTS.Size = new System.Drawing.Size(42, 16);
            this.cB_Mbus_RTS.TabIndex = 14;
            this.cB_Mbus_RTS.Text = "RTS";
            this.cB_Mbus_RTS.UseVisualStyleBackColor = true;
            // 
            // cB_Mbus_DTR
            // 
            this.cB_Mbus_DTR.AutoSize = true;
            this.cB_Mbus_DTR.Location = new System.Drawing.Point(106, 2);
            this.cB_Mbus_DTR.Name = "cB_Mbus_DTR";
            this.cB_Mbus_DTR.Size = new System.Drawing.Size(42, 16);
            this.cB_Mbus_DTR.TabIndex = 13;
            this.cB_Mbus_DTR.Text = "DTR";
            this.cB_Mbus_DTR.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panel_Com);
            this.groupBox1.Controls.Add(this.label17);
            this.groupBox1.Controls.Add(this.lbl_State);
            this.groupBox1.Controls.Add(this.btn_Ok);
            this.groupBox1.ForeColor = System.Drawing.Color.Blue;
            this.groupBox1.Location = new System.Drawing.Point(8, 17);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(208, 217);
            this.groupBox1.TabIndex = 15;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "串口配置";
            // 
            // panel_Com
            // 
            this.panel_Com.Controls.Add(this.cB_PortName);
            this.panel_Com.Controls.Add(this.label2);
            this.panel_Com.Controls.Add(this.label1);
            this.panel_Com.Controls.Add(this.label3);
            this.panel_Com.Controls.Add(this.cB_Mbus_RTS);
            this.panel_Com.Controls.Add(this.cB_StopBits);
            this.panel_Com.Controls.Add(this.label4);
            this.panel_Com.Controls.Add(this.cB_Mbus_DTR);
            this.panel_Com.Controls.Add(this.cB_Parity);
            this.panel_Com.Controls.Add(this.cB_BaudRate);
            this.panel_Com.Controls.Add(this.label5);
            this.panel_Com.Controls.Add(this.cB_DataBits);
            this.panel_Com.Location = new System.Drawing.Point(4, 15);
            this.panel_Com.Name = "panel_Com";
            this.panel_Com.Size = new System.Drawing.Size(200, 164);
            this.panel_Com.TabIndex = 329;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(8, 190);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(35, 12);
            this.label17.TabIndex = 16;
            this.label17.Text = "状态:";
            // 
            // lbl_State
            // 
            this.lbl_State.AutoSize = true;
            this.lbl_State.Location = new System.Drawing.Point(45, 190);
            this.lbl_State.Name = "lbl_State";
            this.lbl_State.Size = new System.Drawing.Size(0, 12);
            this.lbl_State.TabIndex = 15;
            // 
            // label215
            // 
            this.label215.AutoSize = true;
            this.label215.Location = new System.Drawing.Point(15, 34);
            this.label215.Name = "label215";
            this.label215.Size = new System.Drawing.Size(53, 12);
            this.label215.TabIndex = 305;
            this.label215.Text = "瞬时流量";
            // 
            // label219
            // 
            this.label219.AutoSize = true;
            this.label219.Location = new System.Drawing.Point(15, 86);
            this.label219.Name = "label219";
            this.label219.Size = new System.Drawing.Size(53, 12);
            this.label219.TabIndex = 306;
            this.label219.Text = "累积流量";
            // 
            // label226
            // 
            this.label226.AutoSize = true;
            this.label226.Location = new System.Drawing.Point(15, 112);
            this.label226.Name = "label226";
            this.label226.Size = new System.Drawing.Size(53, 12);
            this.label226.TabIndex = 307;
            this.label226.Text = "累积热量";
            // 
            // label222
            // 
            this.label222.AutoSize = true;
            this.label222.Location = new System.Drawing.Point(15, 138);
            this.label222.Name = "label222";
            this.label222.Size = new System.Drawing.Size(53, 12);
            this.label222.TabIndex = 308;
            this.label222.Text = "进口温度";
            // 
            // label221
            // 
            this.label221.AutoSize = true;
            this.label221.Location = new System.Drawing.Point(15, 164);
            this.label221.Name = "label221";
            this.label221.Size = new System.Drawing.Size(53, 12);
            this.label221.TabIndex = 309;
            this.label221.Text = "出口温度";
            // 
            // txt_InstantaneousFlow
            // 
            this.txt_InstantaneousFlow.Location = new System.Drawing.Point(97, 31);
            this.txt_InstantaneousFlow.Name = "txt_InstantaneousFlow";
            this.txt_InstantaneousFlow.Size = new System.Drawing.Size(200, 21);
            this.txt_InstantaneousFlow.TabIndex = 310;
            // 
            // txt_CumulativeFlow
            // 
            this.txt_CumulativeFlow.Location = new System.Drawing.Point(97, 83);
            this.txt_CumulativeFlow.Name = "txt_CumulativeFlow";
            this.txt_CumulativeFlow.Size = new System.Drawing.Size(200, 21);
            this.txt_CumulativeFlow.TabIndex = 311;
            // 
            // txt_AccumulatedHeat
            // 
            this.txt_AccumulatedHeat.Location = new System.Drawing.Point(97, 109);
            this.txt_AccumulatedHeat.Name = "txt_AccumulatedHeat";
            this.txt_AccumulatedHeat.Size = new System.Drawing.Size(200, 21);
            this.txt_AccumulatedHeat.TabIndex = 312;
            // 
            // txt_OutletTemp
            // 
            this.txt_OutletTemp.Location = new System.Drawing.Point(97, 161);
            this.txt_OutletTemp.Name = "txt_OutletTemp";
            this.txt_OutletTemp.Size = new System.Drawing.Size(200, 21);
            this.txt_OutletTemp.TabIndex = 314;
            // 
            // txt_InletTemp
            // 
            this.txt_InletTemp.Location = new System.Drawing.Point(97, 135);
            this.txt_InletTemp.Name = "txt_InletTemp";
            this.txt_InletTemp.Size = new System.Drawing.Size(200, 21);
            this.txt_InletTemp.TabIndex = 313;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 60);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 12);
            this.label6.TabIndex = 315;
            this.label6.Text = "功率";
            // 
            // txt_InstantaneousHeat
            // 
            this.txt_InstantaneousHeat.Location = new System.Drawing.Point(97, 57);
            this.txt_InstantaneousHeat.Name = "txt_InstantaneousHeat";
            this.txt_InstantaneousHeat.Size = new System.Drawing.Size(200, 21);
            this.txt_InstantaneousHeat.TabIndex = 316;
            // 
            // gB_Read
            // 
            this.gB_Read.Controls.Add(this.label8);
            this.gB_Read.Controls.Add(this.txt_ModbusAddress);
            this.gB_Read.Controls.Add(this.label7);
            this.gB_Read.Controls.Add(this.txt_Address);
            this.gB_Read.Controls.Add(this.label26);
            this.gB_Read.Controls.Add(this.txt_Vision);
            this.gB_Read.Controls.Add(this.txt_BaudRate);
            this.gB_Read.Controls.Add(this.label25);
            this.gB_Read.Controls.Add(this.txt_Type);
            this.gB_Read.Controls.Add(this.label20);
            this.gB_Read.Controls.Add(this.tx_Time);
            this.gB_Read.Controls.Add(this.label24);
            this.gB_Read.Controls.Add(this.txt_State);
            this.gB_Read.Controls.Add(this.label23);
            this.gB_Read.Controls.Add(this.txt_AccumulatedCool);
            this.gB_Read.Controls.Add(this.label21);
            this.gB_Read.Controls.Add(this.txt_InletTemp);
            this.gB_Read.Controls.Add(this.label6);
            this.gB_Read.Controls.Add(this.txt_OutletTemp);
            this.gB_Read.Controls.Add(this.txt_InstantaneousHeat);
            this.gB_Read.Controls.Add(this.txt_AccumulatedHeat);
            this.gB_Read.Controls.Add(this.label215);
            this.gB_Read.Controls.Add(this.txt_CumulativeFlow);
            this.gB_Read.Controls.Add(this.label219);
            this.gB_Read.Controls.Add(this.txt_InstantaneousFlow);
            this.gB_Read.Controls.Add(this.label226);
            this.gB_Read.Controls.Add(this.label221);
            this.gB_Read.Controls.Add(this.label222);
            this.gB_Read.ForeColor = System.Drawing.Color.Blue;
            this.gB_Read.Location = new System.Drawing.Point(4, 43);
            this.gB_Read.Name = "gB_Read";
            this.gB_Read.Size = new System.Drawing.Size(323, 402);
            this.gB_Read.TabIndex = 317;
            this.gB_Read.TabStop = false;
            this.gB_Read.Text = "读数";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(15, 374);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 333;
            this.label8.Text = "Modbus地址";
            // 
            // txt_ModbusAddress
            // 
            this.txt_ModbusAddress.Location = new System.Drawing.Point(97, 371);
            this.txt_ModbusAddress.Name = "txt_ModbusAddress";
            this.txt_ModbusAddress.Size = new System.Drawing.Size(200, 21);
            this.txt_ModbusAddress.TabIndex = 332;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(15, 347);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 331;
            this.label7.Text = "表地址";
            // 
            // txt_Address
            // 
            this.txt_Address.Location = new System.Drawing.Point(97, 344);
            this.txt_Address.Name = "txt_Address";
            this.txt_Address.Size = new System.Drawing.Size(200, 21);
            this.txt_Address.TabIndex = 330;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(15, 320);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(41, 12);
            this.label26.TabIndex = 329;
            this.label26.Text = "版本号";
            // 
            // txt_Vision
            // 
            this.txt_Vision.Location = new System.Drawing.Point(97, 317);
            this.txt_Vision.Name = "txt_Vision";
            this.txt_Vision.Size = new System.Drawing.Size(200, 21);
            this.txt_Vision.TabIndex = 328;
            // 
            // txt_BaudRate
            // 
            this.txt_BaudRate.Location = new System.Drawing.Point(97, 291);
            this.txt_BaudRate.Name = "txt_BaudRate";
            this.txt_BaudRate.Size = new System.Drawing.Size(200, 21);
            this.txt_BaudRate.TabIndex = 328;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(15, 294);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(41, 12);
            this.label25.TabIndex = 327;
            this.label25.Text = "波特率";
            // 
            // txt_Type
            // 
            this.txt_Type.Location = new System.Drawing.Point(97, 265);
            this.txt_Type.Name = "txt_Type";
            this.txt_Type.Size = new System.Drawing.Size(200, 21);
            this.txt_Type.TabIndex = 328;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(15, 268);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(53, 12);
            this.label20.TabIndex = 327;
            this.label20.Text = "仪表类型";
            // 
            // tx_Time
            // 
            this.tx_Time.Location = new System.Drawing.Point(97, 239);
            this.tx_Time.Name = "tx_Time";
            this.tx_Time.Size = new System.Drawing.Size(200, 21);
            this.tx_Time.TabIndex = 328;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(15, 242);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(77, 12);
            this.label24.TabIndex = 327;
            this.label24.Text = "累积工作时间";
            // 
            // txt_State
            // 
            this.txt_State.Location = new System.Drawing.Point(97, 213);
            this.txt_State.Name = "txt_State";
            this.txt_State.Size = new System.Drawing.Size(200, 21);
            this.txt_State.TabIndex = 328;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(15, 216);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(41, 12);
            this.label23.TabIndex = 327;
            this.label23.Text = "表状态";
            // 
            // txt_AccumulatedCool
            // 
            this.txt_AccumulatedCool.Location = new System.Drawing.Point(97, 187);
            this.txt_AccumulatedCool.Name = "txt_AccumulatedCool";
            this.txt_AccumulatedCool.Size = new System.Drawing.Size(200, 21);
            this.txt_AccumulatedCool.TabIndex = 324;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(15, 190);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(53, 12);
            this.label21.TabIndex = 323;
            this.label21.Text = "累积冷量";
            // 
            // txt_Address16
            // 
            this.txt_Address16.Location = new System.Drawing.Point(93, 11);
            this.txt_Address16.MaxLength = 2;
            this.txt_Address16.Name = "txt_Address16";
            this.txt_Address16.Size = new System.Drawing.Size(55, 21);
            this.txt_Address16.TabIndex = 318;
            this.txt_Address16.Text = "02";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.ForeColor = System.Drawing.Color.Blue;
            this.label13.Location = new System.Drawing.Point(8, 15);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(77, 12);
            this.label13.TabIndex = 320;
            this.label13.Text = "地址(16进制)";
            // 
            // txt_Address10
            // 
            this.txt_Address10.Location = new System.Drawing.Point(553, 61);
            this.txt_Address10.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.txt_Address10.Name = "txt_Address10";
            this.txt_Address10.Size = new System.Drawing.Size(65, 21);
            this.txt_Address10.TabIndex = 321;
            this.txt_Address10.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // btn_Send
            // 
            this.btn_Send.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btn_Send.Location = new System.Drawing.Point(624, 10);
            this.btn_Send.Name = "btn_Send";
            this.btn_Send.Size = new System.Drawing.Size(75, 23);
            this.btn_Send.TabIndex = 322;
            this.btn_Send.Text = "发送";
            this.btn_Send.UseVisualStyleBackColor = false;
            this.btn_Send.Click += new System.EventHandler(this.btn_Send_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(624, 63);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(77, 12);
            this.label14.TabIndex = 323;
            this.label14.Text = "地址(10进制)";
            // 
            // btn_10to16
            // 
            this.btn_10to16.Location = new System.Drawing.Point(553, 91);
            this.btn_10to16.Name = "btn_10to16";
            this.btn_10to16.Size = new System.Drawing.Size(150, 23);
            this.btn_10to16.TabIndex = 324;
            this.btn_10to16.Text = "10进制转16进制";
            this.btn_10to16.UseVisualStyleBackColor = true;
            this.btn_10to16.Click += new System.EventHandler(this.btn_10to16_Click);
            // 
            // txt_Send
            // 
            this.txt_Send.Location = new System.Drawing.Point(43, 518);
            this.txt_Send.Name = "txt_Send";
            this.txt_Send.ReadOnly = true;
            this.txt_Send.Size = new System.Drawing.Size(807, 21);
            this.txt_Send.TabIndex = 325;
            // 
            // txt_Receive
            // 
            this.txt_Receive.Location = new System.Drawing.Point(43, 545);
            this.txt_Receive.Multiline = true;
            this.txt_Receive.Name = "txt_Receive";
            this.txt_Receive.ReadOnly = true;
            this.txt_Receive.Size = new System.Drawing.Size(807, 42);
            this.txt_Receive.TabIndex = 326;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.ForeColor = System.Drawing.Color.Blue;
            this.label15.Location = new System.Drawing.Point(9, 521);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(29, 12);
            this.label15.TabIndex = 327;
            this.label15.Text = "发送";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.Color.Blue;
            this.label16.Location = new System.Drawing.Point(9, 548);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(29, 12);
            this.label16.TabIndex = 328;
            this.label16.Text = "接收";
            // 
            // lbl_Message
            // 
            this.lbl_Message.AutoSize = true;
            this.lbl_Message.Font = new System.Drawing.Font("宋体", 48F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl_Message.Location = new System.Drawing.Point(904, 523);
            this.lbl_Message.Name = "lbl_Message";
            this.lbl_Message.Size = new System.Drawing.Size(92, 64);
            this.lbl_Message.TabIndex = 329;
            this.lbl_Message.Text = "OK";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.ForeColor = System.Drawing.Color.Blue;
            this.label18.Location = new System.Drawing.Point(476, 15);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(77, 12);
            this.label18.TabIndex = 331;
            this.label18.Text = "长度(16进制)";
            // 
            // txt_Length16
            // 
            this.txt_Length16.Location = new System.Drawing.Point(561, 11);
            this.txt_Length16.MaxLength = 4;
            this.txt_Length16.Name = "txt_Length16";
            this.txt_Length16.Size = new System.Drawing.Size(55, 21);
            this.txt_Length16.TabIndex = 330;
            this.txt_Length16.Text = "0026";
            // 
            // btn_Length10to16
            // 
            this.btn_Length10to16.Location = new System.Drawing.Point(553, 276);
            this.btn_Length10to16.Name = "btn_Length10to16";
            this.btn_Length10to16.Size = new System.Drawing.Size(150, 23);
            this.btn_Length10to16.TabIndex = 334;
            this.btn_Length10to16.Text = "10进制转16进制";
            this.btn_Length10to16.UseVisualStyleBackColor = true;
            this.btn_Length10to16.Click += new System.EventHandler(this.btn_Length10to16_Click);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(624, 248);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(77, 12);
            this.label19.TabIndex = 333;
            this.label19.Text = "长度(10进制)";
            // 
            // txt_Length10
            // 
            this.txt_Length10.Location = new System.Drawing.Point(553, 246);
            this.txt_Length10.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.txt_Length10.Name = "txt_Length10";
            this.txt_Length10.Size = new System.Drawing.Size(65, 21);
            this.txt_Length10.TabIndex = 332;
            this.txt_Length10.Value = new decimal(new int[] {
            38,
            0,
            0,
            0});
            // 
            // txt_Read
            // 
            this.txt_Read.BackColor = System.Drawing.SystemColors.Control;
            this.txt_Read.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_Read.Location = new System.Drawing.Point(8, 241);
            this.txt_Read.Name = "txt_Read";
            this.txt_Read.ReadOnly = true;
            this.txt_Read.Size = new System.Drawing.Size(204, 270);
            this.txt_Read.TabIndex = 335;
            this.txt_Read.Text = "";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.ForeColor = System.Drawing.Color.Blue;
            this.label27.Location = new System.Drawing.Point(304, 15);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(101, 12);
            this.label27.TabIndex = 337;
            this.label27.Text = "起始地址(16进制)";
            // 
            // txt_Start16
            // 
            this.txt_Start16.Location = new System.Drawing.Point(413, 11);
            this.txt_Start16.MaxLength = 4;
            this.txt_Start16.Name = "txt_Start16";
            this.txt_Start16.Size = new System.Drawing.Size(55, 21);
            this.txt_Start16.TabIndex = 336;
            this.txt_Start16.Text = "0001";
            // 
            // btn_Start10to16
            // 
            this.btn_Start10to16.Location = new System.Drawing.Point(553, 214);
            this.btn_Start10to16.Name = "btn_Start10to16";
            this.btn_Start10to16.Size = new System.Drawing.Size(150, 23);
            this.btn_Start10to16.TabIndex = 340;
            this.btn_Start10to16.Text = "10进制转16进制";
            this.btn_Start10to16.UseVisualStyleBackColor = true;
            this.btn_Start10to16.Click += new System.EventHandler(this.btn_Start10to16_Click);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(624, 186);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(77, 12);
            this.label28.TabIndex = 339;
            this.label28.Text = "起始(10进制)";
            // 
            // txt_Start10
            // 
            this.txt_Start10.Location = new System.Drawing.Point(553, 184);
            this.txt_Start10.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.txt_Start10.Name = "txt_Start10";
            this.txt_Start10.Size = new System.Drawing.Size(65, 21);
            this.txt_Start10.TabIndex = 338;
            this.txt_Start10.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.Blue;
            this.label9.Location = new System.Drawing.Point(156, 15);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(77, 12);
            this.label9.TabIndex = 342;
            this.label9.Text = "命令(16进制)";
            // 
            // txt_Comand16
            // 
            this.txt_Comand16.Location = new System.Drawing.Point(241, 11);
            this.txt_Comand16.MaxLength = 2;
            this.txt_Comand16.Name = "txt_Comand16";
            this.txt_Comand16.Size = new System.Drawing.Size(55, 21);
            this.txt_Comand16.TabIndex = 341;
            this.txt_Comand16.Text = "03";
            // 
            // btn_Comand10to16
            // 
            this.btn_Comand10to16.Location = new System.Drawing.Point(551, 152);
            this.btn_Comand10to16.Name = "btn_Comand10to16";
            this.btn_Comand10to16.Size = new System.Drawing.Size(150, 23);
            this.btn_Comand10to16.TabIndex = 345;
            this.btn_Comand10to16.Text = "10进制转16进制";
            this.btn_Comand10to16.UseVisualStyleBackColor = true;
            this.btn_Comand10to16.Click += new System.EventHandler(this.btn_Comand10to16_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(622, 124);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(77, 12);
            this.label10.TabIndex = 344;
            this.label10.Text = "起始(10进制)";
            // 
            // txt_Comand10
            // 
            this.txt_Comand10.Location = new System.Drawing.Point(551, 122);
            this.txt_Comand10.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.txt_Comand10.Name = "txt_Comand10";
            this.txt_Comand10.Size = new System.Drawing.Size(65, 21);
            this.txt_Comand10.TabIndex = 343;
            this.txt_Comand10.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Location = new System.Drawing.Point(222, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(810, 499);
            this.tabControl1.TabIndex = 346;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.label13);
            this.tabPage1.Controls.Add(this.btn_Comand10to16);
            this.tabPage1.Controls.Add(this.gB_Read);
            this.tabPage1.Controls.Add(this.label10);
            this.tabPage1.Controls.Add(this.txt_Address16);
            this.tabPage1.Controls.Add(this.txt_Comand10);
            this.tabPage1.Controls.Add(this.txt_Address10);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.btn_Send);
            this.tabPage1.Controls.Add(this.txt_Comand16);
            this.tabPage1.Controls.Add(this.label14);
            this.tabPage1.Controls.Add(this.btn_Start10to16);
            this.tabPage1.Controls.Add(this.btn_10to16);
            this.tabPage1.Controls.Add(this.label28);
            this.tabPage1.Controls.Add(this.txt_Length16);
            this.tabPage1.Controls.Add(this.txt_Start10);
            this.tabPage1.Controls.Add(this.label18);
            this.tabPage1.Controls.Add(this.label27);
            this.tabPage1.Controls.Add(this.txt_Length10);
            this.tabPage1.Controls.Add(this.txt_Start16);
            this.tabPage1.Controls.Add(this.label19);
            this.tabPage1.Controls.Add(this.btn_Length10to16);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(802, 473);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "BCD码";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.txt_FloatNewAddress10);
            this.tabPage2.Controls.Add(this.label29);
            this.tabPage2.Controls.Add(this.btn_FloatNewAddress10to16);
            this.tabPage2.Controls.Add(this.txt_FloatAddress10);
            this.tabPage2.Controls.Add(this.label22);
            this.tabPage2.Controls.Add(this.btn_FloatAddress10to16);
            this.tabPage2.Controls.Add(this.label12);
            this.tabPage2.Controls.Add(this.txt_FloatAddress16);
            this.tabPage2.Controls.Add(this.label11);
            this.tabPage2.Controls.Add(this.txt_FloatNewAddress16);
            this.tabPage2.Controls.Add(this.txt_FloatRead);
            this.tabPage2.Controls.Add(this.btn_SetAddress);
            this.tabPage2.Controls.Add(this.btn_Read);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(802, 473);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "浮点数";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // txt_FloatNewAddress10
            // 
            this.txt_FloatNewAddress10.Location = new System.Drawing.Point(605, 94);
            this.txt_FloatNewAddress10.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.txt_FloatNewAddress10.Name = "txt_FloatNewAddress10";
            this.txt_FloatNewAddress10.Size = new System.Drawing.Size(65, 21);
            this.txt_FloatNewAddress10.TabIndex = 334;
            this.txt_FloatNewAddress10.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.ForeColor = System.Drawing.Color.Red;
            this.label29.Location = new System.Drawing.Point(676, 96);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(89, 12);
            this.label29.TabIndex = 335;
            this.label29.Text = "新地址(10进制)";
            // 
            // btn_FloatNewAddress10to16
            // 
            this.btn_FloatNewAddress10to16.Location = new System.Drawing.Point(605, 124);
            this.btn_FloatNewAddress10to16.Name = "btn_FloatNewAddress10to16";
            this.btn_FloatNewAddress10to16.Size = new System.Drawing.Size(150, 23);
            this.btn_FloatNewAddress10to16.TabIndex = 336;
            this.btn_FloatNewAddress10to16.Text = "10进制转16进制";
            this.btn_FloatNewAddress10to16.UseVisualStyleBackColor = true;
            this.btn_FloatNewAddress10to16.Click += new System.EventHandler(this.btn_FloatNewAddress10to16_Click);
            // 
            // txt_FloatAddress10
            // 
            this.txt_FloatAddress10.Location = new System.Drawing.Point(605, 24);
            this.txt_FloatAddress10.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.txt_FloatAddress10.Name = "txt_FloatAddress10";
            this.txt_FloatAddress10.Size = new System.Drawing.Size(65, 21);
            this.txt_FloatAddress10.TabIndex = 331;
            this.txt_FloatAddress10.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(676, 26);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(77, 12);
            this.label22.TabIndex = 332;
            this.label22.Text = "地址(10进制)";
            // 
            // btn_FloatAddress10to16
            // 
            this.btn_FloatAddress10to16.Location = new System.Drawing.Point(605, 54);
            this.btn_FloatAddress10to16.Name = "btn_FloatAddress10to16";
            this.btn_FloatAddress10to16.Size = new System.Drawing.Size(150, 23);
            this.btn_FloatAddress10to16.TabIndex = 333;
            this.btn_FloatAddress10to16.Text = "10进制转16进制";
            this.btn_FloatAddress10to16.UseVisualStyleBackColor = true;
            this.btn_FloatAddress10to16.Click += new System.EventHandler(this.btn_FloatAddress10to16_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.ForeColor = System.Drawing.Color.Blue;
            this.label12.Location = new System.Drawing.Point(29, 28);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(77, 12);
            this.label12.TabIndex = 330;
            this.label12.Text = "地址(16进制)";
            // 
            // txt_FloatAddress16
            // 
            this.txt_FloatAddress16.Location = new System.Drawing.Point(114, 24);
            this.txt_FloatAddress16.MaxLength = 2;
            this.txt_FloatAddress16.Name = "txt_FloatAddress16";
            this.txt_FloatAddress16.Size = new System.Drawing.Size(55, 21);
            this.txt_FloatAddress16.TabIndex = 329;
            this.txt_FloatAddress16.Text = "02";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.ForeColor = System.Drawing.Color.Red;
            this.label11.Location = new System.Drawing.Point(185, 27);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(89, 12);
            this.label11.TabIndex = 328;
            this.label11.Text = "新地址(16进制)";
            // 
            // txt_FloatNewAddress16
            // 
            this.txt_FloatNewAddress16.Location = new System.Drawing.Point(280, 24);
            this.txt_FloatNewAddress16.MaxLength = 2;
            this.txt_FloatNewAddress16.Name = "txt_FloatNewAddress16";
            this.txt_FloatNewAddress16.Size = new System.Drawing.Size(55, 21);
            this.txt_FloatNewAddress16.TabIndex = 326;
            this.txt_FloatNewAddress16.Text = "02";
            // 
            // txt_FloatRead
            // 
            this.txt_FloatRead.Location = new System.Drawing.Point(31, 89);
            this.txt_FloatRead.Name = "txt_FloatRead";
            this.txt_FloatRead.Size = new System.Drawing.Size(306, 371);
            this.txt_FloatRead.TabIndex = 325;
            this.txt_FloatRead.Text = "";
            // 
            // btn_SetAddress
            // 
            this.btn_SetAddress.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btn_SetAddress.Location = new System.Drawing.Point(357, 22);
            this.btn_SetAddress.Name = "btn_SetAddress";
            this.btn_SetAddress.Size = new System.Drawing.Size(75, 23);
            this.btn_SetAddress.TabIndex = 324;
            this.btn_SetAddress.Text = "设地址";
            this.btn_SetAddress.UseVisualStyleBackColor = false;
            this.btn_SetAddress.Click += new System.EventHandler(this.btn_SetAddress_Click);
            // 
            // btn_Read
            // 
            this.btn_Read.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btn_Read.Location = new System.Drawing.Point(357, 87);
            this.btn_Read.Name = "btn_Read";
            this.btn_Read.Size = new System.Drawing.Size(75, 23);
            this.btn_Read.TabIndex = 323;
            this.btn_Read.Text = "读表";
            this.btn_Read.UseVisualStyleBackColor = false;
            this.btn_Read.Click += new System.EventHandler(this.btn_Read_Click);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.label30);
            this.tabPage3.Controls.Add(this.label31);
            this.tabPage3.Controls.Add(this.txt_MbusReceive);
            this.tabPage3.Controls.Add(this.txt_MbusSend);
            this.tabPage3.Controls.Add(this.txt_MbusContent);
            this.tabPage3.Controls.Add(this.btn_AddressRead);
            this.tabPage3.Controls.Add(this.txt_MbusAddress);
            this.tabPage3.Controls.Add(this.txt_MbusCommand);
            this.tabPage3.Controls.Add(this.txt_MbusTitle);
            this.tabPage3.Controls.Add(this.btn_MbusSend);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(802, 473);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Mbus";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.ForeColor = System.Drawing.Color.Blue;
            this.label30.Location = new System.Drawing.Point(9, 417);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(29, 12);
            this.label30.TabIndex = 1617;
            this.label30.Text = "接收";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.ForeColor = System.Drawing.Color.Blue;
            this.label31.Location = new System.Drawing.Point(9, 390);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(29, 12);
            this.label31.TabIndex = 1616;
            this.label31.Text = "发送";
            // 
            // txt_MbusReceive
            // 
            this.txt_MbusReceive.Location = new System.Drawing.Point(44, 417);
            this.txt_MbusReceive.Multiline = true;
            this.txt_MbusReceive.Name = "txt_MbusReceive";
            this.txt_MbusReceive.ReadOnly = true;
            this.txt_MbusReceive.Size = new System.Drawing.Size(740, 42);
            this.txt_MbusReceive.TabIndex = 1615;
            // 
            // txt_MbusSend
            // 
            this.txt_MbusSend.Location = new System.Drawing.Point(44, 390);
            this.txt_MbusSend.Name = "txt_MbusSend";
            this.txt_MbusSend.ReadOnly = true;
            this.txt_MbusSend.Size = new System.Drawing.Size(740, 21);
            this.txt_MbusSend.TabIndex = 1614;
            // 
            // txt_MbusContent
            // 
            this.txt_MbusContent.Location = new System.Drawing.Point(375, 53);
            this.txt_MbusContent.MaxLength = 8;
            this.txt_MbusContent.Name = "txt_MbusContent";
            this.txt_MbusContent.Size = new System.Drawing.Size(69, 21);
            this.txt_MbusContent.TabIndex = 1613;
            this.txt_MbusContent.Text = "00000000";
            // 
            // btn_AddressRead
            // 
            this.btn_AddressRead.BackColor = System.Drawing.SystemColors.Control;
            this.btn_AddressRead.ForeColor = System.Drawing.Color.Blue;
            this.btn_AddressRead.Location = new System.Drawing.Point(6, 18);
            this.btn_AddressRead.Name = "btn_AddressRead";
            this.btn_AddressRead.Size = new System.Drawing.Size(80, 23);
            this.btn_AddressRead.TabIndex = 1612;
            this.btn_AddressRead.Text = "读地址";
            this.btn_AddressRead.UseVisualStyleBackColor = false;
            this.btn_AddressRead.Click += new System.EventHandler(this.btn_AddressRead_Click);
            // 
            // txt_MbusAddress
            // 
            this.txt_MbusAddress.Location = new System.Drawing.Point(186, 53);
            this.txt_MbusAddress.Name = "txt_MbusAddress";
            this.txt_MbusAddress.Size = new System.Drawing.Size(104, 21);
            this.txt_MbusAddress.TabIndex = 326;
            this.txt_MbusAddress.Text = "00000000000000";
            // 
            // txt_MbusCommand
            // 
            this.txt_MbusCommand.Location = new System.Drawing.Point(298, 53);
            this.txt_MbusCommand.Name = "txt_MbusCommand";
            this.txt_MbusCommand.Size = new System.Drawing.Size(69, 21);
            this.txt_MbusCommand.TabIndex = 325;
            this.txt_MbusCommand.Text = "21070F0000";
            // 
            // txt_MbusTitle
            // 
            this.txt_MbusTitle.Location = new System.Drawing.Point(136, 53);
            this.txt_MbusTitle.Name = "txt_MbusTitle";
            this.txt_MbusTitle.Size = new System.Drawing.Size(42, 21);
            this.txt_MbusTitle.TabIndex = 324;
            this.txt_MbusTitle.Text = "6820";
            // 
            // btn_MbusSend
            // 
            this.btn_MbusSend.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.btn_MbusSend.Location = new System.Drawing.Point(6, 53);
            this.btn_MbusSend.Name = "btn_MbusSend";
            this.btn_MbusSend.Size = new System.Drawing.Size(80, 23);
            this.btn_MbusSend.TabIndex = 323;
            this.btn_MbusSend.Text = "发送";
            this.btn_MbusSend.UseVisualStyleBackColor = false;
            this.btn_MbusSend.Click += new System.EventHandler(this.btn_MbusSend_Click);
            // 
            // errorCom
            // 
            this.errorCom.ContainerControl = this;
            // 
            // FormCom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1044, 599);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.lbl_Message);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.txt_Receive);
            this.Controls.Add(this.txt_Send);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txt_Read);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCom";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ModBus";
            this.Load += new System.EventHandler(this.FormCom_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel_Com.ResumeLayout(false);
            this.panel_Com.PerformLayout();
            this.gB_Read.ResumeLayout(false);
            this.gB_Read.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txt_Address10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_Length10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_Start10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_Comand10)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txt_FloatNewAddress10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_FloatAddress10)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorCom)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cB_PortName;
        private System.Windows.Forms.ComboBox cB_BaudRate;
        private System.Windows.Forms.ComboBox cB_DataBits;
        private System.Windows.Forms.ComboBox cB_Parity;
        private System.Windows.Forms.ComboBox cB_StopBits;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btn_Ok;
        private System.Windows.Forms.CheckBox cB_Mbus_RTS;
        private System.Windows.Forms.CheckBox cB_Mbus_DTR;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label215;
        private System.Windows.Forms.Label label219;
        private System.Windows.Forms.Label label226;
        private System.Windows.Forms.Label label222;
        private System.Windows.Forms.Label label221;
        private System.Windows.Forms.TextBox txt_InstantaneousFlow;
        private System.Windows.Forms.TextBox txt_CumulativeFlow;
        private System.Windows.Forms.TextBox txt_AccumulatedHeat;
        private System.Windows.Forms.TextBox txt_OutletTemp;
        private System.Windows.Forms.TextBox txt_InletTemp;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txt_InstantaneousHeat;
        private System.Windows.Forms.GroupBox gB_Read;
        private System.Windows.Forms.TextBox txt_Address16;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown txt_Address10;
        private System.Windows.Forms.Button btn_Send;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Button btn_10to16;
        private System.Windows.Forms.TextBox txt_Send;
        private System.Windows.Forms.TextBox txt_Receive;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lbl_State;
        private System.Windows.Forms.Panel panel_Com;
        private System.Windows.Forms.Label lbl_Message;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txt_Length16;
        private System.Windows.Forms.Button btn_Length10to16;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.NumericUpDown txt_Length10;
        private System.Windows.Forms.TextBox txt_BaudRate;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txt_Type;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox tx_Time;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txt_State;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txt_AccumulatedCool;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txt_Vision;
        private System.Windows.Forms.RichTextBox txt_Read;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txt_Start16;
        private System.Windows.Forms.Button btn_Start10to16;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.NumericUpDown txt_Start10;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txt_ModbusAddress;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txt_Address;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txt_Comand16;
        private System.Windows.Forms.Button btn_Comand10to16;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown txt_Comand10;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.Button btn_SetAddress;
        private System.Windows.Forms.Button btn_Read;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txt_FloatAddress16;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txt_FloatNewAddress16;
        private System.Windows.Forms.RichTextBox txt_FloatRead;
        private System.Windows.Forms.NumericUpDown txt_FloatNewAddress10;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Button btn_FloatNewAddress10to16;
        private System.Windows.Forms.NumericUpDown txt_FloatAddress10;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Button btn_FloatAddress10to16;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Button btn_AddressRead;
        private System.Windows.Forms.TextBox txt_MbusAddress;
        private System.Windows.Forms.TextBox txt_MbusCommand;
        private System.Windows.Forms.TextBox txt_MbusTitle;
        private System.Windows.Forms.Button btn_MbusSend;
        private System.Windows.Forms.ErrorProvider errorCom;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox txt_MbusReceive;
        private System.Windows.Forms.TextBox txt_MbusSend;
        private System.Windows.Forms.TextBox txt_MbusContent;
    }
}
