/// <summary>
/// What a friend edit does; PANEL_MessageView blocks a sender with SET. It travels as the int flag of
/// the block request, so SET is 1.
/// </summary>
public enum FriendEditType
{
	SET = 1
}
