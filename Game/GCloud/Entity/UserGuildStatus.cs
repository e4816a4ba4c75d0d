namespace GCloud.Entity {
	/// <summary>
	/// Values are pinned 0 to 2; an unset field holds NOT_YET.
	/// </summary>
	public enum UserGuildStatus {
		NOT_YET = 0,//未入会
		ALREADY_SEND_APPLICATION = 1,//已申请
		ALREADY_JOIN_GUILD = 2//已入会
	}
}
