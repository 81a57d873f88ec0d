/*
 * Holds the editor's settings objects and a list-view sort comparer. BasicConfig, CharsetConfig
 * and FolderConfig each keep values in fields, and their WriteConfig first calls RegulateConfig to
 * make related flags agree. WriteConfig then overwrites a key=value text file in the application's
 * startup folder, reporting failure through a ref message and a false return. TemporarySetting
 * carries per-session list and sort state. The ChildDialogConfig family records window geometry
 * plus dialog-specific options, and every property setter marks that a value exists.
 * ListViewItemComparer orders list rows by a chosen column, breaking ties by relative path and
 * then file name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Collections;

// 基本設定
public class BasicConfig
{
	/// <summary>
	/// The flags below come in groups that act like radio buttons (backup folder, result folder,
	/// editor, simulation folder, BOM); RegulateConfig makes each group consistent before saving.
	/// </summary>
	private bool mBackup;					// ファイルバックアップを行うか
	private bool mBackupFolderDefault;		// フォルダはデフォルトのバックアップフォルダを使用するか
	private bool mBackupFolderCustom;		// フォルダは専用のバックアップフォルダを使用するか
	private bool mResultFolderSamePlace;	// 出力先フォルダとして元ファイルと同じフォルダを使用するか
	private bool mResultFolderCustom;		// 出力先フォルダとして専用のフォルダを使用するか
	private bool mMemoryWindow;				// 置換対象指定窓の内容を記憶するか
	private bool mMemoryStep1;				// 手順1の内容を記憶するか
	private bool mMemoryStep3;				// 手順3の内容を記憶するか
	private bool mEditorDefault;			// デフォルトのテキストエディタを使うか
	private bool mEditorCustom;				// 専用のテキストエディタを使うか
	private bool mSimulationFolderDefault;	// シミュレーション出力先フォルダとしてデフォルトのフォルダを使用するか
	private bool mSimulationFolderCustom;	// シミュレーション出力先フォルダとして専用のフォルダを使用するか
	private bool mSimulationFolderSamePlace;// シミュレーション出力先フォルダとして元ファイルと同じフォルダを使用するか
	private bool mAddBOM;					// 全て置換時にBOMを付ける
	private bool mAddBOMIfExists;			// 全て置換時、ファイルがBOMつきならBOMも付ける
	private bool mNotAddBOM;				// 全て置換時にBOMを付けない

	private string mBackupFolder;			// バックアップフォルダ
	private string mResultFolder;			// 出力先フォルダ
	private string mEditor;					// テキストエディタ
	private string mSimulationFolder;		// シミュレーション出力フォルダ

	// プロパティ
	public bool Backup{
		get{return mBackup;}
		set{mBackup = value;}
	}
	public bool BackupFolderDefault{
		get{return mBackupFolderDefault;}
		set{mBackupFolderDefault = value;}
	}
	public bool BackupFolderCustom{
		get{return mBackupFolderCustom;}
		set{mBackupFolderCustom = value;}
	}
	public bool ResultFolderSamePlace{
		get{return mResultFolderSamePlace;}
		set{mResultFolderSamePlace = value;}
	}
	public bool ResultFolderCustom{
		get{return mResultFolderCustom;}
		set{mResultFolderCustom = value;}
	}
	public bool MemoryWindow{
		get{return mMemoryWindow;}
		set{mMemoryWindow = value;}
	}
	public bool MemoryStep1{
		get{return mMemoryStep1;}
		set{mMemoryStep1 = value;}
	}
	public bool MemoryStep3{
		get{return mMemoryStep3;}
		set{mMemoryStep3 = value;}
	}
	public bool EditorDefault{
		get{return mEditorDefault;}
		set{mEditorDefault = value;}
	}
	public bool EditorCustom{
		get{return mEditorCustom;}
		set{mEditorCustom = value;}
	}
	public bool SimulationFolderDefault{
		get{return mSimulationFolderDefault;}
		set{mSimulationFolderDefault = value;}
	}
	public bool SimulationFolderCustom{
		get{return mSimulationFolderCustom;}
		set{mSimulationFolderCustom = value;}
	}
	public bool SimulationFolderSamePlace{
		get{return mSimulationFolderSamePlace;}
		set{mSimulationFolderSamePlace = value;}
	}
	public bool AddBOM{
		get{return mAddBOM;}
		set{mAddBOM = value;}
	}
	public bool AddBOMIfExists{
		get{return mAddBOMIfExists;}
		set{mAddBOMIfExists = value;}
	}
	public bool NotAddBOM{
		get{return mNotAddBOM;}
		set{mNotAddBOM = value;}
	}
	public string BackupFolder{
		get{return mBackupFolder;}
		set{mBackupFolder = value;}
	}
	public string ResultFolder{
		get{return mResultFolder;}
		set{mResultFolder = value;}
	}
	public string Editor{
		get{return mEditor;}
		set{mEditor = value;}
	}
	public string SimulationFolder{
		get{return mSimulationFolder;}
		set{mSimulationFolder = value;}
	}

	public BasicConfig()
	{
		// コンストラクタ

		mBackup = true;				// バックアップ取る
		mBackupFolderDefault = true;
		mBackupFolderCustom = false;
		mResultFolderSamePlace = true;
		mResultFolderCustom = false;
		mMemoryWindow = true;		// メモリの初期値はtrue
		mMemoryStep1 = true;
		mMemoryStep3 = true;
		mEditorDefault = true;
		mEditorCustom = false;
		mSimulationFolderDefault = true;
		mSimulationFolderCustom = false;
		mSimulationFolderSamePlace = false;
		mAddBOM = false;			// 全て置換時にBOMを付ける
		mAddBOMIfExists = true;		// 全て置換時、ファイルがBOMつきならBOMも付ける=デフォルト
		mNotAddBOM = false;			// 全て置換時にBOMを付けない

		// Trailing backslashes are trimmed first so the separator is never doubled, e.g. a startup
		// path "C:\Tool\" gives "C:\Tool\Backup".
		mBackupFolder = Application.StartupPath.TrimEnd( new char[]{ '\\' }) + "\\Backup";	// バックアップフォルダの初期値
		mResultFolder = "";
		mEditor = "notepad.exe";
		mSimulationFolder = Application.StartupPath.TrimEnd( new char[]{ '\\' }) + "\\Simulation";
	}

	/// <summary>
	/// Normalises the flag groups in place so that at most one choice per group is set where the
	/// code forces it, and resets empty paths to defaults; WriteConfig calls it before writing.
	/// </summary>
	public void RegulateConfig()
	{
		// バックアップをとらない場合、専用ファイルの有無チェック状態、その中身も初期化
		if(!mBackup){
			// With backup off, the folder choice and path are reset so that no custom folder is
			// kept.
			mBackupFolderDefault = true;
			mBackupFolderCustom = false;
			mBackupFolder = Application.StartupPath.TrimEnd( new char[]{ '\\' }) + "\\Backup";
		}
		// チェックが入っていなければカスタムが有効
		if(mBackupFolderDefault){ mBackupFolderCustom = false; }else{ mBackupFolderCustom = true; }
		// フォルダが空なら書き出しても仕方ないのでデフォルトに戻しておく
		if(mBackupFolder == ""){ mBackupFolder = Application.StartupPath.TrimEnd( new char[]{ '\\' }) + "\\Backup"; }

		// 元ファイルフォルダにチェックなら出力先フォルダは初期化
		if(mResultFolderSamePlace){
			// Only the same-place case is normalised here; when ResultFolderSamePlace is false,
			// ResultFolderCustom and ResultFolder are left as they are.
			mResultFolderCustom = false;
			mResultFolder = "";
		}

		// エディタ
		// デフォルトならメモ帳
		if(mEditorDefault){ mEditor = "notepad.exe"; }
		// チェックが入っていなければカスタムが有効
		if(mEditorDefault){ mEditorCustom = false; }else{ mEditorCustom = true; }
		// エディタが空なら書き出しても仕方ないのでデフォルトに戻しておく
		if(mEditor == ""){ mEditor = "notepad.exe"; }

		// シミュレーションフォルダ
		if(mSimulationFolderDefault){				// デフォルトのフォルダ
			// The simulation branches are checked in order Default, Custom, SamePlace, so the
			// first true flag wins and clears the others; if none is true, nothing changes.
			mSimulationFolderCustom = false;
			mSimulationFolderSamePlace = false;
			mSimulationFolder = Application.StartupPath.TrimEnd( new char[]{ '\\' }) + "\\Simulation";
		}else if(mSimulationFolderCustom){			// 専用のフォルダ
			mSimulationFolderDefault = false;
			mSimulationFolderSamePlace = false;
		}else if(mSimulationFolderSamePlace){		// 元ファイルと同じ
			mSimulationFolderDefault = false;
			mSimulationFolderCustom = false;
		}
		// フォルダが空なら書き出しても仕方ないのでデフォルトに戻しておく
		if(mSimulationFolder == ""){ mSimulationFolder = Application.StartupPath.TrimEnd( new char[]{ '\\' }) + "\\Simulation"; }

		//BOM
		// 付けない
		if(mNotAddBOM){
			// The BOM checks run in order NotAddBOM, AddBOMIfExists, AddBOM, so earlier flags win:
			// with all three true, the first block clears the other two and only NotAddBOM
			// survives; with AddBOM and AddBOMIfExists both true, the second block clears AddBOM.
			mAddBOM = false;
			mAddBOMIfExists = false;
		}
		// ファイルに付いていればBOMをつける
		if(mAddBOMIfExists){
			mNotAddBOM = false;
			mAddBOM = false;
		}
		// 必ずBOMつける
		if(mAddBOM){
			mNotAddBOM = false;
			mAddBOMIfExists = false;
		}
	}

	/// <summary>
	/// Returns true on success; on any exception it fills pErrMsg with a fixed prefix plus the
	/// exception message and returns false, leaving display of the error to the caller.
	/// </summary>
	public bool WriteConfig(ref string pErrMsg)
	{
		// 書き込み状態に合わせて振舞いの整合性を取る
		RegulateConfig();
		// 基本設定ファイルにオブジェクトの状態を書き込む
		StreamWriter sw = null;		// 書き込みオブジェクト
		try {
			// 書き込みオブジェクトを作る
			// 書き込みオブジェクトはエラーのときも閉じる
			using (sw = File.CreateText(Application.StartupPath.TrimEnd( new char[]{ '\\' }) + "\\basic.cfg")) {
				// 書き込む
				sw.WriteLine("Backup=" + mBackup);
				sw.WriteLine("BackupFolderDefault=" + mBackupFolderDefault);
				sw.WriteLine("BackupFolderCustom=" + mBackupFolderCustom);
				sw.WriteLine("ResultFolderSamePlace=" + mResultFolderSamePlace);
				sw.WriteLine("ResultFolderCustom=" + mResultFolderCustom);
				sw.WriteLine("MemoryWindow=" + mMemoryWindow);
				sw.WriteLine("MemoryStep1=" + mMemoryStep1);
				sw.WriteLine("MemoryStep3=" + mMemoryStep3);
				sw.WriteLine("EditorDefault=" + mEditorDefault);
				sw.WriteLine("EditorCustom=" + mEditorCustom);
				sw.WriteLine("SimulationFolderDefault=" + mSimulationFolderDefault);
				sw.WriteLine("SimulationFolderCustom=" + mSimulationFolderCustom);
				sw.WriteLine("SimulationFolderSamePlace=" + mSimulationFolderSamePlace);
				sw.WriteLine("AddBOM=" + mAddBOM);
				sw.WriteLine("AddBOMIfExists=" + AddBOMIfExists);
				sw.WriteLine("NotAddBOM=" + mNotAddBOM);
				// Paths are written only when their custom choice is active (and, for backup, only
				// when backup is on), so default values never appear in the file.
				if(mBackup && mBackupFolderCustom){ sw.WriteLine("BackupFolder=" + mBackupFolder); }
				if(mResultFolderCustom){ sw.WriteLine("ResultFolder=" + mResultFolder); }
				if(mEditorCustom){ sw.WriteLine("Editor=" + mEditor); }
				if(mSimulationFolderCustom){ sw.WriteLine("SimulationFolder=" + mSimulationFolder); }
			}
		}catch(Exception E){
			// エラー情報を格納、戻り値もfalse
			// ここでは親プロセスにイベントを伝搬するだけ。
			// エラーダイアログは親プロセスで表示する
			pErrMsg = "基本設定ファイルに書き込めませんでした。\n\n" + E.Message;
			return false;
		}
		return true;
	}
}

// 文字セットファイル
public class CharsetConfig
{
	/// <summary>
	/// Stays null until PrepareCodePagesArray or the CodePages setter assigns it; it is not written
	/// by WriteConfig.
	/// </summary>
	private int[] mCodePages;				// 現在使用可能なコードページ一覧
	private int mDefaultCodePage;			// テキストファイル用を開くためのデフォルト文字コード
	private int mDefaultCRLF;				// 初期値の改行コード

	public int[] CodePages{
		get{return mCodePages;}
		set{mCodePages = value;}
	}
	public int DefaultCodePage{
		get{return mDefaultCodePage;}
		set{mDefaultCodePage = value;}
	}
	public int DefaultCRLF{
		get{return mDefaultCRLF;}
		set{mDefaultCRLF = value;}
	}

	public CharsetConfig()
	{
		// コンストラクタ
		mDefaultCodePage = 0;
		// Stored as the int value of the CRLF_PATTERN.CRLF member so it can be written as a
		// number.
		mDefaultCRLF = (int)CRLF_PATTERN.CRLF;
	}

	public void RegulateConfig()
	{
	}

	public bool WriteConfig(ref string pErrMsg)
	{
		// 書き込み状態に合わせて振舞いの整合性を取る
		RegulateConfig();
		// 文字セット設定ファイルにオブジェクトの状態を書き込む
		StreamWriter sw = null;		// 書き込みオブジェクト
		try {
			// 書き込みオブジェクトを作る
			// 書き込みオブジェクトはエラーのときも閉じる
			using (sw = File.CreateText(Application.StartupPath.TrimEnd( new char[]{ '\\' }) + "\\charset.cfg")) {
				// 書き込む
				sw.WriteLine("DefaultCodePage=" + mDefaultCodePage);
				sw.WriteLine("DefaultCRLF=" + mDefaultCRLF);
			}
		}catch(Exception E){
			// エラー情報を格納、戻り値もfalse
			// ここでは親プロセスにイベントを伝搬するだけ。
			// エラーダイアログは親プロセスで表示する
			pErrMsg = "文字セット設定ファイルに書き込めませんでした。\n\n" + E.Message;
			return false;
		}
		return true;
	}

	/// <summary>
	/// Array.Resize creates a new array of pCnt elements when mCodePages is null, and otherwise
	/// keeps existing values up to the new length; a negative pCnt throws.
	/// </summary>
	public void PrepareCodePagesArray(int pCnt)
	{
		// とりあえずバッファを取得
		Array.Resize(ref mCodePages,pCnt);
	}
}

// 一時設定
public class TemporarySetting
{
	/// <summary>
	/// Holds in-memory state shared between steps of one session; nothing here is written to a
	/// file.
	/// </summary>
	int mFileNum;		// 手順1のリスト数
	int mNextFileNum;	// 次に生成する手順1のindex番号
	int mMaxNum;		// 手順2のリスト数
	string mOldDir;		// 最後に開いたフォルダー
	bool mAscending;	// ソート順
	int mClickedColumn;	// ソートしたカラム列
	ListView mFileList;	// 手順1リスト
	ListView mPlanList;	// 手順2リスト
	/// <summary>
	/// Not set by the constructor, so it is null until results are assigned.
	/// </summary>
	ReplaceResult[] mResults;	// 置換結果
	string mUnsimulatedStr;		// 置換対象文字列
	string mSimulatedStr;		// 置換後文字列
	
	public int FileNum{
		get{return mFileNum;}
		set{mFileNum = value;}
	}

	public int NextFileNum{
		get{return mNextFileNum;}
		set{mNextFileNum = value;}
	}

	public int MaxNum{
		get{return mMaxNum;}
		set{mMaxNum = value;}
	}

	public string OldDir{
		get{return mOldDir;}
		set{mOldDir = value;}
	}

	public bool Ascending{
		get{return mAscending;}
		set{mAscending = value;}
	}

	public int ClickedColumn{
		get{return mClickedColumn;}
		set{mClickedColumn = value;}
	}

	public ListView FileList{
		get{return mFileList;}
		set{mFileList = value;}
	}

	public ListView PlanList{
		get{return mPlanList;}
		set{mPlanList = value;}
	}

	public ReplaceResult[] Results{
		get{return mResults;}
		set{mResults = value;}
	}

	public string UnsimulatedStr{
		get{return mUnsimulatedStr;}
		set{mUnsimulatedStr = value;}
	}

	public string SimulatedStr{
		get{return mSimulatedStr;}
		set{mSimulatedStr = value;}
	}

	public TemporarySetting()
	{
		mFileNum = 0;
		mNextFileNum = 0;
		mMaxNum = 0;
		mOldDir = "";
		mAscending = true;
		// -1 is the "no column clicked" value, matching ListViewItemComparer's default
		// path-then-name ordering.
		mClickedColumn = -1;
		mFileList = null;
		mPlanList = null;
		mUnsimulatedStr = "";
		mSimulatedStr = "";
	}
}

// フォルダ設定ファイル
public class FolderConfig
{
	private string mResultTSVFolder;		// 置換結果TSV保存先フォルダ
	private string mLastPlanFolder;			// 置換計画ファイル保存先フォルダ

	public string ResultTSVFolder{
		get{return mResultTSVFolder;}
		set{mResultTSVFolder = value;}
	}
	public string LastPlanFolder{
		get{return mLastPlanFolder;}
		set{mLastPlanFolder = value;}
	}

	public FolderConfig()
	{
		// コンストラクタ
		mResultTSVFolder = "";
		mLastPlanFolder = "";
	}

	public void RegulateConfig()
	{
	}

	public bool WriteConfig(ref string pErrMsg)
	{
		// 書き込み状態に合わせて振舞いの整合性を取る
		RegulateConfig();
		// フォルダ設定ファイルにオブジェクトの状態を書き込む
		StreamWriter sw = null;		// 書き込みオブジェクト
		try {
			// 書き込みオブジェクトを作る
			// 書き込みオブジェクトはエラーのときも閉じる
			using (sw = File.CreateText(Application.StartupPath.TrimEnd( new char[]{ '\\' }) + "\\folder.cfg")) {
				// 書き込む
				sw.WriteLine("ResultTSVFolder=" + mResultTSVFolder);
				sw.WriteLine("LastPlanFolder=" + mLastPlanFolder);
			}
		}catch(Exception E){
			// エラー情報を格納、戻り値もfalse
			// ここでは親プロセスにイベントを伝搬するだけ。
			// エラーダイアログは親プロセスで表示する
			pErrMsg = "フォルダ設定ファイルに書き込めませんでした。\n\n" + E.Message;
			return false;
		}
		return true;
	}
}

// 各子ダイアログ設定ファイル
public class ChildDialogConfig
{
	/// <summary>
	/// Protected so that derived dialog configs can set it from their own property setters.
	/// </summary>
	protected bool mExistsConfig;			// 設定ファイルが存在したか
	private int mWidth;						// 幅
	private int mHeight;					// 高さ
	private int mLeft;						// 左座標
	private int mTop;						// 上座標
	private bool mMaximized;				// 最大化
	private bool mMinimized;				// 最小化

	public bool ExistsConfig{
		get{return mExistsConfig;}
	}
	public int Width{
		get{return mWidth;}
		// Each setter also sets mExistsConfig, so ExistsConfig reports whether any value was
		// assigned after construction; constructors assign fields directly and so leave it false.
		set{mWidth = value; mExistsConfig = true;}
	}
	public int Height{
		get{return mHeight;}
		set{mHeight = value; mExistsConfig = true;}
	}
	public int Left{
		get{return mLeft;}
		set{mLeft = value; mExistsConfig = true;}
	}
	public int Top{
		get{return mTop;}
		set{mTop = value; mExistsConfig = true;}
	}
	public bool Maximized{
		get{return mMaximized;}
		set{mMaximized = value; mExistsConfig = true;}
	}
	public bool Minimized{
		get{return mMinimized;}
		set{mMinimized = value; mExistsConfig = true;}
	}

	public ChildDialogConfig()
	{
		mExistsConfig = false;
	}

	/// <summary>
	/// Copies the form's size, position and window state into this object through the properties,
	/// which also marks ExistsConfig true.
	/// </summary>
	public void SaveDialogConfig(Form pForm)
	{
		// 今の値で子ダイアログ設定クラスを更新
		Width  = pForm.Width;
		Height = pForm.Height;
		Left   = pForm.Left;
		Top    = pForm.Top;
		// A single WindowState cannot be both values, so at most one of Maximized and Minimized
		// ends up true here.
		if(pForm.WindowState == FormWindowState.Maximized){
			Maximized = true;
		}else{
			Maximized = false;
		}
		if(pForm.WindowState == FormWindowState.Minimized){
			Minimized = true;
		}else{
			Minimized = false;
		}
		
	}

	public void LoadDialogConfig(Form pForm)
	{
		// 子ダイアログ設定クラスの値でフォームを更新
		pForm.StartPosition = FormStartPosition.Manual;
		pForm.Width  = Width;
		pForm.Height = Height;
		pForm.Left   = Left;
		pForm.Top    = Top;
		// If both flags were set, the minimized block runs last and its state is the one kept.
		if(Maximized){
			pForm.WindowState = FormWindowState.Maximized;
			// After switching state, location and size are reassigned from RestoreBounds.
			pForm.Location = pForm.RestoreBounds.Location;
			pForm.Size = pForm.RestoreBounds.Size;
		}
		if(Minimized){
			pForm.WindowState = FormWindowState.Minimized;
			pForm.Location = pForm.RestoreBounds.Location;
			pForm.Size = pForm.RestoreBounds.Size;
		}
	}
}

public class MultiLineDialogConfig : ChildDialogConfig
{
	private int mCRLF;						// 改行コード
	private bool mQuot;						// クォート化する
	public int CRLF{
		get{return mCRLF;}
		set{mCRLF = value; mExistsConfig = true;}
	}
	public bool Quot{
		get{return mQuot;}
		set{mQuot = value; mExistsConfig = true;}
	}
	public MultiLineDialogConfig()
	{
		// Defaults are assigned to the fields rather than through the properties, so a new
		// instance still reports ExistsConfig as false.
		mCRLF = 3;
		mQuot = true;
	}
}

public class ResultDialogConfig : ChildDialogConfig
{
	private int mTab;						// 表示しているタブ
	public int Tab{
		get{return mTab;}
		set{mTab = value; mExistsConfig = true;}
	}
	public ResultDialogConfig()
	{
		mTab = 0;
	}
}

public class SelectionDialogConfig : ChildDialogConfig
{
	private bool mQuot;						// クォート化する
	public bool Quot{
		get{return mQuot;}
		set{mQuot = value; mExistsConfig = true;}
	}
	public SelectionDialogConfig()
	{
		mQuot = true;
	}
}

public class SimulationDialogConfig : ChildDialogConfig
{
	private bool mVertical;			// 行ごとに
	private bool mHorizontal;		// すべて
	private bool mSyncScroll;		// スクロール連動
	public bool Vertical{
		get{return mVertical;}
		set{mVertical = value; mExistsConfig = true;}
	}
	public bool Horizontal{
		get{return mHorizontal;}
		set{mHorizontal = value; mExistsConfig = true;}
	}
	public bool SyncScroll{
		get{return mSyncScroll;}
		set{mSyncScroll = value; mExistsConfig = true;}
	}
	public SimulationDialogConfig()
	{
		mVertical = true;
		mHorizontal = false;
		mSyncScroll = true;
	}
}

/// <summary>
/// Adds no members; it keeps the same options as SimulationDialogConfig under a separate type.
/// </summary>
public class SimulationDialogAdvanceConfig : SimulationDialogConfig
{
	public SimulationDialogAdvanceConfig()
	{
	}
}

public class ZoomDialogConfig : ChildDialogConfig
{
	private Font mContentFont;				// コンテンツに使っていたフォント
	public Font ContentFont{
		get{return mContentFont;}
		set{mContentFont = value; mExistsConfig = true;}
	}
	public ZoomDialogConfig()
	{
		// No font until one is assigned through ContentFont.
		mContentFont = null;
	}
}

// ソート用クラス
public class ListViewItemComparer : IComparer
{
	private int mCol;
	private bool mAsc;
	/// <summary>
	/// Returns -1, 0 or 1; Math.Sign normalises every comparison so the final negation for
	/// descending order stays in that range.
	/// </summary>
	public virtual int Compare(Object x, Object y)
	{
		int result = 0;				// 比較結果を保持する
		ListViewItem itemX = null;	// 比較対象①
		ListViewItem itemY = null;	// 比較対象②
		string xStr = null;			// 比較対象①(文字列型)
		string yStr = null;			// 比較対象②(文字列型)
		int pathRes = 0;			// パス(同じならファイル名)比較結果

		// ソート対象を取り出す
		itemX = x as ListViewItem;
		itemY = y as ListViewItem;
		// 調べる前に「ファイルの相対パス」サブアイテムを比較しておく
		pathRes = Math.Sign(String.Compare(itemX.SubItems[3].Text,itemY.SubItems[3].Text));
		if(pathRes == 0){
			// 次は「ファイル名」サブアイテムを比較しておく
			pathRes = Math.Sign(String.Compare(itemX.SubItems[0].Text,itemY.SubItems[0].Text));
		}
		// 今回のソート列によって比較対象を決める
		if(mCol == -1){
			// 通常ソート(パス(親子兄弟ディレクトリ) > ファイル名)
			result = Math.Sign(pathRes);
		}else if(mCol == 1){
			// in.txt列のソート
			// 「,」を取り除き文字列長20で右寄せパディング
			xStr = itemX.SubItems[mCol].Text.Replace(",","").PadLeft(20,'0');
			yStr = itemY.SubItems[mCol].Text.Replace(",","").PadLeft(20,'0');
			result = Math.Sign(String.Compare(xStr,yStr));
			// 比較結果が同じ場合は通常ソート(パス(親子兄弟) > ファイル名)へ進む
			if(result == 0){
				result = Math.Sign(pathRes);
			}
		}else{
			// 通常ソート
			result = Math.Sign(String.Compare(itemX.SubItems[mCol].Text,itemY.SubItems[mCol].Text));
			if(result == 0){
				// 比較結果が同じ場合は通常ソート(パス(親子兄弟) > ファイル名)へ進む
				result = Math.Sign(pathRes);
			}
		}
		// 降順
		if(!mAsc){ result *= -1; }
		return result;
	}
	public ListViewItemComparer(int pColumn,bool pAscending)
	{
		// 呼び出し時のソート列を設定
		mCol = pColumn;
		mAsc = pAscending;
	}
	/// <summary>
	/// With no arguments it sorts ascending by path then file name, the same as column -1.
	/// </summary>
	public ListViewItemComparer()
	{
		// とりあえず初期状態ソートを設定
		mCol = -1;
		mAsc = true;
	}
}
