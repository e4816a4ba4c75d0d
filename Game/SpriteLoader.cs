/*
 * Static cache that delivers sprites to callbacks by key. Keys starting with "avatar" plus an
 * integer select the user's own avatar for -1, or an entry from the pooled avatar list otherwise.
 * Any other key is downloaded as a URL through UniRx ObservableWWW and turned into a sprite. Every
 * loaded sprite is cached under its key, so later requests return synchronously.
 */
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

public class SpriteLoader
{
    static Dictionary<string, Sprite> spriteCache = new Dictionary<string, Sprite>();

    public static void GetSprite(string url, Action<Sprite> successCallback, Action errorCallback = null)
    {
        if (spriteCache.ContainsKey(url))
        {
            if (successCallback != null) successCallback(spriteCache[url]);
            return;
        }
        if (url.StartsWith("avatar"))
        {
            // Substring(6) drops the "avatar" prefix, so "avatar7" parses as 7; a non-integer
            // suffix makes int.Parse throw.
            int idx = int.Parse(url.Substring(6));
            if (idx == -1)
            {
                Singleton<GameManager>.Instance.profileUser.GetAvatar(
                    delegate (Sprite spr) {
                        spriteCache[url] = spr;
                        if (successCallback != null)
                            successCallback(spr);
                    }
                );
            }
            else
            {
                List<Sprite> avatars = Singleton<GameManager>.Instance.objectPooler.listAvatar;
                // The index wraps with modulo: with 10 avatars, "avatar13" gives entry 3.
                spriteCache[url] = avatars[idx % avatars.Count];
                if (successCallback != null)
                    successCallback(spriteCache[url]);
            }
            return;
        }
        // Two requests for the same URL made before either finishes both download, and the later
        // result replaces the cache entry.
        ObservableWWW.GetWWW(url).Subscribe(
            www => {
                // The rect covers the whole texture, with the pivot at the centre.
                spriteCache[url] = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0.5f, 0.5f));
                if (successCallback != null)
                    successCallback(spriteCache[url]);
            },
            err => {
                // Failures are not cached, so a later call tries again.
                if (errorCallback != null)
                    errorCallback();
            });
    }
    public static void CacheSprite(string url)
    {
        // With no success callback, this only fills the cache.
        GetSprite(url, null);
    }
    public static bool IsSpriteLoaded(string url)
    {
        return spriteCache.ContainsKey(url);
    }
}
