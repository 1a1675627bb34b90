/// <summary>
/// A member (leaderboard, achievement) that carries the name of the field it is kept in;
/// MemberNames.Set fills it in.
/// </summary>
public interface IMemberName
{
	string MemberName { get; set; }
}
