/*
 * Caches one downloaded profile picture per player, together with the url it came from. The key is
 * userId, or fbId when userId is empty. DownloadUserAvatar is the coroutine that fills the cache:
 * it validates its inputs and skips a download already cached for the same url. It also rejects a
 * result whose PNG encoding matches a reference texture, which is fetched once from a page that
 * returns HTML rather than an image. GetUserPicture and GetUserAvatar read the cache with the same
 * id fallback, and SetUserPicture writes to it directly.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

namespace LeaderBoards
{
    public static class UserAvatarsManager
    {
        /// <summary>
        /// Reference texture and its PNG bytes, filled once by DownloadBogusTexture before the
        /// first avatar download. IsBogus compares against the bytes.
        /// </summary>
        private static Texture _bogusTexture = null;
        private static byte[] _bogusTextureArray = null;

        // storage
        private static Dictionary<string, UserAvatar> userPictures = new Dictionary<string, UserAvatar>();

        public static Texture GetUserPicture(string userId, string fbId)
        {
            UserAvatar userAvatar = GetUserAvatar(userId, fbId);
            return userAvatar == null ? null : userAvatar.picture;
        }

        private static IEnumerator DownloadBogusTexture()
        {
            Debug.Log("obtaining an example bogus texture by trying to load an HTML page as a texture");

            // create an example Texture object
            _bogusTexture = new Texture();

            // attempt to load a webpage as an image; obtaining HTML instead!
            WWW www = new WWW("http://www.google.cl");

            yield return www;

            // assign the html to the example bogus Texture
            _bogusTexture = www.texture;

            // turn it into an array of bytes to run tests against
            _bogusTextureArray = (_bogusTexture as Texture2D).EncodeToPNG();
        }

        private static bool IsBogus(Texture text)
        {
            // A missing or destroyed texture converts to false through Unity's object bool check
            // and counts as bogus. Otherwise the texture is encoded to PNG and compared byte for
            // byte with the reference.
            if (!text)
            {
                return true;
            }

            byte[] textArray = (text as Texture2D).EncodeToPNG();

            return Equivalent(textArray, _bogusTextureArray);
        }

        /// <summary>
        /// Returns false at the first differing byte or on differing lengths, so arrays of 10 and
        /// 12 bytes are rejected without entering the loop.
        /// </summary>
        public static bool Equivalent(byte[] bytes1, byte[] bytes2)
        {
            if (bytes1.Length != bytes2.Length)
            {
                return false;
            }

            for (int i = 0; i < bytes1.Length; i++)
            {
                if (!bytes1[i].Equals(bytes2[i]))
                {
                    return false;
                }
            }

            return true;
        }

        public static IEnumerator DownloadUserAvatar(string userId, string fbId, string pictureUrl)
        {
            if (string.IsNullOrEmpty(pictureUrl))
            {
                Log.Warning("Unable to download picture from empty url: {0}. UserId: {1}, FbId: {2}", pictureUrl, userId, fbId);
                yield break;
            }
            string idToSet = userId;
            if (string.IsNullOrEmpty(userId))
            {
                idToSet = fbId;
            }
            if (string.IsNullOrEmpty(idToSet))
            {
                Log.Warning("Unable to set picture for empty id. userId: {0}, fbId: {1}", userId, fbId);
                yield break;
            }

            if (userPictures == null)
            {
                userPictures = new Dictionary<string, UserAvatar>();
            }

            // An existing entry is kept only when it has a picture and the same url. A different
            // url, including the empty url SetUserPicture is given for the player's own picture,
            // triggers a new download that overwrites it.
            if (userPictures.ContainsKey(idToSet))
            {
                if (userPictures[idToSet].picture != null && userPictures[idToSet].url == pictureUrl)
                {
                    yield break;
                }
            }

            Uri targetUri;
            if (!Uri.TryCreate(pictureUrl, UriKind.Absolute, out targetUri))
            {
                Log.Warning("Unable to download picture. Url is not well formed. UserId: {0}, FbId: {1}, uri: {2}", userId, fbId, pictureUrl);
                yield break;
            }

            if (_bogusTextureArray == null)
            {
                // IsBogus needs the reference bytes. The WorkQueue singleton runs the coroutine
                // because this static class can't start one itself.
                yield return Singleton<WorkQueue>.instance.StartCoroutine(DownloadBogusTexture());
            }

            WWW data = new WWW(pictureUrl);
            yield return data;
            Texture2D downloadedTexture = data != null ? data.texture : null;
            // The cache receives the non-readable texture. The readable one used for the PNG check
            // is destroyed below whether or not it was accepted.
            if (data != null && downloadedTexture != null && !IsBogus(downloadedTexture))
            {
                SetUserPicture(idToSet, pictureUrl, data.textureNonReadable);
            }
            if (downloadedTexture != null)
            {
                UnityEngine.Object.Destroy(downloadedTexture);
            }
        }

        public static UserAvatar GetUserAvatar(string userId, string fbId)
        {
            string idToLookup = userId;
            if (string.IsNullOrEmpty(userId))
            {
                idToLookup = fbId;
            }
            if (string.IsNullOrEmpty(idToLookup))
            {
                Log.Warning("Unable to lookup for user avatar from empty id. userId: {0}, fbId: {1}", userId, fbId);
                return null;
            }
            // Uses the same userId-then-fbId choice as DownloadUserAvatar, so reads hit the key
            // the writes used.
            return userPictures.TryGetValue(idToLookup);
        }

        public static void SetUserPicture(string userId, string url, Texture pictureData)
        {
            // Overwrites any existing entry for the id.
            userPictures[userId] = new UserAvatar { url = url, picture = pictureData };
        }
    }

    /// <summary>
    /// Cache entry; url lets DownloadUserAvatar skip repeating a download for the same address.
    /// </summary>
    public class UserAvatar
    {
        public string url;
        public Texture picture;
    }
}
