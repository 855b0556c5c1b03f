// Stand-in for Unity's WWW and WWWForm, which can't be had here: real HTTP through .NET's
// HttpClient and its default proxy (http_proxy), a form post, multipart when binary data is added.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		internal readonly List<Tuple<string, byte[], string, string>> files = new List<Tuple<string, byte[], string, string>>();

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }

		public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
		{
			files.Add(Tuple.Create(fieldName, contents, fileName, mimeType));
		}
	}

	public class WWW
	{
		static HttpClient client;
		readonly Task task;
		readonly string url;

		public WWW(string url) : this(url, null) { }

		public WWW(string url, WWWForm form)
		{
			this.url = url;
			// Every request shares one HttpClient that gives up after 30 seconds, while Unity's
			// WWW has no timeout of its own.
			if (client == null) client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
			task = Send(form);
			// Each request is also added to Player.requests, which Unity's WWW does not do.
			Player.requests.Add(this);
		}

		public bool isDone { get { return task.IsCompleted; } }
		public byte[] bytes { get; private set; }
		public string text { get { return bytes == null ? "" : Encoding.UTF8.GetString(bytes); } }
		public string error { get; private set; }

		public Texture2D texture
		{
			get
			{
				Texture2D t = new Texture2D(0, 0, TextureFormat.RGB24, false);
				t.name = url.Substring(url.LastIndexOf('/') + 1);
				t.LoadImage(bytes ?? new byte[0]);
				return t;
			}
		}

		internal void Wait() { task.Wait(TimeSpan.FromSeconds(35)); }

		async Task Send(WWWForm form)
		{
			try
			{
				HttpResponseMessage response;
				if (form == null) response = await client.GetAsync(url);
				else if (form.files.Count == 0) response = await client.PostAsync(url, new FormUrlEncodedContent(form.fields));
				else
				{
					MultipartFormDataContent content = new MultipartFormDataContent();
					foreach (var f in form.fields) content.Add(new StringContent(f.Value), f.Key);
					foreach (var f in form.files)
					{
						ByteArrayContent file = new ByteArrayContent(f.Item2);
						file.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(f.Item4);
						content.Add(file, f.Item1, f.Item3);
					}
					response = await client.PostAsync(url, content);
				}
				bytes = await response.Content.ReadAsByteArrayAsync();
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.InnerException != null ? e.InnerException.Message : e.Message;
			}
		}
	}
}
