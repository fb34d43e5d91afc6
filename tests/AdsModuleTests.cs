using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using LANVEVEX.Modules.Ads;
using Xunit;

namespace LANVEVEX.Tests
{
    public class AdsModuleTests
    {
        private const string Address = "http://127.0.0.1:5077/";
        private readonly AdsModule _ads = new AdsModule();

        public AdsModuleTests()
        {
            new LanvevexCore(Address, _ads);
        }

        [Fact]
        public async Task RejectsBadArgumentsBeforeAnyRequest()
        {
            await Assert.ThrowsAnyAsync<ArgumentException>(() => _ads.GetAdsToDisplayAsync("", "320x50", 1, 1));
            await Assert.ThrowsAnyAsync<ArgumentException>(() => _ads.GetAdsToDisplayAsync("banner", "320x50", 0, 1));
            await Assert.ThrowsAnyAsync<ArgumentException>(() => _ads.GetByIdAsync(null));
            await Assert.ThrowsAnyAsync<ArgumentException>(() => _ads.GetByIdsAsync(new List<string>()));
            await Assert.ThrowsAnyAsync<ArgumentException>(() => _ads.GetByTagsAsync(null, 1));
        }
    }
}
