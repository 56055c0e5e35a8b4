// Stand-in for Unity's WWW and WWWForm: a real HTTP POST of the form as multipart/form-data through HttpClient.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly MultipartFormDataContent content = new MultipartFormDataContent();

        public void AddField(string fieldName, string value)
        {
            content.Add(new StringContent(value), fieldName);
        }

        public void AddBinaryData(string fieldName, byte[] contents, string fileName)
        {
            content.Add(new ByteArrayContent(contents), fieldName, fileName);
        }
    }

    public class WWW : IDisposable
    {
        /// <summary>
        /// The ten-second timeout belongs to this stub; Unity's WWW has no timeout setting.
        /// </summary>
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        private readonly WWWForm form;
        private readonly Task<string> request;
        private string body;
        private string failure;

        public WWW(string url, WWWForm form)
        {
            this.form = form;
            request = Send(url, form);
        }

        /// <summary>Releases the form's content; the reply already read stays readable.</summary>
        public void Dispose()
        {
            // Unity's Dispose also aborts a download that is still running, while this one leaves
            // the request going.
            form.content.Dispose();
        }

        private static async Task<string> Send(string url, WWWForm form)
        {
            using (HttpResponseMessage response = await client.PostAsync(url, form.content))
            {
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadAsStringAsync();
            }
        }

        /// <summary>Waits for the reply within the frame, as a slow frame would; true once it is done.</summary>
        internal bool Wait()
        {
            try
            {
                request.Wait(TimeSpan.FromSeconds(15));
            }
            catch (AggregateException)
            {
            }
            return request.IsCompleted;
        }

        public string text
        {
            get { Result(); return body ?? string.Empty; }
        }

        public string error
        {
            get { Result(); return failure; }
        }

        private void Result()
        {
            if (!request.IsCompleted || body != null || failure != null) return;
            if (request.IsCompletedSuccessfully)
            {
                body = request.Result;
            }
            else
            {
                Exception e = request.Exception == null ? new TaskCanceledException() : request.Exception.GetBaseException();
                failure = e.Message;
            }
        }
    }
}
