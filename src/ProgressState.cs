/*
 * ProgressState carries a state code and message from a background worker to the UI thread. Its
 * one unmanaged byte starts at 0, and the UI handler sets it to 1 once the report is handled.
 * CompleteState carries whether a worker's result is applied and the result object.
 */
using System;
using System.Runtime.InteropServices;

// バックグラウンド処理からUIスレッドへの進捗報告
public unsafe class ProgressState
{
	public const int MODE_START_VALUE = 0;		// 処理開始(チェックされた行のコピー)
	public const int MODE_SHOW_VALUE = 1;		// 進捗表示
	public const int MODE_END_SHOW_VALUE = 4;	// メッセージを表示して終了
	public const int MODE_ERROR = 5;
	public const int MODE_LOG = 6;
	public const int MODE_ADDTHREADEND = 7;
	public const int MODE_EXECTHREADEND = 8;

	private int mState;						// 状態
	private string mMessage;				// メッセージ
	private byte* mProgressEnd;				// UI側の処理が終わったら1(このオブジェクトが確保した1バイト)

	public int State{
		get{return mState;}
	}
	public string Message{
		get{return mMessage;}
	}
	public byte* ProgressEnd{
		get{return mProgressEnd;}
	}

	public ProgressState(int pState) : this(pState, "")
	{
	}

	public ProgressState(int pState, string pMessage)
	{
		mState = pState;
		mMessage = pMessage;
		// Unmanaged memory is not moved by garbage collection, so the raw pointer returned by
		// ProgressEnd stays valid while the worker polls it.
		mProgressEnd = (byte*)Marshal.AllocHGlobal(1);
		*mProgressEnd = 0;
	}

	~ProgressState()
	{
		// The byte is released only when this object is collected, so anyone holding the pointer
		// must keep the ProgressState reachable too.
		Marshal.FreeHGlobal((IntPtr)mProgressEnd);
	}
}

// バックグラウンド処理の結果
public class CompleteState
{
	private bool mState;					// 結果を反映するか
	private object mArgument;				// 処理結果(失敗したファイルの一覧、置換結果など)

	public bool State{
		get{return mState;}
		set{mState = value;}
	}
	public object Argument{
		get{return mArgument;}
		set{mArgument = value;}
	}

	public CompleteState()
	{
		// A new result defaults to being applied; the shown workers set State to false on failure.
		mState = true;
		mArgument = null;
	}
}
