/*
 * Reads ads through named remote HTTPS functions. Each method first checks its arguments, throwing
 * before any request is made. It then builds a string-keyed parameter dictionary, looks the
 * function up by name from the core's ReadyMasterFunction, and awaits a typed call that forwards
 * the cancellation token. Responses arrive in wrapper objects, and each method returns either the
 * wrapper or the ad or list inside it.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using LANVEVEX.Model;
using LANVEVEX.Utility;

namespace LANVEVEX.Modules.Ads
{
    public class AdsModule : BaseModule<AdsModule>, IRGNModule
    {
        public async Task<AdsResponseData> GetAdsToDisplayAsync(string type, string size, int limit, int randomCount, CancellationToken cancellationToken = default)
        {
            ThrowIf.String.IsNullOrEmpty(type, nameof(type));
            ThrowIf.String.IsNullOrEmpty(size, nameof(size));
            // Only limit is checked here; randomCount goes into the request unchecked, so zero or
            // a negative value is sent as given.
            ThrowIf.Value.IsZeroOrNegative(limit, nameof(limit));

            var parameters = new Dictionary<string, object>
            {
                { "type", type },
                { "size", size },
                { "limit", limit },
                { "randomCount", randomCount }
            };
            var function = _lanvevexCore.ReadyMasterFunction.GetHttpsRequest("ads-getAdsToDisplay");

            // Returns the whole wrapper rather than its list, unlike the id and tag lookups.
            return await function.CallAsync<Dictionary<string, object>, AdsResponseData>(parameters, cancellationToken);
        }

        public async Task<AdData> GetByIdAsync(string id, CancellationToken cancellationToken = default)
        {
            ThrowIf.String.IsNullOrEmpty(id, nameof(id));

            var parameters = new Dictionary<string, object>
            {
                { "id", id }
            };
            var function = _lanvevexCore.ReadyMasterFunction.GetHttpsRequest("ads-getById");

            var result = await function.CallAsync<Dictionary<string, object>, AdDataResponseData>(parameters, cancellationToken);
            // Unwraps the single ad from its response wrapper.
            return result.ad;
        }

        public async Task<List<AdData>> GetByIdsAsync(List<string> ids, CancellationToken cancellationToken = default)
        {
            ThrowIf.Collection.IsNullOrEmpty(ids, nameof(ids));

            var parameters = new Dictionary<string, object>
            {
                { "ids", ids }
            };
            var function = _lanvevexCore.ReadyMasterFunction.GetHttpsRequest("ads-getByIds");

            // Uses the same list wrapper as the display and tag calls.
            var result = await function.CallAsync<Dictionary<string, object>, AdsResponseData>(parameters, cancellationToken);
            return result.ads;
        }

        public async Task<List<AdData>> GetByTagsAsync(List<string> tags, int limit, long? startAfter = null, bool? ignoreTimestamp = null, CancellationToken cancellationToken = default)
        {
            ThrowIf.Collection.IsNullOrEmpty(tags, nameof(tags));
            ThrowIf.Value.IsZeroOrNegative(limit, nameof(limit));

            var parameters = new Dictionary<string, object>
            {
                { "tags", tags },
                { "limit", limit }
            };
            // Optional keys are added only when the caller sets them, so omitted values are left
            // out of the request rather than sent as null. For example, startAfter unset with
            // ignoreTimestamp true sends tags, limit and ignoreTimestamp.
            if (startAfter.HasValue)
            {
                parameters.Add("startAfter", startAfter.Value);
            }
            if (ignoreTimestamp.HasValue)
            {
                parameters.Add("ignoreTimestamp", ignoreTimestamp.Value);
            }
            var function = _lanvevexCore.ReadyMasterFunction.GetHttpsRequest("ads-getByTags");

            var result = await function.CallAsync<Dictionary<string, object>, AdsResponseData>(parameters, cancellationToken);
            return result.ads;
        }
    }
}
