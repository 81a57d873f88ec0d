/*
 * Static helpers behind a multi-file text replace: plan rows from a list view are compiled into
 * Regex objects and replacement strings (CompilePlan, CompileRegex, CompileReplace), and
 * ExecuteReplace then runs them on one file at a time. For each file it resolves file-name tags,
 * substitutes matches with sequence numbers, applies case, width and kana conversions, converts
 * line endings and the charset, and writes the bytes after an optional backup. Conversion blocks
 * travel from CompileConvertReplace to ConvertString by the MARK_CONV character, which wraps each
 * block in numbered tags inside the replaced text. Work on a BackgroundWorker talks to the UI
 * through two helpers: WaitingProgress, which blocks until the receiver flags a report as handled,
 * and Canceled, which decides whether the worker's result stays readable. The rest saves and loads
 * plans as XML or tab-separated text, restores or deletes backups kept in a folder that mirrors
 * the source paths, and handles small form chores.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Microsoft.VisualBasic;
using Repl_Ace;

public
unsafe partial class ReplAceUtility
{
    /// <summary>
    /// Marks where a conversion block opens and closes: CompileConvertReplace writes it into the
    /// compiled replacement, so it lands in the replaced text, where ConvertString finds the blocks
    /// by it and removes it with them.
    /// </summary>
    private const Char MARK_CONV = '\uFFFF';

    /// <summary>
    /// Only picks a VbStrConv mode in ConvertString(String, UInt32); the values are not passed to
    /// any call here.
    /// </summary>
    private enum LCMapFlags : uint
    {
        LCMAP_HIRAGANA  = 0x00100000,
        LCMAP_KATAKANA  = 0x00200000,
        LCMAP_HALFWIDTH = 0x00400000,
        LCMAP_FULLWIDTH = 0x00800000
    }

    /// <summary>
    /// Used by CloseChildWindow to raise the parent window before a child is closed.
    /// </summary>
    [DllImport("user32.dll")]
    private static extern Boolean BringWindowToTop(IntPtr hWnd);

    /// <summary>
    /// Display text for a CRLF_PATTERN value such as DetectCRLF returns; an unknown value reads the
    /// same as NOCHANGE.
    /// </summary>
    public static String CRLFString(Int32 pCRLF)
    {
        switch (pCRLF)
        {
            case (int)CRLF_PATTERN.NOCHANGE:            return "なし(不明)";
            case (int)CRLF_PATTERN.CR:                  return "CR(\\r)";
            case (int)CRLF_PATTERN.LF:                  return "LF(\\n)";
            case (int)CRLF_PATTERN.CRLF:                return "CR+LF(\\r\\n)";
            case (int)CRLF_PATTERN.DIRTY_CR_LF_CRLF:    return "混在(CR+LF,CR,LF)";
            case (int)CRLF_PATTERN.DIRTY_CR_CRLF:       return "混在(CR+LF,CR)";
            case (int)CRLF_PATTERN.DIRTY_LF_CRLF:       return "混在(CR+LF,LF)";
            case (int)CRLF_PATTERN.DIRTY_CR_LF:         return "混在(CR,LF)";
            default:                                    return "なし(不明)";
        }
    }

    /// <summary>
    /// The line ending of a text (CRLF_PATTERN): none, one kind, or the mixture found.
    /// </summary>
    public static Int32 DetectCRLF(String pStr)
    {
        // A CRLF pair counts only as CRLF: the lookahead and lookbehind keep its CR and its LF out
        // of the lone CR and lone LF tests. For "a\r\nb\nc" the flags are CRLF and LF, giving
        // DIRTY_LF_CRLF.
        Boolean bCRLF = pStr.Contains("\r\n");
        Boolean bCR = Regex.IsMatch(pStr, "\r(?!\n)");
        Boolean bLF = Regex.IsMatch(pStr, "(?<!\r)\n");

        // The three-way mixture is tested first and the pairs before the single kinds, so a text
        // is reported as the widest mix it holds.
        if (bCRLF && bCR && bLF)
        {
            return (Int32)CRLF_PATTERN.DIRTY_CR_LF_CRLF;
        }
        else if (bCRLF && bCR)
        {
            return (Int32)CRLF_PATTERN.DIRTY_CR_CRLF;
        }
        else if (bCRLF && bLF)
        {
            return (Int32)CRLF_PATTERN.DIRTY_LF_CRLF;
        }
        else if (bCR && bLF)
        {
            return (Int32)CRLF_PATTERN.DIRTY_CR_LF;
        }
        else if (bCRLF)
        {
            return (Int32)CRLF_PATTERN.CRLF;
        }
        else if (bCR)
        {
            return (Int32)CRLF_PATTERN.CR;
        }
        else if (bLF)
        {
            return (Int32)CRLF_PATTERN.LF;
        }
        // Reached for an empty text or one with no line break at all.
        return (Int32)CRLF_PATTERN.NOCHANGE;
    }

    /// <summary>
    /// Turns each conversion opened by ${CONV_Kind and closed by its matching "}" into MARK_CONV +
    /// KindN, the inner text, KindN + MARK_CONV, N being a number given to the blocks in the order
    /// they open; null with pErrMsg set when a conversion is left open or the scan throws.
    /// </summary>
    public static String CompileConvertReplace(String pReplace, ref String pErrMsg)
    {
        String          sResult = null;

        String          sMarkCnv = null;

        Int32           lDepth = 0;
        List<String>    sKakko = null;

        try
        {
            sResult = pReplace;

            // The lookbehind leaves "$${CONV_…" alone, as "$$" stands for a literal dollar in
            // substitution text. Only the opener is replaced and its "{" goes with it, so the
            // later "}" is matched in the scan below.
            sResult = Regex.Replace(sResult, "(?<!\\$)" + Regex.Escape("${CONV_Upper"), MARK_CONV + "Upper");
            sResult = Regex.Replace(sResult, "(?<!\\$)" + Regex.Escape("${CONV_Lower"), MARK_CONV + "Lower");
            sResult = Regex.Replace(sResult, "(?<!\\$)" + Regex.Escape("${CONV_Narrow"), MARK_CONV + "Narrow");
            sResult = Regex.Replace(sResult, "(?<!\\$)" + Regex.Escape("${CONV_Wide"), MARK_CONV + "Wide");
            sResult = Regex.Replace(sResult, "(?<!\\$)" + Regex.Escape("${CONV_Hiragana"), MARK_CONV + "Hiragana");
            sResult = Regex.Replace(sResult, "(?<!\\$)" + Regex.Escape("${CONV_Katakana"), MARK_CONV + "Katakana");

            // sKakko is a stack of open braces: a conversion pushes its tag, a plain "{" pushes
            // "", and each "}" pops one. lDepth only grows, so every tag is distinct even among
            // siblings, and ConvertString can pair each closing tag with its own opening by
            // backreference.
            sMarkCnv = "";
            sKakko = new List<String>();
            lDepth = 0;

            for (Int32 i = 0; i < sResult.Length; i++)
            {
                // After the marker the kind name is read and numbered. For "${CONV_Upper($1)}"
                // this writes the marker and "Upper0" and skips the name; the later "}" adds
                // "Upper0" and the marker. Each test reads as many characters as its name, so a
                // marker too close to the end makes Substring throw, which the catch reports.
                if (sResult[i] == MARK_CONV)
                {
                    sMarkCnv += sResult[i];
                    if (sResult.Substring(i + 1, "Upper".Length) == "Upper")
                    {
                        sMarkCnv += "Upper" + lDepth.ToString();
                        i += "Upper".Length;
                        sKakko.Add("Upper" + lDepth.ToString());
                        lDepth++;
                    }
                    else if (sResult.Substring(i + 1, "Lower".Length) == "Lower")
                    {
                        sMarkCnv += "Lower" + lDepth.ToString();
                        i += "Lower".Length;
                        sKakko.Add("Lower" + lDepth.ToString());
                        lDepth++;
                    }
                    else if (sResult.Substring(i + 1, "Narrow".Length) == "Narrow")
                    {
                        sMarkCnv += "Narrow" + lDepth.ToString();
                        i += "Narrow".Length;
                        sKakko.Add("Narrow" + lDepth.ToString());
                        lDepth++;
                    }
                    else if (sResult.Substring(i + 1, "Wide".Length) == "Wide")
                    {
                        sMarkCnv += "Wide" + lDepth.ToString();
                        i += "Wide".Length;
                        sKakko.Add("Wide" + lDepth.ToString());
                        lDepth++;
                    }
                    else if (sResult.Substring(i + 1, "Hiragana".Length) == "Hiragana")
                    {
                        sMarkCnv += "Hiragana" + lDepth.ToString();
                        i += "Hiragana".Length;
                        sKakko.Add("Hiragana" + lDepth.ToString());
                        lDepth++;
                    }
                    else if (sResult.Substring(i + 1, "Katakana".Length) == "Katakana")
                    {
                        sMarkCnv += "Katakana" + lDepth.ToString();
                        i += "Katakana".Length;
                        sKakko.Add("Katakana" + lDepth.ToString());
                        lDepth++;
                    }
                    // A marker followed by none of the names is copied alone and opens nothing.
                    continue;
                }
                // An escaped brace is copied as its two characters and leaves the stack alone;
                // Regex.Unescape in CompileReplace later reduces "\{" to "{".
                if (i < sResult.Length - 1)
                {
                    if (sResult.Substring(i, 2) == "\\{" || sResult.Substring(i, 2) == "\\}")
                    {
                        sMarkCnv += sResult.Substring(i, 2);
                        i++;
                        continue;
                    }
                }
                
                // A plain "{" pushes an empty entry so its "}" stays a plain brace; this keeps a
                // group reference such as ${name} inside a conversion from closing it.
                if (sResult.Substring(i, 1) == "{")
                {
                    sMarkCnv += sResult.Substring(i, 1);
                    sKakko.Add("");
                }
                else if (sResult.Substring(i, 1) == "}")
                {
                    // A "}" with nothing open is copied as it is; one that closes a conversion is
                    // written as its tag followed by the marker.
                    if (sKakko.Count != 0)
                    {
                        if (sKakko[sKakko.Count - 1] == "")
                        {
                            sMarkCnv += sResult.Substring(i, 1);
                        }
                        else
                        {
                            sMarkCnv += sKakko[sKakko.Count - 1] + MARK_CONV;
                        }
                        sKakko.RemoveAt(sKakko.Count - 1);
                    }
                    else
                    {
                        sMarkCnv += sResult.Substring(i, 1);
                    }
                }
                else
                {
                    sMarkCnv += sResult.Substring(i, 1);
                }
            }
            sResult = sMarkCnv;

            // Only an open conversion is an error; a plain "{" left open stays as text.
            if (sKakko.Count != 0)
            {
                foreach (String sCheck in sKakko.ToArray())
                {
                    if (sCheck != "")
                    {
                        pErrMsg = "変換パターン構築に失敗しました。以下の内容を確認してください。\n\n対応する閉じカッコ( } )がありません。";
                        return null;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            pErrMsg = "変換パターン構築に失敗しました。以下の内容を確認してください。\n\n" + ex.Message;
            return null;
        }

        return sResult;
    }

    /// <summary>
    /// Replaces the ${EXTEND_File…} tags of a replacement with parts of pPath; null with pErrMsg
    /// set when a step throws.
    /// </summary>
    public static String CompileExtendFileReplace(String pReplace, String pPath, ref String pErrMsg)
    {
        String          sResult = null;

        String          sDir = null;
        String          sParentDir = null;

        try
        {
            sResult = pReplace;

            // The folder tag takes the last folder name. For "C:\data\logs\a.txt" the parent is
            // "C:\data", 7 characters, so the name starts at 8: "logs". For "C:\data\a.txt" the
            // parent is the root "C:\", trimmed to "C:" so that the cut at 3 gives "data". A file
            // directly in a root gets the root itself.
            sDir = Path.GetDirectoryName(pPath);
            if (sDir == Path.GetPathRoot(pPath))
            {
                sParentDir = sDir;
            }
            else
            {
                sParentDir = sDir.Substring(Path.GetDirectoryName(sDir).TrimEnd('\\').Length + 1);
            }

            // The names go into substitution text twice (here and at the match), so each '$' in
            // a file name or folder is doubled twice to stay literal.
            sResult = Regex.Replace(sResult, "(?<!\\$)" + Regex.Escape("${EXTEND_FileOnly}"), Path.GetFileName(pPath).Replace("$", "$$$$"));
            // This tag and ${EXTEND_FileOnly} both give the name with its extension. Each pattern
            // includes the closing brace, so ${EXTEND_File} does not touch ${EXTEND_FileNoExt},
            // and the order of these lines does not matter.
            sResult = Regex.Replace(sResult, "(?<!\\$)" + Regex.Escape("${EXTEND_File}"), Path.GetFileName(pPath).Replace("$", "$$$$"));
            sResult = Regex.Replace(sResult, "(?<!\\$)" + Regex.Escape("${EXTEND_FileNoExt}"), Path.GetFileNameWithoutExtension(pPath).Replace("$", "$$$$"));
            sResult = Regex.Replace(sResult, "(?<!\\$)" + Regex.Escape("${EXTEND_FileFullPath}"), Path.GetFullPath(pPath).Replace("$", "$$$$"));
            // The extension without its dot, or "" for a file that has none.
            sResult = Regex.Replace(sResult, "(?<!\\$)" + Regex.Escape("${EXTEND_FileExt}"), Path.GetExtension(pPath).TrimStart('.').Replace("$", "$$$$"));

            sResult = Regex.Replace(sResult, "(?<!\\$)" + Regex.Escape("${EXTEND_FileDirectory}"), sDir.Replace("$", "$$$$"));
            sResult = Regex.Replace(sResult, "(?<!\\$)" + Regex.Escape("${EXTEND_FileFolder}"), sParentDir.Replace("$", "$$$$"));
        }
        catch (Exception ex)
        {
            pErrMsg = "ファイル名置換パターン構築に失敗しました。以下の内容を確認してください。\n\n" + ex.Message;
            return null;
        }

        return sResult;
    }

    /// <summary>
    /// Builds the Regex for one plan row, or returns null with the exception message in pErrMsg
    /// when the pattern does not parse.
    /// </summary>
    public static Regex CompileRegex(String pPattern, Boolean pICase, Boolean pRegex, Boolean pMultiLine, Boolean pLFIsChar, ref String pErrMsg)
    {
        RegexOptions oOptions;

        Regex           oRegex = null;

        try
        {
            oOptions = RegexOptions.Compiled;

            // pICase true keeps matching case-sensitive; false sets the options to IgnoreCase with
            // CultureInvariant.
            if (!pICase)
            {
                // 大小区別なし
                oOptions = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;
            }

            if (pRegex)
            {
                // Multiline wins when both flags are set; Singleline is then not added.
                if (pMultiLine)
                {
                    // . は改行文字以外の任意の一文字
                    // ^ と $ は行の初めと行の終わり
                    oOptions |= RegexOptions.Multiline;
                }
                else if (pLFIsChar)
                {
                    // . は改行文字を含む任意の一文字
                    // ^ と $ は文字列の最初から最後まで
                    oOptions |= RegexOptions.Singleline;
                }

                // 正規表現の解釈
                oRegex = new Regex(pPattern, oOptions);
            }
            else
            {
                // 普通の文字列の扱い
                oRegex = new Regex(Regex.Escape(pPattern), oOptions);
            }
        }
        catch (Exception ex)
        {
            // The parse error's message without a heading; CompilePlan adds the heading and the
            // row's sequence.
            pErrMsg = ex.Message;
            return null;
        }

        return oRegex;
    }

    /// <summary>
    /// Regex mode compiles the conversion blocks, then Regex.Unescape turns escapes such as \t or
    /// \n into their characters while '$' references stay for substitution. Plain mode doubles each
    /// '$' so the text goes in literally: "$1" becomes "$$1" and yields "$1". That doubling also
    /// puts a '$' before every ${EXTEND_…} tag, so the lookbehinds elsewhere leave such tags as
    /// typed.
    /// </summary>
    public static String CompileReplace(String pReplace, Boolean pRegex, ref String pErrMsg)
    {
        String  sResult = null;

        try
        {
            if (pRegex)
            {
                sResult = CompileConvertReplace(pReplace, ref pErrMsg);
                if (sResult != null)
                {
                    // A lone backslash at the end makes Unescape throw, which comes back through
                    // pErrMsg.
                    sResult = Regex.Unescape(sResult);
                }
            }
            else
            {
                sResult = Regex.Replace(pReplace, @"\$", "$$$$");
            }
        }
        catch (Exception ex)
        {
            pErrMsg = ex.Message;
            return null;
        }

        return sResult;
    }

    /// <summary>
    /// Returns the comment as given and leaves pErrMsg unchanged.
    /// </summary>
    public static String CompileComment(String pComment, ref String pErrMsg)
    {
        return pComment;
    }

    /// <summary>
    /// Compiles the rows of a plan (columns as in the plan list) for ExecuteReplace; false, with
    /// the message to show, when a pattern or a replacement does not compile.
    /// </summary>
    public static Boolean CompilePlan(ListViewItem[] pPlans, out Regex[] pRegex, out String[] pReplace, out String[] pComment, out String pErrMsg)
    {
        Boolean bRegex;

        pRegex = new Regex[pPlans.Length];
        pReplace = new String[pPlans.Length];
        pComment = new String[pPlans.Length];
        pErrMsg = "";
        for (Int32 i = 0; i < pPlans.Length; i++)
        {
            // Column 0 is the sequence, 1 the pattern, 2 the replacement, 3 case, 4 regex, 5
            // multiline, 6 singleline and 7 the comment; a flag is set only when its cell is
            // exactly "○".
            bRegex = pPlans[i].SubItems[4].Text == "○";
            pRegex[i] = CompileRegex(pPlans[i].SubItems[1].Text, pPlans[i].SubItems[3].Text == "○", bRegex,
                                     pPlans[i].SubItems[5].Text == "○", pPlans[i].SubItems[6].Text == "○", ref pErrMsg);
            if (pRegex[i] == null)
            {
                // The first failing row stops the compile; the arrays then hold the rows before
                // it, and that row's entry is null.
                pErrMsg = "検索文字列に誤りがあります。(順序 " + pPlans[i].Text + ")\n\n" + pErrMsg;
                return false;
            }
            pReplace[i] = CompileReplace(pPlans[i].SubItems[2].Text, bRegex, ref pErrMsg);
            if (pReplace[i] == null)
            {
                pErrMsg = "置換文字列に誤りがあります。(順序 " + pPlans[i].Text + ")\n\n" + pErrMsg;
                return false;
            }
            pComment[i] = CompileComment(pPlans[i].SubItems[7].Text, ref pErrMsg);
        }
        return true;
    }

    /// <summary>
    /// Runs one rule by wrapping it in one-element arrays for the overload below.
    /// </summary>
    public static Int32 ExecuteReplace(BackgroundWorker         pBackgroundWorker,
                                       DoWorkEventArgs          pDoWorkEventArgs,
                                       Boolean                  pNeedsResultAfterCancel,
                                       String                   pPath,
                                       String                   pResultFolder,
                                       String                   pBackupFolder,
                                       Int32                    pFromCodePage,
                                       Int32                    pToCodePage,
                                       Int32                    pFromCRLF,
                                       Int32                    pToCRLF,
                                       Boolean                  pAddBOM,
                                       Boolean                  pAddBOMIfExists,
                                       Regex                    pRegex,
                                       String                   pReplace,
                                       String                   pComment,
                                       Boolean                  pForce,
                                       Boolean                  pSimulation,
                                       out String               pUnsimulatedStr,
                                       out String               pSimulatedStr,
                                       out ReplaceResult[]      pResults,
                                       out String               pErrMsg)
    {
        Regex[]  oRegex = { pRegex };
        String[] sReplace = { pReplace };
        String[] sComment = { pComment };

        return ExecuteReplace(pBackgroundWorker, pDoWorkEventArgs, pNeedsResultAfterCancel, pPath, pResultFolder, pBackupFolder, pFromCodePage, pToCodePage, pFromCRLF, pToCRLF, pAddBOM, pAddBOMIfExists, oRegex, sReplace, sComment, pForce, pSimulation, out pUnsimulatedStr, out pSimulatedStr, out pResults, out pErrMsg);
    }

    /// <summary>
    /// Runs every rule on one file. It returns 0 when done with pResults set, 1 on an error with
    /// pErrMsg set, and 2 when stopped before a rule. pUnsimulatedStr is the decoded text as read;
    /// pSimulatedStr is the text after all rules and the line-ending change, before encoding. With
    /// pSimulation nothing is written, so these and pResults show what would change.
    /// </summary>
    public static Int32 ExecuteReplace(BackgroundWorker         pBackgroundWorker,
                                       DoWorkEventArgs          pDoWorkEventArgs,
                                       Boolean                  pNeedsResultAfterCancel,
                                       String                   pPath,
                                       String                   pResultFolder,
                                       String                   pBackupFolder,
                                       Int32                    pFromCodePage,
                                       Int32                    pToCodePage,
                                       Int32                    pFromCRLF,
                                       Int32                    pToCRLF,
                                       Boolean                  pAddBOM,
                                       Boolean                  pAddBOMIfExists,
                                       Regex[]                  pRegex,
                                       String[]                 pReplace,
                                       String[]                 pComment,
                                       Boolean                  pForce,
                                       Boolean                  pSimulation,
                                       out String               pUnsimulatedStr,
                                       out String               pSimulatedStr,
                                       out ReplaceResult[]      pResults,
                                       out String               pErrMsg)
    {
        Byte[]              bSrc = null;
        Byte[]              bPreamble = null;
        Byte[]              bBody = null;
        Byte[]              bDst = null;
        Boolean             bHadBOM = false;
        Boolean             bChanged = false;
        Boolean             bCharsetChanged = false;
        Boolean             bCharsetRefused = false;
        Boolean             bCRLFChanged = false;
        Encoding            oFromEnc = null;
        Encoding            oToEnc = null;
        String              sText = null;
        String              sConverted = null;
        String              sReplace = null;
        String              sDstPath = null;
        Int32               lCount = 0;
        Int32               lToCRLF = 0;
        List<ReplaceResult> oResults = new List<ReplaceResult>();

        pUnsimulatedStr = null;
        pSimulatedStr = null;
        pResults = null;
        pErrMsg = "";

        try
        {
            // The whole file is read at once; decoding, replacing and encoding all work on it in
            // memory.
            bSrc = File.ReadAllBytes(pPath);
        }
        catch (Exception ex)
        {
            pErrMsg = "ファイルを読み込めません。\n\n" + pPath + "\n\n" + ex.Message;
            return 1;
        }

        try
        {
            // A byte order mark of the source encoding is noted and kept out of the text.
            oFromEnc = Encoding.GetEncoding(pFromCodePage);
            // A code page with an empty preamble never counts as having a BOM. Where the bytes
            // match, decoding starts past them: a three-byte preamble gives offset 3 and length
            // bSrc.Length - 3.
            bPreamble = oFromEnc.GetPreamble();
            bHadBOM = StartsWith(bSrc, bPreamble);
            sText = oFromEnc.GetString(bSrc, bHadBOM ? bPreamble.Length : 0, bSrc.Length - (bHadBOM ? bPreamble.Length : 0));
            pUnsimulatedStr = sText;

            // Rules run in plan order, each on the output of the previous one. With
            // !pNeedsResultAfterCancel the Cancel flag is set, which makes the completed event
            // report a cancel and its Result unreadable; a caller that still needs the result gets
            // the stop without the flag.
            for (Int32 i = 0; i < pRegex.Length; i++)
            {
                // A file stopped part-way is not written.
                if (Canceled(pBackgroundWorker, pDoWorkEventArgs, !pNeedsResultAfterCancel))
                {
                    return 2;
                }

                // File-name tags depend on pPath, so they are resolved here for each file, not
                // once in CompilePlan.
                sReplace = CompileExtendFileReplace(pReplace[i], pPath, ref pErrMsg);
                if (sReplace == null)
                {
                    return 1;
                }
                sText = ReplaceMatches(pRegex[i], sText, sReplace, out lCount);
                // Conversion runs over the whole text only when the replacement holds a marker.
                // Pattern (\w+) with ${CONV_Upper($1)} compiles to marker, Upper0($1)Upper0,
                // marker. The match "abc" becomes marker, Upper0(abc)Upper0, marker, and
                // ConvertString turns that into "ABC".
                if (sReplace.IndexOf(MARK_CONV) >= 0)
                {
                    sText = ConvertString(sText, sReplace);
                }
                // One result per rule, also when it matched nothing; the target charset, line
                // ending and place are filled in further down.
                oResults.Add(NewResult(pPath, lCount, pComment[i]));
                bChanged = bChanged || lCount > 0;

                // WaitingProgress needs a worker, so without one no report is sent; with one, each
                // rule's report blocks until the receiver has handled it.
                if (pBackgroundWorker != null)
                {
                    WaitingProgress(pBackgroundWorker, new ProgressState(pSimulation ? ProgressState.MODE_SHOW_VALUE : 3, "置換パターン " + (i + 1).ToString() + " / " + pRegex.Length.ToString() + " 処理済"));
                }
            }

            // 改行文字変換
            if (pToCRLF >= (Int32)CRLF_PATTERN.CR && pToCRLF <= (Int32)CRLF_PATTERN.CRLF && pToCRLF != pFromCRLF)
            {
                // The alternation tries "\r\n" first, so a CRLF pair becomes one ending and not
                // two, and every kind is normalized: "a\r\nb\rc" to LF gives "a\nb\nc". pFromCRLF
                // is the setting passed in, not what DetectCRLF finds, and the change counts only
                // when the text actually differs.
                sConverted = Regex.Replace(sText, "\r\n|\r|\n", pToCRLF == (Int32)CRLF_PATTERN.CR ? "\r" : pToCRLF == (Int32)CRLF_PATTERN.LF ? "\n" : "\r\n");
                bCRLFChanged = sConverted != sText;
                sText = sConverted;
            }
            pSimulatedStr = sText;

            // 文字セット変換: a character with no place in the target keeps the file in its own
            // charset, unless forced, which writes "?" for it.
            oToEnc = oFromEnc;
            if (pToCodePage != pFromCodePage)
            {
                bBody = EncodeText(sText, pToCodePage, pForce);
                bCharsetChanged = bBody != null;
                bCharsetRefused = bBody == null;
                if (bCharsetChanged)
                {
                    oToEnc = Encoding.GetEncoding(pToCodePage);
                }
            }
            // Reached with the same code page or after a refusal; oToEnc is then still the source
            // encoding.
            if (bBody == null)
            {
                bBody = oToEnc.GetBytes(sText);
            }

            // BOM: always with pAddBOM, as the file had it with pAddBOMIfExists, else none.
            bPreamble = oToEnc.GetPreamble();
            // The preamble is the target encoding's, so a code page without one writes no BOM even
            // with pAddBOM. A BOM dropped on reading comes back only through one of these two
            // flags.
            if (pAddBOM || (pAddBOMIfExists && bHadBOM))
            {
                bDst = new Byte[bPreamble.Length + bBody.Length];
                bPreamble.CopyTo(bDst, 0);
                bBody.CopyTo(bDst, bPreamble.Length);
            }
            else
            {
                bDst = bBody;
            }

            // Charset and line-ending steps add rows of their own with a match count of 0, and a
            // refused charset change gets a row too.
            if (bCharsetChanged)
            {
                oResults.Add(NewResult(pPath, 0, "文字セット変換"));
            }
            else if (bCharsetRefused)
            {
                oResults.Add(NewResult(pPath, 0, "文字セット変換(中断)"));
            }
            if (bCRLFChanged)
            {
                oResults.Add(NewResult(pPath, 0, "改行文字変換"));
            }
            // Every result tells the file as it now is.
            lToCRLF = DetectCRLF(sText);
            foreach (ReplaceResult oResult in oResults)
            {
                oResult.ToCodepage = oToEnc.CodePage;
                oResult.ToCharset = oToEnc.EncodingName;
                oResult.ToCRLF = lToCRLF;
            }
            // A refused charset change alone is no change, and such a file is not rewritten.
            bChanged = bChanged || bCharsetChanged || bCRLFChanged;

            // A backup comes first, and the file is not touched when it fails; the result goes
            // over the file, or into the result folder when one is given.
            if (!pSimulation && bChanged)
            {
                // An empty folder setting means no backup. CreateBackupFile overwrites an earlier
                // backup, so it holds the file as it was just before this write.
                if (pBackupFolder != "" && !CreateBackupFile(pPath, pBackupFolder, out pErrMsg))
                {
                    return 1;
                }
                // With a result folder the source is first copied to the mirrored path there and
                // sDstPath points at that copy, which the new bytes then replace; the source file
                // keeps its content.
                sDstPath = pPath;
                if (pResultFolder != "" && !CreateResultFile(pPath, pResultFolder, out sDstPath, out pErrMsg))
                {
                    return 1;
                }
                try
                {
                    File.WriteAllBytes(sDstPath, bDst);
                }
                catch (Exception ex)
                {
                    pErrMsg = "ファイルに書き込めません。\n\n" + sDstPath + "\n\n" + ex.Message;
                    return 1;
                }
                // 結果の場所は書き込んだファイルのフォルダ
                foreach (ReplaceResult oResult in oResults)
                {
                    oResult.Place = Path.GetDirectoryName(sDstPath);
                }
            }
        }
        catch (Exception ex)
        {
            pErrMsg = "置換処理に失敗しました。\n\n" + pPath + "\n\n" + ex.Message;
            return 1;
        }

        // pResults is set only on this path; errors and stops leave it null.
        pResults = oResults.ToArray();
        return 0;
    }

    /// <summary>
    /// False for an empty head or a shorter array; otherwise the bytes are compared from the start.
    /// </summary>
    private static Boolean StartsWith(Byte[] pBytes, Byte[] pHead)
    {
        if (pHead.Length == 0 || pBytes.Length < pHead.Length)
        {
            return false;
        }
        for (Int32 i = 0; i < pHead.Length; i++)
        {
            if (pBytes[i] != pHead[i])
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Place starts as the source folder; ExecuteReplace sets it to the folder actually written to.
    /// </summary>
    private static ReplaceResult NewResult(String pPath, Int32 pMatchedCount, String pComment)
    {
        ReplaceResult oResult = new ReplaceResult();

        oResult.FileName = Path.GetFileName(pPath);
        oResult.Place = Path.GetDirectoryName(pPath);
        oResult.MatchedCount = pMatchedCount;
        oResult.Comment = pComment;
        return oResult;
    }

    /// <summary>
    /// Applies one rule: each match becomes pReplace, where ${EXTEND_SeqFmt} (or with a number
    /// format, ${EXTEND_SeqFmt0000}) is the sequence number. ${EXTEND_SeqFrom5}, ${EXTEND_SeqTo20}
    /// and ${EXTEND_SeqIncrement2} set the first value, the last and the step (1, none and 1 when
    /// not given; the last one given counts). A match past the last value is left as it was.
    /// pCount is the number of matches replaced.
    /// </summary>
    private static String ReplaceMatches(Regex pRegex, String pText, String pReplace, out Int32 pCount)
    {
        // The lookbehind keeps a "$$"-escaped tag literal, as in the other tag patterns.
        const String    SEQ = "(?<!\\$)\\$\\{EXTEND_Seq";
        Int64           lNext = 1;
        Int64           lTo = 0;
        Int64           lIncrement = 1;
        Boolean         bTo = false;
        Boolean         bSeq = false;
        Int32           lCount = 0;
        String          sReplace = pReplace;
        String          sResult = null;

        // A number too large for Int64 makes Int64.Parse throw, which reaches ExecuteReplace's
        // catch.
        foreach (Match oMatch in Regex.Matches(sReplace, SEQ + "From(-?\\d+)\\}"))
        {
            lNext = Int64.Parse(oMatch.Groups[1].Value);
        }
        foreach (Match oMatch in Regex.Matches(sReplace, SEQ + "To(-?\\d+)\\}"))
        {
            lTo = Int64.Parse(oMatch.Groups[1].Value);
            bTo = true;
        }
        foreach (Match oMatch in Regex.Matches(sReplace, SEQ + "Increment(-?\\d+)\\}"))
        {
            lIncrement = Int64.Parse(oMatch.Groups[1].Value);
        }
        // The From, To and Increment tags are removed so they add no text to the result.
        sReplace = Regex.Replace(sReplace, SEQ + "(?:From|To|Increment)-?\\d+\\}", "");
        // Without a Fmt tag the counter is not used, and To does not limit the matches.
        bSeq = Regex.IsMatch(sReplace, SEQ + "Fmt[^}]*\\}");

        sResult = pRegex.Replace(pText, delegate(Match pMatch)
        {
            String sMatchReplace = sReplace;

            if (bSeq)
            {
                // The bound follows the sign of the step. From 5, To 7, step 1 and four matches
                // give 5, 6 and 7, and the fourth match is neither changed nor counted. With step
                // -1 the stop comes once the value falls below To. A step of 0 gives every match
                // the same value.
                if (bTo && (lIncrement >= 0 ? lNext > lTo : lNext < lTo))
                {
                    return pMatch.Value;
                }
                // ${EXTEND_SeqFmt000} formats the value 5 with "000" as "005"; ${EXTEND_SeqFmt}
                // with an empty format gives "5".
                Int64 lValue = lNext;
                // The counter moves on only for a replaced match, and keeps running across all
                // matches of this call.
                lNext += lIncrement;
                // The number goes into substitution text, so a '$' in its format stays literal.
                sMatchReplace = Regex.Replace(sReplace, SEQ + "Fmt([^}]*)\\}", pFmt => lValue.ToString(pFmt.Groups[1].Value).Replace("$", "$$"));
            }
            lCount++;
            // Result expands $1, ${name} and the like against this match, so group references work
            // next to the number.
            return pMatch.Result(sMatchReplace);
        });
        pCount = lCount;
        return sResult;
    }

    /// <summary>
    /// The text in the code page; null when a character has no place there, unless pForce, which
    /// puts "?" in its place. A character counts as placed when it comes back unchanged.
    /// </summary>
    private static Byte[] EncodeText(String pText, Int32 pCodePage, Boolean pForce)
    {
        // ExceptionFallback makes an unmappable character throw instead of quietly becoming a
        // substitute; Encodable turns that into false.
        Encoding        oEnc = Encoding.GetEncoding(pCodePage, EncoderFallback.ExceptionFallback, DecoderFallback.ReplacementFallback);
        StringBuilder   sPlaced = new StringBuilder();
        String          sChar = null;

        // When the whole text fits it is encoded once.
        if (Encodable(oEnc, pText))
        {
            return oEnc.GetBytes(pText);
        }
        if (!pForce)
        {
            return null;
        }
        // Walks the text by character, taking a surrogate pair as one unit, so a character outside
        // the BMP becomes a single "?"; a lone surrogate does not encode and becomes "?" too.
        for (Int32 i = 0; i < pText.Length; i += sChar.Length)
        {
            sChar = pText.Substring(i, Char.IsSurrogatePair(pText, i) ? 2 : 1);
            sPlaced.Append(Encodable(oEnc, sChar) ? sChar : "?");
        }
        return oEnc.GetBytes(sPlaced.ToString());
    }

    private static Boolean Encodable(Encoding pEncoding, String pText)
    {
        try
        {
            // The round trip also refuses a character that encodes without error but decodes to
            // something else.
            return pEncoding.GetString(pEncoding.GetBytes(pText)) == pText;
        }
        catch (EncoderFallbackException)
        {
            return false;
        }
    }

    /// <summary>
    /// Applies the conversion blocks of pReplace to pStr, the whole text after replacement, and
    /// drops their markers and tags. The first loop recurses into each block's inner part of
    /// pReplace, so blocks nested there are converted in the text before the block around them; an
    /// outer Upper would otherwise also change the inner tag's name and break its match. Then each
    /// kind found in pReplace is applied to the whole text in a fixed order: Upper, Lower, Narrow,
    /// Wide, Hiragana, Katakana.
    /// </summary>
    public static String ConvertString(String pStr, String pReplace)
    {
        StringBuilder   sResult = new StringBuilder();

        MatchCollection oMC = null;

        sResult.Append(pStr);

        // A block is the marker, the kind with its number, "(", the inner text, ")", the same kind
        // and number, and the marker. The backreference \1 pairs a closing tag with its own
        // opening, so "Upper0(…)Upper0" is not cut short by a nested block's close. Singleline
        // lets blocks span line breaks.
        oMC = Regex.Matches(pReplace, MARK_CONV + @"((?:"
                                               + "Upper" + "|"
                                               + "Lower" + "|"
                                               + "Narrow" + "|"
                                               + "Wide" + "|"
                                               + "Hiragana" + "|"
                                               + "Katakana" + @")\d+?)\((.*?)\)(?:\1)" + MARK_CONV, RegexOptions.Singleline);
        // For marker Upper0(marker Wide1($1)Wide1 marker)Upper0 marker, the inner part holds the
        // Wide1 block. The recursion turns Wide1(abc)Wide1 in the text into full-width abc, and
        // only then does the Upper pass see an Upper0 block with no tags inside, giving full-width
        // ABC.
        foreach (Match oMC2 in oMC)
        {
            String sInner = ConvertString(sResult.ToString(), oMC2.Result("$2"));
            sResult.Clear();
            sResult.Append(sInner);
        }

        // The text is rebuilt from the pieces between blocks and each block's converted inner
        // part, leaving out both tags and markers; ToUpper follows the current culture.
        if (pReplace.Contains(MARK_CONV + "Upper"))
        {
            oMC = Regex.Matches(sResult.ToString(), MARK_CONV + @"(" + "Upper" + @"\d+?)" + @"\((.*?)\)(?:\1)" + MARK_CONV, RegexOptions.Singleline);

            Int32   lS = 0;
            String  sTmp = "";

            for (Int32 i = 0; i < oMC.Count; i++)
            {
                // lS is the end of the last block taken; the text before each block is copied, and
                // after the loop the rest following the last block.
                sTmp += sResult.ToString().Substring(lS, oMC[i].Index - lS);
                sTmp += oMC[i].Result("$2").ToUpper();
                lS = oMC[i].Index + oMC[i].Length;
            }
            sTmp += sResult.ToString().Substring(lS);
            sResult.Clear();
            sResult.Append(sTmp);
        }

        // Same rebuild as for Upper, with ToLower.
        if (pReplace.Contains(MARK_CONV + "Lower"))
        {
            oMC = Regex.Matches(sResult.ToString(), MARK_CONV + @"(" + "Lower" + @"\d+?)" + @"\((.*?)\)(?:\1)" + MARK_CONV, RegexOptions.Singleline);

            Int32   lS = 0;
            String  sTmp = "";

            for (Int32 i = 0; i < oMC.Count; i++)
            {
                sTmp += sResult.ToString().Substring(lS, oMC[i].Index - lS);
                sTmp += oMC[i].Result("$2").ToLower();
                lS = oMC[i].Index + oMC[i].Length;
            }
            sTmp += sResult.ToString().Substring(lS);
            sResult.Clear();
            sResult.Append(sTmp);
        }

        // The width and kana kinds convert each inner part through ConvertString(String, UInt32).
        if (pReplace.Contains(MARK_CONV + "Narrow"))
        {
            oMC = Regex.Matches(sResult.ToString(), MARK_CONV + @"(" + "Narrow" + @"\d+?)" + @"\((.*?)\)(?:\1)" + MARK_CONV, RegexOptions.Singleline);

            Int32   lS = 0;
            String  sTmp = "";

            for (Int32 i = 0; i < oMC.Count; i++)
            {
                sTmp += sResult.ToString().Substring(lS, oMC[i].Index - lS);
                sTmp += ConvertString(oMC[i].Result("$2"), (UInt32)LCMapFlags.LCMAP_HALFWIDTH);
                lS = oMC[i].Index + oMC[i].Length;
            }
            sTmp += sResult.ToString().Substring(lS);
            sResult.Clear();
            sResult.Append(sTmp);
        }

        if (pReplace.Contains(MARK_CONV + "Wide"))
        {
            oMC = Regex.Matches(sResult.ToString(), MARK_CONV + @"(" + "Wide" + @"\d+?)" + @"\((.*?)\)(?:\1)" + MARK_CONV, RegexOptions.Singleline);

            Int32   lS = 0;
            String  sTmp = "";

            for (Int32 i = 0; i < oMC.Count; i++)
            {
                sTmp += sResult.ToString().Substring(lS, oMC[i].Index - lS);
                sTmp += ConvertString(oMC[i].Result("$2"), (UInt32)LCMapFlags.LCMAP_FULLWIDTH);
                lS = oMC[i].Index + oMC[i].Length;
            }
            sTmp += sResult.ToString().Substring(lS);
            sResult.Clear();
            sResult.Append(sTmp);
        }

        if (pReplace.Contains(MARK_CONV + "Hiragana"))
        {
            oMC = Regex.Matches(sResult.ToString(), MARK_CONV + @"(" + "Hiragana" + @"\d+?)" + @"\((.*?)\)(?:\1)" + MARK_CONV, RegexOptions.Singleline);

            Int32   lS = 0;
            String  sTmp = "";

            for (Int32 i = 0; i < oMC.Count; i++)
            {
                sTmp += sResult.ToString().Substring(lS, oMC[i].Index - lS);
                sTmp += ConvertString(oMC[i].Result("$2"), (UInt32)LCMapFlags.LCMAP_HIRAGANA);
                lS = oMC[i].Index + oMC[i].Length;
            }
            sTmp += sResult.ToString().Substring(lS);
            sResult.Clear();
            sResult.Append(sTmp);
        }

        if (pReplace.Contains(MARK_CONV + "Katakana"))
        {
            oMC = Regex.Matches(sResult.ToString(), MARK_CONV + @"(" + "Katakana" + @"\d+?)" + @"\((.*?)\)(?:\1)" + MARK_CONV, RegexOptions.Singleline);

            Int32   lS = 0;
            String  sTmp = "";

            for (Int32 i = 0; i < oMC.Count; i++)
            {
                sTmp += sResult.ToString().Substring(lS, oMC[i].Index - lS);
                sTmp += ConvertString(oMC[i].Result("$2"), (UInt32)LCMapFlags.LCMAP_KATAKANA);
                lS = oMC[i].Index + oMC[i].Length;
            }
            sTmp += sResult.ToString().Substring(lS);
            sResult.Clear();
            sResult.Append(sTmp);
        }

        return sResult.ToString();
    }

    /// <summary>
    /// Converts the width or the kana of a text, as the LCMapFlags value says.
    /// </summary>
    public static String ConvertString(String pStr, UInt32 pFlags)
    {
        VbStrConv eConv;

        switch ((LCMapFlags)pFlags)
        {
            case LCMapFlags.LCMAP_HIRAGANA:     eConv = VbStrConv.Hiragana; break;
            case LCMapFlags.LCMAP_KATAKANA:     eConv = VbStrConv.Katakana; break;
            case LCMapFlags.LCMAP_HALFWIDTH:    eConv = VbStrConv.Narrow;   break;
            default:                            eConv = VbStrConv.Wide;     break;
        }
        // Any flag other than the three named ones gives Wide. The conversion uses locale ID 1041
        // whatever the current culture is.
        return Strings.StrConv(pStr, eConv, 1041);
    }

    public static Boolean CreateBackupFile(String pPath, String pBackupFolder, out String pErrMsg)
    {
        String      sDstPath = "";

        pErrMsg = "";
        // Mirrors the source path under the backup folder. The root is cut off but its separator
        // kept, so "C:\data\a.txt" with "D:\bak\" gives "D:\bak\data\a.txt". CreateResultFile,
        // RestoreBackupFile and DeleteBackupFile build paths the same way and must stay in step
        // with this.
        sDstPath = pBackupFolder.TrimEnd('\\') + pPath.Substring(Path.GetPathRoot(pPath).TrimEnd('\\', '/').Length);

        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(sDstPath));
        }
        catch (Exception ex)
        {
            pErrMsg = "バックアップ用フォルダを作成できません。\n\n" + Path.GetDirectoryName(sDstPath) + "\n\n" + ex.Message;
            return false;
        }

        try
        {
            // An existing backup at that path is overwritten.
            File.Copy(pPath, sDstPath, true);
        }
        catch (Exception ex)
        {
            pErrMsg = "バックアップを作成できません。\n\n" + sDstPath + "\n\n" + ex.Message;
            return false;
        }
        return true;
    }

    public static Boolean CreateResultFile(String pPath, String pResultFolder, out String pResultFile, out String pErrMsg)
    {

        pErrMsg = "";
        // Same mirroring as CreateBackupFile, under the result folder. pResultFile is set before
        // anything can fail, and the source is copied there so the caller can write over the copy.
        pResultFile = pResultFolder.TrimEnd('\\') + pPath.Substring(Path.GetPathRoot(pPath).TrimEnd('\\', '/').Length);

        try
        {
            Directory.CreateDirectory(Path.GetDirectoryName(pResultFile));
        }
        catch (Exception ex)
        {
            pErrMsg = "処理済ファイル用フォルダを作成できません。\n\n" + Path.GetDirectoryName(pResultFile) + "\n\n" + ex.Message;
            return false;
        }

        try
        {
            File.Copy(pPath, pResultFile, true);
        }
        catch (Exception ex)
        {
            pErrMsg = "処理済ファイルを作成できません。\n\n" + pResultFile + "\n\n" + ex.Message;
            return false;
        }
        return true;
    }

    public static Boolean RestoreBackupFile(String pPath, String pBackupFolder, Boolean pMultiple, out String pErrMsg)
    {
        String      sBackupPath;

        pErrMsg = "";
        sBackupPath = pBackupFolder.TrimEnd('\\') + pPath.Substring(Path.GetPathRoot(pPath).TrimEnd('\\', '/').Length);

        if (File.Exists(sBackupPath))
        {
            try
            {
                // The backup overwrites the file and is then deleted, so one backup serves one
                // restore.
                File.Copy(sBackupPath, pPath, true);
            }
            catch (Exception ex)
            {
                // pMultiple picks a one-line message meant for a list of failures; otherwise a
                // longer one for a dialog.
                if (pMultiple)
                {
                    pErrMsg = "リストア不能[" + sBackupPath + "] (" + ex.Message + ")";
                }
                else
                {
                    pErrMsg = "バックアップを戻せません。\n\n" + sBackupPath + "\n\n" + ex.Message;
                }
                return false;
            }
        }
        else
        {
            // A missing backup counts as a failure.
            if (pMultiple)
            {
                pErrMsg = "バックアップなし[" + sBackupPath + "]";
            }
            else
            {
                pErrMsg = "バックアップがありません。\n\n" + sBackupPath;
            }
            return false;
        }

        // The restore counts as done only when the backup is also deleted; a failed delete's
        // message is what comes back.
        return DeleteBackupFile(pPath, pBackupFolder, pMultiple, out pErrMsg);
    }

    public static Boolean DeleteBackupFile(String pPath, String pBackupFolder, Boolean pMultiple, out String pErrMsg)
    {
        String      sBackupPath;

        pErrMsg = "";
        // The same path CreateBackupFile writes to.
        sBackupPath = pBackupFolder.TrimEnd('\\') + pPath.Substring(Path.GetPathRoot(pPath).TrimEnd('\\', '/').Length);

        if (File.Exists(sBackupPath))
        {
            try
            {
                File.Delete(sBackupPath);
            }
            catch (Exception ex)
            {
                if (pMultiple)
                {
                    pErrMsg = "削除不能[" + sBackupPath + "] (" + ex.Message + ")";
                }
                else
                {
                    pErrMsg = "バックアップを削除できません。\n\n" + sBackupPath + "\n\n" + ex.Message;
                }
                return false;
            }
        }
        else
        {
            // A missing backup is a failure here too, so a second delete of the same file reports
            // one.
            if (pMultiple)
            {
                pErrMsg = "バックアップなし[" + sBackupPath + "]";
            }
            else
            {
                pErrMsg = "バックアップがありません。\n\n" + sBackupPath;
            }
            return false;
        }
        return true;
    }

    /// <summary>
    /// The work of a job that restores (pRestore) or deletes backups: state 0 with pMessage copies
    /// the files into pTempSet.FileList; they are counted in FileNum of MaxNum with a state 1
    /// report every 20 files, and a stop keeps what was done. The result's Argument holds the
    /// failed files' one-line messages, one a line; "" when none.
    /// </summary>
    public static void ProcessBackupFiles(BackgroundWorker pBackgroundWorker, DoWorkEventArgs pDoWorkEventArgs, String pMessage, TemporarySetting pTempSet, String pBackupFolder, Boolean pRestore)
    {
        CompleteState   oComplete = new CompleteState();
        StringBuilder   sErrors = new StringBuilder();
        String          sErrMsg = null;
        Boolean         bDone = false;

        // Result is set first, so the completed handler gets this object even after a stop.
        pDoWorkEventArgs.Result = oComplete;
        // The list starts empty and the start report below is handled by filling it, so its count
        // is read only after WaitingProgress returns.
        pTempSet.FileList = new ListView();
        WaitingProgress(pBackgroundWorker, new ProgressState(ProgressState.MODE_START_VALUE, pMessage));
        pTempSet.FileNum = 0;
        pTempSet.NextFileNum = 0;
        pTempSet.MaxNum = pTempSet.FileList.Items.Count;
        foreach (ListViewItem oItem in pTempSet.FileList.Items)
        {
            // Canceled with false leaves the Cancel flag clear, so the result stays readable after
            // a stop.
            if (Canceled(pBackgroundWorker, pDoWorkEventArgs, false))
            {
                break;
            }
            if (pRestore)
            {
                // Each item's Name holds the path of the file.
                bDone = RestoreBackupFile(oItem.Name, pBackupFolder, true, out sErrMsg);
            }
            else
            {
                bDone = DeleteBackupFile(oItem.Name, pBackupFolder, true, out sErrMsg);
            }
            if (!bDone)
            {
                sErrors.Append(sErrMsg + "\r\n");
            }
            pTempSet.FileNum++;
            // The count after the last batch is not reported when it is not a multiple of 20: 45
            // files give reports at 20 and 40.
            if (pTempSet.FileNum % 20 == 0)
            {
                WaitingProgress(pBackgroundWorker, new ProgressState(ProgressState.MODE_SHOW_VALUE));
            }
        }
        oComplete.Argument = sErrors.ToString();
    }

    /// <summary>
    /// Sends pState to the ProgressChanged handler and blocks, checking every 100 ms, until the
    /// value at pState.ProgressEnd is nonzero. The receiver must set it, or the loop does not end.
    /// This keeps the worker from going on while the UI still works on a report, which
    /// ProcessBackupFiles relies on for its file list.
    /// </summary>
    public static void WaitingProgress(BackgroundWorker pBackgroundWorker, ProgressState pState)
    {
        pBackgroundWorker.ReportProgress(0, pState);
        do
        {
            Thread.Sleep(100);
        }
        while (*pState.ProgressEnd == 0);
    }

    /// <summary>
    /// True when a stop was asked or the work is already flagged canceled. pCanceled overwrites
    /// e.Cancel: true makes RunWorkerCompleted report a cancel and its Result unreadable, while
    /// false keeps the Result. Without a worker or its event args the work cannot be stopped.
    /// </summary>
    public static Boolean Canceled(BackgroundWorker pBackgroundWorker, DoWorkEventArgs pDoWorkEventArgs, Boolean pCanceled)
    {
        if (pBackgroundWorker != null && pDoWorkEventArgs != null)
        {
            if (pBackgroundWorker.CancellationPending || pDoWorkEventArgs.Cancel)
            {
                pDoWorkEventArgs.Cancel = pCanceled;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The parent is brought forward first. The two wait dialogs are matched by exact type name and
    /// get ForceClose before Dispose; any other child is only disposed. A null child does nothing.
    /// </summary>
    public static void CloseChildWindow(Form pParentForm, Form pChildForm)
    {
        if (pChildForm != null)
        {
            BringWindowToTop(pParentForm.Handle);

            if (pChildForm.GetType().Name == "WaitDialog")
            {
                ((WaitDialog)pChildForm).ForceClose();
            }
            else if (pChildForm.GetType().Name == "WaitDialogAdvance")
            {
                ((WaitDialogAdvance)pChildForm).ForceClose();
            }
            pChildForm.Dispose();
        }
    }

    /// <summary>
    /// Writes the plan list to pPath, as XML for a .xml extension in any case and as tab-separated
    /// text for any other; false with the exception message on failure.
    /// </summary>
    public static Boolean SavePlan(String pPath, ListView pPlanList, out String pErrMsg)
    {
        String  sTmp;
        pErrMsg = null;

        String          vExt;

        XmlWriter       vXW = null;
        XmlDocument     vXD = null;

        XmlNode         vXNode = null;
        XmlNode         vXPlan = null;

        XmlElement      vXE = null;

        StreamWriter    vSW = null;

        try
        {
            // 拡張子の大文字・小文字は問わず、.xml 以外は簡易処理プラン(LoadPlan と同じ)
            vExt = Path.GetExtension(pPath).ToLowerInvariant();
            if (vExt == ".xml")
            {
                vXD = new XmlDocument();
                vXD.PreserveWhitespace = true;
                vXD.AppendChild(vXD.CreateXmlDeclaration("1.0", null, null));
                vXNode = vXD.CreateElement("plans");

                foreach (ListViewItem vLVI in pPlanList.Items)
                {
                    vXPlan = vXD.CreateElement("plan");

                    vXE = vXD.CreateElement("seq");
                    vXE.AppendChild(vXD.CreateTextNode(vLVI.SubItems[0].Text));
                    vXPlan.AppendChild(vXE);

                    vXE = vXD.CreateElement("pattern");
                    vXE.AppendChild(vXD.CreateTextNode(vLVI.SubItems[1].Text));
                    vXPlan.AppendChild(vXE);

                    vXE = vXD.CreateElement("replace");
                    vXE.AppendChild(vXD.CreateTextNode(vLVI.SubItems[2].Text));
                    vXPlan.AppendChild(vXE);

                    vXE = vXD.CreateElement("icase");
                    vXE.AppendChild(vXD.CreateTextNode(vLVI.SubItems[3].Text));
                    vXPlan.AppendChild(vXE);

                    vXE = vXD.CreateElement("regex");
                    vXE.AppendChild(vXD.CreateTextNode(vLVI.SubItems[4].Text));
                    vXPlan.AppendChild(vXE);

                    vXE = vXD.CreateElement("multiline");
                    vXE.AppendChild(vXD.CreateTextNode(vLVI.SubItems[5].Text));
                    vXPlan.AppendChild(vXE);

                    vXE = vXD.CreateElement("singleline");
                    vXE.AppendChild(vXD.CreateTextNode(vLVI.SubItems[6].Text));
                    vXPlan.AppendChild(vXE);

                    vXE = vXD.CreateElement("comment");
                    vXE.AppendChild(vXD.CreateTextNode(vLVI.SubItems[7].Text));
                    vXPlan.AppendChild(vXE);

                    vXE = vXD.CreateElement("checked");
                    // Boolean.ToString writes "True" or "False", which LoadPlan reads back with
                    // Boolean.Parse.
                    vXE.AppendChild(vXD.CreateTextNode(vLVI.Checked.ToString()));
                    vXPlan.AppendChild(vXE);

                    vXNode.AppendChild(vXPlan);
                }
                vXD.AppendChild(vXNode);
                // 書き込みオブジェクトはエラーのときも閉じる
                using (vXW = XmlWriter.Create(pPath))
                {
                    vXD.Save(vXW);
                }
            }
            else
            {
                // 書き込みオブジェクトはエラーのときも閉じる
                using (vSW = File.CreateText(pPath))
                {
                    foreach (ListViewItem vLVI in pPlanList.Items)
                    {
                        sTmp = "";
                        // Each cell is followed by a tab and the check comes last, so eight cells
                        // make nine fields, as LoadPlan requires; a tab inside a cell adds a
                        // field, and LoadPlan then rejects the line.
                        foreach (ListViewItem.ListViewSubItem vLVS in vLVI.SubItems)
                        {
                            sTmp += vLVS.Text + "\t";
                        }

                        if (vLVI.Checked == true)
                        {
                            sTmp += "[v]";
                        }
                        else
                        {
                            sTmp += "[ ]";
                        }

                        vSW.WriteLine(sTmp);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            pErrMsg = ex.Message;
            return false;
        }
        return true;
    }

    /// <summary>
    /// The plan files (.xml and .pln) of the Preset folder beside the program, sorted by name;
    /// null when there is no such folder or it holds no plan.
    /// </summary>
    public static String[] GetPresetItems()
    {
        // The extension test is case-sensitive, so only lower-case ".xml" and ".pln" are listed;
        // the ordinal sort orders by character code.
        String          sPresetFolder = Application.StartupPath.TrimEnd('\\') + "\\Preset";
        List<String>    sPlans = new List<String>();

        if (!Directory.Exists(sPresetFolder))
        {
            return null;
        }
        foreach (String sPlan in Directory.GetFiles(sPresetFolder))
        {
            if (Path.GetExtension(sPlan) == ".xml" || Path.GetExtension(sPlan) == ".pln")
            {
                sPlans.Add(sPlan);
            }
        }
        if (sPlans.Count == 0)
        {
            return null;
        }
        sPlans.Sort(StringComparer.Ordinal);
        return sPlans.ToArray();
    }

    /// <summary>
    /// The reading side of SavePlan: the rows of a plan file (.xml or .pln), columns 0 to 7 as
    /// the plan list holds them, with their checks.
    /// </summary>
    public static Boolean LoadPlan(String pPath, out ListViewItem[] pPlans, out String pErrMsg)
    {
        List<ListViewItem>  oPlans = new List<ListViewItem>();
        ListViewItem        oPlan = null;
        XmlDocument         vXD = null;
        String[]            sFields = null;
        String[]            sNames = { "seq", "pattern", "replace", "icase", "regex", "multiline", "singleline", "comment" };

        pPlans = null;
        pErrMsg = null;
        try
        {
            if (Path.GetExtension(pPath).ToLowerInvariant() == ".xml")
            {
                vXD = new XmlDocument();
                // Whitespace is kept on loading, so a pattern or replacement made only of spaces
                // is not read back as empty.
                vXD.PreserveWhitespace = true;
                vXD.Load(pPath);
                foreach (XmlNode vXPlan in vXD.SelectNodes("/plans/plan"))
                {
                    sFields = new String[sNames.Length];
                    for (Int32 i = 0; i < sNames.Length; i++)
                    {
                        // A missing element gives null, and the exception lands in the catch; the
                        // names follow the column order SavePlan writes.
                        sFields[i] = vXPlan[sNames[i]].InnerText;
                    }
                    oPlan = new ReplAceListViewItem(sFields);
                    oPlan.Checked = Boolean.Parse(vXPlan["checked"].InnerText);
                    oPlans.Add(oPlan);
                }
            }
            else
            {
                // Eight fields, each followed by a tab, then "[v]" or "[ ]".
                foreach (String sLine in File.ReadAllLines(pPath))
                {
                    // A blank line yields one field and fails the check too; any failure returns
                    // false with pPlans left null.
                    sFields = sLine.Split('\t');
                    if (sFields.Length != 9)
                    {
                        throw new FormatException("処理プランの行の形式が正しくありません。\n" + sLine);
                    }
                    oPlan = new ReplAceListViewItem(new String[] { sFields[0], sFields[1], sFields[2], sFields[3], sFields[4], sFields[5], sFields[6], sFields[7] });
                    oPlan.Checked = sFields[8] == "[v]";
                    oPlans.Add(oPlan);
                }
            }
        }
        catch (Exception ex)
        {
            pErrMsg = ex.Message;
            return false;
        }
        pPlans = oPlans.ToArray();
        return true;
    }

    /// <summary>
    /// The access-key character of a label, the one in "(&amp;x)": "Save (&amp;S)" gives "S", and a
    /// text without one gives "".
    /// </summary>
    public static String GetAccKey(Control pCtrl)
    {
        return Regex.Match(pCtrl.Text, "(?<=\\(&).(?=\\))").Value;
    }

    public static void SetAccKey(Control pCtrl, String pAccKey)
    {
        // Replaces every "(&x)" with the new key; a text without one stays as it is.
        pCtrl.Text = Regex.Replace(pCtrl.Text, @"\(&.\)", "(&" + pAccKey + ")");
    }

    /// <summary>
    /// Ctrl+A arrives as character 1, and it counts only with Ctrl alone held. The sender is
    /// matched by exact type name, so a subclass of TextBox or ListView is not handled.
    /// </summary>
    public static void InvokeCtrlA(Object sender, KeyPressEventArgs e)
    {
        TextBox     oTxt = null;
        ListView    oLst = null;

        if (sender.GetType().Name == "TextBox")
        {
            oTxt = (TextBox)sender;

            if (Control.ModifierKeys == Keys.Control && e.KeyChar == (Char)1)
            {
                oTxt.SelectAll();
            }
        }
        else if (sender.GetType().Name == "ListView")
        {
            oLst = (ListView)sender;

            if (Control.ModifierKeys == Keys.Control && e.KeyChar == (Char)1)
            {
                foreach (ListViewItem i in oLst.Items)
                {
                    i.Selected = true;
                }
            }
        }
    }
}
