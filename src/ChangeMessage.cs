/*
 * A modal wait dialog, styled by the designer, that takes its title and port-switch message from
 * its Owner, a Main, and adds a dot after the message every 500 ms once loading starts the timer
 * that the form's components dispose of.
 */
using System;
using System.Windows.Forms;

namespace AddLANPortTool
{
	public partial class ChangeMessage : Form
	{
		string title;
		string[] TitleUI;
		string[] ChangeMessageUI;

		public ChangeMessage()
		{
			InitializeComponent();
		}

		/// <summary>
		/// フォームロード時の処理
		/// </summary>
		private void ChangeMessage_Load(object sender, EventArgs e)
		{
			// 元フォームよりストリング情報取得
			this.TitleUI = ((Main)this.Owner).TitleUI;
			// Both arrays come from the Owner, so the dialog must be shown with a Main as owner;
			// otherwise the cast or the null Owner throws before anything is displayed.
			this.ChangeMessageUI = ((Main)this.Owner).ChangeMessageUI;

			// タイトル
			this.Text = this.TitleUI[0];
			// ポート切替メッセージ
			this.Change_Title_ListB.Text = this.ChangeMessageUI[0];
			this.title = this.ChangeMessageUI[0];
			// 表示更新タイマ起動
			this.timer1.Start();

		}

		// .で遊ぶ
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			this.Change_Title_ListB.Text += " .";
			// The dot count is the length difference after removing every '.', so with message "Y"
			// the label runs "Y ." to "Y . . . . ." and the sixth dot resets it to one.
			if (this.Change_Title_ListB.Text.Length - this.Change_Title_ListB.Text.Replace(".", "").Length > 5)
			{
				this.Change_Title_ListB.Text = this.title + " .";
			}
		}
	}
}
