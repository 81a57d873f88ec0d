// 改行文字の種類(ReplAceUtility.CRLFString)
public enum CRLF_PATTERN
{
	/// <summary>
	/// 0 is the default of an int field, so a fresh ReplaceResult's ToCRLF equals NOCHANGE when
	/// cast.
	/// </summary>
	NOCHANGE = 0,			// なし(不明)
	CR = 1,
	LF = 2,
	CRLF = 3,
	DIRTY_CR_LF_CRLF = 4,	// 混在(CR+LF,CR,LF)
	DIRTY_CR_CRLF = 5,		// 混在(CR+LF,CR)
	DIRTY_LF_CRLF = 6,		// 混在(CR+LF,LF)
	DIRTY_CR_LF = 7			// 混在(CR,LF)
}

// 置換結果(置換パターン、文字セット変換、改行文字変換ごとに1件)
public class ReplaceResult
{
	/// <summary>
	/// Each field starts as null or 0 until set, and no setter checks its value.
	/// </summary>
	private string mFileName;				// ファイル名
	private string mPlace;					// 場所(フォルダ)
	private int mMatchedCount;				// 置換箇所
	private string mComment;				// コメント
	private int mToCodepage;				// 処理後のコードページ
	private string mToCharset;				// 処理後の文字セット名
	/// <summary>
	/// Stored as int, not CRLF_PATTERN, so values outside the enum are accepted.
	/// </summary>
	private int mToCRLF;					// 処理後の改行文字

	public string FileName{
		get{return mFileName;}
		set{mFileName = value;}
	}
	public string Place{
		get{return mPlace;}
		set{mPlace = value;}
	}
	public int MatchedCount{
		get{return mMatchedCount;}
		set{mMatchedCount = value;}
	}
	public string Comment{
		get{return mComment;}
		set{mComment = value;}
	}
	public int ToCodepage{
		get{return mToCodepage;}
		set{mToCodepage = value;}
	}
	public string ToCharset{
		get{return mToCharset;}
		set{mToCharset = value;}
	}
	public int ToCRLF{
		get{return mToCRLF;}
		set{mToCRLF = value;}
	}
}
