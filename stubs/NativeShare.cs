// Stand-in for the phone's share sheet (NativeShare): prints the text and file it was handed.
public static class NativeShare
{
    public static void Share(string body, string filePath, string url, string subject, string mimeType, bool chooser, string chooserText)
    {
        UnityEngine.Debug.Log("Share sheet: text \"" + body + "\", file " + filePath + " (" + mimeType + ")" + (subject == "" ? "" : ", subject \"" + subject + "\""));
    }
}
