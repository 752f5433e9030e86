/*
 * Exercises BOReader against a fresh SQLite server database for each test, through the
 * TestDatabase helper that builds the schema and sets CurrentUserID to 7. Each test inserts
 * business objects by ref, so generated IDs come back in the caller's variables. It then reads
 * them back, checks derived columns, or queries overlap and filtering rules directly. Raw SQL
 * through Scalar is used where the reader hides a column, such as the status of a soft-deleted
 * row. Each test runs inside a using block, so the temporary database file is disposed after it.
 */
using System;
using System.Linq;
using ElneRel.SmartDispo.BusinessObjects;
using ElneRel.SmartDispo.DBLogic;
using Xunit;
using Attribute = ElneRel.SmartDispo.BusinessObjects.Attribute;

namespace DBLogic.Tests
{
	public class PersistenceTests
	{
		/// <summary>
		/// Sets the text fields to empty or fixed values and Version to 3, so a read-back of 3 and
		/// the later update to 4 can be told apart; the identifier repeats the name.
		/// </summary>
		private static Asset NewAsset(string name) => new Asset { ErpID = "E", Name = name, Amount = 1, State = "", Identifier = name, Origin = "", Version = 3 };

		[Fact]
		public void AssetIsInsertedReadUpdatedAndSoftDeleted()
		{
			using (var t = new TestDatabase()) {
				var asset = NewAsset("Crane");
				Assert.True(t.Reader.InsertAsset(ref asset));
				Assert.True(asset.AssetID > 0);

				var read = t.Reader.GetAsset(asset.AssetID);
				Assert.Equal("Crane", read.Name);
				// CreatedBy is never set on the asset; the 7 comes from the reader's CurrentUserID
				// that TestDatabase assigns.
				Assert.Equal(7, read.CreatedBy);
				Assert.Equal(3, read.Version);

				read.Name = "Big crane";
				read.Version = 4;
				Assert.True(t.Reader.UpdateAsset(ref read));
				Assert.Equal("Big crane", t.Reader.GetAsset(asset.AssetID).Name);
				// GetVersion reads the stored version, confirming that the update wrote the
				// object's new Version 4.
				Assert.Equal(4, t.Reader.GetVersion(EntityTypes.etAsset, asset.AssetID));

				// Deleting is soft: GetAsset then returns null, but the row stays with Status 99,
				// which only the raw query can see.
				Assert.True(t.Reader.DeleteAsset(ref read));
				Assert.Null(t.Reader.GetAsset(asset.AssetID));
				Assert.Equal(99L, Convert.ToInt64(t.Scalar("SELECT Status FROM Asset WHERE AssetID = @p0", asset.AssetID)));
				// With both boolean arguments true, the listing includes the deleted asset; Single
				// also shows that the fresh database holds no other asset.
				Assert.Single(t.Reader.GetAssets(null, null, null, true, true, null, null));
			}
		}

		[Fact]
		public void LocationKeepsItsAttributes()
		{
			using (var t = new TestDatabase()) {
				var loc = new Location { Name = "Yard", Description = "", Geofence = "", MapOverlay = "", Address = "", ContactPerson = "", CostCenter = "K1", Longitude = 8.5, Latitude = 47.3 };
				Assert.True(t.Reader.InsertLocation(ref loc));
				// The attribute is tied to the location only through the pair EntityID and
				// EntityType.
				var attr = new Attribute { EntityID = loc.LocationID, EntityType = EntityTypes.etLocation, AttributeTypeID = 5, TextAttribute = "gate 3" };
				Assert.True(t.Reader.InsertAttribute(ref attr));

				Location read = t.Reader.GetLocation(loc.LocationID);
				Assert.Equal("K1", read.CostCenter);
				Assert.Equal(47.3, read.Latitude);
				Assert.Equal("gate 3", t.Reader.GetAttributes(loc.LocationID, EntityTypes.etLocation).Single().TextAttribute);
				// The same EntityID with another EntityType finds nothing, so lookups key on the
				// pair, not on the ID alone.
				Assert.Empty(t.Reader.GetAttributes(loc.LocationID, EntityTypes.etAsset));
			}
		}

		[Fact]
		public void EntitiesSavedWithoutTheirOptionalTextReadBack()
		{
			using (var t = new TestDatabase()) {
				// Each entity is inserted with only its names set; reading back gives empty
				// strings, not null, for the text columns left unset.
				var category = new Category { Name = "Cranes" };
				Assert.True(t.Reader.InsertCategory(ref category));
				Assert.Equal("", t.Reader.GetCategory(category.CategoryID).Description);
				var crew = new Crew { Name = "North" };
				Assert.True(t.Reader.InsertCrew(ref crew));
				Assert.Equal("", t.Reader.GetCrew(crew.CrewID).CostCenter);
				var employee = new Employee { FirstName = "Ada", LastName = "Berg" };
				Assert.True(t.Reader.InsertEmployee(ref employee));
				Assert.Equal("", t.Reader.GetEmployee(employee.EmployeeID).EMail);
				var task = new SchedulerTask { Name = "Sync", Command = "sync" };
				Assert.True(t.Reader.InsertSchedulerTask(ref task));
				Assert.Equal("", t.Reader.GetSchedulerTask(task.TaskID).ResultMessage);
				// The navigation point and form page refer to LocationID 1 and FormID 1 with no
				// such parent rows, and are read back by that parent ID.
				var point = new Location_NavPoint { LocationID = 1, Name = "Gate" };
				Assert.True(t.Reader.InsertLocation_NavPoint(ref point));
				Assert.Equal("", t.Reader.GetLocation_NavPoints(1).Single().ShortName);
				var page = new FormPage { FormID = 1, Name = "Checks" };
				Assert.True(t.Reader.InsertFormPage(ref page));
				Assert.Equal("", t.Reader.GetFormPages(1).Single().Config);
			}
		}

		[Fact]
		public void LiteCustomerPagesThroughOnlyTheirOwnAssets()
		{
			using (var t = new TestDatabase()) {
				// The attribute type keyed MTSLITECUSTOMER records which customer an asset belongs
				// to; GetAssetsForLite filters on its text value.
				var type = new AttributeType { Key = "MTSLITECUSTOMER", Name = "Customer", EntityType = EntityTypes.etAsset, DataType = AttributeDataTypes.adtText };
				Assert.True(t.Reader.InsertAttributeType(ref type));
				// Two assets belong to "other" and one to "jo", inserted in that order, so "A-jo"
				// is the last row.
				foreach (string customer in new[] { "other", "other", "jo" }) {
					var asset = NewAsset("A-" + customer);
					Assert.True(t.Reader.InsertAsset(ref asset));
					var attr = new Attribute { EntityID = asset.AssetID, EntityType = EntityTypes.etAsset, AttributeTypeID = type.AttributeTypeID, TextAttribute = customer };
					Assert.True(t.Reader.InsertAttribute(ref attr));
				}

				// SelectLimit(0, 1) asks for one row from offset 0. Only "A-jo" comes back, so the
				// customer filter must apply before the page is cut; otherwise the first "other"
				// asset would fill the page and be filtered out.
				Assert.Equal(new[] { "A-jo" }, t.Reader.GetAssetsForLite("jo", null, null, new SelectLimit(0, 1)).Select(a => a.Name));
			}
		}

		[Fact]
		public void DeletingAMissingOrderOrDeliveryLeavesNoTransactionOpen()
		{
			using (var t = new TestDatabase()) {
				// No order or delivery with ID 5 exists, so each delete returns false.
				// HasTransaction then checks that the failed delete left no transaction open on
				// the shared Database.
				var order = new Order { OrderID = 5 };
				Assert.False(t.Reader.DeleteOrder(ref order));
				Assert.False(t.DB.HasTransaction);
				var delivery = new Delivery { DeliveryID = 5 };
				Assert.False(t.Reader.DeleteDelivery(ref delivery));
				Assert.False(t.DB.HasTransaction);
			}
		}

		[Fact]
		public void EmployeeSpansCollideUnlessTheyOnlyTouch()
		{
			using (var t = new TestDatabase()) {
				// The stored span runs from 08:00 to 16:00 UTC.
				var day = new DateTime(2024, 3, 4, 8, 0, 0, DateTimeKind.Utc);
				var span = new EmployeeLocationTimespan { EmployeeID = 1, Start = day, End = day.AddHours(8), Version = 1 };
				Assert.True(t.Reader.InsertEmployeeLocationTimespan(ref span));

				// 10:00 to 12:00 lies inside the stored span, and the identical 08:00 to 16:00
				// matches it, so both collide.
				Assert.True(t.Reader.CheckEmployeeLocationTimespanCollition(1, day.AddHours(2), day.AddHours(4)));
				Assert.True(t.Reader.CheckEmployeeLocationTimespanCollition(1, day, day.AddHours(8)));
				// 16:00 to 18:00 only touches the stored end, so intervals are treated as
				// half-open and no collision is reported.
				Assert.False(t.Reader.CheckEmployeeLocationTimespanCollition(1, day.AddHours(8), day.AddHours(10)));
				// Another employee never collides, and passing the span's own ID as the last
				// argument leaves it out of the check.
				Assert.False(t.Reader.CheckEmployeeLocationTimespanCollition(2, day, day.AddHours(8)));
				Assert.False(t.Reader.CheckEmployeeLocationTimespanCollition(1, day, day.AddHours(8), span.EmployeeLocationTimespanID));
			}
		}

		[Fact]
		public void EmployeeAndCrewSpansFromAStartDateIncludeTheOngoingOne()
		{
			using (var t = new TestDatabase()) {
				var day = new DateTime(2024, 3, 4, 8, 0, 0, DateTimeKind.Utc);
				// One span ended four days before the query date; the other started two days
				// before, has no End and is still ongoing.
				var ended = new EmployeeLocationTimespan { EmployeeID = 1, Start = day.AddDays(-5), End = day.AddDays(-4), Comment = "", Version = 1 };
				Assert.True(t.Reader.InsertEmployeeLocationTimespan(ref ended));
				var ongoing = new EmployeeLocationTimespan { EmployeeID = 1, Start = day.AddDays(-2), Comment = "", Version = 1 };
				Assert.True(t.Reader.InsertEmployeeLocationTimespan(ref ongoing));

				// Querying from the date returns only the ongoing span: a missing End counts as
				// open-ended, while the span that ended earlier is left out.
				Assert.Equal(new[] { ongoing.EmployeeLocationTimespanID },
					t.Reader.GetEmployeeLocationTimespans(null, 1, null, day, null, null, null, false).Select(s => s.EmployeeLocationTimespanID));

				// The crew variant repeats the same check for crew 3 with its own argument list.
				var crewOngoing = new CrewLocationTimespan { CrewID = 3, Start = day.AddDays(-2), Comment = "", Version = 1 };
				Assert.True(t.Reader.InsertCrewLocationTimespan(ref crewOngoing));
				Assert.Equal(new[] { crewOngoing.CrewLocationTimespanID },
					t.Reader.GetCrewLocationTimespans(null, 3, day, null, null, null, false).Select(s => s.CrewLocationTimespanID));
			}
		}

		[Fact]
		public void CrewSpanCollidesWithAnIdenticalOrCoveringSpan()
		{
			using (var t = new TestDatabase()) {
				var day = new DateTime(2024, 3, 4, 8, 0, 0, DateTimeKind.Utc);
				var span = new CrewLocationTimespan { CrewID = 3, Start = day, End = day.AddHours(8), Comment = "", Version = 1 };
				Assert.True(t.Reader.InsertCrewLocationTimespan(ref span));

				// The identical span and 09:00 to 16:00, which lies within it, both collide; 06:00
				// to 08:00 ends exactly at the stored start and does not.
				Assert.True(t.Reader.CheckCrewLocationTimespanCollition(3, day, day.AddHours(8)));
				Assert.True(t.Reader.CheckCrewLocationTimespanCollition(3, day.AddHours(1), day.AddHours(8)));
				Assert.False(t.Reader.CheckCrewLocationTimespanCollition(3, day.AddHours(-2), day));

				// After the delete, the identical period no longer collides, so deleted spans drop
				// out of the check.
				Assert.True(t.Reader.DeleteCrewLocationTimespan(ref span));
				Assert.False(t.Reader.CheckCrewLocationTimespanCollition(3, day, day.AddHours(8)));
			}
		}

		[Fact]
		public void AnOngoingSpanCollidesWithALaterPeriod()
		{
			using (var t = new TestDatabase()) {
				var day = new DateTime(2024, 3, 4, 8, 0, 0, DateTimeKind.Utc);
				// Both spans start two days before the checked period and have no End.
				var emp = new EmployeeLocationTimespan { EmployeeID = 1, Start = day.AddDays(-2), Comment = "", Version = 1 };
				Assert.True(t.Reader.InsertEmployeeLocationTimespan(ref emp));
				var crew = new CrewLocationTimespan { CrewID = 3, Start = day.AddDays(-2), Comment = "", Version = 1 };
				Assert.True(t.Reader.InsertCrewLocationTimespan(ref crew));

				// A period two days later still collides, so a span without an End reaches into
				// any later time.
				Assert.True(t.Reader.CheckEmployeeLocationTimespanCollition(1, day, day.AddHours(8)));
				Assert.True(t.Reader.CheckCrewLocationTimespanCollition(3, day, day.AddHours(8)));
			}
		}
	}
}
