/*
 * Tests the business objects with their database access replaced. MemoryHelper is a remoting proxy
 * that answers IDatabaseHelper calls from in-memory collections and records updates. Each test
 * installs it with Common.SetClientDBHelper and removes it in Dispose. That helper is global, so
 * the class joins the DatabaseHelper collection, and xUnit does not run it alongside other classes
 * in that collection. The tests cover SQL fragments, the category tree and its moves, entity
 * references, employee time entities and two configuration round trips.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using ElneRel.SmartDispo.BusinessObjects;
using ElneRel.SmartDispo.BusinessObjects.Config;
using ElneRel.SmartDispo.BusinessObjects.Import;
using Xunit;

namespace ElneRel.SmartDispo.BusinessObjects.Tests
{
	/// <summary>
	/// A data helper that keeps entities in memory, so the business objects resolve their
	/// references and persist tree moves through it as they do through the application's one.
	/// </summary>
	internal class MemoryHelper : System.Runtime.Remoting.Proxies.RealProxy
	{
		/// <summary>
		/// Passing the interface type lets GetTransparentProxy return an object that can be cast to
		/// IDatabaseHelper.
		/// </summary>
		public MemoryHelper() : base(typeof(IDatabaseHelper)) { }

		public readonly Dictionary<(EntityTypes, long), EntityBase> Entities = new Dictionary<(EntityTypes, long), EntityBase>();
		/// <summary>
		/// Holds the entities handed to UpdateAsset or UpdateCategory, in call order, so tests can
		/// see what was written.
		/// </summary>
		public readonly List<EntityBase> Updated = new List<EntityBase>();
		public readonly List<Enumerations> Enums = new List<Enumerations>();

		/// <summary>
		/// Every interface call arrives here, and the answer becomes the return value, with no out
		/// arguments.
		/// </summary>
		public override System.Runtime.Remoting.Messaging.IMessage Invoke(System.Runtime.Remoting.Messaging.IMessage msg)
		{
			var call = (System.Runtime.Remoting.Messaging.IMethodCallMessage)msg;
			return new System.Runtime.Remoting.Messaging.ReturnMessage(Answer(call.MethodName, call.Args), null, 0, call.LogicalCallContext, call);
		}

		/// <summary>
		/// Dispatches on the method name alone. Any method not listed throws NotSupportedException,
		/// so a test fails when the code under test makes a call this helper does not handle.
		/// </summary>
		private object Answer(string name, object[] a)
		{
			switch (name) {
				case "GetEntity": return Entities.TryGetValue(((EntityTypes)a[0], (long)a[1]), out var e) ? e : null;
				case "GetLocation": return Entities.TryGetValue((EntityTypes.etLocation, (long)a[0]), out var l) ? l : null;
				case "GetEmployee": return Entities.TryGetValue((EntityTypes.etEmployee, (long)a[0]), out var em) ? em : null;
				case "GetEnumeration": return Enums.FirstOrDefault(x => x.EnumTypeKey == (string)a[0] && x.KeyValue == (int)a[1]);
				case "UpdateAsset":
				// The update is recorded and the same entity is handed back.
				case "UpdateCategory": Updated.Add((EntityBase)a[0]); return a[0];
				case "RegisterNotification":
				case "RegisterListNotification": return null;
			}
			throw new NotSupportedException(name);
		}
	}

	[Collection("DatabaseHelper")]
	public class BusinessObjectsTests : IDisposable
	{
		private readonly MemoryHelper _helper;

		public BusinessObjectsTests()
		{
			_helper = new MemoryHelper();
			Common.SetClientDBHelper((IDatabaseHelper)_helper.GetTransparentProxy());
		}

		public void Dispose()
		{
			Common.SetClientDBHelper(null);
		}

		[Fact]
		public void OrderByAndLimitGiveTheSqlPieces()
		{
			var desc = OrderByItem.GetDefaultDescending("Created At");
			Assert.True(desc.Single().Descending);
			Assert.False(OrderByItem.GetDefault("Name").Single().Descending);
			// The space in Created At is dropped to give a column name.
			Assert.Equal("CreatedAt", desc[0].CheckedColumn());
			Assert.Equal(" LIMIT 20,10", new SelectLimit(20, 10).SQL);
		}

		[Fact]
		public void CategoryTreeBuildsTheSubtreeAndPersistsMoves()
		{
			var root = new Category { CategoryID = 1, Name = "root" };
			var child = new Category { CategoryID = 2, ParentID = 1, Name = "child" };
			var asset = new Asset { AssetID = 10, CategoryID = 2, Name = "crane" };
			child.Assets.Add(asset);
			root.Children.Add(child);

			var tree = new CategoryTreeNode(root);
			Assert.Equal(asset, tree.Children.Single().Children.Single().Asset);
			// Passing an asset ID finds that asset's node; passing only a category ID finds that
			// category's node.
			Assert.Same(tree.Children[0].Children[0], tree.GetCategoryTreeNode(10, null));
			Assert.Same(tree.Children[0], tree.GetCategoryTreeNode(null, 2));

			tree.ExpandAll();
			Assert.True(child.IsExpanded);
			// Expanding only sets IsExpanded and writes nothing through the helper.
			Assert.Empty(_helper.Updated);

			// Dropping the asset on the root re-parents a copy; the node's own asset stays.
			tree.Children.Add(new CategoryTreeNode(asset, tree));
			var moved = Assert.IsType<Asset>(_helper.Updated.Single());
			Assert.Equal(1, moved.CategoryID);
			Assert.Equal(2, asset.CategoryID);

			// An asset already in that category is not written again.
			tree.Children[0].Children.Add(new CategoryTreeNode(asset, tree.Children[0]));
			Assert.Single(_helper.Updated);
		}

		[Fact]
		public void CategoryTreeRebuildKeepsADeepSelectionAndLetsOldNodesGo()
		{
			var root = new Category { CategoryID = 1 };
			var child = new Category { CategoryID = 2, ParentID = 1 };
			var leaf = new Category { CategoryID = 3, ParentID = 2 };
			child.Children.Add(leaf);
			root.Children.Add(child);
			var tree = new CategoryTreeNode(root);
			// Kept so the test can check later that a node replaced in a rebuild stops tracking
			// its category.
			var old = tree.Children[0];
			old.Children[0].IsSelected = true;

			// Replacing the root's child list rebuilds the tree, and the new node for category 3
			// comes back selected.
			root.Children = new List<Category> { child };
			Assert.True(tree.GetCategoryTreeNode(null, 3).IsSelected);

			// The dropped node no longer follows its category.
			child.Children = new List<Category>();
			Assert.Single(old.Children);
			Assert.Empty(tree.Children[0].Children);
		}

		[Fact]
		public void EntityReferenceResolvesThroughTheHelper()
		{
			var loc = new Location { LocationID = 5, Name = "yard" };
			_helper.Entities[(EntityTypes.etLocation, 5)] = loc;
			// Built from an entity, the reference records that entity's type and ID.
			var r = new EntityReference(loc);
			Assert.Equal(EntityTypes.etLocation, r.EntityType);
			Assert.Same(loc, r.Entity);

			// Clearing the entity keeps the ID, so the next read goes through the helper; with no
			// helper installed, it yields null.
			r.Entity = null;
			Assert.Equal(5, r.EntityID);
			Common.SetClientDBHelper(null);
			Assert.Null(r.Entity);
		}

		[Fact]
		public void EmployeeTimeEntitiesCopyCompareAndResolve()
		{
			var stamp = new EmployeeTimestamp { EmployeeTimestampID = 3, EmployeeID = 7, State = 2, LocationID = 5, Version = 4 };
			stamp.TimestampLocal = new DateTime(2024, 5, 1, 8, 0, 0, DateTimeKind.Local);
			// The clone equals the original and keeps Version, and the local time set above reads
			// back as UTC through Timestamp.
			var copy = (EmployeeTimestamp)stamp.Clone();
			Assert.Equal(stamp, copy);
			Assert.Equal(4, copy.Version);
			Assert.Equal(DateTimeKind.Utc, copy.Timestamp.Kind);
			Assert.NotEqual(new EmployeeTimestamp(), new EmployeeTimestamp());

			_helper.Enums.Add(new Enumerations { EnumTypeKey = "EMPLOYEETIMESTAMP_STATE", KeyValue = 2, Caption = "in" });
			// StateEnum is looked up through GetEnumeration with the EMPLOYEETIMESTAMP_STATE key
			// and State 2.
			Assert.Equal("in", stamp.StateEnum.Caption);
			var loc = new Location { LocationID = 5 };
			_helper.Entities[(EntityTypes.etLocation, 5)] = loc;
			Assert.Same(loc, stamp.Location);
			stamp.Location = new Location();
			// Assigning a Location without an ID clears LocationID instead of keeping 5.
			Assert.Null(stamp.LocationID);

			var span = new EmployeeLocationTimespan { EmployeeLocationTimespanID = 8, EmployeeID = 7, Start = DateTime.UtcNow };
			var employee = new Employee { EmployeeID = 7, LastName = "Berg" };
			_helper.Entities[(EntityTypes.etEmployee, 7)] = employee;
			Assert.Same(employee, span.Employee);
			var changed = new List<string>();
			span.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
			// Setting the employee copies its ID and raises PropertyChanged for EmployeeID.
			span.Employee = new Employee { EmployeeID = 9 };
			Assert.Equal(9, span.EmployeeID);
			Assert.Contains("EmployeeID", changed);
			Assert.Equal(EntityTypes.etEmployeeLocationTimespan, span.Clone().InheritEntityType);
		}

		[Fact]
		public void DispoConfigRoundTripsAndWidensShortRanges()
		{
			var cfg = new DispoConfig { SnapTo = 15 };
			cfg.LocationViewConfig.Minimum = new DateTime(2024, 1, 1);
			cfg.LocationViewConfig.Maximum = new DateTime(2024, 1, 1, 12, 0, 0);
			// The twelve-hour range between Minimum and Maximum comes back widened to 30 days.
			// TemplateRow1, which was never set, comes back with a default.
			var loaded = DispoConfig.LoadConfig(cfg.SaveConfig());
			Assert.Equal(15, loaded.SnapTo);
			Assert.Equal(new DateTime(2024, 1, 31), loaded.LocationViewConfig.Maximum);
			Assert.Equal("Employee.Name_CostCenter", loaded.LocationViewConfig.TemplateRow1);
			// Text that cannot be parsed gives a default config, with SnapTo 60.
			Assert.Equal(60, DispoConfig.LoadConfig("<broken").SnapTo);
		}

		[Fact]
		public void InfoConfigStoresIntoTheConfigurationAndFindsItsDocuments()
		{
			var conf = new Configuration { Name = "Info" };
			var info = InfoConfig.LoadConfig(conf);
			info.ImprintMode = ImprintMode.UseFile;
			info.Logo = new Document { FileReferenceID = 42 };
			// StoreConfig writes the settings into the Configuration and adds the logo document to
			// its Documents.
			info.StoreConfig();

			var back = InfoConfig.LoadConfig(conf);
			Assert.True(back.HasImprintFile);
			Assert.Equal(42, back.LogoFileReferenceID);
			Assert.Same(conf.Documents.Single(), back.Logo);

			// Clearing the logo removes its document, and a null Configuration loads a config
			// without a logo.
			back.Logo = null;
			Assert.Empty(conf.Documents);
			Assert.Null(InfoConfig.LoadConfig(null).Logo);
		}
	}
}
