/*
 * Pairs a status string with an int-keyed info dictionary created empty at construction.
 */
using System.Collections.Generic;

public class ResponseStatus
{
    string Status;
    public Dictionary<int, string> info;

    public ResponseStatus()
    {
        info = new Dictionary<int, string>();
    }

    public string status
    {
        get { return Status; }
        set { Status = value; }
    }
}
