// Stand-in for UnityEngine's WWW and WWWForm (the engine is not rebuilt): the request runs on .NET's HttpClient; a coroutine waits on it until isDone.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
        internal HttpContent content { get { return new FormUrlEncodedContent(fields); } }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        static HttpClient client = new HttpClient();
        Task task;
        byte[] data;
        string err;

        public WWW(string url) : this(url, null) { }

        // A form makes it a POST.
        public WWW(string url, WWWForm form)
        {
            task = Task.Run(async () =>
            {
                try
                {
                    HttpResponseMessage r = form == null ? await client.GetAsync(url) : await client.PostAsync(url, form.content);
                    data = await r.Content.ReadAsByteArrayAsync();
                    if (!r.IsSuccessStatusCode) err = (int)r.StatusCode + " " + r.ReasonPhrase;
                }
                catch (Exception e) { err = e.Message; }
            });
        }

        public bool isDone { get { return task.IsCompleted; } }
        public override bool keepWaiting { get { return !isDone; } }
        public string error { get { return isDone ? err : null; } }
        public byte[] bytes { get { return isDone && data != null ? data : new byte[0]; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }

        // Null when the load failed or the bytes are no PNG.
        public Texture2D texture
        {
            get
            {
                Texture2D tex = new Texture2D(2, 2);
                return error == null && isDone && tex.LoadImage(bytes) ? tex : null;
            }
        }

        public AssetBundle assetBundle { get { return AssetBundle.FromBytes(bytes); } }

        public void Dispose() { }
    }
}
