/*
 * Wraps one respons object, created at construction with an empty string-to-string Response
 * dictionary ready for entries.
 */
using System.Collections.Generic;

public class FinalServerResponse
{
    private respons _ServerResponse;

    public FinalServerResponse()
    {
        _ServerResponse = new respons();
        _ServerResponse.Response = new Dictionary<string, string>();
    }

    public respons ServerResponse
    {
        get { return _ServerResponse; }
        set { _ServerResponse = value; }
    }
}
