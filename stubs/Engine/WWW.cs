// Stand-in for UnityEngine.WWW and WWWForm: real HTTP through HttpClient (GET, or POST of the form fields).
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

    // Read once the coroutine that yields it resumes, when the answer is in.
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task task;
        string body, failure;

        public WWW(string url, WWWForm form)
        {
            task = fetch(form == null ? client.GetAsync(url) : client.PostAsync(url, new FormUrlEncodedContent(form.fields)));
        }

        // Null while no error; set when the host can't be reached or the answer is not 2xx.
        public string error { get { return failure; } }
        public string text { get { return body; } }
        public AssetBundle assetBundle { get { return failure == null ? new AssetBundle() : null; } }

        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url, null); }

        async Task fetch(Task<HttpResponseMessage> request)
        {
            try
            {
                HttpResponseMessage r = await request.ConfigureAwait(false);
                body = await r.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (!r.IsSuccessStatusCode)
                    failure = (int)r.StatusCode + " " + r.ReasonPhrase;
            }
            catch (Exception e)
            {
                failure = e is TaskCanceledException ? "Request timeout" : "Cannot connect to destination host";
                body = "";
            }
        }

        // The loop waits for the reply within the frame, so a coroutine resumes as soon as the answer is in.
        internal void waitDone() { task.Wait(); }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json) { return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json); }
    }
}
