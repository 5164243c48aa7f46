using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sends the game's HTTP requests to the server (through the engine's WWW), each as soon as it is
/// queued, and hands every answer (headers, body or the transport error) to the request's callback.
/// </summary>
public class NetworkQueue : Singleton<NetworkQueue>
{
	/// <summary>
	/// One HTTP request and what the game needs to handle its answer.
	/// </summary>
	public class Request
	{
		public string url;
		public string method;
		public Dictionary<string, string> headers = new Dictionary<string, string>();
		public byte[] bodyBytes;

		/// <summary>Seconds before the loading popup shows while this request is out.</summary>
		public float showLoadingPopupDelay;
		public int loadingPopupId;
		public SessionManager.RequestType requestType;

		/// <summary>Whether the answer releases the next queued request of the session.</summary>
		public bool processNextRequest = true;

		/// <summary>Whether the request is logged with its body (as text, in traceBodyBytes).</summary>
		public bool trace = AppConfig.verboseErrors;
		public string traceBodyBytes;

		public Action<Response> callback;

		/// <summary>The answer, once it came.</summary>
		public Response response;

		public Request(string url, string method)
		{
			this.url = url;
			this.method = method;
		}

		public void Callback(Action<Response> callback)
		{
			this.callback = callback;
		}

		/// <summary>
		/// Forgets the answer, so the request can be sent again.
		/// </summary>
		public void ResetState()
		{
			response = null;
		}
	}

	/// <summary>
	/// The answer to a request.
	/// </summary>
	public class Response
	{
		public Request request;
		public Dictionary<string, string> headers = new Dictionary<string, string>();
		public byte[] bodyBytes;
		public string bodyStr;

		/// <summary>Why no answer came (transport failure or HTTP error status), or null.</summary>
		public string error;
	}

	public void Enqueue(Request request)
	{
		StartCoroutine(Send(request));
	}

	/// <summary>
	/// Drops every request still waiting for its answer; their callbacks are not called.
	/// </summary>
	public void CancelAll()
	{
		StopAllCoroutines();
	}

	private IEnumerator Send(Request request)
	{
		if (request.trace)
		{
			Log.Debug("NetworkQueue: {0} {1} {2}", request.method, request.url, request.traceBodyBytes);
		}

		byte[] body = request.method == "GET" ? null : (request.bodyBytes ?? new byte[0]);
		WWW www = new WWW(request.url, body, request.headers);
		yield return www;

		Response response = new Response();
		response.request = request;
		response.error = www.error;
		response.bodyBytes = www.bytes;
		response.bodyStr = www.text;
		if (www.responseHeaders != null)
		{
			foreach (KeyValuePair<string, string> header in www.responseHeaders)
			{
				response.headers[header.Key] = header.Value;
			}
		}
		request.response = response;

		if (request.callback != null)
		{
			request.callback(response);
		}
	}
}
