/*
 * Remembers two one-time flags, the Facebook visit and the friend invite, both false on a fresh
 * save.
 */
using UnityEngine;

public class DataItem : BaseData
{
	public bool isGoFacebook;
	public bool isInviteFriends;

	public override void Load ()
	{
		isGoFacebook = LoadBool ("isGoFacebook", false);
		isInviteFriends = LoadBool ("isInviteFriends", false);
	}

	public override void Save ()
	{
		SaveBool ("isGoFacebook", isGoFacebook);
		SaveBool ("isInviteFriends", isInviteFriends);
	}
}
