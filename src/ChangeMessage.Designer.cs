namespace AddLANPortTool
{
	partial class ChangeMessage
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

		/// <summary>
		/// デザイナー サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeMessage));
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.Change_Title_ListB = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// timer1
			// 
			this.timer1.Interval = 500;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// Change_Title_ListB
			// 
			resources.ApplyResources(this.Change_Title_ListB, "Change_Title_ListB");
			this.Change_Title_ListB.Name = "Change_Title_ListB";
			// 
			// ChangeMessage
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ControlBox = false;
			this.Controls.Add(this.Change_Title_ListB);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ChangeMessage";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.ChangeMessage_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Label Change_Title_ListB;
	}
}
