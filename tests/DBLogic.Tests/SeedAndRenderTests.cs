/*
 * Covers seeding and HTML output. The first test loads BuiltInData.xml and turns its form into a
 * Form whose attribute types are inserted on demand. It then writes the form, its pages and their
 * fields parent first, and each child takes the ID its parent has just received. The rendering
 * tests build entities, forms and report tables in memory and check parts of the HTML from
 * EntityRenderer and ReportRenderer; the asset test sends its attribute-type lookups through a
 * proxy helper.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using ElneRel.SmartDispo.BusinessObjects;
using ElneRel.SmartDispo.BusinessObjects.Report;
using ElneRel.SmartDispo.DBLogic;
using OBMENO.SMART.ServerFunctions;
using Xunit;
using Common = ElneRel.SmartDispo.BusinessObjects.Common;
using Attribute = ElneRel.SmartDispo.BusinessObjects.Attribute;

namespace DBLogic.Tests
{
	public class SeedAndRenderTests
	{
		[Fact]
		public void BuiltInFormIsSeededWithItsAttributeType()
		{
			using (var t = new TestDatabase()) {
				BuiltInData data = BuiltInData.FromFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BuiltInData.xml"));
				Assert.Equal("admin", data.Users.Single().Username);

				// ToForm calls this with a built-in attribute type. The callback inserts a
				// matching AttributeType and returns its new ID for the field to refer to.
				Form form = data.Forms.Single().ToForm(bi => {
					var at = new AttributeType { Key = bi.Key, Name = bi.Name, EntityType = (EntityTypes)bi.EntityType, DataType = (AttributeDataTypes)bi.DataType, ValueFormat = (AttributeValueFormats)bi.ValueFormat };
					t.Reader.InsertAttributeType(ref at);
					return at.AttributeTypeID;
				});
				Assert.True(t.Reader.InsertForm(ref form, false));
				foreach (FormPage p in form.Pages) {
					// The page is copied to a local because a foreach variable cannot be passed by
					// ref. The ID that InsertFormPage sets is then read from the copy as the
					// ParentID of each field.
					FormPage page = p;
					page.FormID = form.FormID;
					Assert.True(t.Reader.InsertFormPage(ref page));
					foreach (FormField f in page.Fields) {
						FormField field = f;
						field.ParentID = page.FormPageID;
						Assert.True(t.Reader.InsertFormField(ref field));
					}
				}

				// Reading the form back by ID shows that the import key, the entity type and the
				// field's link to its attribute type were stored.
				Form read = t.Reader.GetForm(form.FormID);
				Assert.Equal("SERVICEREPORT", read.ImportKey);
				Assert.Equal(EntityTypes.etServiceReport, read.FormEntityType);
				FormPage readPage = t.Reader.GetFormPages(form.FormID).Single();
				FormField readField = t.Reader.GetFormFields(readPage.FormPageID, null).Single();
				AttributeType type = t.Reader.GetAttributeType(readField.AttributeTypeID.Value);
				Assert.Equal("REPORTTEXT", type.Key);
			}
		}

		/// <summary>
		/// The data helper of the business objects, answering attribute types from a list.
		/// </summary>
		private class TypesHelper : RealProxy
		{
			private readonly List<AttributeType> _types;

			/// <summary>
			/// Proxies IDatabaseHelper, so the business objects can be given a helper that needs no
			/// database.
			/// </summary>
			public TypesHelper(List<AttributeType> types) : base(typeof(IDatabaseHelper)) { _types = types; }

			public override IMessage Invoke(IMessage msg)
			{
				var call = (IMethodCallMessage)msg;
				// Only GetAttributeType gets an answer: the listed type whose ID equals the first
				// argument read as a long, or null. Every other method returns null.
				object result = call.MethodName == "GetAttributeType" ? _types.FirstOrDefault(a => a.AttributeTypeID == (long)call.Args[0]) : null;
				return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
			}
		}

		[Fact]
		public void AssetRendersWithItsAttributesAndForm()
		{
			var types = new List<AttributeType> { new AttributeType { AttributeTypeID = 4, Name = "Colour", DataType = AttributeDataTypes.adtText } };
			// This helper is installed as the client helper for this test only. The finally block
			// sets it back to null so that no other test sees it.
			Common.SetClientDBHelper((IDatabaseHelper)new TypesHelper(types).GetTransparentProxy());
			try {
				var asset = new Asset { AssetID = 1, Name = "Crane", Identifier = "C-7" };
				asset.Attributes.Add(new Attribute { AttributeTypeID = 4, TextAttribute = "yellow" });
				var form = new Form { Name = "Check" };
				var page = new FormPage { Name = "Outside" };
				page.Fields.Add(new FormField { Name = "Paint", AttributeTypeID = 4 });
				page.Fields.Add(new FormField { Name = "Note", Config = "<FormFieldConfig ContainerType=\"ctStaticText\" />" });
				form.Pages.Add(page);

				string html = new EntityRenderer(asset, form).Render();

				Assert.Contains("<title>Crane</title>", html);
				Assert.Contains("<td>C-7</td>", html);
				Assert.Contains("<th>Colour</th><td>yellow</td>", html);
				Assert.Contains("<h2>Outside</h2>", html);
				Assert.Contains("<span class=\"label\">Paint</span><span class=\"value\">yellow</span>", html);
				Assert.Contains("<div class=\"field\">Note</div>", html);
				Assert.DoesNotContain("{", html.Substring(html.IndexOf("<body>")));
			}
			finally {
				Common.SetClientDBHelper(null);
			}
		}

		[Fact]
		public void EntityWithoutAContentTemplateRendersItsPage()
		{
			// A null form still yields a page titled with the entity's name.
			string html = new EntityRenderer(new Location { Name = "Yard" }, null).Render();

			Assert.Contains("<title>Yard</title>", html);
		}

		[Fact]
		public void ReportRendersEachCellInItsColumnFormat()
		{
			var table = new Table { Title = "Costs" };
			table.Columns.Add(new Column { Title = "Asset", DataType = ColumnType.String });
			table.Columns.Add(new Column { Title = "Day", DataType = ColumnType.DateTime, FormatType = ColumnFormatType.DateTimeDate });
			table.Columns.Add(new Column { Title = "Cost", DataType = ColumnType.Double, FormatType = ColumnFormatType.DoubleF2 });
			// An integer column with the Boolean format prints 1 as Ja, as the expected row shows.
			table.Columns.Add(new Column { Title = "Rented", DataType = ColumnType.Integer, FormatType = ColumnFormatType.Boolean });
			var row = new Row();
			row.Cells.Add(new Cell { StringValue = "Crane" });
			row.Cells.Add(new Cell { DateTimeValue = new DateTime(2024, 2, 1, 13, 30, 0) });
			row.Cells.Add(new Cell { DoubleValue = 12.5 });
			row.Cells.Add(new Cell { IntegerValue = 1 });
			table.Rows.Add(row);
			var report = new Report();
			report.Tables.Add(table);

			string html = new ReportRenderer(report, "Monthly costs").Render();

			Assert.Contains("<title>Monthly costs</title>", html);
			Assert.Contains("<th>Asset</th><th>Day</th><th>Cost</th><th>Rented</th>", html);
			// The date cell drops its time, and the double uses F2 in the current culture, which
			// is why the expected text is built with ToString instead of being written out.
			Assert.Contains("<td>Crane</td><td>01.02.2024</td><td>" + 12.5.ToString("F2") + "</td><td>Ja</td>", html);
		}
	}
}
