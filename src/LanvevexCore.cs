/*
 * LanvevexCore builds a MasterFunction from a base address and then calls Init on each module it
 * is given, handing each module the core. A module asks MasterFunction for an HttpsRequest by
 * function name. CallAsync then posts the payload as JSON to that address and parses the JSON
 * reply into the result type.
 */
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace LANVEVEX
{
    /// <summary>
    /// How the core hands itself to a module.
    /// </summary>
    public interface IRGNModule
    {
        /// <summary>
        /// LanvevexCore's constructor calls this after ReadyMasterFunction is set, so a module can
        /// use it straight away.
        /// </summary>
        void Init(LanvevexCore lanvevexCore);
    }

    /// <summary>
    /// Keeps the core given to Init for subclasses; _lanvevexCore stays null until Init runs.
    /// </summary>
    public abstract class BaseModule<T>
    {
        protected LanvevexCore _lanvevexCore;

        public void Init(LanvevexCore lanvevexCore)
        {
            _lanvevexCore = lanvevexCore;
        }
    }

    /// <summary>
    /// Joins the modules to the backend's functions at functionsAddress.
    /// </summary>
    public class LanvevexCore
    {
        public MasterFunction ReadyMasterFunction { get; }

        public LanvevexCore(string functionsAddress, params IRGNModule[] modules)
        {
            // This is set before any module's Init runs, so modules always find it ready.
            ReadyMasterFunction = new MasterFunction(functionsAddress);
            // With no modules, the core only holds the address; a module passed twice gets Init
            // twice.
            foreach (var module in modules)
            {
                module.Init(this);
            }
        }
    }

    public class MasterFunction
    {
        private readonly string _address;

        public MasterFunction(string address)
        {
            _address = address;
        }

        public HttpsRequest GetHttpsRequest(string name)
        {
            return new HttpsRequest(_address + name);
        }
    }

    public class HttpsRequest
    {
        /// <summary>
        /// One HttpClient is shared by every request object, so calls reuse connections instead of
        /// making a client each time.
        /// </summary>
        private static readonly HttpClient _httpClient = new HttpClient();
        private readonly string _url;

        public HttpsRequest(string url)
        {
            _url = url;
        }

        public async Task<TResult> CallAsync<TPayload, TResult>(TPayload payload, CancellationToken cancellationToken = default)
        {
            var content = new StringContent(JsonConvert.SerializeObject(payload), Encoding.UTF8, "application/json");
            using (var response = await _httpClient.PostAsync(_url, content, cancellationToken))
            {
                // A non-success status throws HttpRequestException before the body is read.
                response.EnsureSuccessStatusCode();
                // A body of "null" yields null for a reference TResult.
                return JsonConvert.DeserializeObject<TResult>(await response.Content.ReadAsStringAsync());
            }
        }
    }
}
