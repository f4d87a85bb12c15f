/*
 * Runs the screen that takes a held (取置) slip either to handover or to cancellation. Load builds
 * or takes the shared database object, runs startup and reads the screen definition. Shown resets
 * the screen, then subInitDB loads the masters and insists on a staff code above zero. Function
 * keys arrive through the panel's events in CntFP_cntFkey_Down: F11 finds a slip and loads its
 * lines into modMT2801.gobjTRTZ, and F12 or F9 pass through fnc実行処理 and fncDbWrite to the TRTZ
 * update. State is shared through the static modMT2801 members.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using NnsTextBox;

namespace MT2801
{
	public partial class frmMT2801 : System.Windows.Forms.Form
	{
		
		//Form
		internal virtual System.Windows.Forms.Label Label6 {
			// These wrappers expose the designer's backing fields; the Synchronized attribute
			// makes each setter take a lock on the form instance.
			[System.Diagnostics.DebuggerNonUserCode]get { return _Label6; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			[System.Diagnostics.DebuggerNonUserCode]set { _Label6 = value; }
		}
		internal virtual System.Windows.Forms.Label lblTURkei {
			[System.Diagnostics.DebuggerNonUserCode]get { return _lblTURkei; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			[System.Diagnostics.DebuggerNonUserCode]set { _lblTURkei = value; }
		}
		internal virtual System.Windows.Forms.Label lblTkosu {
			[System.Diagnostics.DebuggerNonUserCode]get { return _lblTkosu; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			[System.Diagnostics.DebuggerNonUserCode]set { _lblTkosu = value; }
		}
		internal virtual System.Windows.Forms.Label Label1 {
			[System.Diagnostics.DebuggerNonUserCode]get { return _Label1; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			[System.Diagnostics.DebuggerNonUserCode]set { _Label1 = value; }
		}
		internal virtual System.Windows.Forms.Label Label4 {
			[System.Diagnostics.DebuggerNonUserCode]get { return _Label4; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			[System.Diagnostics.DebuggerNonUserCode]set { _Label4 = value; }
		}
		/// <summary>
		/// The designer assigns chkPrint through this property, so the setter wires its focus and
		/// KeyDown handlers. That is why the designer's key-field loop skips chkPrint, which would
		/// otherwise get each handler twice.
		/// </summary>
		internal virtual System.Windows.Forms.CheckBox chkPrint {
			[System.Diagnostics.DebuggerNonUserCode]get { return _chkPrint; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			[System.Diagnostics.DebuggerNonUserCode]set
			{
				// Unhooking the old checkbox first means a replaced control stops calling back
				// into the form.
				if (_chkPrint != null) {
					_chkPrint.GotFocus -= this.HeddaControl_GotFocus;
					_chkPrint.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.subNextCtrl_KeyDown);
				}
				_chkPrint = value;
				if (_chkPrint != null) {
					_chkPrint.GotFocus += this.HeddaControl_GotFocus;
					_chkPrint.KeyDown += new System.Windows.Forms.KeyEventHandler(this.subNextCtrl_KeyDown);
				}
			}
		}
		
		public frmMT2801()
		{
			
			this.KeyUp += this.frmMT2801_KeyUp;
			this.Load += this.frmMT2801_Load;
			this.Shown += this.frmMT2801_Shown;
			this.FormClosed += this.frmMT2801_FormClosed;
			this.KeyDown += this.frmMT2801_KeyDown;
			// Both arrays are one longer than needed, so slot 0 stays unused. mblnFkeyUse[n] is
			// F-key n for n = 1..24, and mctrlKey[n] is the key control whose Tag is n, for n =
			// 1..10.
			mblnFkeyUse = new bool[25];
			mctrlKey = new Control[11];
			mblnDoubleAction = false;
			
			//この呼び出しはデザイナーで必要です。
			InitializeComponent();
			
            // バージョン情報表示ラベルフォーマット定義
            modMT2801.gstrVER = "Ver " + ProductVersion;
        }
		public frmMT2801(string strArg) : this()
		{
		}
		
		/// <summary>
		/// Takes a database object from the caller; Load then reuses it instead of creating its
		/// own.
		/// </summary>
		public frmMT2801(clsCommDB.mclsCommDB objCommDB) : this()
		{
			modMT2801.gobjCommDB = objCommDB;
		}
		
		public frmMT2801(clsCommDB.mclsCommDB objCommDB, string strArg) : this()
		{
			modMT2801.gobjCommDB = objCommDB;
		}
		private void frmMT2801_Load(object sender, System.EventArgs e)
		{
			// A database object is created here only when no constructor supplied one, so with the
			// default and string constructors the settings come from DClient.xml beside the
			// executable.
			if (modMT2801.gobjCommDB == null) {
				modMT2801.gobjCommDB = new clsCommDB.mclsCommDB();
			}
			// Remembers whether the connection was closed at start. FormClosed closes it only in
			// that case, leaving a connection the caller already had open as it was.
			mIniCnnState = modMT2801.gobjCommDB.mcnnMate.State;
			// The screen always starts in 変更 mode, which is one of the two modes in which F11
			// searches.
			modMT2801.genmMode = modMT2801.処理Mode.変更;
			//スタートアップ処理
			if (! modMT2801.fncStartMain())
			{
				// Mtメインを起動して再度実行下さい 　プログラムを終了します。
				ProjectData.EndApp();
			}

            // Order matters: subInit_HeadPanel reads mXml画面定義.XmlTitle, so the definition is read
            // first. The F17 settings path repeats Read, to_項目Data and セット処理 in this same order.
            subXml_画面定義_Read();
            subInit_HeadPanel();
            subXml_to_項目Data();
            sub画面項目セット処理();
            subInit_FuncPanel(ref mblnFkeyUse);
            subSet_MrsPropaty();
        }
		private void frmMT2801_Shown(object sender, System.EventArgs e)
		{
			// The key-only reset runs before the form paints. The full reset with its F-key flags
			// waits until subInitDB has the masters and a staff member.
			sub画面初期化(true);
			
			subFkey_Function();
			CntHP.mcntHP_Disp();
			// Refresh paints the form now, because subInitDB then holds the UI thread with
			// database reads.
			Refresh();
			subInitDB();
        }
		private void frmMT2801_FormClosed(object sender, FormClosedEventArgs e)
		{
			//===>DClientXMLターン

			modMT2801.gobjCommDB.Xml初期設定.Xml担当者 = Convert.ToString(modMT2801.glngIni担当者);
			// Format with "0" writes the level as a plain integer, for example 3 as "3".
			modMT2801.gobjCommDB.Xml初期設定.Xml担当Level = Strings.Format(modMT2801.gintIni担当Level, "0");
			modMT2801.gobjCommDB.Xml初期設定.XmlCSV_WRITE_PATHLast = modMT2801.gstrIniCSV_WRITE_PATHLast;
			modMT2801.gobjCommDB.psb共通終了();
			if (mIniCnnState == ConnectionState.Closed) {
				modMT2801.gobjCommDB.mcnnMate.Close();
			}
		}
		
		private void subInitDB()
		{
			//***********************************
			//*  ＤＢデータ取得処理
			//***********************************
			
			//ステータスに Now Loading のメッセージ
			CntFP.mcntFPstrMsg = " 初期情報を取得中・・・  しばらくお待ち下さい";
			// Mode 5 only replaces the panel's message line; the F-key buttons stay as they are.
			CntFP.cntsubFP_Disp(5);
			// Refresh draws the message before fncInitDB and the master reads hold the UI thread.
			CntFP.Refresh();
			//**************************
			//* マスターからＤＢ取得項目
			//*　＊店舗 － 店マスター
			//*　＊奉行区分－小分類・雑マスター
			//*　＊雑区分－小分類・雑マスター
			//**************************

			string strMsg = modMT2801.fncInitDB();

			// fncInitDB returns an empty string on success; any other text is shown as the error
			// and the application ends.
			if (Strings.StrComp(strMsg, "", CompareMethod.Binary) != 0) {
				MessageBox.Show(strMsg, "確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				ProjectData.EndApp();
			}

			modMT2801MF_Get.subMF_Index_Get_Tenpo(ref cboTenpo);
			modMT2801MF_Get.subMF_Index_Get_Tanto(ref cboTanto);
			
			ComboBox cboWork2 = null;
			modMT2801MF_Get.subMF_Index_Get_Bumon(ref cboWork2);
			
			//最初は担当者入力〜Levelチェック
			subTANTO_Get(false);
			// The loop repeats until slot 8 parses to a code above zero. For example, a saved
			// staff code of 0 gives "0", so subTANTO_Get runs again. The loop ends once an
			// accepted code has been written to slot 8.
			CntHP.mcntHP_NAME[8] = modMT2801.glngIni担当者.ToString();
			while (Conversions.ToLong(CntHP.mcntHP_NAME[8]) <= 0) {
				subTANTO_Get(false);
			}
			
			//最初の処理日付セット
			CntHP.mcntHP_Disp();
			
            // The full reset also turns on the search-state F-keys and clears the grid.
            sub画面初期化(false);
			pnlKey.Enabled = true;
			
			// Any 処理店舗 other than 99999 locks the store: the field and combo box are disabled and
			// focus starts at the customer field. With 99999, gintIni店舗 is filled in as an
			// editable default.
			if (modMT2801.gintIni処理店舗 != 99999) {
				txtTenpo.Text = modMT2801.gintIni処理店舗.ToString();
				txtTenpo.Enabled = false;
				lblTenpoNM.Text = modMT2801MF_Get.fncGetNM_MyTable(modMT2801MF_Get.gdtbTENPO, modMT2801.gintIni処理店舗);
				cboTenpo.Enabled = false;
				txt顧客.Focus();
			} else {
				txtTenpo.Text = modMT2801.gintIni店舗.ToString();
				lblTenpoNM.Text = modMT2801MF_Get.fncGetNM_MyTable(modMT2801MF_Get.gdtbTENPO, modMT2801.gintIni店舗);
				txtTenpo.Focus();
			}
			mblnChk_Cancel = false;
			
        }
		
		/// <summary>
		/// Copies F1 to F24 into the panel (slot 0 is never used) and redraws the first twelve. A
		/// change to mblnFkeyUse shows only after this runs.
		/// </summary>
		private void subFkey_Function()
		{
			int intCounter = 1;
			do {
				CntFP.mcntFPintF_FUNC[intCounter] = mblnFkeyUse[intCounter];
				intCounter = intCounter + 1;
			} while (!(intCounter > 24));
			CntFP.cntsubFP_Disp(1);
		}
		private void sub画面初期化(bool blnKeyInit)
		{
			// The flag is held true for the whole reset and cleared at the end; subTANTO_Get, for
			// one, skips its lookup while it is set.
			mblnChk_Cancel = true;
			
			subInit_KeyControl(blnKeyInit);
			
			lblTkosu.Text = "0";
			lblTURkei.Text = "0";
			lblTtax.Text = "0";
			lblTotal.Text = "0";
			lblTNebiki.Text = "0";
			txt小計値引.Text = "0";
			
			// Colours, mode label and register field follow the current mode in both kinds of
			// reset.
			sub処理区分画面設定(modMT2801.genmMode);
			
			// Only the full reset reopens key fields that were disabled, sets the F-keys for the
			// search state and empties the grid.
			if (!blnKeyInit) {
				// The store field is reopened only when no fixed store is configured, so the 処理店舗
				// lock set in subInitDB survives resets.
				if (modMT2801.gintIni処理店舗 == 99999 & !txtTenpo.Enabled) {
					txtTenpo.Enabled = true;
					cboTenpo.Enabled = true;
				}
				if (!txt顧客.Enabled) {
					txt顧客.Enabled = true;
				}
				if (!txtDDate.Enabled) {
					txtDDate.Enabled = true;
				}
				if (!txtDenp.Enabled) {
					txtDenp.Enabled = true;
				}
				if (txt小計値引.Enabled) {
					txt小計値引.Enabled = false;
				}
				
				//ファンクションキーの制御
				mblnFkeyUse[1] = true;
				mblnFkeyUse[3] = true;
				mblnFkeyUse[6] = false;
				mblnFkeyUse[7] = false;
				mblnFkeyUse[8] = false;
				mblnFkeyUse[9] = false;
				mblnFkeyUse[11] = true;
				mblnFkeyUse[12] = false;
				mblnFkeyUse[13] = true;
				mblnFkeyUse[17] = true;

				//F5 20101117元に戻す
				mblnFkeyUse[5] = false;
				subFkey_Function();
				
				//マネ・ツリのMrsを初期化
				if (0 < mrsMEISAI.MaxMRows) {
					mrsMEISAI.Clear();
					mrsMEISAI.MaxMRows = 0;
				}
				
			}
			mblnChk_Cancel = false;
			
		}
		
		/// <summary>
		/// KeyPreview, set in subInit_HeadPanel, lets this handler see keys before the focused
		/// control does.
		/// </summary>
		private void frmMT2801_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			Keys intKeyCode = e.KeyCode;
			// Holding Shift switches the buttons to F13–F24; releasing Shift in KeyUp switches
			// them back.
			if (intKeyCode == Keys.ShiftKey) {
				
                //ファンクションキーの表示
                CntFP.cntsubFP_Disp(2);
				
			} else if (intKeyCode >= Keys.F1 && intKeyCode <= Keys.F24) {
				
                //押されたキーの処理
                CntFP.cntFkey_Down_Chk((int)e.KeyCode - 111);
				
			} else if (intKeyCode == Keys.Up) {
                
                // 内訳以外に行ったら次の項目に
                if (this.ActiveControl != mrsMEISAI && this.ActiveControl != txtTenpo) {
                    //Upは上向きに
                    mblnFlgUpKey = true;
                    // Up moves to the previous control in tab order, wrapping at the ends, except
                    // from the grid and txtTenpo. mblnFlgUpKey is true only during this move and
                    // is reset even when no move happens.
                    this.SelectNextControl(this.ActiveControl, false, true, true, true);
                }
                mblnFlgUpKey = false;			
				
			} else if (intKeyCode == Keys.Down) {
				// 内訳以外に行ったら次の項目に
                if (this.ActiveControl != mrsMEISAI && this.ActiveControl != cboKUBUN && this.ActiveControl != txtDenp) {
                    //Downは下向きに
                    this.SelectNextControl(this.ActiveControl, true, true, true, true);
                }
            }
		}
		private void frmMT2801_KeyUp(System.Object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.ShiftKey) {
				//ファンクションキーの表示
                CntFP.cntsubFP_Disp(1);
				
			}
		}
		
		/// <summary>
		/// Hovering over F1, F3 or F13 (intI already includes the Shift offset) turns validation
		/// off for every NnsTextBox and sets mblnChk_Cancel. As a result, a Validating handler
		/// cannot block leaving a field to click those buttons. Leaving any button turns both flags
		/// back.
		/// </summary>
		private void CntFP_cntFkey_Mouse(bool e, int intI)
		{
			if (e == false) {
				mblnChk_Cancel = false;
                //原因はわからないが、フォーカスが外れて入力できなくなる場合があるので注意！！
				NnsTextBox.NnsTextBox.NnsExitCheckSh = true;
			} else {
				if ((1 == intI | 3 == intI | 13 == intI)) {
					// 変更Keyが離されたか取消しFuncの場合
					NnsTextBox.NnsTextBox.NnsExitCheckSh = false;
					mblnChk_Cancel = true;
				}
				
			}
		}
		
		/// <summary>
		/// e is the F-key number after the Shift offset, 1 to 24, and arrives only for keys enabled
		/// in mcntFPintF_FUNC.
		/// </summary>
		private void CntFP_cntFkey_Down(int e)
		{
			switch (e) {
				case 1:
					// Closing raises FormClosed, which saves the settings to DClient.xml.
					Close();
					break;
				case 3:
					// F3 discards the input: a full reset, a cleared message, and focus set again
					// by subSetFocus_KeyControl.
					sub画面初期化(false);
					CntFP.mcntFPstrMsg = "";
					CntFP.cntsubFP_Disp(5);
					subSetFocus_KeyControl();
					break;
				case 5:

					break;
				case 6:

					break;
				case 7:

					break;
				case 8:

					break;

				case 11:
					//モード変更
					if (modMT2801.genmMode == modMT2801.処理Mode.変更 | modMT2801.genmMode == modMT2801.処理Mode.削除) {
						if (fnc検索_FrmDENP_GET()) {
							if (modMT2801.gobjTRTZ.FncTRTZ_DATA_Get()) {
								sub表示_1伝票();
							}
						}
					}
					break;
				case 9:
				case 12:
					//--------------------
					// F12・F9
					//--------------------
					//ダブルクリック対策
					if (mblnDoubleAction) {
						return;
					}
					if (! fnc実行処理(e)) {
					} else {
						//画面初期化
						sub画面初期化(false);
						//入力メッセージは残す
						modMT2801.gblnFlgGuidMsg残す = true;
						subSetFocus_KeyControl();
						if (modMT2801.genmMode == modMT2801.処理Mode.新規) {
							txtDenp.Text = "";
							txtDenp.Refresh();
						}
					}
					mblnDoubleAction = false;
					break;
				case 13:
					//画面の初期化を聞いてくる
					mblnChk_Cancel = false;
					// F13 runs the master search with the same -14 level value that subTANTO_Get
					// passes.
					fnc検索ByMasterGet(-14, null);
					CntFP.cntsubFP_Disp(1);
					subSetFocus_KeyControl();
					break;
				case 17:
					//設定
					frmMT2801_設定 vework = new frmMT2801_設定();
					vework.ShowDialog();
					
					// Only Yes saves and reloads: the definition is written to the XML first, then
					// read back in the same order Load uses, and the key-only reset applies it.
					if (vework.DialogResult == DialogResult.Yes) {
						subSaveMyXML();
						
						//XMLデータ　→　画面定義配列へコピー
						subXml_画面定義_Read();
						//XML(MT2801設定.xmlを読み込んで、画面定義配列へ取込み)
						subXml_to_項目Data();
						//画面定義配列　→　画面
						sub画面項目セット処理();
						sub画面初期化(true);
                        subSetFocus_KeyControl();
					}
					// ShowDialog leaves disposal to the caller, so Dispose releases the dialog's
					// window resources here.
					vework.Dispose();
					vework = null;
					
					CntFP.cntsubFP_Disp(1);
					break;
			}
		}
		/// <summary>
		/// Writes the ten field definitions, taken from gudt項目Data[1..10] in Tag order, as one line
		/// each into the screen-definition XML under the application path. The file is overwritten
		/// in the system's default encoding.
		/// </summary>
		private void subSaveMyXML()
		{
			System.IO.StreamWriter objWrite = null;
			System.Xml.Serialization.XmlSerializer objXs = null;
			string strAPLPATH = modMT2801.gstrAPL_PATH + C_FILE_MyXML;
			
			objWrite = new System.IO.StreamWriter(strAPLPATH, false, System.Text.Encoding.Default);
			
			objXs = new System.Xml.Serialization.XmlSerializer(typeof(XmlData));
			//XMLの作成　
			//画面配列定義　→　XML
			mXml画面定義.Xml区分 = fncMake1Line(modMT2801.gudt項目Data[1]);
			mXml画面定義.Xml納品書印刷 = fncMake1Line(modMT2801.gudt項目Data[2]);
			mXml画面定義.Xml店舗 = fncMake1Line(modMT2801.gudt項目Data[3]);
			mXml画面定義.Xml顧客 = fncMake1Line(modMT2801.gudt項目Data[4]);
			mXml画面定義.Xml客層 = fncMake1Line(modMT2801.gudt項目Data[5]);
			mXml画面定義.Xml担当者 = fncMake1Line(modMT2801.gudt項目Data[6]);
			mXml画面定義.Xml備考 = fncMake1Line(modMT2801.gudt項目Data[7]);
			mXml画面定義.Xmlレジ番号 = fncMake1Line(modMT2801.gudt項目Data[8]);
			mXml画面定義.Xml売上日付 = fncMake1Line(modMT2801.gudt項目Data[9]);
			mXml画面定義.Xml伝票番号 = fncMake1Line(modMT2801.gudt項目Data[10]);
			
			//XMLファイルに保存
			objXs.Serialize(objWrite, mXml画面定義);
			objWrite.Close();
		}
		
		/// <summary>
		/// Paints the mode: background colour, mode label text and colour, and grid edit type. In
		/// 新規 mode the register number is fixed at 999 and cannot be edited; 変更 and 削除 leave the
		/// register editable.
		/// </summary>
		private void sub処理区分画面設定(modMT2801.処理Mode enmMode)
		{
			switch (enmMode) {
				case modMT2801.処理Mode.新規:
					this.BackColor = modMT2801.gcolB新規;
					pnlKey.BackColor = modMT2801.gcolB新規;
					pnlTAIL.BackColor = modMT2801.gcolB新規;
					lbl処理区分.Text = modMT2801.gstr新規処理;
					lbl処理区分.ForeColor = modMT2801.gcolF新規;
					lbl処理区分.Text = modMT2801.gstr新規処理;
					mrsMEISAI.EditType = GrapeCity.Win.ElTabelle.EditType.Insert;
					txtRegi.Text = "999";
					txtRegi.Enabled = false;
					break;
				case modMT2801.処理Mode.変更:
					this.BackColor = modMT2801.gcolB変更;
					pnlKey.BackColor = modMT2801.gcolB変更;
					pnlTAIL.BackColor = modMT2801.gcolB変更;
					lbl処理区分.Text = modMT2801.gstr新規処理;
					lbl処理区分.ForeColor = modMT2801.gcolF変更;
					lbl処理区分.Text = modMT2801.gstr変更処理;
					//マネジメント・ツリーの編集領域の有効化
					mrsMEISAI.EditType = GrapeCity.Win.ElTabelle.EditType.Update;
					txtRegi.Enabled = true;
					break;
				case modMT2801.処理Mode.削除:
					this.BackColor = modMT2801.gcolB削除;
					pnlKey.BackColor = modMT2801.gcolB削除;
					pnlTAIL.BackColor = modMT2801.gcolB削除;
					lbl処理区分.Text = modMT2801.gstr新規処理;
					lbl処理区分.ForeColor = modMT2801.gcolF削除;
					lbl処理区分.Text = modMT2801.gstr削除処理;
					//マネジメント・ツリーの編集領域の有効化
					mrsMEISAI.EditType = GrapeCity.Win.ElTabelle.EditType.Update;
					txtRegi.Enabled = true;
					break;
			}
		}
		/// <summary>
		/// Sets the F-key flags for the chosen mode and pushes them to the panel. 新規 alone enables
		/// F5, 変更 alone enables F9, and all three enable F3 and F12 while disabling F1, F11, F13
		/// and F17.
		/// </summary>
		private void sub処理区分Fkey設定(modMT2801.処理Mode enmMode)
		{
			//ファンクションの処理
			switch (enmMode) {
				case modMT2801.処理Mode.新規:
					// F1 取引抹消
					mblnFkeyUse[1] = false;
					// F3 入力取消
					mblnFkeyUse[3] = true;
					// F5 行挿入
					mblnFkeyUse[5] = true;
					// F6 
					mblnFkeyUse[6] = false;
					// F7
					mblnFkeyUse[7] = false;
					// F8
					mblnFkeyUse[8] = false;
					// F9 追加
					mblnFkeyUse[9] = false;
					// F11 変更
					mblnFkeyUse[11] = false;
					// F12 確定
					mblnFkeyUse[12] = true;
					// F13 条件クリア
					mblnFkeyUse[13] = false;
					// F17 設定
					mblnFkeyUse[17] = false;
					break;
				case modMT2801.処理Mode.変更:
					// F1 
					mblnFkeyUse[1] = false;
					// F3 
					mblnFkeyUse[3] = true;
					// F5 
					mblnFkeyUse[5] = false;
					// F6 
					mblnFkeyUse[6] = false;
					// F7 
					mblnFkeyUse[7] = false;
					// F8 
					mblnFkeyUse[8] = false;
					// F9 追加
					mblnFkeyUse[9] = true;
					// F11 変更
					mblnFkeyUse[11] = false;
					// F12 確定
					mblnFkeyUse[12] = true;
					// F13 条件クリア
					mblnFkeyUse[13] = false;
					// F17 設定
					mblnFkeyUse[17] = false;
					break;
				case modMT2801.処理Mode.削除:
					// F1 
					mblnFkeyUse[1] = false;
					// F3 
					mblnFkeyUse[3] = true;
					// F5 
					mblnFkeyUse[5] = false;
					// F6 
					mblnFkeyUse[6] = false;
					// F7 
					mblnFkeyUse[7] = false;
					// F8 
					mblnFkeyUse[8] = false;
					// F9 追加
					mblnFkeyUse[9] = false;
					// F11 変更
					mblnFkeyUse[11] = false;
					// F12 確定
					mblnFkeyUse[12] = true;
					// F13 条件クリア
					mblnFkeyUse[13] = false;
					// F17 設定
					mblnFkeyUse[17] = false;
					break;
			}
			subFkey_Function();
		}
		
		/// <summary>
		/// Checks the staff code in header slot 8 against TANTO for the configured company. With
		/// blnCheck false, or a stored password of 0, a found code is accepted at once; otherwise
		/// the password dialog must return the same number. An unknown code puts an error text in
		/// slot 9, a wrong password shows a message box, and both open the master search.
		/// mblnERR_On stays true unless subTANTO_OK ran, and the whole lookup is skipped while
		/// mblnChk_Cancel is set.
		/// </summary>
		private void subTANTO_Get(bool blnCheck)
		{
			bool blnITEM;
			int intLevel = -14;
			
			mblnERR_On = true;
			
			if (!mblnChk_Cancel) {
				long lngNow = Conversions.ToLong(CntHP.mcntHP_NAME[8]);
				modMT2801.gobjTanto.mintKAISYA = modMT2801.gintIni会社;
				modMT2801.gobjTanto.mlngCD = lngNow;
				blnITEM = modMT2801.gobjTanto.fncTANTO_Check();
				if (blnITEM) {
					if (!blnCheck) {
						subTANTO_OK(lngNow);
					} else if (modMT2801.gobjTanto.mintPassWord == 0) {
						subTANTO_OK(lngNow);
					} else {
						modMT2801.gobjPassWord.ShowDialog();
                        
                        if (modMT2801.gobjTanto.mintPassWord == modMT2801.gobjPassWord.mintPassWord) {
							subTANTO_OK(lngNow);
						}
						else {
							string strMsg = "パスワードが違います。担当者入力できません";
							MessageBox.Show(strMsg, "確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							mblnERR_On = true;
                            fnc検索ByMasterGet(intLevel, null);
						}
					}
				} else {
					CntHP.mcntHP_NAME[9] = modMessage.gstrMsg担当者未登録;
					mblnERR_On = true;
                    fnc検索ByMasterGet(intLevel, null);
				}
			}
			// The header is redrawn and the cancel flag cleared in every case, including when the
			// lookup was skipped.
			CntHP.mcntHP_Disp();
			mblnChk_Cancel = false;
			
		}
		/// <summary>
		/// Accepting a staff member updates the header slots and the globals that FormClosed saves,
		/// and clears mblnERR_On.
		/// </summary>
		private void subTANTO_OK(long lngTANTO)
		{
			CntHP.mcntHP_NAME[8] = lngTANTO.ToString();
			CntHP.mcntHP_NAME[9] = modMT2801.gobjTanto.mstrTANTO_Name;
			
			modMT2801.glngIni担当者 = lngTANTO;
			modMT2801.gintIni担当Level = modMT2801.gobjTanto.mintLevel;
			
			mblnERR_On = false;
		}
		
		
		/// <summary>
		/// Marks the run as busy before any check, so the caller's reset of mblnDoubleAction always
		/// follows. It refuses an empty grid or a failing header check. It then asks for
		/// confirmation only when gblnIni実行chk is set, naming 12 as handover and 9 as cancellation.
		/// Answering No returns false without touching the database.
		/// </summary>
		private bool fnc実行処理(int e)
		{
			
			System.Windows.Forms.DialogResult intMsgAns = default(System.Windows.Forms.DialogResult);
			string strMsg = "";
            string strActionName = "";
			mblnDoubleAction = true;

			//マネジメント・ツリーの入力チェック
			if (mrsMEISAI.MaxMRows == 0) {
				strMsg = "データがありません。 処理を中止します。";
				MessageBox.Show(strMsg, "確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				mrsMEISAI.Focus();
				return false;
			}
			if (!fncCheck_HeddaKeyValue()) {
				return false;
			}


			//処理開始の確認

			if (modMT2801.gblnIni実行chk) {
				switch (e) {
						
					case 12:
						strActionName = "　引渡し処理　";

						break;
					case 9:
						strActionName = "　キャンセル処理　";

						break;
				}

				strMsg = strActionName + "を実行してもいよろしいですか？　";
				intMsgAns = MessageBox.Show(strMsg, "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (intMsgAns == DialogResult.No) {
					return false;
				}
			}

			return fncDbWrite(e);
		}
		
		
		/// <summary>
		/// Sets the slip's new status from the key and fills the update's terminal, staff, company
		/// and program id. The update must touch exactly as many TRTZ rows as the grid has. On
		/// success the panel shows the result and, for a handover with 納品書印刷 ticked, prints the
		/// slip. On failure a message box reports it and the panel message is cleared.
		/// </summary>
		private bool fncDbWrite(int e)
		{
			string strMsg = "";
			string strActionName = "";
			
			this.Cursor = Cursors.WaitCursor;
			CntFP.mcntFPstrMsg = "データの更新中・・・";
			CntFP.cntsubFP_Disp(5);
			CntFP.Refresh();
			
			//データベースの書込み
			switch (e) {
				case 12:
					//引渡し
					modMT2801.gobjTRTZ.mudtKey.intKUBN = 2;
					strActionName = " 取置き引渡し処理 ";
					break;
				case 9:
					//取消
					modMT2801.gobjTRTZ.mudtKey.intKUBN = 3;
					strActionName = " 取置きキャンセル処理 ";
					break;
			}
			
			modMT2801.gobjTRTZ.mintTNMTNO = modMT2801.gintIni端末;
			// The staff code written to UPD_TANTO is the one typed into txtTanto, not the code
			// shown in the header.
			modMT2801.gobjTRTZ.mlngTANTO = Conversions.ToLong(txtTanto.Text);
			modMT2801.gobjTRTZ.mintKaisya = modMT2801.gintIni会社;
			modMT2801.gobjTRTZ.mstrPGMID = modMT2801.gstrPGMID;
			// The grid's row count becomes the expected update count: with 3 grid rows, exactly 3
			// TRTZ lines must change or the transaction is rolled back.
			modMT2801.gobjTRTZ.mintM_udt_Max = mrsMEISAI.MaxMRows;
			
			bool blnDB_Check = modMT2801.gobjTRTZ.FncTRTZ_Torioki_Syori();
			
			if (blnDB_Check) {
				strMsg = "伝票番号 :   " + txtDenp.Text + " を " + strActionName + " しました。";
				CntFP.mcntFPstrMsg = strMsg;
				CntFP.cntsubFP_Disp(5);
				if (e == 12 && chkPrint.Checked) {
					// These are the lines read by FncTRTZ_DATA_Get before the update, so their
					// KUBN column still holds the old status when printed.
					DataTable dtbPrint = modMT2801.gobjTRTZ.mdtbTRTZ;
					SetSNAME_NM(ref dtbPrint);
					rpt納品書.subPrint(dtbPrint);
				}
			} else {
				strMsg = "伝票番号 :   " + txtDenp.Text + " の" + strActionName + "に失敗しました。";
				MessageBox.Show(strMsg, "確認", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				CntFP.mcntFPstrMsg = "";
				CntFP.cntsubFP_Disp(5);
			}

			this.Cursor = Cursors.Default;
			
			return blnDB_Check;
		}
		
		/// <summary>
		/// Builds one comma-separated definition line: the name, four fields as four digits, focus
		/// as five digits, the new-set text right-aligned in eight characters, then both memos. For
		/// example, name 店舗, level 1, init 0, index 3, tab stop 1, focus 2 and new-set "A" give
		/// 店舗,0001,0000,0003,0001,00002,       A, followed by the two memos.
		/// </summary>
		private string fncMake1Line(modMT2801.項目 udt項目Data)
		{
			string strLine = udt項目Data.strName;
			strLine = strLine + "," + Strings.Format(udt項目Data.intLevel, "0000");
			strLine = strLine + "," + Strings.Format(udt項目Data.intInit, "0000");
			strLine = strLine + "," + Strings.Format(udt項目Data.intIndex, "0000");
			strLine = strLine + "," + Strings.Format(udt項目Data.intTabStop, "0000");
			strLine = strLine + "," + Strings.Format(udt項目Data.intFocus, "00000");
			strLine = strLine + "," + udt項目Data.strNewSet.PadLeft(8);
			strLine = strLine + "," + udt項目Data.strMemo1;
			strLine = strLine + "," + udt項目Data.strMemo2;
			return strLine;
		}

        /// <summary>
        /// Adds three name columns to the print table and fills them row by row from SNAME. SKUBN1,
        /// SKUBN2 and SKUBN3 are looked up under MAIN 91, 92 and 93 for the configured company. A
        /// code of 0 or below, or one with no SNAME row, gives an empty name. The table is changed
        /// in place, so gobjTRTZ.mdtbTRTZ itself gains the columns.
        /// </summary>
        private void SetSNAME_NM(ref DataTable dtbPrint)
        {

            // Checking only SNAME1_NM is enough because the three columns are added together,
            // which lets a second print of the same table reuse them.
            if (dtbPrint.Columns["SNAME1_NM"] == null)
            {
                dtbPrint.Columns.Add("SNAME1_NM", typeof(string));
                dtbPrint.Columns.Add("SNAME2_NM", typeof(string));
                dtbPrint.Columns.Add("SNAME3_NM", typeof(string));
            }

            long skubn = 0;
            foreach (DataRow row in dtbPrint.Rows)
            {
                skubn = Convert.ToInt64(row["SKUBN1"]);
                modMT2801.gobjSName.mudtSNAME[0].mintKAISYA = modMT2801.gintIni会社;
                modMT2801.gobjSName.mudtSNAME[0].mintMAIN = 91;
                modMT2801.gobjSName.mudtSNAME[0].mlngSUB = skubn;
                // The && keeps fncその他名_get from querying when the code is 0 or negative.
                if (0 < skubn && modMT2801.gobjSName.fncその他名_get())
                {
                    row["SNAME1_NM"] = modMT2801.gobjSName.mudtSNAME[0].mstrNM;
                }
                else
                {
                    row["SNAME1_NM"] = "";
                }
                skubn = Convert.ToInt64(row["SKUBN2"]);
                modMT2801.gobjSName.mudtSNAME[0].mintKAISYA = modMT2801.gintIni会社;
                modMT2801.gobjSName.mudtSNAME[0].mintMAIN = 92;
                modMT2801.gobjSName.mudtSNAME[0].mlngSUB = Convert.ToInt64(row["SKUBN2"]);
                if (0 < skubn && modMT2801.gobjSName.fncその他名_get())
                {
                    row["SNAME2_NM"] = modMT2801.gobjSName.mudtSNAME[0].mstrNM;
                }
                else
                {
                    row["SNAME2_NM"] = "";
                }
                skubn = Convert.ToInt64(row["SKUBN3"]);
                modMT2801.gobjSName.mudtSNAME[0].mintKAISYA = modMT2801.gintIni会社;
                modMT2801.gobjSName.mudtSNAME[0].mintMAIN = 93;
                modMT2801.gobjSName.mudtSNAME[0].mlngSUB = Convert.ToInt64(row["SKUBN3"]);
                if (0 < skubn && modMT2801.gobjSName.fncその他名_get())
                {
                    row["SNAME3_NM"] = modMT2801.gobjSName.mudtSNAME[0].mstrNM;
                }
                else
                {
                    row["SNAME3_NM"] = "";
                }
            }
        }
		/// <summary>
		/// Clears the header slots and fills them: 0 is the title from the screen definition, 1 and
		/// 2 are the name and version, and 3 to 8 are label-value pairs for store, terminal and
		/// staff. Slot 9 is left for the staff name or an error. The window title is MT2801
		/// followed by the title with every space removed, so "取置 引渡" gives "MT2801取置引渡". It also
		/// fixes the window style, turns on KeyPreview for the F-key handling and numbers the key
		/// controls.
		/// </summary>
		private void subInit_HeadPanel()
		{
			CntHP.mcntHP_Init();
			
			CntHP.mcntHP_NAME[0] = mXml画面定義.XmlTitle;
			CntHP.mcntHP_NAME[1] = modMT2801.gstrName;
			CntHP.mcntHP_NAME[2] = modMT2801.gstrVER;
			
			CntHP.mcntHP_NAME[3] = "店舗番号:";
			CntHP.mcntHP_NAME[4] = modMT2801.gintIni店舗.ToString();
			CntHP.mcntHP_NAME[5] = "端末番号:";
			CntHP.mcntHP_NAME[6] = modMT2801.gintIni端末.ToString();
			CntHP.mcntHP_NAME[7] = "担当者:";
			CntHP.mcntHP_NAME[8] = modMT2801.glngIni担当者.ToString();
			
			//---------- ウィンドウ生成 --------
			//ウィンドウサイズ可変不可
			this.MaximizeBox = false;
			//ウィンドウの最小化ボタン
			this.MinimizeBox = false;
			//コントロールボックスの使用
			this.ControlBox = false;
			//起動時の表示値置
			this.StartPosition = FormStartPosition.CenterScreen;
			//すべてのキー入力を受け取る
			this.KeyPreview = true;
			
			//---------- 各ラベルセット --------
			this.Text = "MT2801" + Strings.Replace(CntHP.mcntHP_NAME[0], " ", "", 1, -1, CompareMethod.Binary);
			
			this.FormBorderStyle = FormBorderStyle.Fixed3D;
			
			lbl処理区分.BorderStyle = BorderStyle.None;


			//区分
			// The Tags 1 to 10 are the indices into gudt項目Data and mctrlKey. All three must stay
			// in step.
			cboKUBUN.Tag = 1;
			//納品書印刷
			chkPrint.Tag = 2;
			//店舗
			txtTenpo.Tag = 3;
			//顧客
			txt顧客.Tag = 4;
			//客層
			txt客層.Tag = 5;
			//担当
			txtTanto.Tag = 6;
			//備考
			txtBiko.Tag = 7;
			//レジ番号
			txtRegi.Tag = 8;
			//売上日付
			txtDDate.Tag = 9;
			//伝票番号
			txtDenp.Tag = 10;
			
			// 店舗
			mctrlKey[3] = txtTenpo;
			// mctrlKey[0] stays null; the order of these assignments does not matter, only that
			// each index equals the control's Tag.
			mctrlKey[1] = cboKUBUN;
			mctrlKey[5] = txt客層;
			mctrlKey[2] = chkPrint;
			mctrlKey[4] = txt顧客;
			mctrlKey[6] = txtTanto;
			mctrlKey[7] = txtBiko;
			mctrlKey[8] = txtRegi;
			mctrlKey[9] = txtDDate;
			mctrlKey[10] = txtDenp;
		}
	}
}
