// Stand-in for the Unity engine's WWW: posts the form as a real HTTP request (http_proxy routes it).
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
    }

    // A coroutine that yields it resumes when it is done.
    public class WWW
    {
        volatile bool done;
        public string error { get; private set; }
        public string text { get; private set; }
        public bool isDone { get { return done; } }

        public WWW(string url, WWWForm form)
        {
            Task.Run(async () =>
            {
                try
                {
                    using (var client = new HttpClient())
                    using (HttpResponseMessage response = await client.PostAsync(url, new FormUrlEncodedContent(form.fields)))
                    {
                        text = await response.Content.ReadAsStringAsync();
                        error = response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
                catch (Exception e)
                {
                    error = e.Message;
                }
                done = true;
            });
        }
    }
}
