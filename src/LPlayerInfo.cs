/// <summary>
/// Plain holder for a user ID, a user name and a long value.
/// </summary>
public class LPlayerInfo{
	public string userID;
	public string userName;
	public long value;
	
	public LPlayerInfo(){}
	public LPlayerInfo(string userID, string userName, long value){
		this.userID = userID;
		this.userName = userName;
		this.value = value;
	}
}
