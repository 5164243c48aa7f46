/*
 * Prepares requests and reads responses for the game server. Outgoing requests get client, session
 * and unique request-id headers. An incoming response is first checked for a transport error. Its
 * ts header then sets server time, its headers are read into a fresh Session, and the body is
 * deserialized as either the expected payload or an Error, depending on the success header.
 * Callers merge the returned Session into a stored one with CopySession, and the reflection caches
 * and request counter are static, so all calls share them.
 */
using System;
using Thrift.Protocol;
using UnityEngine;
using System.Reflection;
using System.Collections.Generic;
using System.Threading;

public class SWServer
{
	public class Session
	{
		public string sessionCookie;
		public string sessionCookieUID;
		public int dataModelVersion;
		public string dataModelHash;
		public string dataModelUrl;
		public string lastUpdateRewards;
	}

	/// <summary>
	/// Holds the result of the "user" lookup for each payload type, null included, so reflection
	/// runs once per type; the field cache is only consulted when the property lookup gave null.
	/// </summary>
	private static Dictionary<Type, PropertyInfo> propertyInfoIncache = new Dictionary<Type, PropertyInfo>();
	private static Dictionary<Type, FieldInfo> fieldInfoIncache = new Dictionary<Type, FieldInfo>();
	/// <summary>
	/// Interlocked.Increment returns the new value, so the first id suffix is 2.
	/// </summary>
	private static int requestId = 1;
	
	static string GetHeaderValue(NetworkQueue.Response networkResponse, string headerName)
	{
		string result;
		if(networkResponse.headers.TryGetValue(headerName, out result))
			return result;
		return null;
	}
	
	public static void ParseNetworkResponse<ResponseType>(NetworkQueue.Response networkResponse, Action<Error, ResponseType, Session> cb) where ResponseType : TBase, new()
	{
		if (networkResponse.error != null)
		{
			// No headers are read on a transport error, so the callback gets a null session.
			cb(Error.Communication(networkResponse.error), default(ResponseType), null);
			return;
		}

		// Parse and update server time.
		string serverTimeHeader = GetHeaderValue(networkResponse, "ts");
		long serverTime;
		if (!String.IsNullOrEmpty(serverTimeHeader))
		{
			if (Int64.TryParse(serverTimeHeader, out serverTime))
				TimeUtility.SetServerTime(serverTime);
			else
				Log.Warning("Header: ts does not contain a valid long value: {0}", serverTimeHeader);
		}
		else
			Log.Warning("Missing ts header");

		// Parse and update session.
		Session session = ParseSessionFromResponse(networkResponse);

		// Parse and handle UserProfile.
		string success = GetHeaderValue(networkResponse, "success");
		// Only the exact strings "true" and "false" are accepted; a missing or other value falls
		// to the last branch, which reports a deserialize error with a null session.
		if (success == "true")
		{
			ResponseType payload = ThriftUtility.DeserializeBinary<ResponseType>(networkResponse.bodyBytes, false);

			// Handle UserProfile exposed as "user" property or field
			Type payloadType = payload.GetType();
			PropertyInfo propertyInfo;
			if (!propertyInfoIncache.TryGetValue(payloadType, out propertyInfo))
			{
				propertyInfo = payloadType.GetProperty("user");
				propertyInfoIncache[payloadType] = propertyInfo;
			}

			// A "user" property takes precedence over a field. The profile manager is updated
			// before the callback runs, so the callback already sees the new profile.
			if (propertyInfo != null)
			{
				UserProfile userProfile = propertyInfo.GetValue(payload, null) as UserProfile;
				if (userProfile != null)
					Singleton<UserProfileManager>.instance.UpdateUserProfile(userProfile);
			}
			else
			{
				FieldInfo fieldInfo;
				if(!fieldInfoIncache.TryGetValue(payloadType, out fieldInfo))
				{
					fieldInfo = payloadType.GetField("user");
					fieldInfoIncache[payloadType] = fieldInfo;
				}

				if(fieldInfo != null)
				{
					UserProfile userProfile = fieldInfo.GetValue(payload) as UserProfile;
					if (userProfile != null)
						Singleton<UserProfileManager>.instance.UpdateUserProfile(userProfile);
				}
			}

			// Forward to callers
			cb(null, payload, session);
		}
		else if(success == "false")
		{
			// When success is "false", the body holds a serialized Error instead of the payload,
			// and the parsed session is still passed on.
			Error error = ThriftUtility.DeserializeBinary<Error>(networkResponse.bodyBytes, false);
			cb(error, default(ResponseType), session);
		}
		else
		{
			cb(Error.Deserialize("Missing header: success, bodyStr: " + networkResponse.bodyStr + (networkResponse.bodyBytes == null ? String.Empty : ", bodyBytes.Length: " + networkResponse.bodyBytes.Length)), default(ResponseType), null);
		}
	}
	
	public static void AddCommonHeadersToRequest(NetworkQueue.Request request)
	{
		request.headers["client-ver"] = AppConfig.clientVersion;
		request.headers["client-os"] = AppConfig.clientOS;
	}

	public static void AddSessionToRequest(Session session, NetworkQueue.Request request)
	{
		request.headers["Cookie"] = session.sessionCookie;
		request.headers["dm-version"] = session.dataModelVersion.ToString();
		request.headers["dm-hash"] = session.dataModelHash;
		request.headers["last-updated-rewards"] = session.lastUpdateRewards;
	}

	static Session ParseSessionFromResponse(NetworkQueue.Response response)
	{
		// The lowercase spelling is tried only when the first lookup is missing or empty.
		string setCookie = GetHeaderValue(response, "Set-Cookie");
		if(String.IsNullOrEmpty(setCookie))
			setCookie = GetHeaderValue(response, "set-cookie");

		Session session = new SWServer.Session();
		session.sessionCookie = setCookie;
		if (!String.IsNullOrEmpty(session.sessionCookie))
		{
			// Keeps the text after the first '=', cut at its first '.' inclusive but never shorter
			// than 10 characters. Example: "sid=abcdefghijkl.xyz" gives "abcdefghijkl." (index 12
			// + 1 = 13); with no '.', IndexOf + 1 is 0, so the first 10 characters are kept.
			session.sessionCookieUID = session.sessionCookie.Split('=')[1];
			session.sessionCookieUID = session.sessionCookieUID.Substring(0, Mathf.Max(session.sessionCookieUID.IndexOf('.') + 1, 10));
		}

		string dataModelVersionStr = GetHeaderValue(response, "dm-version");
		string dataModelHashStr = GetHeaderValue(response, "dm-hash");
		string dataModelUrlStr = GetHeaderValue(response, "dm-url");
		string lastUpdateRewardsStr = GetHeaderValue(response, "last-updated-rewards");

		// Headers that are absent leave fields null or 0, which CopySession treats as "no change".
		if (!String.IsNullOrEmpty(dataModelVersionStr))
		{
			session.dataModelVersion = int.Parse(dataModelVersionStr);
		}
		if (!String.IsNullOrEmpty(dataModelHashStr))
		{
			session.dataModelHash = dataModelHashStr;
		}
		if (!String.IsNullOrEmpty(dataModelUrlStr))
		{
			session.dataModelUrl = dataModelUrlStr;
		}
		
		if(!String.IsNullOrEmpty(lastUpdateRewardsStr))
		{
			session.lastUpdateRewards = lastUpdateRewardsStr;
		}

		return session;
	}

	/// <summary>
	/// Creates oldSession when it is null, then overwrites only the fields that newSession has
	/// non-empty or non-zero. A response missing a header therefore keeps the earlier value, and
	/// the cookie and its UID always move together.
	/// </summary>
	public static void CopySession(ref Session oldSession, Session newSession)
	{
		if(oldSession == null)
			oldSession = new Session();

		if (!String.IsNullOrEmpty(newSession.dataModelHash))
		{
			oldSession.dataModelHash = newSession.dataModelHash;
		}
		if (!String.IsNullOrEmpty(newSession.dataModelUrl))
		{
			oldSession.dataModelUrl = newSession.dataModelUrl;
		}
		if (newSession.dataModelVersion != 0)
		{
			oldSession.dataModelVersion = newSession.dataModelVersion;
		}
		if (!String.IsNullOrEmpty(newSession.sessionCookie))
		{
			oldSession.sessionCookie = newSession.sessionCookie;
			oldSession.sessionCookieUID = newSession.sessionCookieUID;
		}
		if (!String.IsNullOrEmpty(newSession.lastUpdateRewards))
		{
			oldSession.lastUpdateRewards = newSession.lastUpdateRewards;
		}
	}

	public static void AddUniqueRequestId(Session session, NetworkQueue.Request request)
	{
		// An id already set on the request is kept, so a retried request sends the same id.
		if (request.headers.ContainsKey("request-id"))
			return;

		string uniqueRequestId;

		// The session's cookie UID, or a random number when there is no session, gets the counter
		// appended. Example: UID "abcdefghijkl." with counter 5 gives "abcdefghijkl.5".
		if (session != null)
			uniqueRequestId = session.sessionCookieUID;
		else
			uniqueRequestId = UnityEngine.Random.Range(0, 1073741824).ToString();

		uniqueRequestId += Interlocked.Increment(ref requestId);

		request.headers["request-id"] = uniqueRequestId;
	}
}
