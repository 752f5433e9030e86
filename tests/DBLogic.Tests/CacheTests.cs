/*
 * Checks the client cache tables through BOReader, using a new SQLite cache database for each
 * test. Entities go in through the Insert...Cache calls and come back with the values and child
 * items they had. They are removed by entity, and a whole table can be cleared.
 */
using System;
using System.Linq;
using ElneRel.SmartDispo.BusinessObjects;
using ElneRel.SmartDispo.DBLogic;
using Xunit;
using Attribute = ElneRel.SmartDispo.BusinessObjects.Attribute;

namespace DBLogic.Tests
{
	/// <summary>
	/// The desktop client's local cache: whole entities stored as XML in the XCache tables.
	/// </summary>
	public class CacheTests
	{
		[Fact]
		public void AssetRoundTripsThroughTheCacheWithItsAttributes()
		{
			using (var t = new TestDatabase(cache: true)) {
				var asset = new Asset { AssetID = 41, Name = "Crane", Version = 5 };
				asset.Attributes.Add(new Attribute { AttributeID = 1, AttributeTypeID = 9, TextAttribute = "red" });
				Assert.True(t.Reader.InsertAssetCache(asset));
				Assert.True(t.Reader.InsertAssetCache(new Asset { AssetID = 42, Name = "Old", Version = 2 }));

				Asset read = t.Reader.GetAssetCache(41);
				Assert.Equal("Crane", read.Name);
				Assert.Equal("red", read.Attributes.Single().TextAttribute);
				// With 3 as the second argument only asset 41 (version 5) comes back; asset 42
				// (version 2) does not.
				Assert.Equal(new long[] { 41 }, t.Reader.GetAssetCaches(null, 3, true).Select(a => a.AssetID));

				Assert.True(t.Reader.DeleteAssetCache(read));
				Assert.Null(t.Reader.GetAssetCache(41));
				// One row is left: asset 42, which was inserted above and never deleted.
				Assert.Equal(1, t.Reader.GetCount("AssetCache"));
			}
		}

		[Fact]
		public void CategoryCacheKeepsTheTreeAndTheExpandedState()
		{
			using (var t = new TestDatabase(cache: true)) {
				Assert.True(t.Reader.InsertCategoryCache(new Category { CategoryID = 1, Name = "Machines", Version = 1 }));
				Assert.True(t.Reader.InsertCategoryCache(new Category { CategoryID = 2, ParentID = 1, Name = "Cranes", Version = 1 }));
				// Marks category 2 as expanded. The reads below show the flag on category 2 only,
				// and that the query with a null parent yields the root alone, while parent 1
				// yields its child.
				Assert.True(t.Reader.UpdateCategoryExtend(2, true));

				Assert.Equal(new long[] { 1 }, t.Reader.GetCategoryCaches(null, null, true, null).Select(c => c.CategoryID));
				Category child = t.Reader.GetCategoryCaches(null, 1, false, null).Single();
				Assert.True(child.IsExpanded);
				Assert.False(t.Reader.GetCategoryCache(1).IsExpanded);
			}
		}

		[Fact]
		public void ClearingTheConfigurationCacheLeavesTheConfigurationTable()
		{
			using (var t = new TestDatabase(cache: true)) {
				var conf = new Configuration { ConfigurationID = 3, Name = "DISPO", Value = "<x/>", Version = 1 };
				Assert.True(t.Reader.InsertConfigurationCache(conf));
				// The same configuration is written to the cache table and to the Configuration
				// table, so the counts below show that clearing touches only the cache.
				Assert.True(t.Reader.InsertConfiguration(ref conf));

				Assert.True(t.Reader.ClearConfigurationCaches());
				Assert.Equal(0, t.Reader.GetCount("ConfigurationCache"));
				Assert.Equal(1, t.Reader.GetCount("Configuration"));
			}
		}
	}
}
