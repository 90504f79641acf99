/*
 * Loads localized string groups for the current UI culture: the constructor maps the culture to an
 * index into LanguageSpec, then reads each group from that language's folder under the startup
 * directory. Every group is a separate full pass over the same XML file, eleven in all. The
 * read-only properties hand back those arrays, so an instance reflects the culture that was
 * current when it was built.
 */
using System;
using System.IO;
using System.Collections;
using System.Xml;
using System.Windows.Forms;
using System.Threading;

namespace AddLANPortTool
{
	public class Setting
	{
		//文字列情報配列
		string[] _Title;                                // タイトル
		string[] _P1PortSetting;                        // P1ポート設定
		string[] _P2Success;                            // 書き込み成功
		string[] _PRSearch;						        // プリンタ検索タイトル
		string[] _SearchMessage;							// 検索中メッセージ
		string[] _AddMessage;                           // メッセージ
		string[] _ChangeMessage;                           // メッセージ
		string[] _PMFile;							// 組み込みファイル名
		string[] _InstFile;							// 組み込みファイル名
		string[] _WinDrvName;							// ウィンドウズドライバ名
		string[] _Error;				                // エラーメッセージ
		/// <summary>
		/// Index into LanguageSpec, so the number chosen for each culture must match that array's
		/// order.
		/// </summary>
		int _language;									    // 言語

		string stUIFileName = @"DalteZoUIData.xml";       //文字列情報を記載したファイル名

		// CSSE2210で指定可能な言語
		string[] LanguageSpec = { "en", "fr", "it", "de", "es", "pt", "ar", "ja", "zh-CN", "ko", "th", "zh-TW" };

		public Setting()
		{
			//CSSE2210で規定されている言語の内、どの言語にあたるか
			string language = Convert.ToString(Thread.CurrentThread.CurrentUICulture);

			// Prefix tests, so regional forms match too: fr-CA gives 1 and the fr folder, while
			// zh-HK or zh-Hans match neither Chinese test and fall to English.
			if (language.StartsWith("fr"))					// フランス
			{
				this._language = 1;
			}
			else if (language.StartsWith("it"))				// イタリア
			{
				this._language = 2;
			}
			else if (language.StartsWith("de"))				// ドイツ
			{
				this._language = 3;
			}
			else if (language.StartsWith("es"))				// スペイン
			{
				this._language = 4;
			}
			else if (language.StartsWith("pt"))				// ポルトガル
			{
				this._language = 5;
			}
			else if (language.StartsWith("ar"))				// アラブ
			{
				this._language = 6;
			}
			else if (language.StartsWith("ja"))				// 日本
			{
				this._language = 7;
			}
			else if (language.StartsWith("zh-CN"))			// 中国(簡体)
			{
				this._language = 8;
			}
			else if (language.StartsWith("ko"))				// 韓国
			{
				this._language = 9;
			}
			else if (language.StartsWith("th"))				// タイ
			{
				this._language = 10;
			}
			else if (language.StartsWith("zh-TW"))			// 中国(繁体)
			{
				this._language = 11;
			}
			else
			{
				// Any culture not listed, such as en-US or nl-NL, uses index 0 and the en folder.
				this._language = 0;								// 未定義 : 英語
			}

			//文字列情報を格納した各配列をインスタンス化
			// アプリケーション詳細情報データの読み込み
			// 複数行あるので配列に変換する
			this._Title = UIStRead("Title");						// タイトルバー文字列群配列へのstringデータの格納
			this._P1PortSetting = UIStRead("P1PortSetting");			// P1ポート設定 文字列群配列へのstringデータの格納
			this._P2Success = UIStRead("P2Success");						// 書き込み成功 文字列群配列へのstringデータの格納
			this._PRSearch = UIStRead("PrinterSearch");				// プリンタ検索タイトル 文字列群配列へのstringデータの格納
			this._SearchMessage = UIStRead("SearchMessage");				// 検索中メッセージ 文字列群配列へのstringデータの格納
			this._AddMessage = UIStRead("AddMessage");					// 追加メッセージ文字列群配列へのstringデータの格納
			this._ChangeMessage = UIStRead("ChangeMessage");					// 変更メッセージ文字列群配列へのstringデータの格納
			this._PMFile = UIStRead("PortMonitorFile");				// 組み込みファイル文字列群配列へのstringデータの格納
			// Program checks each entry as a path relative to the startup directory.
			this._InstFile = UIStRead("InstallFile");				// 組み込みファイル文字列群配列へのstringデータの格納
			this._WinDrvName = UIStRead("WindowsDriverName");					// ウィンドウズドライバ名文字列群配列へのstringデータの格納
			// Program indexes this array at 0, 1, 8 and 20, so the file's ErrorSt group needs at
			// least 21 children numbered from 0.
			this._Error = UIStRead("ErrorSt");						// エラーメッセージ文字列群配列へのstringデータの格納
		}

		//タイトルバー文字列配列の取得
		public string[] Title
		{
			get { return this._Title; }
		}

		//P1ポート設定
		public string[] P1PortSetting
		{
			get { return this._P1PortSetting; }
		}


		//書き込み成功
		public string[] P2Success
		{
			get { return this._P2Success; }
		}



		//プリンタ検索
		public string[] PrinterSearch
		{
			get { return this._PRSearch; }
		}

		//検索中メッセージ
		public string[] SearchMessage
		{
			get { return this._SearchMessage; }
		}

		//メッセージフォームの文字列配列の取得
		public string[] AddMessage
		{
			get { return this._AddMessage; }
		}

		//メッセージフォームの文字列配列の取得
		public string[] ChangeMessage
		{
			get { return this._ChangeMessage; }
		}

		//組み込みファイル
		public string[] PortMonitorFile
		{
			get { return this._PMFile; }
		}

		//組み込みファイル
		public string[] InstallFile
		{
			get { return this._InstFile; }
		}

		//ウィンドウズドライバ名
		public string[] WindowsDriverName
		{
			get { return this._WinDrvName; }
		}

		//エラーメッセージフォームの文字列配列の取得
		public string[] Error
		{
			get { return this._Error; }
		}

		/// <summary>
		/// アプリケーション詳細情報ファイルの読み込み
		///   文字列群(配列)の取得
		/// 引数は探したいタグの名前を指定　
		/// 戻り値は文字列の配列
		/// アプリケーション詳細情報データの読み込み
		/// 複数行あるので配列に変換する
		/// </summary>
		private string[] UIStRead(string TagName)
		{

			// Collects the text of children named TagName0, TagName1 and so on, in order.
			System.Collections.ArrayList sArray = new System.Collections.ArrayList();
			int nIndex = 0;

			//文字列情報が記載されたファイルのパスを取得
			string fileName = Path.Combine(Application.StartupPath, LanguageSpec[this._language] + "\\" + stUIFileName);

			//文字列情報ファイルが存在するか否か
			if (!File.Exists(fileName))
			{
				// With no file for the language, each group comes back null instead of empty.
				return null;
			}

			//xmlファイル読み込みオブジェクトを作り、ファイル名を渡す
			XmlTextReader reader = new XmlTextReader(fileName);
			// No external entities or DTDs are fetched while reading.
			reader.XmlResolver = null;

			//XmlReaderを読みながら処理する
			while (reader.Read())
			{
				//Element以外は無視
				if (reader.NodeType != XmlNodeType.Element)
				{
					continue;
				}
				//対象タグ以外は無視
				if (!reader.LocalName.Equals(TagName))
				{
					// Only the next expected number is taken: with Title0 and Title2 present,
					// Title2 is skipped because the index waits at 1. Matching is by name alone,
					// so numbered elements count wherever they sit.
					if (reader.LocalName.Equals(TagName + nIndex))
					{
						// ReadString returns the element's text content.
						string sWork = reader.ReadString();
						sArray.Add(sWork);
						nIndex++;
					}
					continue;
				}

				// 対象タグが見つかったらArrayListを初期化
				sArray = new System.Collections.ArrayList();
				// A later element named TagName discards everything gathered so far, so numbered
				// children before the last such element are lost; if TagName never appears, the
				// gathered list is still returned.
				nIndex = 0;
			}

			//XmlReaderを閉じる
			reader.Close();

			//返す前にArrayListを文字列の配列に変換しておく
			return (string[])sArray.ToArray(typeof(string));
		}
	}
}
