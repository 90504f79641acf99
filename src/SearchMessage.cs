/*
 * Waiting window whose label repeats the owner's searching text with a growing run of dots every
 * 500 ms; the owner must be a Main, and the timer is public so the owner can stop it.
 */
using System;
using System.Windows.Forms;

namespace AddLANPortTool
{
	public partial class SearchMessage : Form
	{
		string title;
		string[] TitleUI;
		string[] SearchMessageUI;

		public SearchMessage()
		{
			InitializeComponent();
		}

		/// <summary>
		/// フォームロード時の処理
		/// </summary>
		private void SearchMessage_Load(object sender, EventArgs e)
		{
			// 元フォームよりストリング情報取得
			this.TitleUI = ((Main)this.Owner).TitleUI;
			this.SearchMessageUI = ((Main)this.Owner).SearchMessageUI;

			// タイトル
			this.Text = this.TitleUI[0];
			// 検索中メッセージ
			this.Search_Title_ListB.Text = this.SearchMessageUI[0];
			this.title = this.SearchMessageUI[0];
			// 表示更新タイマ起動
			this.timer1.Start();

		}

		// .で遊ぶ
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			this.Search_Title_ListB.Text += " .";
			// Counts dots as the length lost by removing them; with a dot-free title the label
			// shows 1 to 5 dots and the sixth tick resets it to one.
			if (this.Search_Title_ListB.Text.Length - this.Search_Title_ListB.Text.Replace(".", "").Length > 5)
			{
				this.Search_Title_ListB.Text = this.title + " .";
			}
		}
	}
}
