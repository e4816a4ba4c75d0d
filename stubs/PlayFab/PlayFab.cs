// Stand-in for the PlayFab SDK's shared models: the base request and result classes, the error,
// and the login result's parts. PlayFab is a sign-in and game server, not to be had here.
using System;

namespace PlayFab
{
    public enum PlayFabErrorCode { Success = 0, ServiceUnavailable = 1123, AccountNotFound = 1001 }

    public class PlayFabError
    {
        public PlayFabErrorCode Error;
        public string ErrorMessage;
        public int HttpCode;
    }
}

namespace PlayFab.SharedModels
{
    public class PlayFabRequestCommon { }
    public class PlayFabResultCommon { }
}

namespace PlayFab.ClientModels
{
    [Serializable] public class UserSettings { }
    [Serializable] public class EntityTokenResponse { }
    [Serializable] public class GetPlayerCombinedInfoResultPayload { }
}

namespace PlayFab
{
    /// <summary>PlayFab's client calls. There is no PlayFab server here: a call fails with ServiceUnavailable.</summary>
    public static class PlayFabClientAPI
    {
        public static void GetContentDownloadUrl(ClientModels.GetContentDownloadUrlRequest request, Action<ClientModels.GetContentDownloadUrlResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (errorCallback != null) errorCallback(new PlayFabError { Error = PlayFabErrorCode.ServiceUnavailable, ErrorMessage = "No PlayFab server", HttpCode = 503 });
        }
    }
}
