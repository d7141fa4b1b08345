/*
 * Carries a user's name, avatar URL, equipped items as a single string and flag code, all set by
 * the constructor. ToDictionary copies them into a string-to-object map under keys named after the
 * fields.
 */
using System.Collections.Generic;

public class UserInfo
{
    public string userName;
    public string avatarURL;
    public string equippedItemList;
    public string flagCode;

    public UserInfo(string name, string url, string equip, string flagCode)
    {
        userName = name;
        avatarURL = url;
        equippedItemList = equip;
        this.flagCode = flagCode;
    }

    public Dictionary<string, object> ToDictionary()
    {
        Dictionary<string, object> ret = new Dictionary<string, object>
        {
            { "userName", userName },
            { "avatarURL", avatarURL },
            { "equippedItemList", equippedItemList },
            { "flagCode", flagCode }
        };

        return ret;
    }
}
