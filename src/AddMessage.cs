/*
 * A modal wait dialog, styled by the designer, that reads its title and message strings from its
 * Owner and animates dots after the message on the designer's 500 ms timer, which starts at load
 * and is disposed with the form's components.
 */
using System;
using System.Windows.Forms;

namespace AddLANPortTool
{
	public partial class AddMessage : Form
	{
		string title;
		string[] TitleUI;
		string[] AddMessageUI;

		public AddMessage()
		{
			InitializeComponent();
		}

		/// <summary>
		/// フォームロード時の処理
		/// </summary>
		private void AddMessage_Load(object sender, EventArgs e)
		{
			// 元フォームよりストリング情報取得
			this.TitleUI = ((Main)this.Owner).TitleUI;
			// Owner must be a Main: a form shown without an owner gives a NullReferenceException
			// here, and any other owner type gives an InvalidCastException.
			this.AddMessageUI = ((Main)this.Owner).AddMessageUI;

			// タイトル
			this.Text = this.TitleUI[0];
			// 接続試行メッセージ
			this.Add_Title_ListB.Text = this.AddMessageUI[0];
			this.title = this.AddMessageUI[0];
			// 表示更新タイマ起動
			this.timer1.Start();

		}

		// .で遊ぶ
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			this.Add_Title_ListB.Text += " .";
			// Counts dots as the length lost by removing them, so dots in the message itself count
			// too; with message "X", ticks give "X ." up to five dots, and the sixth resets to "X
			// .".
			if (this.Add_Title_ListB.Text.Length - this.Add_Title_ListB.Text.Replace(".", "").Length > 5)
			{
				this.Add_Title_ListB.Text = this.title + " .";
			}
		}
	}
}
