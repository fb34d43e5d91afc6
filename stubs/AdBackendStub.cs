// A plain stand-in for the ad backend, not the real service: it answers the four ads functions
// that AdsModule calls, computed from each request and the adverts in ads.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using LANVEVEX.Modules.Ads;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LANVEVEX.Stubs
{
    public static class AdBackendStub
    {
        public static void Main(string[] args)
        {
            Start(args.Length > 0 ? args[0] : "http://127.0.0.1:5005/");
            Console.WriteLine("Ad backend stand-in listening.");
            Task.Delay(-1).Wait();
        }

        public static void Start(string address)
        {
            var ads = JsonConvert.DeserializeObject<List<AdData>>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ads.json")));
            var listener = new HttpListener();
            listener.Prefixes.Add(address);
            listener.Start();
            Task.Run(async () =>
            {
                while (true)
                {
                    var context = await listener.GetContextAsync();
                    var request = JObject.Parse(new StreamReader(context.Request.InputStream).ReadToEnd());
                    var limit = (int?)request["limit"] ?? int.MaxValue;
                    var ids = request["ids"]?.ToObject<List<string>>();
                    var tags = request["tags"]?.ToObject<List<string>>();
                    object answer = context.Request.Url.AbsolutePath switch
                    {
                        "/ads-getAdsToDisplay" => new AdsResponseData { ads = ads.Where(a => a.isActive && a.type == (string)request["type"] && a.size == (string)request["size"]).Take(limit).ToList() },
                        "/ads-getById" => new AdDataResponseData { ad = ads.FirstOrDefault(a => a.id == (string)request["id"]) },
                        "/ads-getByIds" => new AdsResponseData { ads = ads.Where(a => ids.Contains(a.id)).ToList() },
                        "/ads-getByTags" => new AdsResponseData { ads = ads.Where(a => a.createdAt > ((long?)request["startAfter"] ?? long.MinValue) && a.tags.Intersect(tags).Any()).Take(limit).ToList() },
                        _ => null
                    };
                    context.Response.Close(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(answer)), false);
                }
            });
        }
    }
}
