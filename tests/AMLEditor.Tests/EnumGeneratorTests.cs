/*
 * Generates an enum from three names, loads it back by name, and checks that it is an enum that
 * keeps the given member order.
 */
using System;
using System.Collections.Generic;
using Aml.Editor.Util;
using Xunit;

namespace AMLEditor.Tests
{
    public class EnumGeneratorTests
    {
        [Fact]
        public void Generate_SavesAnEnumThatEnumTypeLoads()
        {
            EnumGenerator.Generate(new List<string> { "Low", "Medium", "High" }, "Levels");

            var type = EnumGenerator.EnumType("Levels");

            Assert.True(type.IsEnum);
            Assert.Equal(new[] { "Low", "Medium", "High" }, Enum.GetNames(type));
            // The third name gets the value 2, because members are numbered from zero.
            Assert.Equal(2, (int)Enum.Parse(type, "High"));
        }
    }
}
