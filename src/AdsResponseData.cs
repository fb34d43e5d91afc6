/*
 * Wrappers the ad calls deserialize into: one holds a single ad, the other a list.
 */
using System.Collections.Generic;

namespace LANVEVEX.Modules.Ads
{
    public class AdDataResponseData
    {
        public AdData ad { get; set; }
    }

    public class AdsResponseData
    {
        public List<AdData> ads;
    }

}
