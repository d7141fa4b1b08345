using System.Collections.Generic;

/// <summary>
/// Battle record of a versus match: team "A" and team "B", each a VSInfo map.
/// </summary>
public class BattleInfo
{
    public VSInfo A = new VSInfo(string.Empty, 0);
    public VSInfo B = new VSInfo(string.Empty, 0);

    public Dictionary<string, object> ToDictionary()
    {
        return new Dictionary<string, object>()
        {
            { "A", A.ToDictionary() },
            { "B", B.ToDictionary() }
        };
    }
}
