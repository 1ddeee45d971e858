// Stand-in for the Unity engine (UnityEngine), written for this project: WWW and WWWForm, real HTTP through
// System.Net.Http (GET, and a form-urlencoded POST when a WWWForm is given). The one HttpClient keeps cookies (its
// handler's own CookieContainer), as a device's HTTP stack does.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        static readonly HttpClient s_Client = new HttpClient(new HttpClientHandler { UseProxy = false })
        {
            Timeout = TimeSpan.FromSeconds(30)
        };

        readonly Task m_Task;
        readonly int m_CacheVersion = -1;
        byte[] m_Bytes;
        string m_Error;
        AssetBundle m_AssetBundle;

        public WWW(string url) : this(url, null, -1)
        {
        }

        public WWW(string url, WWWForm form) : this(url, form, -1)
        {
        }

        WWW(string url, WWWForm form, int cacheVersion)
        {
            this.url = url;
            m_CacheVersion = cacheVersion;
            m_Task = Fetch(url, form);
        }

        // The bundle at url (fetched; remembered by Caching). Its assetBundle is a blank bundle.
        public static WWW LoadFromCacheOrDownload(string url, int version)
        {
            return new WWW(url, null, version);
        }

        async Task Fetch(string url, WWWForm form)
        {
            try
            {
                HttpResponseMessage response = form == null
                    ? await s_Client.GetAsync(url).ConfigureAwait(false)
                    : await s_Client.PostAsync(url, new FormUrlEncodedContent(form.m_Fields)).ConfigureAwait(false);
                using (response)
                {
                    m_Bytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode)
                        m_Error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    else if (m_CacheVersion >= 0)
                        Caching.Add(url, m_CacheVersion);
                }
            }
            catch (Exception e)
            {
                m_Error = e is TaskCanceledException ? "Request timeout" : e.Message;
            }
        }

        // Blocks until the reply has come (a coroutine yielding this WWW resumes the next frame with it).
        internal void WaitForReply()
        {
            m_Task.Wait();
        }

        public string url { get; private set; }

        public bool isDone
        {
            get { return m_Task.IsCompleted; }
        }

        public float progress
        {
            get { return isDone ? 1f : 0f; }
        }

        // null while not done or on success.
        public string error
        {
            get { return isDone ? m_Error : null; }
        }

        public byte[] bytes
        {
            get { return isDone && m_Bytes != null ? m_Bytes : new byte[0]; }
        }

        // The reply body as UTF-8 ("" while not done).
        public string text
        {
            get
            {
                if (!isDone || m_Bytes == null) return "";
                string s = Encoding.UTF8.GetString(m_Bytes);
                return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
            }
        }

        public AssetBundle assetBundle
        {
            get
            {
                if (!isDone || m_Error != null) return null;
                return m_AssetBundle ?? (m_AssetBundle = new AssetBundle { name = url });
            }
        }
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            m_Fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }

        public void AddField(string fieldName, int i)
        {
            AddField(fieldName, i.ToString());
        }
    }
}
