/*
 * Serializable PlayFab request and result for a content download URL; the request names a key,
 * HTTP method and optional CDN flag.
 */
using PlayFab.SharedModels;
using System;

namespace PlayFab.ClientModels
{
    [Serializable]
    public class GetContentDownloadUrlResult : PlayFabResultCommon
    {
        public string URL;
    }

    [Serializable]
    public class GetContentDownloadUrlRequest : PlayFabRequestCommon
    {
        public string HttpMethod;
        public string Key;
        public bool? ThruCDN;
    }
}
