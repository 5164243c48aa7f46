// Stand-in for the engine's WWW: a real HTTP request (System.Net.Http) to the URL. A coroutine that yields it waits one
// frame, and the answer is complete when first looked at (the frame waits for it), so runs repeat frame for frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IEnumerator
	{
		private static readonly HttpClient client = new HttpClient();

		private readonly Task fetch;
		private byte[] body = new byte[0];
		private string failure;
		private Dictionary<string, string> headersReceived = new Dictionary<string, string>();
		private bool yielded;

		/// A GET request.
		public WWW(string url) : this(url, null, null)
		{
		}

		/// A POST request with the given body and request headers.
		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
			if (postData != null)
			{
				request.Content = new ByteArrayContent(postData);
				request.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
			}
			if (headers != null)
			{
				foreach (KeyValuePair<string, string> header in headers)
				{
					if (request.Content != null && header.Key.StartsWith("Content-", StringComparison.OrdinalIgnoreCase))
					{
						request.Content.Headers.Remove(header.Key);
						request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
					}
					else
					{
						request.Headers.TryAddWithoutValidation(header.Key, header.Value);
					}
				}
			}
			fetch = Send(request);
		}

		private async Task Send(HttpRequestMessage request)
		{
			try
			{
				using (HttpResponseMessage response = await client.SendAsync(request).ConfigureAwait(false))
				{
					body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					Dictionary<string, string> received = new Dictionary<string, string>();
					foreach (KeyValuePair<string, IEnumerable<string>> header in response.Headers)
					{
						foreach (string value in header.Value)
						{
							received[header.Key] = value;
						}
					}
					foreach (KeyValuePair<string, IEnumerable<string>> header in response.Content.Headers)
					{
						foreach (string value in header.Value)
						{
							received[header.Key] = value;
						}
					}
					headersReceived = received;
					if (!response.IsSuccessStatusCode)
					{
						failure = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
			}
			catch (Exception e)
			{
				failure = e.InnerException != null ? e.InnerException.Message : e.Message;
			}
		}

		/// Waits for the answer if it has not come yet, so this is always true once asked.
		internal bool isDone
		{
			get
			{
				fetch.Wait();
				return true;
			}
		}

		/// The failure ("404 Not Found", or why no answer came), or null.
		public string error
		{
			get
			{
				fetch.Wait();
				return failure;
			}
		}

		/// The answer's headers by name as sent (the last value of a repeated one); empty when no answer came.
		public Dictionary<string, string> responseHeaders
		{
			get
			{
				fetch.Wait();
				return headersReceived;
			}
		}

		public byte[] bytes
		{
			get
			{
				fetch.Wait();
				return body;
			}
		}

		/// The answer as UTF-8 text.
		public string text
		{
			get { return Encoding.UTF8.GetString(bytes); }
		}

		/// A new blank texture the size of the downloaded image.
		public Texture2D texture
		{
			get { return Texture2D.FromImageBytes(bytes); }
		}

		public Texture2D textureNonReadable
		{
			get { return Texture2D.FromImageBytes(bytes); }
		}

		object IEnumerator.Current
		{
			get { return null; }
		}

		/// Waits one frame, then until the answer is in.
		bool IEnumerator.MoveNext()
		{
			if (!yielded)
			{
				yielded = true;
				return true;
			}
			return !isDone;
		}

		void IEnumerator.Reset()
		{
		}
	}
}
