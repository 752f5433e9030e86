using System;
using System.Linq;
using DataExplorer.DAL;
using Xunit;

public class ProjectTests
{
	[Fact]
	public void OpeningAProjectLoadsItsRangeAndData()
	{
		using (var project = new Project())
		{
			Assert.Equal(Project.Start, project.Context.FromRange);
			Assert.Equal(Project.Start.AddHours(1), project.Context.ToRange);
			Assert.Equal(3600, project.Context.Count);
		}
	}
}
