// Placeholder until the issue "Find files" writes the stand-in for Windows' MLang interface.
public struct IMultiLanguage2
{
}
