/*
 * Holds whether a room is full and two member IDs, and copies them into a string-keyed dictionary
 * whose keys match the field names.
 */
using System.Collections.Generic;

public class RoomInfo
{

    public bool isFull;
    public string AID;
    public string BID;

    public RoomInfo(bool full, string AID, string BID)
    {
        this.isFull = full;
        this.AID = AID;
        this.BID = BID;
    }
    public Dictionary<string, object> ToDictionary()
    {
        return new Dictionary<string, object>()
        {
            { "isFull", isFull },
            { "AID", AID },
            { "BID", BID }
        };
    }
}
