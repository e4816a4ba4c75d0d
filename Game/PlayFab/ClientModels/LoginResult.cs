using System;

namespace PlayFab.ClientModels
{
    /// <summary>
    /// A structure returned whenever a user signs in successfully and has been successfully identified.
    /// </summary>
    [Serializable]
    public class LoginResult : PlayFab.SharedModels.PlayFabResultCommon
    {
        public bool NewlyCreated;
        /// <summary>
        /// The PlayFab ID for the provided account.
        /// </summary>
        public string PlayFabId;
        /// <summary>
        /// The session ticket authenticates later client API calls for this player.
        /// </summary>
        public string SessionTicket;
        public DateTime? LastLoginTime;
        public UserSettings SettingsForUser;
        /// <summary>
        /// The entity token to be used to call other APIs for this entity
        /// </summary>
        public EntityTokenResponse EntityToken;
        /// <summary>
        /// Holds only the combined-info parts that were requested at login.
        /// </summary>
        public GetPlayerCombinedInfoResultPayload InfoResultPayload;
    }
}
