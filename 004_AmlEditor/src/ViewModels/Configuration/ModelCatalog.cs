/*
 * The deserialized list of catalog models, with category views for display. AvailableCategories
 * lists categories with the most recently published first. Categories pairs each category with
 * this catalog, so ModelsOfCategory can resolve either form. InitParts wires parts to their models
 * and sets the default selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;

namespace Aml.Editor.ViewModels.Configuration
{
	[DataContract]
	public class ModelCatalog
	{
		public List<string> AvailableCategories
		{
			get
			{
				var models = Models;
				if (models == null)
					return null;

				return (from m in models
						group m by m.Category into g
						orderby g.Max(p => p.PublishDate) descending
						select g.Key).ToList();
			}
		}

		public List<Tuple<ModelCatalog, string>> Categories
		{
			get
			{
				var models = Models;
				if (models == null)
					return null;

				return (from m in models
						group m by m.Category into g
						select Tuple.Create(this, g.Key)).ToList();
			}
		}

		[DataMember(IsRequired = true)]
		public List<Model> Models { get; set; }

		/// <summary>
		/// A tuple filters its own catalog and sorts newest first by date, then by name. A string
		/// sorts by date only. Any other input yields an empty list.
		/// </summary>
		public List<Model> ModelsOfCategory(object category)
		{
			List<Model> list;
			Tuple<ModelCatalog, string> t = category as Tuple<ModelCatalog, string>;
			if (t != null)
				list = (t.Item1.Models != null) ?
				t.Item1.Models.Where(m => m.Category == t.Item2).OrderByDescending(m => m, new ModelComparer()).ToList<Model>()
				: new List<Model>();
			else
			{
				string stringCategory = category as string;
				if (stringCategory != null)
					list = (Models != null) ?
						(from m in Models where m.Category == stringCategory orderby m.PublishDate descending select m).ToList<Model>()
						: new List<Model>();
				else
					list = new List<Model>();
			}
			return list;
		}

		/// <summary>
		/// Group ids run 0, 1, 2 and so on in model order. The first editable AML part and every
		/// library part are preselected. Models and every Parts list must be non-null.
		/// </summary>
		internal void InitParts()
		{
			int groupId = 0;
			foreach (var model in Models)
			{
				model.InitParts(groupId++);
				var doc = model.Parts.FirstOrDefault(p => p.IsEditableAML);
				if (doc != null)
					doc.IsSelected = true;
				model.Parts.Where(p => p.PartType == ModelPartTypeEnum.AMLLibrary).ToList().ForEach(p => p.IsSelected = true);
				model.RefreshProperties();
			}
		}
	}

	internal class ModelComparer : IComparer<Model>
	{
		/// <summary>
		/// A null on either side compares as equal. Ties on date are broken by ordinal name
		/// comparison.
		/// </summary>
		public int Compare(Model x, Model y)
		{
			if (x == null || y == null)
				return 0;

			if (x.PublishDate != y.PublishDate)
				return x.PublishDate.CompareTo(y.PublishDate);

			return string.Compare(x.Name, y.Name, StringComparison.Ordinal);
		}
	}
}
