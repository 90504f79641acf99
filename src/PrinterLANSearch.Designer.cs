namespace AddLANPortTool
{
	partial class PrinterLANSearch
	{
		/// <summary>
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		protected override System.Windows.Forms.CreateParams CreateParams
		{
			[System.Security.Permissions.SecurityPermission(
				 System.Security.Permissions.SecurityAction.Demand,
				 Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
			get
			{
				System.Windows.Forms.CreateParams cp = base.CreateParams;
				// Windowsにクラススタイル「CS_NOCLOSE」を追加します
				cp.ClassStyle |= 0x200;
				return cp;
			}
		}

		/// <summary>
		/// デザイナー サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrinterLANSearch));
			this.Cancel_Btn = new System.Windows.Forms.Button();
			this.OK_Btn = new System.Windows.Forms.Button();
			this.Result_GroupB = new System.Windows.Forms.GroupBox();
			this.Search_Printer_ListV = new System.Windows.Forms.ListView();
			this.cH_IP = new System.Windows.Forms.ColumnHeader();
			this.cH_Mac = new System.Windows.Forms.ColumnHeader();
			this.Search_Btn = new System.Windows.Forms.Button();
			this.Search_explain_Label = new System.Windows.Forms.Label();
			this.Search_SPrinter_BGW = new System.ComponentModel.BackgroundWorker();
			this.Search_Timer = new System.Windows.Forms.Timer(this.components);
			this.Result_GroupB.SuspendLayout();
			this.SuspendLayout();
			// 
			// Cancel_Btn
			// 
			resources.ApplyResources(this.Cancel_Btn, "Cancel_Btn");
			this.Cancel_Btn.Name = "Cancel_Btn";
			this.Cancel_Btn.UseVisualStyleBackColor = true;
			this.Cancel_Btn.Click += new System.EventHandler(this.Cancel_Btn_Click);
			// 
			// OK_Btn
			// 
			resources.ApplyResources(this.OK_Btn, "OK_Btn");
			this.OK_Btn.Name = "OK_Btn";
			this.OK_Btn.UseVisualStyleBackColor = true;
			this.OK_Btn.Click += new System.EventHandler(this.OK_Btn_Click);
			// 
			// Result_GroupB
			// 
			this.Result_GroupB.Controls.Add(this.Search_Printer_ListV);
			this.Result_GroupB.Controls.Add(this.Search_Btn);
			resources.ApplyResources(this.Result_GroupB, "Result_GroupB");
			this.Result_GroupB.Name = "Result_GroupB";
			this.Result_GroupB.TabStop = false;
			// 
			// Search_Printer_ListV
			// 
			this.Search_Printer_ListV.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.cH_IP,
			this.cH_Mac});
			this.Search_Printer_ListV.FullRowSelect = true;
			this.Search_Printer_ListV.HideSelection = false;
			resources.ApplyResources(this.Search_Printer_ListV, "Search_Printer_ListV");
			this.Search_Printer_ListV.MultiSelect = false;
			this.Search_Printer_ListV.Name = "Search_Printer_ListV";
			this.Search_Printer_ListV.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.Search_Printer_ListV.UseCompatibleStateImageBehavior = false;
			this.Search_Printer_ListV.View = System.Windows.Forms.View.Details;
			// 
			// cH_IP
			// 
			resources.ApplyResources(this.cH_IP, "cH_IP");
			// 
			// cH_Mac
			// 
			resources.ApplyResources(this.cH_Mac, "cH_Mac");
			// 
			// Search_Btn
			// 
			resources.ApplyResources(this.Search_Btn, "Search_Btn");
			this.Search_Btn.Name = "Search_Btn";
			this.Search_Btn.UseVisualStyleBackColor = true;
			this.Search_Btn.Click += new System.EventHandler(this.Search_Btn_Click);
			// 
			// Search_explain_Label
			// 
			resources.ApplyResources(this.Search_explain_Label, "Search_explain_Label");
			this.Search_explain_Label.Name = "Search_explain_Label";
			// 
			// Search_SPrinter_BGW
			// 
			this.Search_SPrinter_BGW.DoWork += new System.ComponentModel.DoWorkEventHandler(this.Search_SPrinter_BGW_DoWork);
			this.Search_SPrinter_BGW.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.Search_SPrinter_BGW_RunWorkerCompleted);
			// 
			// Search_Timer
			// 
			this.Search_Timer.Interval = 10;
			this.Search_Timer.Tick += new System.EventHandler(this.Search_Timer_Tick);
			// 
			// PrinterLANSearch
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.Search_explain_Label);
			this.Controls.Add(this.Cancel_Btn);
			this.Controls.Add(this.OK_Btn);
			this.Controls.Add(this.Result_GroupB);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PrinterLANSearch";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.PrinterLANSearch_Load);
			this.Result_GroupB.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Button Cancel_Btn;
		private System.Windows.Forms.Button OK_Btn;
		private System.Windows.Forms.GroupBox Result_GroupB;
		private System.Windows.Forms.ListView Search_Printer_ListV;
		private System.Windows.Forms.ColumnHeader cH_IP;
		private System.Windows.Forms.ColumnHeader cH_Mac;
		private System.Windows.Forms.Button Search_Btn;
		private System.Windows.Forms.Label Search_explain_Label;
		private System.ComponentModel.BackgroundWorker Search_SPrinter_BGW;
		private System.Windows.Forms.Timer Search_Timer;
	}
}
