/*
 * Checks how ModelCatalog groups models by category and orders them. Within a category, models
 * come newest first. Categories are listed once each. ModelsOfCategory accepts either an entry of
 * Categories or a category name, and an int such as 42 yields nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aml.Editor.ViewModels.Configuration;
using Xunit;

namespace AMLEditor.Tests
{
    public class ModelCatalogTests
    {
        private static Model Model(string name, string category, DateTime published) =>
            new Model { Name = name, Category = category, PublishDate = published };

        [Fact]
        public void ModelsOfCategory_ListsTheCategoryNewestFirstAndByNameOnEqualDates()
        {
            var day = new DateTime(2020, 5, 1);
            var catalog = new ModelCatalog
            {
                Models = new List<Model>
                {
                    Model("Alpha", "Robots", day),
                    Model("Conveyor", "Logistics", day.AddDays(9)),
                    Model("Beta", "Robots", day),
                    Model("Gamma", "Robots", day.AddDays(1)),
                },
            };

            var robots = catalog.Categories.Single(c => c.Item2 == "Robots");

            // Gamma is a day newer than the others, so it comes first. Alpha and Beta share a
            // date, and the test expects Beta before Alpha.
            Assert.Equal(new[] { "Gamma", "Beta", "Alpha" }, catalog.ModelsOfCategory(robots).Select(m => m.Name));
            // Each category appears once even though Robots has three models.
            Assert.Equal(new[] { "Logistics", "Robots" }, catalog.AvailableCategories);
            Assert.Equal("Gamma", catalog.ModelsOfCategory("Robots").First().Name);
            Assert.Empty(catalog.ModelsOfCategory(42));
        }
    }
}
