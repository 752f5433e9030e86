using System.Collections.Generic;
using System.Reflection;
using ElneRel.SmartDispo.BusinessObjects;
using ElneRel.SmartDispo.DBLogic;
using Common = ElneRel.SmartDispo.BusinessObjects.Common;
using Xunit;

namespace DBLogic.Tests
{
	/// <summary>
	/// The bookkeeping the client's sync rests on: rows changed since a version, rows not deleted,
	/// an entity's version and a table's row count.
	/// </summary>
	public class SyncTests
	{
		[Fact]
		public void VersionCountsTellChangedAndLiveRowsPerTable()
		{
			using (var t = new TestDatabase()) {
				for (int v = 1; v <= 3; v++) {
					var a = new Asset { ErpID = "", Name = "A" + v, State = "", Identifier = "", Origin = "", Version = v };
					t.Reader.InsertAsset(ref a);
					if (v == 3) {
						a.Version = 4;
						t.Reader.DeleteAsset(ref a);
						Assert.Equal(4, t.Reader.GetVersion(EntityTypes.etAsset, a.AssetID));
						Assert.True(t.Reader.SetEntityVersion(a.AssetID, EntityTypes.etAsset, 9));
						Assert.Equal(9, t.Reader.GetVersion(EntityTypes.etAsset, a.AssetID));
					}
				}

				VersionCounts2 counts = t.Reader.GetVersionCounts2(new List<TableVersion> {
					new TableVersion(Asset.TableName, 1), new TableVersion("NoSuchTable", 0), new TableVersion(Location.TableName, 0)
				});
				Assert.Equal(2, counts.GetCounts("Asset").Count);
				Assert.Equal(2, counts.GetCounts("Asset").TotalCount);
				Assert.Equal(0, counts.GetCounts("NoSuchTable").TotalCount);
				Assert.Equal(0, counts.GetCounts("Location").Count);
				Assert.Equal(3, t.Reader.GetCount(Asset.TableName));
			}
		}

		[Fact]
		public void OnDemandSyncThatFailsLeavesTheSyncLoopUnblocked()
		{
			IDatabaseHelper helper = Common.DatabaseHelper;
			IPropertyNotifyBase notify = Common.PropertyNotifyBase;
			using (var t = new TestDatabase(cache: true)) {
				var cache = new DataCache(Database.CacheDBFile, "localhost", false);
				try {
					// The server stand-in throws on the version query, as an unreachable server does.
					foreach (string name in new[] { "ServiceTaskChanged", "AssetTimestampChanged", "CrewLocationTimespanChanged" }) {
						var e = Assert.Throws<TargetInvocationException>(() => typeof(DataCache).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(cache, null));
						Assert.Equal("CommunicationException", e.InnerException.GetType().Name);
						Assert.False(cache.IsBlocked);
					}
				}
				finally {
					// Stops the sync loop (the stand-in's Dispose then throws like its other calls)
					// and gives back the helpers that the cache's client set for every test.
					Record.Exception(() => cache.Dispose());
					Common.SetClientDBHelper(helper);
					Common.PropertyNotifyBase = notify;
				}
			}
		}
	}
}
