/*
 * Tests AdsModule against the stub backend on a local port, started once from the static
 * constructor. xUnit makes a new instance for each test, so each test gets a fresh module wired to
 * a new core. The expected ids and titles come from the adverts in ads.json that the stub loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LANVEVEX.Modules.Ads;
using LANVEVEX.Stubs;
using Xunit;

namespace LANVEVEX.Tests
{
    public class AdsModuleTests
    {
        private const string Address = "http://127.0.0.1:5077/";
        private readonly AdsModule _ads = new AdsModule();

        static AdsModuleTests()
        {
            // A static constructor runs once, so the listener is started only once however many
            // tests run.
            AdBackendStub.Start(Address);
        }

        public AdsModuleTests()
        {
            // The core isn't kept; its constructor only passes itself to _ads through Init.
            new LanvevexCore(Address, _ads);
        }

        [Fact]
        public async Task RejectsBadArgumentsBeforeAnyRequest()
        {
            // ThrowsAnyAsync also accepts subclasses, so an ArgumentOutOfRangeException for a zero
            // count passes too.
            await Assert.ThrowsAnyAsync<ArgumentException>(() => _ads.GetAdsToDisplayAsync("", "320x50", 1, 1));
            await Assert.ThrowsAnyAsync<ArgumentException>(() => _ads.GetAdsToDisplayAsync("banner", "320x50", 0, 1));
            await Assert.ThrowsAnyAsync<ArgumentException>(() => _ads.GetByIdAsync(null));
            await Assert.ThrowsAnyAsync<ArgumentException>(() => _ads.GetByIdsAsync(new List<string>()));
            await Assert.ThrowsAnyAsync<ArgumentException>(() => _ads.GetByTagsAsync(null, 1));
        }

        [Fact]
        public async Task GetsActiveAdsToDisplayOfTypeAndSize()
        {
            var result = await _ads.GetAdsToDisplayAsync("banner", "320x50", 10, 1);
            // Assert.Equal compares the sequences element by element, so order matters as well as
            // membership.
            Assert.Equal(new[] { "ad1", "ad4" }, result.ads.Select(ad => ad.id));
            Assert.Equal("https://example.com/sale", result.ads[0].redirectUrls[0].url);
        }

        [Fact]
        public async Task GetsAdByIdOrNull()
        {
            Assert.Equal("Sword", (await _ads.GetByIdAsync("ad3")).title);
            // An unknown id is expected to give null rather than an exception.
            Assert.Null(await _ads.GetByIdAsync("unknown"));
        }

        [Fact]
        public async Task GetsAdsByIds()
        {
            var result = await _ads.GetByIdsAsync(new List<string> { "ad1", "ad3" });
            Assert.Equal(new[] { "ad1", "ad3" }, result.Select(ad => ad.id));
        }

        [Fact]
        public async Task GetsAdsByTagsAfterStartWithinLimit()
        {
            var result = await _ads.GetByTagsAsync(new List<string> { "sale" }, 2, 1);
            Assert.Equal(new[] { "ad2", "ad3" }, result.Select(ad => ad.id));
        }
    }
}
