// Stand-in for the Unity engine's WWW and WWWForm: real HTTP requests through HttpClient, started
// on a background task when the WWW is made (a file:// url is read from disk at once); a coroutine
// that yields the WWW resumes once it is done.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>Form fields sent url-encoded in the body of a POST.</summary>
    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> m_fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { m_fields.Add(new KeyValuePair<string, string>(fieldName, value ?? string.Empty)); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }

        /// <summary>The body: application/x-www-form-urlencoded, UTF-8.</summary>
        public byte[] data
        {
            get
            {
                var sb = new StringBuilder();
                foreach (var f in m_fields)
                {
                    if (sb.Length > 0) sb.Append('&');
                    sb.Append(Uri.EscapeDataString(f.Key)).Append('=').Append(Uri.EscapeDataString(f.Value));
                }
                return Encoding.UTF8.GetBytes(sb.ToString());
            }
        }
    }

    public class WWW : IDisposable
    {
        static readonly HttpClient s_client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        readonly string m_url;
        volatile bool m_done;
        byte[] m_bytes;
        string m_error;

        /// <summary>A GET of url (or a read of a file:// url).</summary>
        public WWW(string url) : this(url, (byte[])null) { }

        /// <summary>A POST of the form to url.</summary>
        public WWW(string url, WWWForm form) : this(url, form != null ? form.data : new byte[0]) { }

        WWW(string url, byte[] postData)
        {
            m_url = url;
            if (url != null && url.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) ReadFile();
            else Task.Run(() => Fetch(postData));
        }

        /// <summary>A file:// url is read at once, so it is done before the first frame.</summary>
        void ReadFile()
        {
            try
            {
                m_bytes = File.ReadAllBytes(new Uri(m_url).LocalPath);
            }
            catch (Exception ex)
            {
                m_error = ex.Message;
            }
            m_done = true;
        }

        async Task Fetch(byte[] postData)
        {
            try
            {
                HttpResponseMessage response;
                if (postData == null)
                {
                    response = await s_client.GetAsync(m_url).ConfigureAwait(false);
                }
                else
                {
                    var content = new ByteArrayContent(postData);
                    content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
                    response = await s_client.PostAsync(m_url, content).ConfigureAwait(false);
                }
                using (response)
                {
                    m_bytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode)
                        m_error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception ex)
            {
                m_error = ex.InnerException != null ? ex.Message + " (" + ex.InnerException.Message + ")" : ex.Message;
            }
            finally
            {
                m_done = true;
            }
        }

        public string url { get { return m_url; } }
        public bool isDone { get { return m_done; } }
        public float progress { get { return m_done ? 1f : 0f; } }

        /// <summary>Null on success; the failure or the non-2xx status otherwise.</summary>
        public string error { get { return m_done ? m_error : null; } }

        public byte[] bytes { get { return m_done && m_bytes != null ? m_bytes : new byte[0]; } }

        /// <summary>The body read as UTF-8 text (without a byte order mark).</summary>
        public string text
        {
            get
            {
                byte[] b = bytes;
                int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(b, skip, b.Length - skip);
            }
        }

        public void Dispose() { }
    }
}
