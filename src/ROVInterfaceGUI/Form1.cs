/*
 * Main window that drives one shared ROVInterface: it lays out telemetry labels, motor sliders,
 * light, video and misc controls, and forwards user actions to the interface held in the static
 * rov field. Form1_Load must run first. It builds the settings dialog, command console, input
 * callback and DxInput reader, opens an avicap32 capture window inside panVideo, and connects.
 * Slider and button handlers call rov only while it is non-null. timer1 refreshes the heading
 * label, and timer2 polls input. Connecting and disconnecting keep rov, the input callback and the
 * menu caption in step.
 */
namespace ROVInterfaceGUI
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public partial class Form1 : Form
    {
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private GroupBox groupBox5;
        private GroupBox groupBox6;
        private GroupBox IRGroupbox;
        private GroupBox groupBox8;
        private Button button3;
        private Button BTN_TakeSnap;
        private Button button1;
        private PictureBox pictureBox2;
        private Label LBL_Voltage_Data;
        private Label label7;
        private Label LBL_InternalTmp_Data;
        private Label label6;
        private Label LBL_Pressure_Data;
        private Label label4;
        private Label LBL_WaterTmp_Data;
        private Label label5;
        private Label LBL_Depth_Data;
        private Label LBL_HeadingData;
        private Label label3;
        private Label label2;
        private PictureBox pictureBox3;
        private Button BTN_StopROV;
        private TrackBar trackBar1;
        private Label label19;
        private Label label18;
        private TrackBar TB_LeftRight;
        private TrackBar TB_ForwardReverse;
        private TrackBar TB_UpDown;
        private Button button8;
        private Button button7;
        private Button button6;
        private Timer timer2;
        private Button button5;
        private Label label17;
        private Label label16;
        private TrackBar trackBar2;
        private Label label15;
        private Label label14;
        private Timer timer1;
        private IContainer components;
        private StatusStrip statusStrip1;
        private Panel panVideo;
        private Button BTN_LightToggle;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem configureToolStripMenuItem;
        private ToolStripMenuItem optionsToolStripMenuItem;
        private ToolStripMenuItem commandConsoleToolStripMenuItem;
        private ToolStripMenuItem connectionToolStripMenuItem;
        private ToolStripMenuItem reconnectToolStripMenuItem;
        private ToolStripMenuItem pingToolStripMenuItem;
        /// <summary>
        /// Handle of the capture window created in Form1_Load. Later handlers send it a message
        /// only after IsWindow reports that the handle still names a window.
        /// </summary>
        private unsafe HWND__* hwndcap;
        private DxInput input;
        /// <summary>
        /// The single connection shared by the program. It is null while disconnected, and handlers
        /// test it, directly or with ?., before calling it.
        /// </summary>
        public static ROVInterface rov;
        public static unsafe ROVSettings* rovSet;
        public static CommandConsole cmdConsole;
        public static Settings settingsWindow;
        /// <summary>
        /// Passed to DxInput at load. It is pointed at rov on connect and at null on disconnect, so
        /// input is not routed to a destroyed interface.
        /// </summary>
        public static BotInputCallback inputCallback;
        private Label label20;

        [DllImport("user32.dll")]
        private static extern unsafe int IsWindow(HWND__* hWnd);

        [DllImport("user32.dll", EntryPoint = "SendMessageW")]
        private static extern unsafe int SendMessage(HWND__* hWnd, uint msg, uint wParam, nint lParam);

        [DllImport("avicap32.dll")]
        private static extern unsafe HWND__* capCreateCaptureWindowW([MarshalAs(UnmanagedType.LPWStr)] string lpszWindowName, int dwStyle, int x, int y, int nWidth, int nHeight, IntPtr hwndParent, int nID);

        public Form1()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Creates every control, sets its layout and wires its events; the handlers hooked here
        /// are the methods below, so renaming one means changing its hookup here too. timer1 is
        /// enabled with a 1000 ms interval, while timer2 gets no interval and stays off until
        /// Form1_Load enables it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form1));
            this.groupBox1 = new GroupBox();
            this.groupBox2 = new GroupBox();
            this.button3 = new Button();
            this.BTN_TakeSnap = new Button();
            this.button1 = new Button();
            this.groupBox3 = new GroupBox();
            this.label19 = new Label();
            this.label20 = new Label();
            this.label18 = new Label();
            this.BTN_StopROV = new Button();
            this.pictureBox2 = new PictureBox();
            this.TB_LeftRight = new TrackBar();
            this.TB_ForwardReverse = new TrackBar();
            this.TB_UpDown = new TrackBar();
            this.groupBox4 = new GroupBox();
            this.LBL_Voltage_Data = new Label();
            this.label7 = new Label();
            this.LBL_InternalTmp_Data = new Label();
            this.label6 = new Label();
            this.LBL_Pressure_Data = new Label();
            this.label4 = new Label();
            this.LBL_WaterTmp_Data = new Label();
            this.label5 = new Label();
            this.LBL_Depth_Data = new Label();
            this.LBL_HeadingData = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.groupBox5 = new GroupBox();
            this.BTN_LightToggle = new Button();
            this.pictureBox3 = new PictureBox();
            this.groupBox6 = new GroupBox();
            this.button8 = new Button();
            this.button7 = new Button();
            this.button6 = new Button();
            this.button5 = new Button();
            this.IRGroupbox = new GroupBox();
            this.label17 = new Label();
            this.label16 = new Label();
            this.trackBar2 = new TrackBar();
            this.groupBox8 = new GroupBox();
            this.label15 = new Label();
            this.label14 = new Label();
            this.trackBar1 = new TrackBar();
            this.timer1 = new Timer(this.components);
            this.statusStrip1 = new StatusStrip();
            this.panVideo = new Panel();
            this.menuStrip1 = new MenuStrip();
            this.configureToolStripMenuItem = new ToolStripMenuItem();
            this.optionsToolStripMenuItem = new ToolStripMenuItem();
            this.connectionToolStripMenuItem = new ToolStripMenuItem();
            this.reconnectToolStripMenuItem = new ToolStripMenuItem();
            this.pingToolStripMenuItem = new ToolStripMenuItem();
            this.commandConsoleToolStripMenuItem = new ToolStripMenuItem();
            this.timer2 = new Timer(this.components);
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((ISupportInitialize)this.pictureBox2).BeginInit();
            this.TB_LeftRight.BeginInit();
            this.TB_ForwardReverse.BeginInit();
            this.TB_UpDown.BeginInit();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((ISupportInitialize)this.pictureBox3).BeginInit();
            this.groupBox6.SuspendLayout();
            this.IRGroupbox.SuspendLayout();
            this.trackBar2.BeginInit();
            this.groupBox8.SuspendLayout();
            this.trackBar1.BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();

            // groupBox1

            this.groupBox1.Location = new Point(185, 27);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(146, 125);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Compass";

            // groupBox2
            
            this.groupBox2.Controls.Add(this.button3);
            this.groupBox2.Controls.Add(this.BTN_TakeSnap);
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Location = new Point(12, 158);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(316, 111);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Video Control";

            // button3

            this.button3.Enabled = false;
            this.button3.Location = new Point(123, 21);
            this.button3.Name = "button3";
            this.button3.Size = new Size(75, 23);
            this.button3.TabIndex = 0;
            this.button3.Text = "Record";
            this.button3.UseVisualStyleBackColor = true;

            // BTN_TakeSnap

            this.BTN_TakeSnap.Location = new Point(9, 66);
            this.BTN_TakeSnap.Name = "BTN_TakeSnap";
            this.BTN_TakeSnap.Size = new Size(90, 23);
            this.BTN_TakeSnap.TabIndex = 0;
            this.BTN_TakeSnap.Text = "Take Snapshot";
            this.BTN_TakeSnap.UseVisualStyleBackColor = true;
            this.BTN_TakeSnap.Click += new EventHandler(this.BTN_TakeSnap_Click);
            
            // button1

            this.button1.Location = new Point(9, 21);
            this.button1.Name = "button1";
            this.button1.Size = new Size(75, 23);
            this.button1.TabIndex = 0;
            this.button1.Text = "Star Video";
            this.button1.UseVisualStyleBackColor = true;
            
            // groupBox3
            
            this.groupBox3.Controls.Add(this.label19);
            this.groupBox3.Controls.Add(this.label20);
            this.groupBox3.Controls.Add(this.label18);
            this.groupBox3.Controls.Add(this.BTN_StopROV);
            this.groupBox3.Controls.Add(this.pictureBox2);
            this.groupBox3.Controls.Add(this.TB_LeftRight);
            this.groupBox3.Controls.Add(this.TB_ForwardReverse);
            this.groupBox3.Controls.Add(this.TB_UpDown);
            this.groupBox3.Location = new Point(12, 275);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(315, 304);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Controls";

            // label19

            this.label19.AutoSize = true;
            this.label19.Location = new Point(14, 0x20);
            this.label19.Name = "label19";
            this.label19.Size = new Size(0x36, 13);
            this.label19.TabIndex = 2;
            this.label19.Text = "Up/Down";

            // label20

            this.label20.AutoSize = true;
            this.label20.Location = new Point(0x6d, 0x11f);
            this.label20.Name = "label20";
            this.label20.Size = new Size(0x37, 13);
            this.label20.TabIndex = 2;
            this.label20.Text = "Left/Right";

            // label18

            this.label18.AutoSize = true;
            this.label18.Location = new Point(210, 0x20);
            this.label18.Name = "label18";
            this.label18.Size = new Size(90, 13);
            this.label18.TabIndex = 2;
            this.label18.Text = "Forward/Reverse";

            // BTN_StopROV
            
            this.BTN_StopROV.BackColor = Color.Maroon;
            this.BTN_StopROV.ForeColor = Color.FromArgb(0xff, 0x80, 0x80);
            this.BTN_StopROV.Location = new Point(238, 0xea);
            this.BTN_StopROV.Name = "BTN_StopROV";
            this.BTN_StopROV.Size = new Size(0x47, 0x40);
            this.BTN_StopROV.TabIndex = 1;
            this.BTN_StopROV.Text = "STOP!";
            this.BTN_StopROV.UseVisualStyleBackColor = false;
            this.BTN_StopROV.Click += new EventHandler(this.BTN_StopROV_Click);

            // pictureBox2

            this.pictureBox2.Image = (System.Drawing.Image)resources.GetObject("pictureBox2.Image");
            this.pictureBox2.Location = new Point(68, 0x30);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(0x8b, 0xca);
            this.pictureBox2.TabIndex = 0;
            this.pictureBox2.TabStop = false;

            // TB_LeftRight

            this.TB_LeftRight.Location = new Point(68, 0x100);
            this.TB_LeftRight.Maximum = 100;
            this.TB_LeftRight.Name = "TB_LeftRight";
            this.TB_LeftRight.Size = new Size(0x8b, 0x2d);
            this.TB_LeftRight.TabIndex = 0;
            this.TB_LeftRight.TickStyle = TickStyle.None;
            this.TB_LeftRight.ValueChanged += new EventHandler(this.TB_LeftRight_ValueChanged);

            // TB_ForwardReverse

            this.TB_ForwardReverse.Location = new Point(0xd5, 0x30);
            this.TB_ForwardReverse.Maximum = 100;
            this.TB_ForwardReverse.Name = "TB_ForwardReverse";
            this.TB_ForwardReverse.Orientation = Orientation.Vertical;
            this.TB_ForwardReverse.Size = new Size(0x2d, 0xa9);
            this.TB_ForwardReverse.TabIndex = 0;
            this.TB_ForwardReverse.TickStyle = TickStyle.None;
            this.TB_ForwardReverse.ValueChanged += new EventHandler(this.TB_ForwardReverse_ValueChanged);
            
            // TB_UpDown

            this.TB_UpDown.Location = new Point(0x11, 0x30);
            this.TB_UpDown.Maximum = 100;
            this.TB_UpDown.Name = "TB_UpDown";
            this.TB_UpDown.Orientation = Orientation.Vertical;
            this.TB_UpDown.Size = new Size(0x2d, 0xa9);
            this.TB_UpDown.TabIndex = 0;
            this.TB_UpDown.TickStyle = TickStyle.None;
            this.TB_UpDown.ValueChanged += new EventHandler(this.TB_UpDown_ValueChanged);
            
            // groupBox4

            this.groupBox4.Controls.Add(this.LBL_Voltage_Data);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.LBL_InternalTmp_Data);
            this.groupBox4.Controls.Add(this.label6);
            this.groupBox4.Controls.Add(this.LBL_Pressure_Data);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.LBL_WaterTmp_Data);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.LBL_Depth_Data);
            this.groupBox4.Controls.Add(this.LBL_HeadingData);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Location = new Point(12, 27);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(0xa4, 0x7d);
            this.groupBox4.TabIndex = 0;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Information";

            // LBL_Voltage_Data

            this.LBL_Voltage_Data.AutoSize = true;
            this.LBL_Voltage_Data.Location = new Point(110, 90);
            this.LBL_Voltage_Data.Name = "LBL_Voltage_Data";
            this.LBL_Voltage_Data.Size = new Size(13, 13);
            this.LBL_Voltage_Data.TabIndex = 1;
            this.LBL_Voltage_Data.Text = "0";

            // label7

            this.label7.AutoSize = true;
            this.label7.Location = new Point(0x23, 90);
            this.label7.Name = "label7";
            this.label7.Size = new Size(0x2e, 13);
            this.label7.TabIndex = 1;
            this.label7.Text = "Voltage:";
            this.label7.TextAlign = ContentAlignment.MiddleRight;

            // LBL_InternalTmp_Data

            this.LBL_InternalTmp_Data.AutoSize = true;
            this.LBL_InternalTmp_Data.Location = new Point(110, 0x4d);
            this.LBL_InternalTmp_Data.Name = "LBL_InternalTmp_Data";
            this.LBL_InternalTmp_Data.Size = new Size(13, 13);
            this.LBL_InternalTmp_Data.TabIndex = 1;
            this.LBL_InternalTmp_Data.Text = "0";
            
            // label6

            this.label6.AutoSize = true;
            this.label6.Location = new Point(6, 0x4d);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x4b, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "Internal Temp:";
            this.label6.TextAlign = ContentAlignment.MiddleRight;

            // LBL_Pressure_Data

            this.LBL_Pressure_Data.AutoSize = true;
            this.LBL_Pressure_Data.Location = new Point(110, 0x33);
            this.LBL_Pressure_Data.Name = "LBL_Pressure_Data";
            this.LBL_Pressure_Data.Size = new Size(13, 13);
            this.LBL_Pressure_Data.TabIndex = 1;
            this.LBL_Pressure_Data.Text = "0";

            // label4

            this.label4.AutoSize = true;
            this.label4.Location = new Point(30, 0x33);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x33, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Pressure:";
            this.label4.TextAlign = ContentAlignment.MiddleRight;

            // LBL_WaterTmp_Data

            this.LBL_WaterTmp_Data.AutoSize = true;
            this.LBL_WaterTmp_Data.Location = new Point(110, 0x40);
            this.LBL_WaterTmp_Data.Name = "LBL_WaterTmp_Data";
            this.LBL_WaterTmp_Data.Size = new Size(13, 13);
            this.LBL_WaterTmp_Data.TabIndex = 0;
            this.LBL_WaterTmp_Data.Text = "0";

            // label5

            this.label5.AutoSize = true;
            this.label5.Location = new Point(12, 0x40);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x45, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Water Temp:";
            this.label5.TextAlign = ContentAlignment.MiddleRight;

            // LBL_Depth_Data

            this.LBL_Depth_Data.AutoSize = true;
            this.LBL_Depth_Data.Location = new Point(110, 0x26);
            this.LBL_Depth_Data.Name = "LBL_Depth_Data";
            this.LBL_Depth_Data.Size = new Size(13, 13);
            this.LBL_Depth_Data.TabIndex = 1;
            this.LBL_Depth_Data.Text = "0";

            // LBL_HeadingData

            this.LBL_HeadingData.AutoSize = true;
            this.LBL_HeadingData.Location = new Point(110, 0x19);
            this.LBL_HeadingData.Name = "LBL_HeadingData";
            this.LBL_HeadingData.Size = new Size(13, 13);
            this.LBL_HeadingData.TabIndex = 0;
            this.LBL_HeadingData.Text = "0";

            // label3

            this.label3.AutoSize = true;
            this.label3.Location = new Point(0x2a, 0x26);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x27, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Depth:";
            this.label3.TextAlign = ContentAlignment.MiddleRight;

            // label2

            this.label2.AutoSize = true;
            this.label2.Location = new Point(0x1f, 0x19);
            this.label2.Name = "label2";
            this.label2.Size = new Size(50, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Heading:";
            this.label2.TextAlign = ContentAlignment.MiddleRight;

            // groupBox5

            this.groupBox5.Controls.Add(this.BTN_LightToggle);
            this.groupBox5.Controls.Add(this.pictureBox3);
            this.groupBox5.Location = new Point(0x151, 0x1b1);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new Size(0x12d, 0x93);
            this.groupBox5.TabIndex = 3;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Lights";

            // BTN_LightToggle

            this.BTN_LightToggle.Location = new Point(0x5d, 0x67);
            this.BTN_LightToggle.Name = "BTN_LightToggle";
            this.BTN_LightToggle.Size = new Size(0x83, 0x17);
            this.BTN_LightToggle.TabIndex = 1;
            this.BTN_LightToggle.Text = "Turn Lights ON";
            this.BTN_LightToggle.UseVisualStyleBackColor = true;
            this.BTN_LightToggle.Click += new EventHandler(this.BTN_LightToggle_Click);

            // pictureBox3

            this.pictureBox3.Image = (System.Drawing.Image)resources.GetObject("pictureBox3.Image");
            this.pictureBox3.Location = new Point(0x3f, 0x13);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new Size(0xbf, 0x4e);
            this.pictureBox3.TabIndex = 0;
            this.pictureBox3.TabStop = false;

            // groupBox6

            this.groupBox6.Controls.Add(this.button8);
            this.groupBox6.Controls.Add(this.button7);
            this.groupBox6.Controls.Add(this.button6);
            this.groupBox6.Controls.Add(this.button5);
            this.groupBox6.Location = new Point(0x284, 0x1b1);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new Size(180, 0x93);
            this.groupBox6.TabIndex = 4;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Misc";

            // button8

            this.button8.Location = new Point(0x63, 50);
            this.button8.Name = "button8";
            this.button8.Size = new Size(0x4b, 0x17);
            this.button8.TabIndex = 0;
            this.button8.Text = "Aux";
            this.button8.UseVisualStyleBackColor = true;

            // button7

            this.button7.Location = new Point(6, 50);
            this.button7.Name = "button7";
            this.button7.Size = new Size(0x4b, 0x17);
            this.button7.TabIndex = 0;
            this.button7.Text = "Torpedo";
            this.button7.UseVisualStyleBackColor = true;
            
            // button6

            this.button6.Location = new Point(0x63, 0x15);
            this.button6.Name = "button6";
            this.button6.Size = new Size(0x4b, 0x17);
            this.button6.TabIndex = 0;
            this.button6.Text = "Air Lift";
            this.button6.UseVisualStyleBackColor = true;
            
            // button5

            this.button5.Location = new Point(6, 0x15);
            this.button5.Name = "button5";
            this.button5.Size = new Size(0x4b, 0x17);
            this.button5.TabIndex = 0;
            this.button5.Text = "Ping";
            this.button5.UseVisualStyleBackColor = true;
            
            // IRGroupbox

            this.IRGroupbox.Controls.Add(this.label17);
            this.IRGroupbox.Controls.Add(this.label16);
            this.IRGroupbox.Controls.Add(this.trackBar2);
            this.IRGroupbox.Location = new Point(830, 0x1b1);
            this.IRGroupbox.Name = "IRGroupbox";
            this.IRGroupbox.Size = new Size(0x69, 0x92);
            this.IRGroupbox.TabIndex = 5;
            this.IRGroupbox.TabStop = false;
            this.IRGroupbox.Text = "IR";

            // label17

            this.label17.AutoSize = true;
            this.label17.Location = new Point(7, 0x81);
            this.label17.Name = "label17";
            this.label17.Size = new Size(0x15, 13);
            this.label17.TabIndex = 1;
            this.label17.Text = "On";

            // label16

            this.label16.AutoSize = true;
            this.label16.Location = new Point(7, 0x1a);
            this.label16.Name = "label16";
            this.label16.Size = new Size(0x15, 13);
            this.label16.TabIndex = 1;
            this.label16.Text = "Off";

            // trackBar2

            this.trackBar2.Location = new Point(0x22, 0x1a);
            this.trackBar2.Name = "trackBar2";
            this.trackBar2.Orientation = Orientation.Vertical;
            this.trackBar2.Size = new Size(0x2d, 0x74);
            this.trackBar2.TabIndex = 0;

            // groupBox8

            this.groupBox8.Controls.Add(this.label15);
            this.groupBox8.Controls.Add(this.label14);
            this.groupBox8.Controls.Add(this.trackBar1);
            this.groupBox8.Location = new Point(0x3ad, 0x1b1);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new Size(0x65, 0x94);
            this.groupBox8.TabIndex = 5;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Ballast";

            // label15

            this.label15.AutoSize = true;
            this.label15.Location = new Point(0x11, 0x81);
            this.label15.Name = "label15";
            this.label15.Size = new Size(0x13, 13);
            this.label15.TabIndex = 1;
            this.label15.Text = "10";

            // label14

            this.label14.AutoSize = true;
            this.label14.Location = new Point(0x11, 0x1a);
            this.label14.Name = "label14";
            this.label14.Size = new Size(13, 13);
            this.label14.TabIndex = 1;
            this.label14.Text = "0";

            // trackBar1

            this.trackBar1.Location = new Point(0x2a, 0x1a);
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Orientation = Orientation.Vertical;
            this.trackBar1.Size = new Size(0x2d, 0x74);
            this.trackBar1.TabIndex = 0;

            // timer1

            this.timer1.Enabled = true;
            this.timer1.Interval = 0x3e8;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);

            // statusStrip1

            this.statusStrip1.Location = new Point(0, 0x24b);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(0x419, 0x16);
            this.statusStrip1.TabIndex = 8;
            this.statusStrip1.Text = "statusStrip1";

            // panVideo

            this.panVideo.Location = new Point(0x151, 0x1b);
            this.panVideo.Name = "panVideo";
            this.panVideo.Size = new Size(0x255, 400);
            this.panVideo.TabIndex = 9;

            // menuStrip1

            this.menuStrip1.Items.AddRange(new ToolStripItem[] { this.configureToolStripMenuItem, this.connectionToolStripMenuItem });
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(0x419, 0x18);
            this.menuStrip1.TabIndex = 10;
            this.menuStrip1.Text = "menuStrip1";

            // configureToolStripMenuItem

            this.configureToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.optionsToolStripMenuItem });
            this.configureToolStripMenuItem.Name = "configureToolStripMenuItem";
            this.configureToolStripMenuItem.Size = new Size(0x30, 20);
            this.configureToolStripMenuItem.Text = "Open";

            // optionsToolStripMenuItem

            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new Size(0x74, 0x16);
            this.optionsToolStripMenuItem.Text = "Options";
            this.optionsToolStripMenuItem.Click += new EventHandler(this.optionsToolStripMenuItem_Click);

            // connectionToolStripMenuItem

            this.connectionToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.reconnectToolStripMenuItem, this.pingToolStripMenuItem, this.commandConsoleToolStripMenuItem });
            this.connectionToolStripMenuItem.Name = "connectionToolStripMenuItem";
            this.connectionToolStripMenuItem.Size = new Size(0x51, 20);
            this.connectionToolStripMenuItem.Text = "Connection";

            // reconnectToolStripMenuItem

            this.reconnectToolStripMenuItem.Name = "reconnectToolStripMenuItem";
            this.reconnectToolStripMenuItem.Size = new Size(0xb1, 0x16);
            this.reconnectToolStripMenuItem.Text = "Reconnect";
            this.reconnectToolStripMenuItem.Click += new EventHandler(this.reconnectToolStripMenuItem_Click);

            // pingToolStripMenuItem

            this.pingToolStripMenuItem.Name = "pingToolStripMenuItem";
            this.pingToolStripMenuItem.Size = new Size(0xb1, 0x16);
            this.pingToolStripMenuItem.Text = "Ping";
            this.pingToolStripMenuItem.Click += new EventHandler(this.pingToolStripMenuItem_Click);

            // commandConsoleToolStripMenuItem

            this.commandConsoleToolStripMenuItem.Name = "commandConsoleToolStripMenuItem";
            this.commandConsoleToolStripMenuItem.Size = new Size(0xb1, 0x16);
            this.commandConsoleToolStripMenuItem.Text = "Command Console";
            this.commandConsoleToolStripMenuItem.Click += new EventHandler(this.commandConsoleToolStripMenuItem_Click);

            // timer2

            this.timer2.Tick += new EventHandler(this.updateInput);

            // Form1

            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            base.ClientSize = new Size(0x419, 0x261);

            base.Controls.Add(this.panVideo);
            base.Controls.Add(this.statusStrip1);
            base.Controls.Add(this.menuStrip1);
            base.Controls.Add(this.groupBox8);
            base.Controls.Add(this.IRGroupbox);
            base.Controls.Add(this.groupBox6);
            base.Controls.Add(this.groupBox5);
            base.Controls.Add(this.groupBox3);
            base.Controls.Add(this.groupBox2);
            base.Controls.Add(this.groupBox4);
            base.Controls.Add(this.groupBox1);
            base.FormBorderStyle = FormBorderStyle.Fixed3D;
            base.MainMenuStrip = this.menuStrip1;
            base.Name = "Form1";
            base.SizeGripStyle = SizeGripStyle.Hide;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "DOFROV Remote Interface";
            base.Load += new EventHandler(this.Form1_Load);
            base.FormClosed += new FormClosedEventHandler(this.Form1_FormClosed);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((ISupportInitialize)this.pictureBox2).EndInit();
            this.TB_LeftRight.EndInit();
            this.TB_ForwardReverse.EndInit();
            this.TB_UpDown.EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            ((ISupportInitialize)this.pictureBox3).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.IRGroupbox.ResumeLayout(false);
            this.IRGroupbox.PerformLayout();
            this.trackBar2.EndInit();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.trackBar1.EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Runs once a second from timer1. Without a connection the heading label keeps its last
        /// text.
        /// </summary>
        private void UpdateData()
        {
            if (rov != null)
            {
                LBL_HeadingData.Text = Convert.ToString(rov.ROVHeading(0));
            }
        }

        /// <summary>
        /// Settings are saved before the interface is destroyed, and the callback is cleared right
        /// after rov becomes null, so sliders and input both see no connection from then on. The
        /// caption changes to "Connect" even when nothing was connected.
        /// </summary>
        private void DisconnectRov()
        {
            if (rov != null)
            {
                settingsWindow.SaveData();
                rov.Destroy(1u);
                rov = null;
                inputCallback.setBot(null);
            }
            this.reconnectToolStripMenuItem.Text = "Connect";
        }

        /// <summary>
        /// Creates the interface, hands it to the input callback, and the menu reads "Reconnect".
        /// </summary>
        private void ConnectRov()
        {
            rov = new ROVInterface();
            inputCallback.setBot(rov);
            this.reconnectToolStripMenuItem.Text = "Reconnect";
        }

        /// <summary>
        /// Builds the dialogs and the joystick input, opens the capture window over panVideo on the
        /// chosen driver with preview on, and connects, so the program starts connected.
        /// </summary>
        private unsafe void Form1_Load(object sender, EventArgs e)
        {
            settingsWindow = new Settings();
            cmdConsole = new CommandConsole();
            inputCallback = new BotInputCallback();
            this.input = new DxInput(inputCallback);
            // timer2 is enabled only after input exists, because each tick calls input.Update.
            this.timer2.Enabled = true;
            // WS_CHILD | WS_VISIBLE
            this.hwndcap = capCreateCaptureWindowW("Video", 0x50000000, 0, 0, this.panVideo.Width, this.panVideo.Height, this.panVideo.Handle, 0);
            // The driver index comes from the settings dialog. optionsToolStripMenuItem_Click
            // resends this pair of messages whenever that dialog closes.
            SendMessage(this.hwndcap, 0x40a, (uint) settingsWindow.GetCaptureDriverIndex(), 0);
            SendMessage(this.hwndcap, 0x432, 1, 0);
            ConnectRov();
        }

        /// <summary>
        /// Closing the window disconnects, which also saves the settings through DisconnectRov.
        /// </summary>
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            DisconnectRov();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            this.UpdateData();
        }

        private unsafe void BTN_TakeSnap_Click(object sender, EventArgs e)
        {
            string fileName = null;
            // Each capture message first checks that the capture window still exists. When it does
            // not, the step is skipped.
            if (IsWindow(this.hwndcap) != 0)
            {
                SendMessage(this.hwndcap, 0x43c, 0, 0);
            }
            // The file name comes from a shared counter. For example, if Module1.SnapshotNumber is 3,
            // the file is "Snapshot3.bmp" and the counter becomes 4, so each click writes a new file.
            fileName = "Snapshot";
            int number = Module1.SnapshotNumber;
            Module1.SnapshotNumber = number + 1;
            fileName = fileName + Convert.ToString(number);
            fileName = fileName + ".bmp";
            if (IsWindow(this.hwndcap) != 0)
            {
                // The name is copied into unmanaged UTF-16 memory so the capture window can read
                // it through lParam. SendMessage returns only after the message is handled, so the
                // memory is freed straight after.
                IntPtr ptr = Marshal.StringToHGlobalUni(fileName);
                SendMessage(this.hwndcap, 0x47d, 0, ptr);
                Marshal.FreeHGlobal(ptr);
            }
            if (IsWindow(this.hwndcap) != 0)
            {
                SendMessage(this.hwndcap, 0x432, 1, 0);
            }
        }

        /// <summary>
        /// Each slider runs from 0 to 100 and drives one motor: forward/reverse is motor 0,
        /// left/right is motor 1 and up/down is motor 2. The value is cast to short and also
        /// written to a label in the Information group.
        /// </summary>
        private void TB_UpDown_ValueChanged(object sender, EventArgs e)
        {
            rov?.SetMotor(2, (short) this.TB_UpDown.Value);
            this.LBL_Voltage_Data.Text = Convert.ToString(this.TB_UpDown.Value);
        }

        private void TB_LeftRight_ValueChanged(object sender, EventArgs e)
        {
            rov?.SetMotor(1, (short) this.TB_LeftRight.Value);
            this.LBL_InternalTmp_Data.Text = Convert.ToString(this.TB_LeftRight.Value);
        }

        private void TB_ForwardReverse_ValueChanged(object sender, EventArgs e)
        {
            rov?.SetMotor(0, (short) this.TB_ForwardReverse.Value);
            this.LBL_WaterTmp_Data.Text = Convert.ToString(this.TB_ForwardReverse.Value);
        }

        /// <summary>
        /// The button caption doubles as the light state: the handler compares it with "Turn Lights
        /// ON", so changing that text here or in InitializeComponent without the other breaks the
        /// toggle. Every light is set to 100 when turning on and 0 when turning off. Without a
        /// connection, only the caption and picture change.
        /// </summary>
        private void BTN_LightToggle_Click(object sender, EventArgs e)
        {
            // The two pictures are read by the names ROVFRONTON and ROVFRONT from the assembly's
            // "ROVInterfaceGUI.Resources" set.
            ResourceManager manager = new ResourceManager("ROVInterfaceGUI.Resources", System.Reflection.Assembly.GetExecutingAssembly());
            if (this.BTN_LightToggle.Text == "Turn Lights ON")
            {
                this.BTN_LightToggle.Text = "Turn Lights OFF";
                this.pictureBox3.Image = (System.Drawing.Image) manager.GetObject("ROVFRONTON");
                for (int lightIndex = 0; rov != null && lightIndex < rov.GetNumLights(); lightIndex++)
                {
                    rov.SetLight(lightIndex, 100);
                }
            }
            else
            {
                this.BTN_LightToggle.Text = "Turn Lights ON";
                this.pictureBox3.Image = (System.Drawing.Image) manager.GetObject("ROVFRONT");
                for (int lightIndex = 0; rov != null && lightIndex < rov.GetNumLights(); lightIndex++)
                {
                    rov.SetLight(lightIndex, 0);
                }
            }
        }

        /// <summary>
        /// Setting each slider to 0 raises its ValueChanged handler, which sends 0 to that motor. A
        /// slider already at 0 raises nothing and sends nothing. A ping follows if connected.
        /// </summary>
        private void BTN_StopROV_Click(object sender, EventArgs e)
        {
            this.TB_ForwardReverse.Value = 0;
            this.TB_LeftRight.Value = 0;
            this.TB_UpDown.Value = 0;
            rov?.Ping();
        }

        /// <summary>
        /// ShowDialog blocks until the settings dialog closes. The same two messages sent at load
        /// then go out again, picking up any driver index chosen there.
        /// </summary>
        private unsafe void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            settingsWindow.ShowDialog();
            if (IsWindow(this.hwndcap) != 0)
            {
                SendMessage(this.hwndcap, 0x40a, (uint) settingsWindow.GetCaptureDriverIndex(), 0);
            }
            if (IsWindow(this.hwndcap) != 0)
            {
                SendMessage(this.hwndcap, 0x432, 1, 0);
            }
        }

        private void commandConsoleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            cmdConsole.Show();
        }

        /// <summary>
        /// Works as a toggle: with a connection it disconnects, otherwise it connects, and the
        /// caption those methods set shows what the next click will do.
        /// </summary>
        private void reconnectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (rov != null)
            {
                DisconnectRov();
            }
            else
            {
                ConnectRov();
            }
        }

        private void pingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (rov != null)
            {
                rov.Ping();
            }
        }

        /// <summary>
        /// Runs on each timer2 tick on the UI thread.
        /// </summary>
        private void updateInput(object sender, EventArgs e)
        {
            input.Update();
        }

        /// <summary>
        /// timer1 and timer2 were created with components, so disposing it also disposes both
        /// timers.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.ReleaseComponents();
            }
            base.Dispose(disposing);
        }

        private void ReleaseComponents()
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }
    }
}
