using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net.NetworkInformation;

namespace AddLANPortTool
{
	public partial class PrinterLANSearch : Form
	{
		/// <summary>
		/// Empty after load and on Cancel; set from the focused row only when OK is pressed with a
		/// row selected.
		/// </summary>
		public string SelectIP=null;    // 選択IPアドレス
		public string SelectMac=null;    // 選択MACアドレス

		// 元フォームより
		int hModule = 0;
		/// <summary>
		/// These arrays are copied by reference from the owning Main form on load, so the owner
		/// must be a Main.
		/// </summary>
		public string[] TitleUI = null;               // タイトル用
		public string[] PrinterSearchUI = null;       // プリンタ検索用
		public string[] SearchMessageUI = null;       // プリンタサーチ中用
		public string[] ErrorUI = null;               // エラー用
		public string Culture = null;                 // culture種別用
		// スキャン結果
		private string[][] LANItem = null;

		// SPrinter検索処理中メッセージフォームオブジェクト
		private SearchMessage SM;

		/// <summary>
		/// Owner must be set before Show, since the load handler casts Owner to Main.
		/// </summary>
		public PrinterLANSearch()
		{
			InitializeComponent();

		}

		/// <summary>
		/// フォームロード時の処理
		/// </summary>
		private void PrinterLANSearch_Load(object sender, EventArgs e)
		{
			// 元フォームよりID取得
			this.hModule = ((Main)this.Owner).hModule;
			// 元フォームよりストリング情報取得
			this.TitleUI = ((Main)this.Owner).TitleUI;
			this.PrinterSearchUI = ((Main)this.Owner).PrinterSearchUI;
			this.SearchMessageUI = ((Main)this.Owner).SearchMessageUI;
			this.ErrorUI = ((Main)this.Owner).ErrorUI;
			this.Culture = ((Main)this.Owner).Culture;

			// タイトル
			this.Text = this.TitleUI[0];
			// 接続未実績プリンタ検索
			this.Search_explain_Label.Text = this.PrinterSearchUI[0];
			// 検索結果
			this.Result_GroupB.Text = this.PrinterSearchUI[1];
			// IPアドレス
			this.cH_IP.Text = this.PrinterSearchUI[2];
			// MACアドレス
			this.cH_Mac.Text = this.PrinterSearchUI[3];
			// 検索
			this.Search_Btn.Text = this.PrinterSearchUI[4];
			// キャンセル
			this.Cancel_Btn.Text = this.PrinterSearchUI[5];
			// OK
			this.OK_Btn.Text = this.PrinterSearchUI[6];

			// 変数初期化
			SelectIP = "";
			// 検索ボタンクリック　タイマ起動
			this.Search_Timer.Start();

		}
		/// <summary>
		/// 検索ボタンを押した時の処理
		/// </summary>
		private void Search_Btn_Click(object sender, EventArgs e)
		{
			// リストビューをクリア

			Search_Printer_ListV.Items.Clear();

			// The progress form is centred over this form by hand because StartPosition is Manual.
			this.SM = new SearchMessage();
			this.SM.StartPosition = FormStartPosition.Manual;
			this.SM.Left = this.Left + (this.Width - SM.Width) / 2;
			this.SM.Top = this.Top + (this.Height - SM.Height) / 2;
			// SearchMessage reads its texts from a Main, so it is shown with this form's Owner.
			this.SM.Show(this.Owner);
			// Disabling this form blocks a second search while the worker runs; it is re-enabled
			// only in RunWorkerCompleted.
			this.Enabled = false;
			// スキャン用スレッド起動
			this.Search_SPrinter_BGW.RunWorkerAsync();
		}

		/// <summary>
		/// Cancelボタンを押した時の処理
		/// </summary>
		private void Cancel_Btn_Click(object sender, EventArgs e)
		{
			// 自フォームクローズ
			this.Close();

		}
		/// <summary>
		/// OKボタンを押した時の処理
		/// </summary>
		private void OK_Btn_Click(object sender, EventArgs e)
		{
			// With no selected row, the user is warned and the dialog stays open. A new Main only
			// shows the warning text.
			if (this.Search_Printer_ListV.SelectedItems.Count == 0)
			{
				new Main().WarningMessage(this.ErrorUI[2], this.Text, this.Culture);
				return;
			}

			//選択されている行のIPアドレスを返す
			this.SelectIP = this.Search_Printer_ListV.FocusedItem.SubItems[0].Text;
			// Column 0 holds the IP and column 1 the MAC, matching the order of each scanned row.
			this.SelectMac = this.Search_Printer_ListV.FocusedItem.SubItems[1].Text;

			// 自フォームクローズ
			this.Close();
		}

		/// <summary>
		/// バックグラウンドで実行する処理を行うためのイベントハンドラ
		/// </summary>
		private void Search_SPrinter_BGW_DoWork(object sender, DoWorkEventArgs e)
		{
			// Runs on a worker thread, so only the result field is written here and the list view
			// is filled after completion.
			// スキャン用スレッド
			this.LANItem = null;
			this.LANItem = new Main().PrinterLANSearch(this.hModule);
		}
		/// <summary>
		/// DoWorkイベントハンドラでの処理が終了した時に行う処理
		/// </summary>
		private void Search_SPrinter_BGW_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// A null result leaves the list empty but still closes the progress form.
			if (this.LANItem != null)
			{
				// For a jagged array Rank is always 1, so this walks every row.
				for (int cnt = 0; cnt < (this.LANItem.Length / this.LANItem.Rank); cnt++)
				{
					// アイテムを追加
					this.Search_Printer_ListV.Items.Add(new ListViewItem(this.LANItem[cnt]));
				}
			}

			// SPrinter検索処理中メッセージフォームクローズ
			this.SM.timer1.Stop();
			// The progress form is closed before this form is re-enabled.
			this.SM.Close();
			// フォーム有効
			this.Enabled = true;
			// 元フォームを最前面にする
			this.TopMost = true;
			// Toggling TopMost brings the form to the front without leaving it pinned on top.
			this.TopMost = false;
			// A scan that failed is reported, not shown as an empty list.
			if (e.Error != null)
			{
				new Main().WarningMessage(this.ErrorUI[6], this.Text, this.Culture);
			}
		}
		/// <summary>
		/// スキャンボタンのタイマイベントハンドル
		/// </summary>
		private void Search_Timer_Tick(object sender, EventArgs e)
		{
			// Stopped first so the automatic search runs once, after the form has been shown.
			this.Search_Timer.Stop();
			this.Search_Btn.PerformClick();
		}
	}
}
