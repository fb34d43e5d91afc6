/*
 * Runs the ads module against the backend at the address given as the first argument, or a local
 * default, and prints the results of four queries as id and title pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANVEVEX;
using LANVEVEX.Modules.Ads;

var ads = new AdsModule();
// The core isn't kept: building it is enough, because its constructor passes itself to the
// module's Init.
new LanvevexCore(args.Length > 0 ? args[0] : "http://127.0.0.1:5005/", ads);
Print("To display", (await ads.GetAdsToDisplayAsync("banner", "320x50", 10, 1)).ads);
Print("By id", new List<AdData> { await ads.GetByIdAsync("ad3") });
Print("By ids", await ads.GetByIdsAsync(new List<string> { "ad1", "ad3" }));
Print("By tags", await ads.GetByTagsAsync(new List<string> { "sale" }, 2, 1));

static void Print(string job, List<AdData> list) =>
    Console.WriteLine(job + ": " + string.Join(", ", list.Select(ad => ad.id + " " + ad.title)));
