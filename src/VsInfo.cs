/*
 * Holds a current string and an integer ready value, and ToDictionary returns them under the keys
 * current and isReady.
 */
using System.Collections.Generic;
using UnityEngine;

public class VSInfo
{
    public string current;
    public int isReady;

    public VSInfo(string current, int ready)
    {
        this.current = current;
        isReady = ready;
    }

    public Dictionary<string, object> ToDictionary()
    {
        Dictionary<string, object> ret = new Dictionary<string, object>
        {
            { "current", current },
            { "isReady", isReady }
        };

        return ret;
    }
}
