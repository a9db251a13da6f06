// Stand-in for the open platform's client library (served by no registry): signs a request the
// platform's md5 way, sends it to the gateway and reads the JSON answer.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace Top.Api
{
    public interface ITopRequest<T> where T : new()
    {
        string GetApiName();
        IDictionary<string, string> GetParameters();
    }

    public interface ITopClient
    {
        T Execute<T>(ITopRequest<T> request) where T : new();
    }

    public class DefaultTopClient : ITopClient
    {
        static readonly JsonSerializer Reader = JsonSerializer.Create(new JsonSerializerSettings
        {
            ContractResolver = new DefaultContractResolver { NamingStrategy = new SnakeCaseNamingStrategy() }
        });

        string serverUrl, appKey, appSecret;

        public DefaultTopClient(string serverUrl, string appKey, string appSecret)
        {
            this.serverUrl = serverUrl;
            this.appKey = appKey;
            this.appSecret = appSecret;
        }

        /// <summary>md5 of secret + the sorted name/value pairs + secret, upper-case hex.</summary>
        public static string Sign(IDictionary<string, string> parameters, string secret)
        {
            StringBuilder text = new StringBuilder(secret);
            foreach (KeyValuePair<string, string> p in parameters.OrderBy(p => p.Key, StringComparer.Ordinal))
            {
                text.Append(p.Key).Append(p.Value);
            }
            using (MD5 md5 = MD5.Create())
            {
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text.Append(secret).ToString()))).Replace("-", "");
            }
        }

        public T Execute<T>(ITopRequest<T> request) where T : new()
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>(request.GetParameters())
            {
                { "method", request.GetApiName() },
                { "app_key", appKey },
                { "timestamp", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") },
                { "format", "json" },
                { "v", "2.0" },
                { "sign_method", "md5" }
            };
            parameters["sign"] = Sign(parameters, appSecret);
            string query = string.Join("&", parameters.Select(p => p.Key + "=" + Uri.EscapeDataString(p.Value)));
            using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
            {
                // {"item_get_response":{...}} or {"error_response":{...}}; a list comes as {"item_imgs":{"item_img":[...]}}.
                JProperty answer = JObject.Parse(client.DownloadString(serverUrl + "?" + query)).Properties().First();
                if (answer.Name == "error_response")
                {
                    // An error answer gives an empty T whose properties stay null, where the real
                    // library returns a response whose IsError, ErrCode and ErrMsg describe the
                    // error.
                    return new T();
                }
                foreach (JProperty list in ((JObject)answer.Value).Descendants().OfType<JProperty>()
                    .Where(p => p.Value is JObject o && o.Count == 1 && o.First.First is JArray).ToList())
                {
                    list.Value = list.Value.First.First;
                }
                return answer.Value.ToObject<T>(Reader);
            }
        }
    }
}

namespace Top.Api.Request
{
    using Top.Api.Response;

    public class ItemGetRequest : ITopRequest<ItemGetResponse>
    {
        public string Fields { get; set; }
        public long? NumIid { get; set; }

        public string GetApiName() { return "taobao.item.get"; }

        public IDictionary<string, string> GetParameters()
        {
            return new Dictionary<string, string> { { "fields", Fields }, { "num_iid", NumIid.ToString() } };
        }
    }

    public class ItemSkusGetRequest : ITopRequest<ItemSkusGetResponse>
    {
        public string Fields { get; set; }
        public string NumIids { get; set; }

        public string GetApiName() { return "taobao.item.skus.get"; }

        public IDictionary<string, string> GetParameters()
        {
            return new Dictionary<string, string> { { "fields", Fields }, { "num_iids", NumIids } };
        }
    }
}

namespace Top.Api.Response
{
    using Top.Api.Domain;

    public class ItemGetResponse
    {
        public Item Item { get; set; }
    }

    public class ItemSkusGetResponse
    {
        public List<Sku> Skus { get; set; }
    }
}
