/*
 * Carries named call parameters of any type in a dictionary created empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class request
{
    public Dictionary<string, object> call_params;
    public request()
    {
        call_params = new Dictionary<string, object>();
    }

}
