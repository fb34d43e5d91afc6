/*
 * Serializable record of one ad as it moves to and from the ad functions. It holds content, links,
 * images, an activity flag and time window, tags, view and click counters, audit fields, and a
 * nested weight setting.
 */
using System;
using System.Collections.Generic;
using LANVEVEX.Model;

namespace LANVEVEX.Modules.Ads
{
    [Serializable]
    public class AdData
    {
        public string id;
        public string title;
        public string description;
        public List<Url> redirectUrls;

        public BinaryUrl previewBinaryUrl;
        public BinaryUrl binaryUrl;

        public bool isActive;
        public TimeInfo time;
        public List<string> tags;

        /// <summary>
        /// The weight sits in its own serializable object nested under this field.
        /// </summary>
        public RandomConfig random;
        public int viewLimit;
        public int viewLimitPerUser;

        public string type;
        public string size;
        public int currentViewLimit;
        public int clickCounter;

        public long createdAt;
        public long updatedAt;
        public string createdBy;
        public string updatedBy;
    }

    [Serializable]
    public class RandomConfig
    {
        public float weight;
    }
}
