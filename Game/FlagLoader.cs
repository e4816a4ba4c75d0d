/*
 * Loads country flag textures onto a RawImage or an Image on the same object, sharing one static
 * cache keyed by country code across all instances. LoadFlag picks the component and serves a
 * cached texture at once, or else asks GetTexture. GetTexture either uses the built-in unknown
 * flag or builds a download link and fetches it with ObservableWWW, caching the result before
 * invoking the callback. CacheFlag runs the same path with no callback to warm the cache.
 */
using System;
using System.Collections.Generic;
using PlayFab;
using PlayFab.ClientModels;
using UniRx;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class FlagLoader : MonoBehaviour
{
    private static Dictionary<string, Texture2D> FlagsCache = new Dictionary<string, Texture2D>();
    static string FLAG_FOLDER = "Flag/";

    private RawImage _rawImage;

    private Image _image;

    private string _countryCode;

    private bool isInited;

    private void Start()
    {
        Init();
    }

    /// <summary>
    /// Called from both Start and LoadFlag so the components are resolved even when LoadFlag runs
    /// before Start.
    /// </summary>
    private void Init()
    {
        if (!isInited)
        {
            _rawImage = GetComponent<RawImage>();
            _image = GetComponent<Image>();
            isInited = true;
        }
    }

    public static void CacheFlag(string countryCode)
    {
        GetTexture(countryCode, null);
    }

    public void LoadFlag(string countryCode)
    {
        Init();

        _countryCode = countryCode;

        // A RawImage wins when both components exist, and with neither, nothing is loaded.
        if (_rawImage != null)
        {
            LoadFlagRawImage();
        }
        else if (_image != null)
        {
            LoadFlagImage();
        }
    }

    private void LoadFlagRawImage()
    {
        if (FlagsCache.ContainsKey(_countryCode))
        {
            if (_rawImage != null)
                _rawImage.texture = FlagsCache[_countryCode];
        }
        else
        {
            // The null check also skips a component destroyed before the download ends, as
            // destroyed Unity objects compare equal to null.
            GetTexture(_countryCode, (texture) =>
            {
                if (_rawImage != null)
                    _rawImage.texture = texture;
            });
        }
    }

    private void LoadFlagImage()
    {
        if (FlagsCache.ContainsKey(_countryCode))
        {
            // A new sprite spanning the whole texture with a centred pivot is created on every
            // load, cached or not.
            Texture2D texture = FlagsCache[_countryCode];
            if (_image != null)
                _image.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        }
        else
        {
            GetTexture(_countryCode, (texture) =>
            {
                if (_image != null)
                    _image.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            });
        }
    }

    private static void GetTexture(string countryCode, Action<Texture2D> done)
    {
        if (countryCode == "unknown")
        {
            FlagsCache["unknown"] = Singleton<PvpSprite>.Instance.unknownFlag;

            if (done != null)
            {
                done(Singleton<PvpSprite>.Instance.unknownFlag);
            }
        }
        else
        {
            GetLinkDownloadResource(countryCode,
            (string link) =>
            {
                // The cache is filled only when the download completes, so loads of one code
                // started before then each download it.
                ObservableWWW.GetWWW(link).Subscribe((WWW www) =>
                {
                    FlagsCache[countryCode] = www.texture;

                    if (done != null)
                    {
                        done(www.texture);
                    }
                });
            });
        }
    }

    private static void GetLinkDownloadResource(string key, Action<string> action)
    {
        action("http://www.countryflags.io/" + key + "/flat/64.png");
    }

    private static void GetLinkDownloadResource_Old(string key, Action<string> action)
    {
        GetContentDownloadUrlRequest request = new GetContentDownloadUrlRequest();
        request.Key = FLAG_FOLDER + key + ".png";
        PlayFabClientAPI.GetContentDownloadUrl(
            request,
            (GetContentDownloadUrlResult result) =>
            {
                action(result.URL);
            },
            (PlayFabError error) =>
            {
                action(null);
            });
    }
}
