// Stand-in for the native share sheet plug-in: Share logs the files, subject and text that the
// platform's share sheet would receive.
using System.Collections.Generic;
using UnityEngine;

public class NativeShare
{
    readonly List<string> files = new List<string>();
    string subject = "";
    string text = "";

    public NativeShare AddFile(string filePath, string mime = null)
    {
        files.Add(filePath);
        return this;
    }

    public NativeShare SetSubject(string subject)
    {
        this.subject = subject;
        return this;
    }

    public NativeShare SetText(string text)
    {
        this.text = text;
        return this;
    }

    public void Share()
    {
        Debug.Log("Share: " + string.Join(", ", files) + " | " + subject + " | " + text);
    }
}
