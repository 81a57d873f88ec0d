// Stand-in for Windows' MLang interface IMultiLanguage2 (mlang.dll, not on this host). The
// program holds a pointer to it and calls only DetectInputCodepage; here that hands the bytes to
// the NuGet package UTF.Unknown, which does the detection.
using System;
using System.Text;
using UtfUnknown;

public struct IMultiLanguage2
{
    /// <summary>
    /// The code page of the encoding that UTF.Unknown finds in the bytes; 0 when it finds none.
    /// </summary>
    public int DetectInputCodepage(byte[] pSrcStr)
    {
        DetectionResult oResult = CharsetDetector.DetectFromBytes(pSrcStr);

        if (oResult.Detected == null)
        {
            return 0;
        }
        if (oResult.Detected.Encoding != null)
        {
            return oResult.Detected.Encoding.CodePage;
        }
        try
        {
            return Encoding.GetEncoding(oResult.Detected.EncodingName).CodePage;
        }
        catch (ArgumentException)
        {
            return 0;
        }
    }
}
