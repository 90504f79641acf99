/*
 * Startup gate for the tool: it picks the UI language, loads the localized strings, then checks in
 * order the OS version, administrator rights, a single-instance mutex, the install files and the
 * executable path before running the Main form. Each failed check shows one localized warning from
 * the error strings and ends the process. Losing the mutex ends it with no message. The thread
 * culture must be set before Setting is built, because Setting picks its language folder from the
 * UI culture when it is constructed. Arabic gets right-to-left message boxes.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Security.Principal;
using System.Globalization;
using System.Management;

namespace AddLANPortTool
{
	static class Program
	{
		/// <summary>
		/// Held in a static field so the named mutex stays referenced while Application.Run is
		/// active; a second instance that cannot take it at once ends silently.
		/// </summary>
		static Mutex mutex;

		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			// ビジュアル効果のみの関数
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			string errorMessage;                            // エラーメッセージ

			string language = null;                         // 言語
			string language_temp = null;                    // 言語
			bool cultureFlg = false;                        // break階層用フラグ

			//.exeのパスを取得
			var startupPath = Application.StartupPath;          // カレントディレクトリを退避

			//カルチャーフラグ初期化
			cultureFlg = false;

			//Culture情報取得
			CultureInfo Culture = Thread.CurrentThread.CurrentUICulture;

			string uiFileName = "DalteZoUIData.xml";     // 文字列情報ファイル名
			string toolTitle = "LANポート作成ツール";                // ツール名

			//日本語
			if(File.Exists(startupPath + @"\ja\" + uiFileName))
			{
				// Only the ja folder is probed, so when its string file exists the language ends
				// up as ja whatever the system culture is; the flag only records that the system
				// culture already matched.
				language_temp = "ja";
				if (Convert.ToString(Culture).StartsWith(@"ja"))
				{
					language = "ja";
					cultureFlg = true;
				}
			}

			//カルチャーフラグ判定
			if (!cultureFlg)
			{
				if (null != language_temp)
				{
					// システム既定のカルチャにフォーカスしていないので,手動で第一言語を代入
					language = language_temp;
				}
				else
				{
					//アプリケーション詳細情報データを読み取りエラー
					MessageBox.Show("Could not find " + uiFileName, toolTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
					// Without the ja string file there are no localized messages to load, so the
					// fixed English text is the only warning possible here.
					return;
				}
			}

			// カルチャー情報を変更 Create CultureInfo for desired culture
			Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(language);
			// Setting reads CurrentUICulture, so copying the specific culture here makes it
			// resolve to the folder probed above; for ja its index is 7.
			Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;

			Setting setting = new Setting();
			string[] stError = setting.Error;
			string[] stTitle = setting.Title;
			string[] stInstallFile = setting.InstallFile;

			//OSバージョン取得
			Version ver = Environment.OSVersion.Version;

			// システム詳細情報データ取得
			// 組み込みファイル同梱か否かを確認する
			bool installDetailInformationExists = true;  // システム詳細情報
			// Stops at the first install file missing from the startup directory; the result is
			// acted on only after the OS, administrator and mutex checks pass.
			for (int i = 0; i < stInstallFile.Length; i++)
			{
				//SystemDetailInformationFileのパスを取得
				if (!File.Exists(Path.Combine(startupPath, stInstallFile[i])))
				{
					installDetailInformationExists = false;
					break;
				}
			}

			//アプリケーション実行起手処理
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			//このスレッドにおけるアプリケーションドメインを取得し、
			//プリンシパルポリシーをWindowsプリンシパルポリシーに設定する
			Thread.GetDomain().SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);

			//現在のプリンシパルを取得する
			//Windows認証のユーザーオブジェクトに変換する
			WindowsPrincipal wp = (WindowsPrincipal)Thread.CurrentPrincipal;

			//Mutex名を決める
			//パスを含まない実行ファイル名を使う
			string exePath = Application.ExecutablePath;          // 自分自身のパスを取得
			// ChangeExtension with null drops the extension, so a file named AddLANPortTool.exe
			// gives AddLANPortTool, and copies with the same file name share one mutex wherever
			// they run from.
			string mutexName = Path.ChangeExtension(Path.GetFileName(exePath), null);

			//Mutexオブジェクトを作成する
			mutex = new Mutex(false, mutexName);

			//OS区分編集
			string os区分 = "";
			// When several instances come back, the caption of the last one is kept; only whether
			// it contains Vista matters below.
			ManagementClass mc = new ManagementClass("Win32_OperatingSystem");
			ManagementObjectCollection moc = mc.GetInstances();
			foreach (ManagementObject mo in moc)
			{
				// OS区分取得
				os区分 = mo["Caption"].ToString();

			}
			moc.Dispose();
			mc.Dispose();

			//OS非対応メッセージ
			if ((ver.Major < 6) || (((ver.Major == 6) && (ver.Minor == 0)) && os区分.Contains("Vista")))
			{
				// Reached when the major version is below 6, or it is 6.0 and the caption names
				// Vista; for example 6.1 passes, and so does 6.0 with a caption without Vista.
				errorMessage = stError[8];
				if (language.StartsWith("ar"))
				{
					MessageBox.Show(errorMessage, stTitle[0], MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.RtlReading);
				}
				else
				{
					MessageBox.Show(errorMessage, stTitle[0], MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

				}
			}
			else
			{
				//管理者権限で実行されているか調べる
				if (!wp.IsInRole(WindowsBuiltInRole.Administrator))
				{
					errorMessage = stError[0];
					if (language.StartsWith("ar"))
					{
						MessageBox.Show(errorMessage, stTitle[0], MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.RtlReading);
					}
					else
					{
						MessageBox.Show(errorMessage, stTitle[0], MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
					}

				}
				else
				{
					//ミューテックスの所有権を要求する
					if (mutex.WaitOne(0, false))
					{
						// アプリケーションの実行起手処理
						// 組み込みファイルが全て存在するか否か
						if (installDetailInformationExists)
						{
							// Applicationのパスに%　；があるとエラーになるのでチェック
							if (((exePath.IndexOf("%") >= 0) || (exePath.IndexOf(";") >= 0)))
							{
								// A percent sign or semicolon anywhere in the full executable
								// path, folder names included, blocks the run.
								errorMessage = stError[20];
								if (language.StartsWith("ar"))
								{
									MessageBox.Show(errorMessage, stTitle[0], MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.RtlReading);
								}
								else
								{
									MessageBox.Show(errorMessage, stTitle[0], MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
								}
							}
							else
							{
								// フォームメイン処理
								Application.Run(new Main());
							}
						}
						else
						{
							errorMessage = stError[1];
							if (language.StartsWith("ar"))
							{
								MessageBox.Show(errorMessage, stTitle[0], MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.RtlReading);
							}
							else
							{
								MessageBox.Show(errorMessage, stTitle[0], MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
							}
						}
					}
				}
			}
		}
	}
}
