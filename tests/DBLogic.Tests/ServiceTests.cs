/*
 * Builds each service on a TestDatabase and checks what its read methods return. The cache tests
 * fill the client's cache schema through the reader's cache insert methods with fixed IDs. They
 * then query through AssetService, MetaService, UserService and PersonnelService. Some services
 * are built from the Database and reader, others from an existing MetaService or AssetService. The
 * report and file tests use the server schema instead. They insert rows with InsertAsset and raw
 * SQL and, for files, write a real file under the configured FileStorage folder.
 */
using System;
using System.IO;
using System.Linq;
using ElneRel.SmartDispo.BusinessObjects;
using ElneRel.SmartDispo.DBLogic;
using Xunit;

namespace DBLogic.Tests
{
	/// <summary>
	/// The read services over the cache (assets, meta data, users, personnel) and over the server
	/// database (reports, files).
	/// </summary>
	public class ServiceTests
	{
		[Fact]
		public void CacheServicesReadAssetsCategoriesUsersAndEmployees()
		{
			using (var t = new TestDatabase(cache: true)) {
				// The cache inserts take the object by value, and the asserts below rely on the
				// IDs passed in here.
				t.Reader.InsertAssetCache(new Asset { AssetID = 1, Name = "Crane", Version = 1 });
				// Asset 2 has archive status: it is left out when the fifth GetAssets argument is
				// false and counted when it is true.
				t.Reader.InsertAssetCache(new Asset { AssetID = 2, Name = "Old", Version = 1, Status = (int)StatusValues.svArchive });
				t.Reader.InsertCategoryCache(new Category { CategoryID = 1, Name = "Machines", Version = 1 });
				// Category 2 names 1 as its parent, so GetCategoryTree(null) returns one root
				// holding one child.
				t.Reader.InsertCategoryCache(new Category { CategoryID = 2, ParentID = 1, Name = "Cranes", Version = 1 });
				t.Reader.InsertUserCache(new User { UserID = 5, Username = "jo", Surname = "Berg", Version = 1 });
				t.Reader.InsertEmployeeCache(new Employee { EmployeeID = 6, LastName = "Berg", Version = 1 });

				var assets = new AssetService(t.DB, t.Reader);
				Assert.Equal("Crane", assets.GetAsset(1).Name);
				Assert.Equal(new long[] { 1 }, assets.GetAssets(null, null, null, false, false, null, null).Select(a => a.AssetID));
				Assert.Equal(2, assets.GetAssets(null, null, null, false, true, null, null).Count);

				var meta = new MetaService(t.DB, t.Reader);
				Category root = meta.GetCategoryTree(null).Single();
				Assert.Equal("Cranes", root.Children.Single().Name);

				var users = new UserService(t.DB, t.Reader);
				// The lookup by "jo" matches the username; an unknown name gives an empty list,
				// not null.
				Assert.Equal(5, users.GetUsers(null, "jo", null, null, false, true).Single().UserID);
				Assert.Empty(users.GetUsers(null, "nobody", null, null, false, true));

				// PersonnelService is built from the MetaService rather than the database, and
				// reads the same cached employee.
				Assert.Equal("Berg", new PersonnelService(meta).GetEmployees(null, null, null, false, null, null, null).Single().LastName);
			}
		}

		[Fact]
		public void CachedAssetIsFoundByItsImportKey()
		{
			using (var t = new TestDatabase(cache: true)) {
				// The two assets differ by ImportKey; the string overload of GetAsset finds by
				// that key, returning ID 2 for "K2".
				t.Reader.InsertAssetCache(new Asset { AssetID = 1, Name = "Crane", Version = 1, ImportKey = "K1" });
				t.Reader.InsertAssetCache(new Asset { AssetID = 2, Name = "Truck", Version = 1, ImportKey = "K2" });

				Assert.Equal(2, new AssetService(t.DB, t.Reader).GetAsset("K2").AssetID);
			}
		}

		[Fact]
		public void CachedLookupsByNameOrNumberFindTheMatchingEntry()
		{
			using (var t = new TestDatabase(cache: true)) {
				t.Reader.InsertServiceTypeCache(new ServiceType { ServiceTypeID = 1, Name = "Check", Status = (int)StatusValues.svNormal, Version = 1 });
				t.Reader.InsertServiceTypeCache(new ServiceType { ServiceTypeID = 2, Name = "Repair", Status = (int)StatusValues.svNormal, Version = 1 });
				t.Reader.InsertTrackerTypeCache(new TrackerType { TrackerTypeID = 1, Name = "Tag", Type = "RFID", Version = 1 });
				t.Reader.InsertTrackerTypeCache(new TrackerType { TrackerTypeID = 2, Name = "Box", Type = "GPS", Version = 1 });
				t.Reader.InsertOrganizationalUnitCache(new OrganizationalUnit { OrganizationalUnitID = 1, Name = "North", Version = 1 });
				t.Reader.InsertOrganizationalUnitCache(new OrganizationalUnit { OrganizationalUnitID = 2, Name = "South", Version = 1 });

				var meta = new MetaService(t.DB, t.Reader);
				Assert.Equal(2, meta.GetServiceTypeByName("Repair").ServiceTypeID);
				// An unknown name returns null rather than throwing.
				Assert.Null(meta.GetServiceTypeByName("Nothing"));
				// The tracker type is matched on its Type text, "GPS", not on its Name.
				Assert.Equal(2, meta.GetTrackerType("GPS").TrackerTypeID);
				Assert.Equal(2, meta.GetOrganizationalUnitByName("South").OrganizationalUnitID);
				t.Reader.InsertAttributeTypeCache(new AttributeType { AttributeTypeID = 1, Name = "Colour", Key = "col", DataType = AttributeDataTypes.adtText, Version = 1 });
				t.Reader.InsertAttributeTypeCache(new AttributeType { AttributeTypeID = 2, Name = "Weight", Key = "kg", DataType = AttributeDataTypes.adtDouble, Version = 1 });
				// The second argument filters on Key: "kg" picks the weight type, ID 2.
				Assert.Equal(2, meta.GetAttributeTypes(null, "kg", null, null, false).Single().AttributeTypeID);

				t.Reader.InsertEmployeeCache(new Employee { EmployeeID = 1, PersonnelNumber = "100", LastName = "Berg", Version = 1 });
				t.Reader.InsertEmployeeCache(new Employee { EmployeeID = 2, PersonnelNumber = "200", LastName = "Lund", Version = 1 });
				Assert.Equal(2, new PersonnelService(meta).GetEmployeeByPersonnelNumber("200").EmployeeID);

				t.Reader.InsertTrackerCache(new Tracker { TrackerID = 1, TrackerIdentifier = "A1", TrackerTypeID = 1, Version = 1 });
				t.Reader.InsertTrackerCache(new Tracker { TrackerID = 2, TrackerIdentifier = "B2", TrackerTypeID = 2, Version = 1 });
				// GetTracker needs both the identifier and the tracker type ID: "B2" with type 2
				// matches, while the same identifier with type 1 returns null.
				Assert.Equal(2, new AssetService(meta).GetTracker("B2", 2).TrackerID);
				Assert.Null(new AssetService(meta).GetTracker("B2", 1));
			}
		}

		[Fact]
		public void ReportServiceFindsAssetsWithPositionsOutsideEveryLocation()
		{
			using (var t = new TestDatabase()) {
				var asset = new Asset { ErpID = "", Name = "Crane", State = "", Identifier = "", Origin = "" };
				t.Reader.InsertAsset(ref asset);
				var other = new Asset { ErpID = "", Name = "Truck", State = "", Identifier = "", Origin = "" };
				t.Reader.InsertAsset(ref other);
				// Crane's position has a NULL LocationID and Truck's has location 4, so only Crane
				// counts as outside every location.
				t.Scalar("INSERT INTO TrackerTimestamp (AssetID, Longitude, Latitude, LocationID, TrackerStatus, Status, Amount, Relation, Timestamp) VALUES (@p0, 8.5, 47.3, NULL, 0, 1, 1, 0, '2024-01-02 10:00:00')", asset.AssetID);
				t.Scalar("INSERT INTO TrackerTimestamp (AssetID, Longitude, Latitude, LocationID, TrackerStatus, Status, Amount, Relation, Timestamp) VALUES (@p0, 8.5, 47.3, 4, 0, 1, 1, 0, '2024-01-02 10:00:00')", other.AssetID);

				var reports = new ReportService(t.DB, t.Reader);
				Assert.Equal(new[] { asset.AssetID }, reports.SearchAssetsWithNullLocations(null, null, null));
				// A second argument later than the only timestamp finds nothing, so it acts as a
				// lower bound on the timestamps searched.
				Assert.Empty(reports.SearchAssetsWithNullLocations(null, new DateTime(2024, 2, 1), null));
			}
		}

		[Fact]
		public void FileServiceDeletesTheStoredFileAndItsReference()
		{
			using (var t = new TestDatabase()) {
				// GetFullPath resolves a relative FileStorage setting against the current
				// directory, and the folder is created so the write below has somewhere to go.
				string storage = Path.GetFullPath(System.Configuration.ConfigurationManager.AppSettings["FileStorage"]);
				Directory.CreateDirectory(storage);
				File.WriteAllText(Path.Combine(storage, "a.txt"), "x");
				// FullFilePath is given relative to the storage folder, and the test expects the
				// service to find "a.txt" there from it.
				var fr = new FileReference { Name = "a", FullFilePath = "a.txt", FileName = "a.txt", FileExtension = ".txt", FileHash = "h" };
				Assert.True(t.Reader.InsertFileReference(ref fr));

				var files = new FileService(new AssetService(t.DB, t.Reader));
				// One call removes both the file on disk and the database row, as the next two
				// asserts check.
				Assert.True(files.DeleteFileReferenceIntern(fr.FileReferenceID));
				Assert.False(File.Exists(Path.Combine(storage, "a.txt")));
				Assert.Null(t.Reader.GetFileReference(fr.FileReferenceID));
			}
		}
	}
}
