/*
 * Runs a Windows Forms wizard that adds a TCP/IP printer port for a LAN device and can then move a
 * listed printer onto that port. With no arguments, or with an IP and a port name, Main_Load loads
 * a native search library, searches the network in the background and fills a device list. Create
 * then runs an external port tool on a second worker through AddPrinterLANPort. On success a
 * second panel lists printers that use configured drivers, and ChangePort runs another tool for
 * the chosen one and checks the spooler. Other argument counts skip the form and exit with 0 on a
 * successful silent add, otherwise 1.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Collections;
using System.Net;


namespace AddLANPortTool
{
    /// <summary>
    /// A single form holds both wizard panels, Panel1_PortSetting and Panel2_Success, which occupy
    /// the same place and are switched with Visible. Three BackgroundWorkers keep the native search
    /// and the external tools off the UI thread. The form is disabled while each of them runs.
    /// </summary>
    public class Main : Form
	{
		#region //定数定義
		/// <summary>
		/// These values go onto the port tool's command line through AddPrinterLANPort: protocol 0
		/// with destination port 9100 for Raw, and protocol 1 with destination port 515 for LPR.
		/// </summary>
		public static class define
		{
			public const UInt32 GRPR_TYPE_TCPIP = 4;				// LAN
			public const UInt32 RTPR_PROTOCOL_RAW_TCPIP = 0;		// Protocol(Raw)
			public const UInt32 RTPR_PROTOCOL_LPR_TCPIP = 1;		// Protocol(LPR)

			public const UInt32 RTPR_TIMEOUT4CONNECT = 500;		// TimeOut時間(Connect)
			public const UInt32 RTPR_TIMEOUT4WRITE = 5000;		// TimeOut時間(WRITE)
			public const UInt32 RTPR_TIMEOUT4READ = 500;			// TimeOut時間(READ)
			public const UInt32 RTPR_DSTPORT_LPR_TCPIP = 515;	// ポート番号(LPR)
			public const UInt32 RTPR_DSTPORT_RAW_TCPIP = 9100;	// ポート番号(Raw)
		}

        public const uint STANDARD_RIGHTS_REQUIRED  = 0x000F0000;

        //アクセス許可タイプ
        private const uint PRINTER_ACCESS_ADMINISTER    = 0x00000004;
        private const uint PRINTER_ACCESS_USE           = 0x00000008;
        /// <summary>
        /// PRINTER_ALL_ACCESS combines the three bits: 0x000F0000 | 0x4 | 0x8 = 0x000F000C.
        /// </summary>
        private const uint PRINTER_ALL_ACCESS           = (STANDARD_RIGHTS_REQUIRED | PRINTER_ACCESS_ADMINISTER | PRINTER_ACCESS_USE);

        private const uint   PRINTER_STATUS_OFFLINE     = 0x00000080;

        //制御コード
        private const uint PRINTER_CONTROL_PAUSE = 1;
        private const uint PRINTER_CONTROL_RESUME = 2;
        private const uint PRINTER_CONTROL_PURGE = 3;
        private const uint PRINTER_CONTROL_SET_STATUS = 4;

		#endregion

		/// <summary>
		/// All runtime setup, including mode selection and library loading, happens in Main_Load
		/// rather than here.
		/// </summary>
		public Main()
		{
            // Windows フォーム デザイナのサポートに必要です。
            this.InitializeComponent();
        }


        /// <summary>
        /// プリンタ情報
        /// </summary>
        PrinterInfomation PrinterInfo = new PrinterInfomation();
        /// <summary>
        /// Holds the four octet boxes in order, with the first octet at index 0, so that
        /// validation, zero stripping and port-name building can loop over them. It is filled only
        /// in interactive mode, in Main_Load.
        /// </summary>
        private TextBox[] P1_IPadd_TextB;//入力用IPアドレス配列

		//===============================
		//変数宣言
		//===============================
		public String ComDLLName;				//com_separate.dllパス
		/// <summary>
		/// Module handle returned by LoadLibrary in StartDLL. A value of 0 means not loaded, and
		/// ExitDLL then does nothing. Each wrapper looks up its export from this handle at call
		/// time.
		/// </summary>
		public Int32 hModule;					//DLLハンドラ
		/// <summary>
		/// Last handle opened by SearchOpen. PrinterLANSearch closes the handle through its own
		/// local copy.
		/// </summary>
		public IntPtr hSearch_LS=new IntPtr();	//検索ハンドラ
		/// <summary>
		/// Written by Search_SPrinter_BGW_DoWork on a pool thread and read in RunWorkerCompleted on
		/// the UI thread. Each row is {IP, MAC} and becomes one two-column ListView item. Null
		/// means the search found nothing or failed.
		/// </summary>
		private String[][] LANItem;				//検索アイテム(IPアドレス[各桁],MACアドレス)

		public String Culture;   //カルチャー文字列
		
		/// <summary>
		/// A new progress dialog is created for each operation and shown before the matching worker
		/// starts. It is closed, after its timer1 is stopped, in that worker's RunWorkerCompleted.
		/// </summary>
		private SearchMessage SM = null;	//走査メッセージダイアログ
		private AddMessage AM = null;		//接続試行ダイアログ
		private ChangeMessage CM = null;	//ポート切替ダイアログ
		/// <summary>
		/// Carries the port tool's outcome from AddingPort_BGW_DoWork to its completion handler on
		/// the UI thread.
		/// </summary>
		private bool AddportResult;			//SJISポート追加結果フラグ
		/// <summary>
		/// False while printers are listed and none has been moved to the new port yet. While
		/// false, Finish asks for confirmation before closing.
		/// </summary>
		private bool ChangePortFlag;		//ポート切替フラグ
		
		//Appsettings表示文字列
		public String[] TitleUI;
		/// <summary>
		/// Display and file strings are loaded from appSettings in Main_Load and addressed by fixed
		/// index. P1PortSettingUI[6] is the only protocol item and also the Raw marker, and [10]
		/// and [11] are port-name prefixes. PortMonitorFileUI holds the library path at [0], and at
		/// [1] to [9] the tools and the values passed to them.
		/// </summary>
		public string[] P1PortSettingUI;
		public string[] PrinterSearchUI;
		public string[] SearchMessageUI;
		public string[] AddMessageUI;
		public string[] ChangeMessageUI;
		public string[] PortMonitorFileUI;
		public string[] P2SuccessUI;
		public string[] WinDrvNameListUI;
		public string[] ErrorUI;

		/// <summary>
		/// Carries ChangePort's result from ChangingPort_BGW_DoWork to its completion handler.
		/// </summary>
		private bool blchangeport;			//ポート切替結果フラグ
		/// <summary>
		/// Printer name taken from the selected row on the UI thread, so that
		/// ChangingPort_BGW_DoWork never reads the ListView itself.
		/// </summary>
		private string stChangeDriverName;	//ポート切替対象プリンタ名

		//入力文字チェック用文字列
		private string TextFocusName = string.Empty;

		//===============================
		//プロパティー定義
		//===============================
		private Setting appSettings = new Setting();
        private System.ComponentModel.IContainer components;

        #region "Windows Form Designer generated Code"
        #region "DllImport"
        /// <summary>
        /// Kernel32 calls used to load the native search library from the path in ComDLLName and to
        /// resolve its exports by name. Module handles are carried as int.
        /// </summary>
        [DllImport("kernel32", SetLastError = true, ExactSpelling = true)]
        private static extern int GetLastError();

        //--- DLLのロード ---
        [DllImport("kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern int LoadLibrary([MarshalAs(UnmanagedType.LPStr)]string lpLibFileName);

        //--- プロシージャのアドレス取得 ---
        [DllImport("kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        private static extern IntPtr GetProcAddress(int hModule, [MarshalAs(UnmanagedType.LPStr)]string lpProcName);
        
        //--- DLLのアンロード ---
        [DllImport("kernel32.dll")]
        private static extern bool FreeLibrary(int hModule);
        #endregion
        //-------------------------------------------------------
        #region"DllImport"

        public struct PRINTER_INFO_2
        {
            /// <summary>
            /// Field order follows the spooler's level-2 printer record: thirteen pointer-sized
            /// fields, then eight 32-bit numbers. GetPrinterInfo uses PtrToStructure with this
            /// layout, and GetPrinterInfo2List walks the native records by hand in this same order.
            /// </summary>
            public string pServerName;
            public string pPrinterName;
            public string pShareName;
            public string pPortName;
            public string pDriverName;
            public string pComment;
            public string pLocation;
            public System.IntPtr pDevMode;
            public string pSepFile;
            public string pPrintProcessor;
            public string pDatatype;
            public string pParameters;
            public System.IntPtr pSecurityDescriptor;
            public UInt32 Attributes;
            public UInt32 Priority;
            public UInt32 DefaultPriority;
            public UInt32 StartTime;
            public UInt32 UntilTime;
            public UInt32 Status;
            public UInt32 cJobs;
            public UInt32 AveragePPM;
        }

        /// <summary>
        /// This overload passes a PRINTER_DEFAULTS by reference, carrying the desired access bits.
        /// The IntPtr overload below passes a null pointer instead, which is how GetPrinterInfo
        /// opens a printer.
        /// </summary>
        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool OpenPrinter(string pPrinterName, out IntPtr phPrinter, ref PRINTER_DEFAULTS pDefault);

        [DllImport("winspool.drv")]
        private static extern int ClosePrinter(IntPtr hPrinter);

        /// <summary>
        /// Native PRINTER_DEFAULTS layout for the ref overload of OpenPrinter. DesiredAccess takes
        /// access bits such as PRINTER_ALL_ACCESS.
        /// </summary>
        public struct PRINTER_DEFAULTS
        {
            public IntPtr pDatatype;
            public IntPtr pDevMode;
            public uint DesiredAccess;
        }

        [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool OpenPrinter(string pPrinterName, out IntPtr hPrinter, IntPtr pDefault);


        /// <summary>
        /// GetPrinterInfo calls this twice. The first call uses a null buffer and size 0 to learn
        /// the required size in pcbNeeded. The second call uses a buffer of exactly that size.
        /// </summary>
        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool GetPrinter(IntPtr hPrinter, Int32 dwLevel, IntPtr pPrinterInfo, Int32 cbBuf, out Int32 pcbNeeded);

        /// <summary>
        /// Uses the same two-call size pattern as GetPrinter. getDriversInfo checks the last Win32
        /// error between the two calls.
        /// </summary>
        [DllImport("winspool.drv",CharSet=CharSet.Auto, SetLastError = true)]
        private static extern bool EnumPrinterDrivers(string pName, string pEnvironment,
                                                      UInt32 level, IntPtr pDriverInfo,
                                                      UInt32 cbBuf, ref UInt32 pcbNeeded, ref UInt32 pcReturned);

        /// <summary>
        /// Leading fields of a level-2 driver record. getDriversInfo steps through the native
        /// buffer by Marshal.SizeOf of this struct, and findDriver compares pName.
        /// </summary>
        public struct DRIVER_INFO_2
        {
            public UInt32 cVersion;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pName;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pEnvironment;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pDriverPath;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pDataFile;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pConfigFile;
        }

        /// <summary>
        /// GetPrinterInfo2List calls this twice with level 2: first to learn the byte size, then to
        /// fill the buffer and get the record count in pcReturned.
        /// </summary>
        [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool EnumPrinters(UInt32 pFlags, string pName, UInt32 level, IntPtr pPrinterEnum, UInt32 cbBuf, ref UInt32 pcbNeeded, ref UInt32 pcReturned);

        /// <summary>
        /// Level-3 driver record layout. Its first six fields match DRIVER_INFO_2.
        /// </summary>
        public struct DRIVER_INFO_3
        {
            public UInt32 cVersion;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pName;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pEnvironment;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pDriverPath;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pDataFile;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pConfigFile;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pHelpFile;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pDependentFiles;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pMonitorName;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pDefaultDataType;
        }
        #endregion

        #region"struct"

        //製品情報用構造体
        [StructLayout(LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public struct FTFPCPINFO
        {
            /// <summary>
            /// With CharSet.Unicode and ByValTStr, each field is an inline array of 16 UTF-16
            /// characters, which is 32 bytes. One record is therefore 96 bytes, the stride
            /// PrinterSearch uses over its 255-entry buffer.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string lpszIPAddr;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string lpszMacAddr;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string lpszMachineName;
        }
        #endregion

        #region"delegate"
        /// <summary>
        /// Signatures for the native library's exports. Each wrapper gets a pointer with
        /// GetProcAddress and converts it with Marshal.GetDelegateForFunctionPointer, so these
        /// parameter lists must match the exports exactly.
        /// </summary>
        private delegate bool FtStartup(IntPtr hInstance);

        private delegate bool FtCleanup();

        private delegate IntPtr FtOpenPort(StringBuilder lpszHostName);

        private delegate bool FtClosePort(IntPtr hPort);

        private delegate IntPtr FtOpenSearch();

        private delegate bool FtCloseSearch(IntPtr hSearch);

        /// <summary>
        /// FtSendSearch receives a result buffer, its capacity, a timeout and a retry count, and
        /// reports through lpdwSearched how many devices it wrote. PrinterSearch passes 255 as the
        /// capacity, the number of entries it allocates.
        /// </summary>
        private delegate bool FtSendSearch(IntPtr hSearch, IntPtr lpjpinf, uint cbBuf, uint cbTimeout, uint cbRetry, out uint lpdwSearched);

        private delegate bool FtSendSearch_DHCPreq(IntPtr hSearch, IntPtr lpjpinf, uint cbTimeout, uint cbRetry, out uint lpdwSearched);

        private delegate bool FtWritePort_Async(IntPtr hPort, byte[] lpbData, uint cbBuf, out uint lpdwSearched);

        private delegate bool FtSendICMP_Async(StringBuilder lpszHostName);
        #endregion
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel Panel1_PortSetting;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label Title_Label;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label P1_explan_Label;
        private System.Windows.Forms.Button P1_Create_Btn;
        private System.Windows.Forms.Button P1_Cancel_Btn;
        private System.Windows.Forms.Button P1_PRSearch_Btn;
        private System.Windows.Forms.ComboBox P1_Protocol_ComboB;
        private System.Windows.Forms.TextBox P1_IPadd4_TextB;
        private System.Windows.Forms.TextBox P1_IPadd3_TextB;
        private System.Windows.Forms.TextBox P1_IPadd2_TextB;
        private System.Windows.Forms.TextBox P1_IPadd1_TextB;
        private System.Windows.Forms.Label P1_Protocol_LB;
        private System.Windows.Forms.Label P1_IPadd_LB;
        private System.Windows.Forms.Label Port2_Dot1_LB;
        private System.Windows.Forms.Label Port2_Dot2_LB;
        private System.Windows.Forms.Label Port2_Dot3_LB;
        /// <summary>
        /// All three BackgroundWorkers get their DoWork and RunWorkerCompleted handlers in
        /// InitializeComponent. Because each is started from the UI thread, DoWork runs on a pool
        /// thread and the completion handler runs back on the UI thread.
        /// </summary>
        private System.ComponentModel.BackgroundWorker AddingPort_BGW;
        private System.Windows.Forms.Panel Panel2_Success;
        private System.Windows.Forms.Label P2_explan_Label;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button P2_Finish_Btn;
        private System.Windows.Forms.Button P2_Continue_Btn;
        private System.Windows.Forms.Button P2_Change_Btn;
        private System.Windows.Forms.ListView P2_PRDriverName_ListV;
        private System.Windows.Forms.ColumnHeader cH_PrinterName;
        private System.Windows.Forms.Label P2_PortName_Label;
        private System.Windows.Forms.ListView P1_SearchPrinter_ListV;
        private System.Windows.Forms.ColumnHeader cH_IP;
        private System.Windows.Forms.ColumnHeader cH_Mac;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.ComponentModel.BackgroundWorker Search_SPrinter_BGW;
        private System.Windows.Forms.ColumnHeader cH_PortName;
        private System.ComponentModel.BackgroundWorker ChangingPort_BGW;
        #endregion
		#region "関数"

		/// <summary>
		/// Chooses the mode from the argument count; GetCommandLineArgs puts the program path at
		/// index 0. A count of 1 means no arguments: interactive, with an automatic search. A count
		/// of 3 means an IP and a port name: interactive, with those preset. Any other count runs
		/// silent mode.
		/// </summary>
		private void Main_Load(object sender, EventArgs e)
		{
            // The message helpers compare Culture with "ar" to choose right-to-left message boxes.
            Culture = Convert.ToString(Thread.CurrentThread.CurrentUICulture);

            TitleUI = this.appSettings.Title;
            P1PortSettingUI = this.appSettings.P1PortSetting;
            P2SuccessUI = this.appSettings.P2Success;
            PrinterSearchUI = this.appSettings.PrinterSearch;
            SearchMessageUI = this.appSettings.SearchMessage;
            AddMessageUI = this.appSettings.AddMessage;
            ChangeMessageUI = this.appSettings.ChangeMessage;
            PortMonitorFileUI = this.appSettings.PortMonitorFile;
            WinDrvNameListUI = this.appSettings.WindowsDriverName;
            ErrorUI = this.appSettings.Error;
            // ComDLLName has to be set here, before StartDLL runs further down.
            ComDLLName = PortMonitorFileUI[0];

            //コマンドライン取得
            string[] CommandLine = Environment.GetCommandLineArgs();

            if (CommandLine.Length == 1 || CommandLine.Length == 3)
            {
                //TextBox配列に格納
                P1_IPadd_TextB = new TextBox[4];
                P1_IPadd_TextB[0] = this.P1_IPadd1_TextB;
                P1_IPadd_TextB[1] = this.P1_IPadd2_TextB;
                P1_IPadd_TextB[2] = this.P1_IPadd3_TextB;
                P1_IPadd_TextB[3] = this.P1_IPadd4_TextB;

                // All four octet boxes share the same four handlers, which work out the current
                // box through ActiveControl.
                for (int i = 0; i < P1_IPadd_TextB.Length; i++)
                {
                    P1_IPadd_TextB[i].KeyPress += P1_IPadd_TextB_KeyPress;
                    P1_IPadd_TextB[i].Enter += P1_IPadd_TextB_Enter;
                    P1_IPadd_TextB[i].MouseDown += P1_IPadd_TextB_MouseDown;
                    P1_IPadd_TextB[i].MouseLeave += P1_IPadd_TextB_MouseLeave;
                }

                // フォーカスを奪う
                TopMost = true;
                // Setting TopMost to true and then false brings the window to the front without
                // leaving it always on top. The same pair follows each worker's completion.
                TopMost = false;

                //アプリケーション終了イベントを設定
                System.Windows.Forms.Application.ApplicationExit += new System.EventHandler(this.Application_ApplicationExit);

                //DLL起動
                if (!this.StartDLL())
                {
                    this.WarningMessage(this.ErrorUI[4], this.Text, this.Culture);
                    // Close() does not stop this method, so it returns before the panel setup and
                    // the search.
                    this.Close();
                    return;
                }

                // Labels are set from the settings arrays, so every index used here must exist in
                // P1PortSettingUI and PrinterSearchUI.
                this.Text = this.TitleUI[0];
                this.Panel1_PortSetting.Visible = true;

                this.Title_Label.Text = this.P1PortSettingUI[0];
                this.P1_explan_Label.Text = this.P1PortSettingUI[1];

                this.P1_IPadd_LB.Text = this.P1PortSettingUI[2];
                this.P1_Protocol_LB.Text = this.P1PortSettingUI[5];

                // The protocol selector gets exactly one item, P1PortSettingUI[6], and is
                // disabled. Every interactive port therefore takes the branch that matches that
                // item, both in P1_Create_Btn_Click and in AddPrinterLANPort.
                P1_Protocol_LB.Enabled = false;
                P1_Protocol_ComboB.Items.Clear();
                P1_Protocol_ComboB.Items.Add(P1PortSettingUI[6]);
                P1_Protocol_ComboB.Text = P1_Protocol_ComboB.Items[0].ToString();
                P1_Protocol_ComboB.Enabled = false;

                P1_PRSearch_Btn.Text = P1PortSettingUI[3];
                P1_Cancel_Btn.Text = P1PortSettingUI[8];
                P1_Create_Btn.Text = P1PortSettingUI[9];

                P1_SearchPrinter_ListV.Items.Clear();
                cH_IP.Text = PrinterSearchUI[2];
                cH_Mac.Text = PrinterSearchUI[3];

                this.Panel1_PortSetting.Visible = true;
                this.Panel2_Success.Visible = false;

                if (CommandLine.Length == 1)
                {
                    // Started once the window is up: under Mono a main window that is disabled
                    // while it is first shown takes no clicks after it is enabled again.
                    this.BeginInvoke(new MethodInvoker(P1_PRSearch_Btn.PerformClick));
                }
                else
                {
                    // "IPアドレス ポート名"に分解
                    string[] IPandPort = CommandLine[1].Split('.');
                    // CommandLine[1] must split into at least four dot-separated parts, otherwise
                    // this indexing throws IndexOutOfRangeException. The IP and the port name
                    // argument are also added as a ready row in the device list.
                    P1_IPadd1_TextB.Text = IPandPort[0];
                    P1_IPadd2_TextB.Text = IPandPort[1];
                    P1_IPadd3_TextB.Text = IPandPort[2];
                    P1_IPadd4_TextB.Text = IPandPort[3];
                    P1_SearchPrinter_ListV.Items.Add(new ListViewItem(new[] { CommandLine[1], CommandLine[2] }));
                }

            }
            else
            {
                // In silent mode the protocol is the literal "Raw". AddPrinterLANPort compares it
                // with P1PortSettingUI[6], so the Raw settings are chosen only when that setting
                // text is exactly "Raw"; otherwise the LPR settings are used.
                // An IP alone names no port, so it fails with exit code 1.
                if (CommandLine.Length < 3)
                {
                    Environment.Exit(1);
                }
                // Silent mode never calls StartDLL, because AddPrinterLANPort only starts the
                // external port tool and does not need the native search library.
                PrinterInfo.IPaddress = CommandLine[1];
                PrinterInfo.PortName = CommandLine[2];
                PrinterInfo.Protocol = "Raw";

                // Environment.Exit ends the process from inside Load, so the form is never shown
                // in this mode.
                if (this.AddPrinterLANPort())
                {
                    Environment.Exit(0);
                }
                else
                {
                    Environment.Exit(1);
                }
            }
		}
        #region "プロパティ"
        
        #region "Port設定"
        /// <summary>
        /// Clears the earlier results and centres the search dialog over this form, shown with this
        /// form as owner. The form is then disabled, so the button cannot start the worker again
        /// while it is busy; RunWorkerAsync would throw in that case.
        /// </summary>
        private void P1_PRSearch_Btn_Click(object sender, EventArgs e)
		{
            //走査前に検索アイテム（リストビュー）を初期化
            P1_SearchPrinter_ListV.Items.Clear();

            //走査メッセージ表示
            SM = new SearchMessage();

            SM.StartPosition = FormStartPosition.Manual;
            // Example: a 500-pixel-wide form at Left 100 with a 200-pixel-wide dialog gives 100 +
            // (500 - 200) / 2 = 250.
            SM.Left = this.Left + (this.Width - SM.Width) / 2;
            SM.Top = this.Top + (this.Height - SM.Height) / 2;

            SM.Show(this);
            this.Enabled = false;

            Search_SPrinter_BGW.RunWorkerAsync();
		}

        /// <summary>
        /// Runs on a pool thread and only writes LANItem, which the completion handler reads after
        /// this method returns.
        /// </summary>
        private void Search_SPrinter_BGW_DoWork(object sender, DoWorkEventArgs e)
        {
            LANItem = null;
            LANItem = PrinterLANSearch(hModule);
        }

        private void Search_SPrinter_BGW_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (LANItem != null)
            {
                // The Rank of a jagged array is 1, so the bound equals the number of rows. For
                // example, three devices found give 3 / 1 = 3 items.
                for (int i = 0; i < LANItem.Length / LANItem.Rank; i++)
                {
                   this.P1_SearchPrinter_ListV.Items.Add(new ListViewItem(LANItem[i]));
                }
            }

            //走査メッセージを閉じる
            SM.timer1.Stop();
            SM.Close();
            this.Enabled = true;

            // フォーカスを奪う
            TopMost = true;
            TopMost = false;

            // A null LANItem covers both an empty search and a failed one, and both are reported
            // here with P1PortSettingUI[12].
            if (LANItem == null)
            {
                this.InformationMessage_OK(this.P1PortSettingUI[12],this.Text,this.Culture);
            }
            
        }

        /// <summary>
        /// Fires on both selection and deselection. FocusedItem, not e.Item, decides which row's IP
        /// and second column are copied into PrinterInfo. The IP is split on '.' into the four
        /// boxes, so an IP with fewer than four parts makes the indexing throw.
        /// </summary>
        private void P1_SearchPrinter_ListV_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
            if (P1_SearchPrinter_ListV.FocusedItem != null)
            {
                // IPアドレスを初期化
                PrinterInfo.IPaddress = this.P1_SearchPrinter_ListV.FocusedItem.SubItems[0].Text;
                PrinterInfo.Macaddress = this.P1_SearchPrinter_ListV.FocusedItem.SubItems[1].Text;

                //IPアドレステキストボックスに格納
                string[] IPadd = PrinterInfo.IPaddress.Split('.');
                this.P1_IPadd1_TextB.Text = IPadd[0];
                this.P1_IPadd2_TextB.Text = IPadd[1];
                this.P1_IPadd3_TextB.Text = IPadd[2];
                this.P1_IPadd4_TextB.Text = IPadd[3];
            }
		}

        private void P1_Cancel_Btn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Checks the four boxes in order and stops at the first problem, focusing that box. Empty
        /// text gives ErrorUI[3]. A first octet outside 1 to 223 gives ErrorUI[11], so for example
        /// 0 or 224 is rejected. Any other octet outside 0 to 255 gives ErrorUI[12].
        /// </summary>
        private void P1_Create_Btn_Click(object sender, EventArgs e)
        {

            //IPアドレステキストボックス入力チェック 
            for (int i = 0; i < P1_IPadd_TextB.Length; i++)
            {
                //空白チェック
                if (P1_IPadd_TextB[i].Text.CompareTo("") == 0)
                {
                    this.WarningMessage(this.ErrorUI[3], this.Text, this.Culture);
                    P1_IPadd_TextB[i].Focus();
                    return;
                }

                //IPアドレス 1桁目チェック
                if (i==0)
                {
                    if (int.Parse(P1_IPadd_TextB[i].Text) < 1 ||
                        int.Parse(P1_IPadd_TextB[i].Text) > 223)
                    {
                        this.WarningMessage(this.ErrorUI[11], this.Text, this.Culture);
                        P1_IPadd_TextB[i].Focus();
                        P1_IPadd_TextB[i].SelectAll();
                        return;
                    }
                }
                else
                //IPアドレス2～4桁目チェック
                {
                    if (int.Parse(P1_IPadd_TextB[i].Text) < 0 ||
                        int.Parse(P1_IPadd_TextB[i].Text) > 255)
                    {
                        this.WarningMessage(this.ErrorUI[12], this.Text, this.Culture);
                        P1_IPadd_TextB[i].Focus();
                        P1_IPadd_TextB[i].SelectAll();
                        return;
                    }
                }
            }

            //IPアドレスの入力チェックが 正しいの場合
            //先頭の0を削除
            for (int i = 0; i < 4; i++)
            {
                // Strips leading zeros from octets of three and then two characters. The
                // three-character test runs first, so "007" becomes "07" and then "7", and "000"
                // ends as "0". With the tests in the other order, "007" would stay "07".
                if (P1_IPadd_TextB[i].Text.Length == 3 && P1_IPadd_TextB[i].Text.StartsWith("0"))
                {
                    P1_IPadd_TextB[i].Text = P1_IPadd_TextB[i].Text.Remove(0, 1);
                }

                if (P1_IPadd_TextB[i].Text.Length == 2 && P1_IPadd_TextB[i].Text.StartsWith("0"))
                {
                    P1_IPadd_TextB[i].Text = P1_IPadd_TextB[i].Text.Remove(0, 1);
                }
            }

            //PrintClass.IPaddressに格納
            PrinterInfo.IPaddress = P1_IPadd_TextB[0].Text + "." + P1_IPadd_TextB[1].Text + "." + P1_IPadd_TextB[2].Text + "." + P1_IPadd_TextB[3].Text;
            // The selector only ever holds P1PortSettingUI[6], so the prefix is
            // P1PortSettingUI[10]. For octets 10, 0, 0 and 5, the port name is that prefix
            // followed by 10.0.0.5.
            if (P1_Protocol_ComboB.Text == this.P1PortSettingUI[6])
            {
                PrinterInfo.PortName = this.P1PortSettingUI[10] + PrinterInfo.IPaddress;
            }
            else
            {
                PrinterInfo.PortName = this.P1PortSettingUI[11] + PrinterInfo.IPaddress;
            }
            // Protocol keeps the display text. AddPrinterLANPort compares it with
            // P1PortSettingUI[6] again to choose between the Raw and LPR values.
            PrinterInfo.Protocol = P1_Protocol_ComboB.Text;

            //接続試行ダイアログ表示           
            AM = new AddMessage();
            AM.StartPosition = FormStartPosition.Manual;
            AM.Left = this.Left + (this.Width - AM.Width) / 2;
            AM.Top = this.Top + (this.Height - AM.Height) / 2;

            AM.Show(this);
            this.Enabled = false;

            AddingPort_BGW.RunWorkerAsync();//sjisポートを追加
        }

        /// <summary>
        /// AddPrinterLANPort blocks until the external port tool exits, so it runs here on a pool
        /// thread and the UI thread stays free.
        /// </summary>
        private void AddingPort_BGW_DoWork(object sender, DoWorkEventArgs e)
        {
            AddportResult = AddPrinterLANPort();
        }
        private void AddingPort_BGW_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //接続試行ダイアログ  終了
            AM.timer1.Stop();
            AM.Close();
            this.Enabled = true;

            // On success the wizard moves to the second panel and lists candidate printers. On
            // failure ErrorUI[17] is shown and the first panel stays as it was, keeping the
            // entered octets.
            if (AddportResult)
            {
                Panel1_PortSetting.Visible = false;
                Panel2_Success.Visible = true;

                Title_Label.Text = P2SuccessUI[0];
                P2_explan_Label.Text = P2SuccessUI[1];
                cH_PrinterName.Text = P2SuccessUI[2];
                P2_Change_Btn.Text = P2SuccessUI[3];
                P2_Continue_Btn.Text = P2SuccessUI[4];
                P2_Finish_Btn.Text = P2SuccessUI[5];

                P2_PortName_Label.Text = P2SuccessUI[8] + PrinterInfo.PortName;
                cH_PortName.Text = P2SuccessUI[10];

                P2_PRDriverName_ListV.Items.Clear();

                // ChangePortFlag is reset for the new port. It becomes true when no printer
                // qualifies, since nothing remains to move, or after a successful change.
                ChangePortFlag = false;
                //ドライバを検索
                DriverInfomation[] DrvArray = getDriverList();

                // When no printer matches, getDriverList returns null rather than an empty array.
                // That null disables the change button.
                if (DrvArray != null)
                {
                    P2_Change_Btn.Enabled = true;
                    for (int i = 0; i < DrvArray.Length; i++)
                    {
                        P2_PRDriverName_ListV.Items.Add(new ListViewItem(new string[] { DrvArray[i].DriverName, DrvArray[i].PortName }));
                    }
                }
                else
                {
                    P2_Change_Btn.Enabled = false;
                    ChangePortFlag = true;
                }
            }
            else
            {
                this.WarningMessage(ErrorUI[17],this.Text,this.Culture);
            }
            //フォーカス取得
            TopMost = true;
            TopMost = false;

        }
        /// <summary>
        /// Requires a selected row and a Yes answer to P2SuccessUI[7]. The printer name is read
        /// from the focused row's first column before the worker starts, because DoWork runs on
        /// another thread and must not touch the ListView.
        /// </summary>
        private void P2_Change_Btn_Click(object sender, EventArgs e)
        {
            if (P2_PRDriverName_ListV.SelectedItems.Count != 0)
            {
                if (this.InformationMessage_YN(this.P2SuccessUI[7], this.Text, this.Culture) == DialogResult.Yes)
                {
                    //ポート変更メッセージ表示
                    CM = new ChangeMessage();

                    CM.StartPosition = FormStartPosition.Manual;
                    CM.Left = this.Left + (this.Width - CM.Width) / 2;
                    CM.Top = this.Top + (this.Height - CM.Height) / 2;

                    CM.Show(this);
                    this.Enabled = false;

                    stChangeDriverName = P2_PRDriverName_ListV.FocusedItem.SubItems[0].Text;
                    ChangingPort_BGW.RunWorkerAsync();
                }
            }
            else
            {
                this.WarningMessage(ErrorUI[23], this.Text, this.Culture);
            }
        }

        private void ChangingPort_BGW_DoWork(object sender, DoWorkEventArgs e)
        {
            blchangeport=ChangePort(stChangeDriverName);
        }

        /// <summary>
        /// On success the focused row's port column is set to the new port name, so the list
        /// matches what CheckName_Port confirmed. The form is re-enabled on both paths before any
        /// message box appears.
        /// </summary>
        private void ChangingPort_BGW_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //ポート変更メッセージを閉じる
            CM.timer1.Stop();
            CM.Close();

            if (blchangeport)
            {
                this.Enabled = true;
                TopMost = true;
                TopMost = false;
     
                ChangePortFlag = true;
                this.P2_PRDriverName_ListV.FocusedItem.SubItems[1].Text = PrinterInfo.PortName;
                this.InformationMessage_OK(this.P2SuccessUI[6], this.Text,this.Culture);
            }
            else
            {
                this.Enabled = true;
                this.WarningMessage(ErrorUI[22], this.Text,this.Culture);
            }
        }
        #endregion

        /// <summary>
        /// Returns to the first panel for another port. The octet boxes and the selection are
        /// cleared, but the search results are kept, so another found device can be picked without
        /// a new search.
        /// </summary>
        private void P2_Continue_Btn_Click(object sender, EventArgs e)
        {
            Panel1_PortSetting.Visible = true;
            Panel2_Success.Visible = false;

            Title_Label.Text = P1PortSettingUI[0];
            P1_SearchPrinter_ListV.SelectedItems.Clear();
            P1_IPadd1_TextB.Text = "";
            P1_IPadd2_TextB.Text = "";
            P1_IPadd3_TextB.Text = "";
            P1_IPadd4_TextB.Text = "";

            this.P1_IPadd1_TextB.Focus();
        }

        /// <summary>
        /// Asks for confirmation with P2SuccessUI[9] only while ChangePortFlag is false, that is,
        /// when printers were listed and none has been moved yet.
        /// </summary>
        private void P2_Finish_Btn_Click(object sender, EventArgs e)
        {
            if (!ChangePortFlag)
            {
                if (this.InformationMessage_YN(this.P2SuccessUI[9], this.Text, this.Culture) == DialogResult.Yes)
                {
                    this.Close();
                }
            }
            else
            {
                this.Close();
            }
        }


        #region "デバイスインストール関連"

        /// <summary>
        /// プリンタ情報取得
        /// </summary>
        /// <param name="printerName"></param>
        /// <returns></returns>
        public static PRINTER_INFO_2 GetPrinterInfo(string printerName)
        {
            // The returned record has pDriverName "Fail" when the printer cannot be opened or
            // read, so callers test that field rather than a return code.
            PRINTER_INFO_2 structPrinterInfo2 = new PRINTER_INFO_2();
            structPrinterInfo2.pDriverName = "Fail";

            IntPtr printerInfoBuffer = IntPtr.Zero;

            IntPtr printerHandle;
            //プリンタハンドラを開く
            if (OpenPrinter(printerName, out printerHandle, IntPtr.Zero))
            {
                Int32 SizeRequired = 0;
                //プリンタ情報を構造体に入れる
                GetPrinter(printerHandle, 2, IntPtr.Zero, 0, out SizeRequired);
                // The first GetPrinter call only reports the required size. A size of 0 means
                // nothing could be read, and the "Fail" record is returned.
                if (SizeRequired > 0)
                {
                    //バッファを確保
						printerInfoBuffer = Marshal.AllocHGlobal(SizeRequired);

                    Int32 SizeNeeded;
                    if (GetPrinter(printerHandle, 2, printerInfoBuffer, SizeRequired, out SizeNeeded))
                    {
                        //構造体に入れる
                        structPrinterInfo2 = (PRINTER_INFO_2)Marshal.PtrToStructure(printerInfoBuffer, typeof(PRINTER_INFO_2));
                    }
                }
            }

            ClosePrinter(printerHandle);
            Marshal.FreeHGlobal(printerInfoBuffer);
            return structPrinterInfo2;
        }

        //プリンタ情報配列を返す
        private PRINTER_INFO_2[] GetPrinterInfo2List()
        {
            // Uses two calls: the first EnumPrinters call, with a null buffer, reports the bytes
            // needed in SizeRequired. The second fills a buffer of that size and sets cReturned to
            // the record count.
            UInt32 SizeRequired=0;
            UInt32 cReturned=0;
            EnumPrinters(2,null,2,IntPtr.Zero,0,ref SizeRequired,ref cReturned);
            
            //バッファを確保
            IntPtr printerInfoBuffer = Marshal.AllocHGlobal((int)SizeRequired);

            //プリンタ情報取得
            EnumPrinters(2, null, 2, printerInfoBuffer, SizeRequired, ref SizeRequired, ref cReturned);
            PRINTER_INFO_2[] printerinfo2List = new PRINTER_INFO_2[cReturned];

            //構造体に格納
            long offset = printerInfoBuffer.ToInt64();
            // Records lie back to back at the start of the buffer and are read field by field with
            // a running offset. On 64-bit one record is 13 × 8 + 8 × 4 = 136 bytes, and on 32-bit
            // it is 13 × 4 + 8 × 4 = 84. After the last field, the offset therefore points at the
            // next record.
            for(int i=0;i<cReturned;i++)
            {
                printerinfo2List[i].pServerName = Marshal.PtrToStringAuto(Marshal.ReadIntPtr(new IntPtr(offset)));
                offset += IntPtr.Size;
                printerinfo2List[i].pPrinterName = Marshal.PtrToStringAuto(Marshal.ReadIntPtr(new IntPtr(offset)));
                offset += IntPtr.Size;
                printerinfo2List[i].pShareName = Marshal.PtrToStringAuto(Marshal.ReadIntPtr(new IntPtr(offset)));
                offset += IntPtr.Size;
                printerinfo2List[i].pPortName = Marshal.PtrToStringAuto(Marshal.ReadIntPtr(new IntPtr(offset)));
                offset += IntPtr.Size;
                printerinfo2List[i].pDriverName = Marshal.PtrToStringAuto(Marshal.ReadIntPtr(new IntPtr(offset)));
                offset += IntPtr.Size;
                printerinfo2List[i].pComment = Marshal.PtrToStringAuto(Marshal.ReadIntPtr(new IntPtr(offset)));
                offset += IntPtr.Size;
                printerinfo2List[i].pLocation = Marshal.PtrToStringAuto(Marshal.ReadIntPtr(new IntPtr(offset)));
                offset += IntPtr.Size;
                printerinfo2List[i].pDevMode = Marshal.ReadIntPtr(new IntPtr(offset));
                offset += IntPtr.Size;
                printerinfo2List[i].pSepFile = Marshal.PtrToStringAuto(Marshal.ReadIntPtr(new IntPtr(offset)));
                offset += IntPtr.Size;
                printerinfo2List[i].pPrintProcessor = Marshal.PtrToStringAuto(Marshal.ReadIntPtr(new IntPtr(offset)));
                offset += IntPtr.Size;
                printerinfo2List[i].pDatatype = Marshal.PtrToStringAuto(Marshal.ReadIntPtr(new IntPtr(offset)));
                offset += IntPtr.Size;
                printerinfo2List[i].pParameters = Marshal.PtrToStringAuto(Marshal.ReadIntPtr(new IntPtr(offset)));
                offset += IntPtr.Size;
                printerinfo2List[i].pSecurityDescriptor = Marshal.ReadIntPtr(new IntPtr(offset));
                offset += IntPtr.Size;
                // Pointers take IntPtr.Size bytes each; Attributes and the numbers after it take 4.
                printerinfo2List[i].Attributes = (UInt32)Marshal.ReadInt32(new IntPtr(offset));
                offset += 4;
                printerinfo2List[i].Priority = (UInt32)Marshal.ReadInt32(new IntPtr(offset));
                offset += 4;
                printerinfo2List[i].DefaultPriority = (UInt32)Marshal.ReadInt32(new IntPtr(offset));
                offset += 4;
                printerinfo2List[i].StartTime= (UInt32)Marshal.ReadInt32(new IntPtr(offset));
                offset += 4;
                printerinfo2List[i].UntilTime = (UInt32)Marshal.ReadInt32(new IntPtr(offset));
                offset += 4;
                printerinfo2List[i].Status = (UInt32)Marshal.ReadInt32(new IntPtr(offset));
                offset += 4;
                printerinfo2List[i].cJobs = (UInt32)Marshal.ReadInt32(new IntPtr(offset));
                offset += 4;
                printerinfo2List[i].AveragePPM = (UInt32)Marshal.ReadInt32(new IntPtr(offset));
                offset += 4;
            }
            // Every string is copied into managed memory before this free. pDevMode and
            // pSecurityDescriptor stay as raw pointers into the freed buffer, so callers must not
            // dereference them.
            Marshal.FreeHGlobal(printerInfoBuffer);

            return printerinfo2List;
        }
       
        /// <summary>
        /// Collects local printers whose driver name equals an entry of WinDrvNameListUI, compared
        /// with String.CompareTo, which is case- and culture-sensitive, and whose port name does
        /// not contain "http". Each hit stores the printer's name and current port. Returns null
        /// when nothing matches.
        /// </summary>
        private DriverInfomation[] getDriverList()
        {
            //プリンタ名の取得(デバイスインストールで追加されたプリンタ)
            PRINTER_INFO_2[] printerinfoList = GetPrinterInfo2List();
            ArrayList validDriverList = new ArrayList();

            //Windows標準ドライバによるものならリストに加える
            for (Int32 index = 0; index < printerinfoList.Length; index++)
            {
                //弊社製品以外を除く
                foreach (string DrvName in WinDrvNameListUI)
                {
                    //Windows標準ドライバによるものか?
                    if ((printerinfoList[index].pDriverName.CompareTo(DrvName) == 0) &&
                        (!printerinfoList[index].pPortName.Contains("http")))//IPP印刷に対応化。印刷先URLが”http://Ipaddress/**”となる
                    {
                        DriverInfomation drvinfo = new DriverInfomation();
                        drvinfo.DriverName = printerinfoList[index].pPrinterName;
                        drvinfo.PortName = printerinfoList[index].pPortName;
                        validDriverList.Add(drvinfo);
                    }
                }
            }
            //有効なインスタンス数を格納
            DriverInfomation[] retDrvInfo = (DriverInfomation[])validDriverList.ToArray(typeof(DriverInfomation));

            if (retDrvInfo.Length == 0)
            {
                retDrvInfo = null;
            }
            return retDrvInfo;
        }
        //---------以下 ドライバ名取得---------

        /// <summary>
        /// ドライバ一覧取得
        /// </summary>
        /// <returns>ドライバ構造体</returns>
        private DRIVER_INFO_2[] getDriversInfo()
        {
            // Follows the same two-call pattern as GetPrinterInfo2List, with error checks. A first
            // call that succeeds without a buffer means there is nothing to list, and gives an
            // empty array. Any other error than the expected one gives null. Otherwise the buffer
            // is filled and read record by record.
            UInt32 PrinterDriverInfoSize=0;
            UInt32 PrinterDriverInfoCount=0;

            if (EnumPrinterDrivers(null, null, 2, IntPtr.Zero, 0, ref PrinterDriverInfoSize, ref PrinterDriverInfoCount))
            {
                //プリンタが1つもインストールされていない
                return new DRIVER_INFO_2[0];
            }
            //INSUFFICIENT_BUFFER(=122)でない場合、プリンタ情報が取れない
            if (Marshal.GetLastWin32Error() != 122)
            {
                return null;
            }

            //Win32.EnumPrinterDrivers()メソッドの実行可能
            IntPtr buffer = Marshal.AllocHGlobal((Int32)PrinterDriverInfoSize);
            try
            {
                //ドライバ一覧構造体取得情報(ドライバ名・上位レベルのアプリケーション期待値)
                if (EnumPrinterDrivers(null, null, 2, buffer, PrinterDriverInfoSize, ref PrinterDriverInfoSize, ref PrinterDriverInfoCount))
                {
                    DRIVER_INFO_2[] driverInfo = new DRIVER_INFO_2[(int)PrinterDriverInfoCount];
                    Int32 offset = buffer.ToInt32();
                    Type infoType = typeof(DRIVER_INFO_2);
                    // Record i starts at the buffer start plus i × Marshal.SizeOf(DRIVER_INFO_2).
                    // PtrToStructure copies each record's strings before the finally block frees
                    // the buffer.
                    Int32 infoSize = Marshal.SizeOf(infoType);

                    for (int i = 0; i < PrinterDriverInfoCount; i++)
                    {
                        driverInfo[i] = (DRIVER_INFO_2)Marshal.PtrToStructure(new IntPtr(offset), infoType);
                        offset += infoSize;
                    }
                    return driverInfo;
                }
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
            // Reached when the second call fails. The finally block has already freed the buffer
            // by this point.
            return null;
        }

        //--- 指定したドライバ名のドライバがあるかを調べる ---
        private bool findDriver(string DriverName, DRIVER_INFO_2[] DriverList)
        {
            // A linear scan by exact driver name; with an empty list it returns false.
            foreach (DRIVER_INFO_2 info in DriverList)
            {
                if (info.pName.CompareTo(DriverName) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// ポートを変更する
        /// </summary>
        private bool ChangePort(string printerName)
        {
            //プロセスの起動
            //基本設計修正(改):ポート切替機能
            string exePath = PortMonitorFileUI[6];
            // Quotes the printer name so that a name with spaces stays one argument, and escapes
            // embedded quotes with a backslash: Office "B" becomes "Office \"B\"". The port name
            // is appended unquoted.
            string arg = "\"" + printerName.Replace("\"", "\\\"") + "\" " + this.PrinterInfo.PortName;

            // The tool is taken from the application's startup folder. WaitForExit blocks the
            // worker thread until the tool ends.
            Process p = Process.Start(new ProcessStartInfo(Path.Combine(Application.StartupPath, exePath), arg));

            //終了するまで待機
            p.WaitForExit();
            // Exit code 0 alone is not enough. CheckName_Port must also find the printer attached
            // to PrinterInfo.PortName in the spooler's current list.
            if (p.ExitCode == 0)
            {
                if (CheckName_Port(printerName, PrinterInfo.PortName))
                {
                    return true;
                }
            }

            return false;
        }

        #endregion
        /// <summary>
        /// 選択したプリンタにSJISポートを追加する
        /// </summary>
        private bool AddPrinterLANPort()
        {
            //ポートモニタ
            string rtpr_filepath = PortMonitorFileUI[3].Replace(" ","_");//半角スペースを含むファイル名をコマンドライン引数として渡すとエラーになるので、スペースを置換
            // Builds the port tool's command line from PrinterInfo and the PortMonitorFileUI
            // entries. Arguments are joined with single spaces and not quoted, so every value has
            // to be free of spaces. Only the entry at index 3 has its spaces replaced with
            // underscores.
            string ipadd = PrinterInfo.IPaddress;
            string portname = PrinterInfo.PortName;

            string protocol,dstport,lpqname;
            // Raw gives protocol 0, destination port 9100 and lpqname "None". Anything else gives
            // protocol 1, destination port 515 and lpqname "lp".
            if (PrinterInfo.Protocol.CompareTo(P1PortSettingUI[6]) == 0)
            {
                protocol = Convert.ToString(define.RTPR_PROTOCOL_RAW_TCPIP);
                dstport = Convert.ToString(define.RTPR_DSTPORT_RAW_TCPIP);
                lpqname = "None";
            }
            else
            {
                protocol = Convert.ToString(define.RTPR_PROTOCOL_LPR_TCPIP);
                dstport = Convert.ToString(define.RTPR_DSTPORT_LPR_TCPIP);
                lpqname = "lp";
            }

            string status_filepath = PortMonitorFileUI[4];
            string clwsun = PortMonitorFileUI[1];
            string wsdpp = PortMonitorFileUI[2];

            //プログラムファイル名
            string porttool = PortMonitorFileUI[5];
            string regtool = PortMonitorFileUI[7];
            string deltool = PortMonitorFileUI[8];
            string iniFile = PortMonitorFileUI[9];


            //arg:引数
            string arg = ipadd + " "
                    + portname + " "
                    + rtpr_filepath.Replace(" ", "_") + " "
                    + protocol + " "
                    + dstport + " "
                    + lpqname + " "
					+ clwsun + " "
					+ wsdpp + " "
                    + status_filepath + " "
                    + regtool + " "
                    + deltool + " "
                    + iniFile;
            // The argument order is fixed, twelve in all: IP, port name, entry 3, protocol,
            // destination port, lpqname, then entries 1, 2, 4, 7, 8 and 9. The tool named at index
            // 5 is started from the application folder, and exit code 0 alone counts as success.
            Process p = Process.Start(new ProcessStartInfo(Path.Combine(Application.StartupPath, porttool), arg));

            p.WaitForExit();
            if (p.ExitCode == 0)
            {
                return true;
            }
            return false;
        }


        #region "TextBoxのオペレーション"
        /// <summary>
        /// Lets only digits and backspace through (character codes 48 to 57, and 8); every other
        /// key is swallowed. A period (46) moves to the next box when the current box has text and
        /// no selection, so typing "10." jumps ahead. KeyPress fires before the character is
        /// inserted, so a digit arriving when the box holds two characters is the third, and focus
        /// moves on.
        /// </summary>
        private void P1_IPadd_TextB_KeyPress(object sender, KeyPressEventArgs e)
        {
            //数字・Back以外入力キャンセル
            if (((e.KeyChar < 48 || 57 < e.KeyChar) && (e.KeyChar != 8)))
            {
                e.Handled = true;

                //ピリオド押下で次テキストの0番目以外に移動
                if (e.KeyChar == 46)
                {
                    if (this.ActiveControl.Text.Length != 0 && ((TextBox)this.ActiveControl).SelectionLength == 0)
                    {
                        this.SelectNextControl(this.ActiveControl, true, true, true, true);
                    }
                }
            }

            //番号が入力されたときは入力後に自動フォーカス更新
            if (((48 <= e.KeyChar && e.KeyChar <= 57)) &&
                this.ActiveControl.Text.Length == 2 && ((TextBox)this.ActiveControl).SelectionLength == 0)
            {
                this.SelectNextControl(this.ActiveControl, true, true, true, true);
            }
        }

        /// <summary>
        /// Selects the whole octet when the box is entered from the keyboard, so typing replaces
        /// it.
        /// </summary>
        private void P1_IPadd_TextB_Enter(object sender, EventArgs e)
        {
            ((TextBox)this.ActiveControl).SelectAll();//ボックス内すべて反転
        }

        /// <summary>
        /// A click right after Enter would otherwise drop the selection. This reselects everything
        /// only on the first click into a box, recorded in TextFocusName, so later clicks in the
        /// same box place the caret normally. MouseLeave clears the name, so the first click after
        /// the pointer returns selects all again.
        /// </summary>
        private void P1_IPadd_TextB_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.TextFocusName.CompareTo(this.ActiveControl.Name) != 0)
            {
                ((TextBox)this.ActiveControl).SelectAll();//ボックス内すべて反転
                TextFocusName = this.ActiveControl.Name;
            }
        }

        private void P1_IPadd_TextB_MouseLeave(object sender, EventArgs e)
        {
            TextFocusName = "";
        }
        #endregion

        /// <summary>
        /// Unsubscribes first so that this runs only once, then releases the native library through
        /// ExitDLL. It is registered only in interactive mode, before StartDLL is called.
        /// </summary>
        private void Application_ApplicationExit(object sender, EventArgs e)
        {
            //アプリケーション終了イベントを削除
            System.Windows.Forms.Application.ApplicationExit -= new System.EventHandler(this.Application_ApplicationExit);
            this.ExitDLL();
        }
        #region "DLL関数ラッパー"
        /// <summary>
        /// LAN上のプリンタ検索
        /// </summary>
        /// <param name="hModule"></param>
        public string[][] PrinterLANSearch(Int32 hModule)
        {
            //===============================
            //検索セクション
            //検索開始
            IntPtr hSearch = this.SearchOpen(hModule);

            //OpenSearch成功
            if (hSearch != IntPtr.Zero)
            {
                //LAN検索
                FTFPCPINFO[] FFPCPINFO = this.PrinterSearch(hModule, hSearch);
                //ハンドルを解放
                this.SearchClose(hModule, hSearch);

                // Rank is 1 for this one-dimensional array, so Item equals the number of devices
                // found.
                Int32 Item;

                // PrinterSearch returns null both when no device answered and when the call
                // failed, and either case gives null here.
                if (FFPCPINFO != null)
                {
                    //検索アイテムを設定(行数=デバイス数・要素数=列数)
                    Item = FFPCPINFO.Length/FFPCPINFO.Rank;
                    string[][] ItemList = new String[Item][];

                    //文字列に変換
                    for (int i = 0; i < Item; i++)
                    {
                        byte[] byteData_IP = Encoding.Unicode.GetBytes(FFPCPINFO[i].lpszIPAddr);
                        byte[] byteData_Mac = Encoding.Unicode.GetBytes(FFPCPINFO[i].lpszMacAddr);

                        string stData_IP = Encoding.GetEncoding("us-ascii").GetString(byteData_IP);
                        string stData_Mac = Encoding.GetEncoding("us-ascii").GetString(byteData_Mac);

                        // Each row is {IP, MAC}, matching the column order of
                        // P1_SearchPrinter_ListV.
                        ItemList[i] = new String[2] { stData_IP, stData_Mac };

                    }
                    return ItemList;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                // Only this path shows a message itself. The search completion handler then also
                // shows P1PortSettingUI[12] for the same null result.
                this.WarningMessage(this.ErrorUI[6],this.Text,this.Culture);
                return null;                
            }
        }

        /// <summary>
        /// ライブラリ初期化
        /// </summary>
        public bool StartDLL()
        {
            //--- com_separate.dll のロード ---
            hModule = LoadLibrary(ComDLLName);

            // LoadLibrary returns 0 on failure. hModule then stays 0, so ExitDLL later does
            // nothing.
            if (hModule == 0)
            {
                return false;
            }

            //--- プロシージャのアドレス取得 ---
            IntPtr proc = GetProcAddress(hModule, "FtStartup");

            //--- デリゲートに変換 ---
            FtStartup Startup = (FtStartup)Marshal.GetDelegateForFunctionPointer(proc, typeof(FtStartup));

            //--- 呼び出し側モジュールのインスタンスハンドル取得 ---
            IntPtr hInstance = Marshal.GetHINSTANCE(Assembly.GetEntryAssembly().GetModules()[0]);

            //// 初期化 ///
            if (!Startup(hInstance))
            {
                // After a failed startup the library is unloaded and hModule is reset to 0, so
                // ExitDLL will not call FtCleanup for a library that never started.
                FreeLibrary(hModule);
                hModule = 0;
                return false;
            }
            return true;
        }
        /// <summary>
        /// ライブラリ終了
        /// </summary>
        public bool ExitDLL()
        {
            //ライブラリ未ロードの場合は何もしない
            if (hModule == 0)
            {
                return false;
            }

            //--- プロシージャのアドレス取得 ---
            IntPtr proc = GetProcAddress(hModule, "FtCleanup");

            //--- デリゲートに変換 ---
            FtCleanup Cleanup = (FtCleanup)Marshal.GetDelegateForFunctionPointer(proc, typeof(FtCleanup));

            //終了
            if (Cleanup())
            {
                // The library is freed only when FtCleanup reports success. Otherwise it stays
                // loaded until the process ends.
                FreeLibrary(hModule);
                return true;
            }
            return false;
        }


        /// <summary>
        /// 検索開始
        /// </summary>
        /// <param name="hModule"></param>
        /// <returns></returns>
        public IntPtr SearchOpen(Int32 hModule)
        {
            //--- プロシージャのアドレス取得 ---
            IntPtr proc = GetProcAddress(hModule, "FtOpenSearch");

            //--- デリゲートに変換 ---
            FtOpenSearch OpenSearch = (FtOpenSearch)Marshal.GetDelegateForFunctionPointer(proc, typeof(FtOpenSearch));

            //開始>
            IntPtr hSearch = OpenSearch();

            //検索のオープンに成功した場合
            if (hSearch.ToInt32() != INVALID_HANDLE_VALUE)
            {
                //検索ハンドラを返す
                hSearch_LS = hSearch;
                // The handle is also kept in hSearch_LS. A failure, reported as
                // INVALID_HANDLE_VALUE (-1), is mapped to IntPtr.Zero, the value PrinterLANSearch
                // tests.
                return hSearch;
            }

            //検索のオープンに失敗した場合
            return IntPtr.Zero;
        }

        /// <summary>
        /// 検索解放
        /// </summary>
        /// <param name="hModule"></param>
        /// <param name="hSearch"></param>
        /// <returns></returns>
        public bool SearchClose(Int32 hModule, IntPtr hSearch)
        {
            //--- プロシージャのアドレス取得 ---
            IntPtr proc = GetProcAddress(hModule, "FtCloseSearch");

            //--- デリゲートに変換 ---
            FtCloseSearch CloseSearch = (FtCloseSearch)Marshal.GetDelegateForFunctionPointer(proc, typeof(FtCloseSearch));

            //操作終了
            if (CloseSearch(hSearch))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// プリンタ検索
        /// </summary>
        /// <param name="hModule"></param>
        /// <param name="hSearch"></param>
        /// <returns>検出した製品情報構造体</returns>
        public FTFPCPINFO[] PrinterSearch(Int32 hModule, IntPtr hSearch)
        {
            //--- プロシージャのアドレス取得 ---
            IntPtr proc = GetProcAddress(hModule, "FtSendSearch");

            
            //--- デリゲートに変換 ---
            FtSendSearch SendSearch = (FtSendSearch)Marshal.GetDelegateForFunctionPointer(proc, typeof(FtSendSearch));

            IntPtr seinfoPtr = IntPtr.Zero;

            // seinfoLen matches the 255 entries allocated below. timeout and retry are passed to
            // FtSendSearch unchanged.
            uint seinfoLen = 255;
            uint timeout = 5;
            uint retry = 0;
            uint seedDevCnt = 0;

            // 検索結果用のメモリを確保
            seinfoPtr = Marshal.AllocCoTaskMem(Marshal.SizeOf(new FTFPCPINFO()) * 255);    
            // The buffer is freed on every path: when no device answered, after the devices are
            // copied out, and when the call fails.
            if (SendSearch(hSearch, seinfoPtr, seinfoLen, timeout, retry, out seedDevCnt))
            {
                //情報取得
                if (seedDevCnt <= 0)
                {
                    //検出デバイスがない場合、メモリを解放しnullを返す
                    Marshal.FreeCoTaskMem(seinfoPtr);
                    return null;
                }
                else
                {

                    // 見つけたデバイス数の配列を生成
                    FTFPCPINFO[] seedDevList = new FTFPCPINFO[seedDevCnt];

                    // Only the first seedDevCnt entries are read; the rest of the 255-entry buffer
                    // is ignored.
                    IntPtr setmpPtr = seinfoPtr;

                    for (int i = 0; i < seedDevCnt; i++)
                    {
                        seedDevList[i] = (FTFPCPINFO)Marshal.PtrToStructure(setmpPtr, typeof(FTFPCPINFO));
                        // Each entry is advanced by the marshalled size of FTFPCPINFO: three
                        // 16-character Unicode fields.
                        setmpPtr = IntPtr.Add(setmpPtr, Marshal.SizeOf(seedDevList[i]));

                    }
                    // メモリの解放
                    Marshal.FreeCoTaskMem(seinfoPtr);
                    return seedDevList;
                }
            }

            Marshal.FreeCoTaskMem(seinfoPtr);
            return null;
        }
        #endregion

        //警告メッセージ機能
        public void WarningMessage(String Msg, String TitleName, String CultureName)
        {
            // The "ar" culture gets right-to-left reading. All three message helpers make the same
            // choice from the culture string passed to them.
            if (CultureName == "ar")
            {
                MessageBox.Show(Msg, TitleName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, MessageBoxOptions.RtlReading);
            }
            else
            {
                MessageBox.Show(Msg, TitleName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
        }

        //情報案内メッセージ機能
        public DialogResult InformationMessage_YN(String Msg, String TitleName, String CultureName)
        {
            DialogResult DLR;

            if (CultureName == "ar")
            {
                DLR = MessageBox.Show(Msg, TitleName, MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.RtlReading);
            }
            else
            {
                DLR = MessageBox.Show(Msg, TitleName, MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            return DLR;
        }

        //情報案内メッセージ機能
        public void InformationMessage_OK(String Msg, String TitleName, String CultureName)
        {
            if (CultureName == "ar")
            {
                MessageBox.Show(Msg, TitleName, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.RtlReading);
            }
            else
            {
                MessageBox.Show(Msg, TitleName, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }



        /// <summary>
        /// 64bitOSかどうかを判定する
        /// </summary>
        /// <returns></returns>
        private Boolean Is64bitOS()
        {
            // OSがWindowsであるか
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                // 環境変数PROCESSOR_ARCHITECTUREは、CPUが32bitモードか64bitモードかを返す
                // 環境変数PROCESSOR_ARCHITEW6432は、64bit OS時のみ存在し、プログラムが32bitプロセスの場合のみ"x86"と返す
                string architecture = Environment.GetEnvironmentVariable(
                    "PROCESSOR_ARCHITECTURE", EnvironmentVariableTarget.Machine);

                // 変数が取得できない場合は、未サポート 
                if (architecture == null || architecture == "x86")
                    return false;
                else
                    return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Returns true when IPAddress.TryParse accepts the text, which includes both IPv4 and IPv6
        /// forms.
        /// </summary>
        private bool CheckIpAdress(string ipCandidate)
        {
            IPAddress ipAddr;

            // IPアドレスか？
            if (!IPAddress.TryParse(ipCandidate, out ipAddr))
                return false;
            return true;
        }

        /// <summary>
        /// プリンタ名とポート名の対応チェック
        /// </summary>
        /// <returns>true：対応、false：未対応</returns>
        private bool CheckName_Port(string printerName, string portName)
        {
            // Scans the whole printer list using exact, case-sensitive string equality on both
            // name and port. Returns true if any printer matches both.
            bool retComp = false;

            PRINTER_INFO_2[] printerinfoList = GetPrinterInfo2List();

            //指定したプリンタ名・ポート名で比較する
            for (int index = 0; index < printerinfoList.Length; index++)
            {
                if (printerinfoList[index].pPrinterName == printerName
                    && printerinfoList[index].pPortName == portName)
                {
                    retComp = true;
                }
            }
            return retComp;
        }

		#endregion

        #region "Windows フォーム デザイナで生成されたコード "

        #region "ライブラリ起動終了 関連"

        #region"enum"
        /// <summary>
        /// The failure value of FtOpenSearch, as tested by SearchOpen.
        /// </summary>
        public const Int32 INVALID_HANDLE_VALUE = -1;
    
       
        #endregion
        #endregion
        #endregion

  

    
        #region"	構造体"

        #region"	ユーザ定義タイプ"

        //プリンタ情報用
        private struct PrinterInfomation
        {
            /// <summary>
            /// IPaddress and PortName feed the port tool, and Protocol selects Raw or LPR.
            /// Macaddress is set from the second column of the selected search row.
            /// </summary>
            public String IPaddress;		//IPアドレス
            public String Macaddress;		//MACアドレス
            public String PortName;			//ポート名
            public String Protocol;         //プロトコル
        }
        #endregion
        #endregion
        private struct DriverInfomation
        {
            /// <summary>
            /// getDriverList fills DriverName with the printer's name (pPrinterName), and it is
            /// shown in the first column. ChangePort later receives it as a printer name.
            /// </summary>
            public String DriverName;       //ドライバ名
            public String PortName;			//ポート名
        }


        //Form は、Dispose をオーバーライドしてコンポーネント一覧をクリーンアップします。
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only when called through Dispose(), not from the
            // finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        //メモ : 以下のプロシージャは、Windows フォーム デザイナで必要です。
        //Windows フォーム デザイナを使用して変更できます。  
        //コード エディタを使って変更しないでください。
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.label1 = new System.Windows.Forms.Label();
            this.Panel1_PortSetting = new System.Windows.Forms.Panel();
            this.P1_explan_Label = new System.Windows.Forms.Label();
            this.P1_Create_Btn = new System.Windows.Forms.Button();
            this.P1_Cancel_Btn = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.P1_PRSearch_Btn = new System.Windows.Forms.Button();
            this.P1_Protocol_ComboB = new System.Windows.Forms.ComboBox();
            this.P1_IPadd4_TextB = new System.Windows.Forms.TextBox();
            this.P1_IPadd3_TextB = new System.Windows.Forms.TextBox();
            this.P1_IPadd2_TextB = new System.Windows.Forms.TextBox();
            this.P1_IPadd1_TextB = new System.Windows.Forms.TextBox();
            this.P1_Protocol_LB = new System.Windows.Forms.Label();
            this.Port2_Dot1_LB = new System.Windows.Forms.Label();
            this.Port2_Dot2_LB = new System.Windows.Forms.Label();
            this.Port2_Dot3_LB = new System.Windows.Forms.Label();
            this.P1_IPadd_LB = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.P1_SearchPrinter_ListV = new System.Windows.Forms.ListView();
            this.cH_IP = new System.Windows.Forms.ColumnHeader();
            this.cH_Mac = new System.Windows.Forms.ColumnHeader();
            this.Title_Label = new System.Windows.Forms.Label();
            this.AddingPort_BGW = new System.ComponentModel.BackgroundWorker();
            this.Panel2_Success = new System.Windows.Forms.Panel();
            this.P2_PortName_Label = new System.Windows.Forms.Label();
            this.P2_Finish_Btn = new System.Windows.Forms.Button();
            this.P2_Continue_Btn = new System.Windows.Forms.Button();
            this.P2_Change_Btn = new System.Windows.Forms.Button();
            this.P2_PRDriverName_ListV = new System.Windows.Forms.ListView();
            this.cH_PrinterName = new System.Windows.Forms.ColumnHeader();
            this.cH_PortName = new System.Windows.Forms.ColumnHeader();
            this.P2_explan_Label = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.Search_SPrinter_BGW = new System.ComponentModel.BackgroundWorker();
            this.ChangingPort_BGW = new System.ComponentModel.BackgroundWorker();
            this.Panel1_PortSetting.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.Panel2_Success.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // Panel1_PortSetting
            // 
            this.Panel1_PortSetting.Controls.Add(this.P1_explan_Label);
            this.Panel1_PortSetting.Controls.Add(this.P1_Create_Btn);
            this.Panel1_PortSetting.Controls.Add(this.P1_Cancel_Btn);
            this.Panel1_PortSetting.Controls.Add(this.label2);
            this.Panel1_PortSetting.Controls.Add(this.panel1);
            resources.ApplyResources(this.Panel1_PortSetting, "Panel1_PortSetting");
            this.Panel1_PortSetting.Name = "Panel1_PortSetting";
            // 
            // P1_explan_Label
            // 
            resources.ApplyResources(this.P1_explan_Label, "P1_explan_Label");
            this.P1_explan_Label.Name = "P1_explan_Label";
            // 
            // P1_Create_Btn
            // 
            resources.ApplyResources(this.P1_Create_Btn, "P1_Create_Btn");
            this.P1_Create_Btn.Name = "P1_Create_Btn";
            this.P1_Create_Btn.UseVisualStyleBackColor = true;
            this.P1_Create_Btn.Click += new System.EventHandler(this.P1_Create_Btn_Click);
            // 
            // P1_Cancel_Btn
            // 
            resources.ApplyResources(this.P1_Cancel_Btn, "P1_Cancel_Btn");
            this.P1_Cancel_Btn.Name = "P1_Cancel_Btn";
            this.P1_Cancel_Btn.UseVisualStyleBackColor = true;
            this.P1_Cancel_Btn.Click += new System.EventHandler(this.P1_Cancel_Btn_Click);
            // 
            // label2
            // 
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.P1_PRSearch_Btn);
            this.panel1.Controls.Add(this.P1_Protocol_ComboB);
            this.panel1.Controls.Add(this.P1_IPadd4_TextB);
            this.panel1.Controls.Add(this.P1_IPadd3_TextB);
            this.panel1.Controls.Add(this.P1_IPadd2_TextB);
            this.panel1.Controls.Add(this.P1_IPadd1_TextB);
            this.panel1.Controls.Add(this.P1_Protocol_LB);
            this.panel1.Controls.Add(this.Port2_Dot1_LB);
            this.panel1.Controls.Add(this.Port2_Dot2_LB);
            this.panel1.Controls.Add(this.Port2_Dot3_LB);
            this.panel1.Controls.Add(this.P1_IPadd_LB);
            this.panel1.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // P1_PRSearch_Btn
            // 
            resources.ApplyResources(this.P1_PRSearch_Btn, "P1_PRSearch_Btn");
            this.P1_PRSearch_Btn.Name = "P1_PRSearch_Btn";
            this.P1_PRSearch_Btn.UseVisualStyleBackColor = true;
            this.P1_PRSearch_Btn.Click += new System.EventHandler(this.P1_PRSearch_Btn_Click);
            // 
            // P1_Protocol_ComboB
            // 
            this.P1_Protocol_ComboB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.P1_Protocol_ComboB.FormattingEnabled = true;
            resources.ApplyResources(this.P1_Protocol_ComboB, "P1_Protocol_ComboB");
            this.P1_Protocol_ComboB.Name = "P1_Protocol_ComboB";
            // 
            // P1_IPadd4_TextB
            // 
            resources.ApplyResources(this.P1_IPadd4_TextB, "P1_IPadd4_TextB");
            this.P1_IPadd4_TextB.Name = "P1_IPadd4_TextB";
            this.P1_IPadd4_TextB.ShortcutsEnabled = false;
            // 
            // P1_IPadd3_TextB
            // 
            resources.ApplyResources(this.P1_IPadd3_TextB, "P1_IPadd3_TextB");
            this.P1_IPadd3_TextB.Name = "P1_IPadd3_TextB";
            this.P1_IPadd3_TextB.ShortcutsEnabled = false;
            // 
            // P1_IPadd2_TextB
            // 
            resources.ApplyResources(this.P1_IPadd2_TextB, "P1_IPadd2_TextB");
            this.P1_IPadd2_TextB.Name = "P1_IPadd2_TextB";
            this.P1_IPadd2_TextB.ShortcutsEnabled = false;
            // 
            // P1_IPadd1_TextB
            // 
            resources.ApplyResources(this.P1_IPadd1_TextB, "P1_IPadd1_TextB");
            this.P1_IPadd1_TextB.Name = "P1_IPadd1_TextB";
            this.P1_IPadd1_TextB.ShortcutsEnabled = false;
            // 
            // P1_Protocol_LB
            // 
            resources.ApplyResources(this.P1_Protocol_LB, "P1_Protocol_LB");
            this.P1_Protocol_LB.Name = "P1_Protocol_LB";
            // 
            // Port2_Dot1_LB
            // 
            resources.ApplyResources(this.Port2_Dot1_LB, "Port2_Dot1_LB");
            this.Port2_Dot1_LB.Name = "Port2_Dot1_LB";
            // 
            // Port2_Dot2_LB
            // 
            resources.ApplyResources(this.Port2_Dot2_LB, "Port2_Dot2_LB");
            this.Port2_Dot2_LB.Name = "Port2_Dot2_LB";
            // 
            // Port2_Dot3_LB
            // 
            resources.ApplyResources(this.Port2_Dot3_LB, "Port2_Dot3_LB");
            this.Port2_Dot3_LB.Name = "Port2_Dot3_LB";
            // 
            // P1_IPadd_LB
            // 
            resources.ApplyResources(this.P1_IPadd_LB, "P1_IPadd_LB");
            this.P1_IPadd_LB.Name = "P1_IPadd_LB";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.P1_SearchPrinter_ListV);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // P1_SearchPrinter_ListV
            // 
            this.P1_SearchPrinter_ListV.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.cH_IP,
            this.cH_Mac});
            resources.ApplyResources(this.P1_SearchPrinter_ListV, "P1_SearchPrinter_ListV");
            this.P1_SearchPrinter_ListV.FullRowSelect = true;
            this.P1_SearchPrinter_ListV.HideSelection = false;
            this.P1_SearchPrinter_ListV.MultiSelect = false;
            this.P1_SearchPrinter_ListV.Name = "P1_SearchPrinter_ListV";
            this.P1_SearchPrinter_ListV.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.P1_SearchPrinter_ListV.UseCompatibleStateImageBehavior = false;
            this.P1_SearchPrinter_ListV.View = System.Windows.Forms.View.Details;
            this.P1_SearchPrinter_ListV.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.P1_SearchPrinter_ListV_ItemSelectionChanged);
            // 
            // cH_IP
            // 
            resources.ApplyResources(this.cH_IP, "cH_IP");
            // 
            // cH_Mac
            // 
            resources.ApplyResources(this.cH_Mac, "cH_Mac");
            // 
            // Title_Label
            // 
            resources.ApplyResources(this.Title_Label, "Title_Label");
            this.Title_Label.Name = "Title_Label";
            // 
            // AddingPort_BGW
            // 
            this.AddingPort_BGW.DoWork += new System.ComponentModel.DoWorkEventHandler(this.AddingPort_BGW_DoWork);
            this.AddingPort_BGW.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.AddingPort_BGW_RunWorkerCompleted);
            // 
            // Panel2_Success
            // 
            this.Panel2_Success.Controls.Add(this.P2_PortName_Label);
            this.Panel2_Success.Controls.Add(this.P2_Finish_Btn);
            this.Panel2_Success.Controls.Add(this.P2_Continue_Btn);
            this.Panel2_Success.Controls.Add(this.P2_Change_Btn);
            this.Panel2_Success.Controls.Add(this.P2_PRDriverName_ListV);
            this.Panel2_Success.Controls.Add(this.P2_explan_Label);
            this.Panel2_Success.Controls.Add(this.label3);
            resources.ApplyResources(this.Panel2_Success, "Panel2_Success");
            this.Panel2_Success.Name = "Panel2_Success";
            // 
            // P2_PortName_Label
            // 
            resources.ApplyResources(this.P2_PortName_Label, "P2_PortName_Label");
            this.P2_PortName_Label.Name = "P2_PortName_Label";
            // 
            // P2_Finish_Btn
            // 
            resources.ApplyResources(this.P2_Finish_Btn, "P2_Finish_Btn");
            this.P2_Finish_Btn.Name = "P2_Finish_Btn";
            this.P2_Finish_Btn.UseVisualStyleBackColor = true;
            this.P2_Finish_Btn.Click += new System.EventHandler(this.P2_Finish_Btn_Click);
            // 
            // P2_Continue_Btn
            // 
            resources.ApplyResources(this.P2_Continue_Btn, "P2_Continue_Btn");
            this.P2_Continue_Btn.Name = "P2_Continue_Btn";
            this.P2_Continue_Btn.UseVisualStyleBackColor = true;
            this.P2_Continue_Btn.Click += new System.EventHandler(this.P2_Continue_Btn_Click);
            // 
            // P2_Change_Btn
            // 
            resources.ApplyResources(this.P2_Change_Btn, "P2_Change_Btn");
            this.P2_Change_Btn.Name = "P2_Change_Btn";
            this.P2_Change_Btn.UseVisualStyleBackColor = true;
            this.P2_Change_Btn.Click += new System.EventHandler(this.P2_Change_Btn_Click);
            // 
            // P2_PRDriverName_ListV
            // 
            this.P2_PRDriverName_ListV.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.cH_PrinterName,
            this.cH_PortName});
            resources.ApplyResources(this.P2_PRDriverName_ListV, "P2_PRDriverName_ListV");
            this.P2_PRDriverName_ListV.FullRowSelect = true;
            this.P2_PRDriverName_ListV.HideSelection = false;
            this.P2_PRDriverName_ListV.MultiSelect = false;
            this.P2_PRDriverName_ListV.Name = "P2_PRDriverName_ListV";
            this.P2_PRDriverName_ListV.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.P2_PRDriverName_ListV.UseCompatibleStateImageBehavior = false;
            this.P2_PRDriverName_ListV.View = System.Windows.Forms.View.Details;
            // 
            // cH_PrinterName
            // 
            resources.ApplyResources(this.cH_PrinterName, "cH_PrinterName");
            // 
            // cH_PortName
            // 
            resources.ApplyResources(this.cH_PortName, "cH_PortName");
            // 
            // P2_explan_Label
            // 
            resources.ApplyResources(this.P2_explan_Label, "P2_explan_Label");
            this.P2_explan_Label.Name = "P2_explan_Label";
            // 
            // label3
            // 
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // Search_SPrinter_BGW
            // 
            this.Search_SPrinter_BGW.DoWork += new System.ComponentModel.DoWorkEventHandler(this.Search_SPrinter_BGW_DoWork);
            this.Search_SPrinter_BGW.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.Search_SPrinter_BGW_RunWorkerCompleted);
            // 
            // ChangingPort_BGW
            // 
            this.ChangingPort_BGW.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ChangingPort_BGW_DoWork);
            this.ChangingPort_BGW.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.ChangingPort_BGW_RunWorkerCompleted);
            // 
            // Main
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.Title_Label);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.Panel1_PortSetting);
            this.Controls.Add(this.Panel2_Success);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Main";
            this.Load += new System.EventHandler(this.Main_Load);
            this.Panel1_PortSetting.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.Panel2_Success.ResumeLayout(false);
            this.Panel2_Success.PerformLayout();
            this.ResumeLayout(false);

        }

		#endregion
}
}
