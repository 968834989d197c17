/// <summary>
/// The kind of a link-request row in the ranking list. The info server sends it as a rank of 1000 plus
/// the kind (MainHomeRankingInfo), so 0 is no kind.
/// </summary>
public enum FriendLinkKind
{
	PhoneConfirm = 1,
	Addressbook,
	Facebook,
	Cydazo,
	Invite
}
