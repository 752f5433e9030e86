/*
 * Tests DataBinder.Eval, which follows a dotted path of names and bracketed indexes from an
 * object. The path names ignore case, list and dictionary indexers work, and an empty path or a
 * null along the way is handled. A bad path is expected to throw.
 */
using System;
using System.Collections.Generic;
using PELLERIX.Common;
using Xunit;

public class DataBinderTests
{
	public class Node
	{
		public string Name { get; set; }
		public Node Child { get; set; }
		public List<Node> Items { get; } = new List<Node>();
		public Dictionary<string, int> Counts { get; } = new Dictionary<string, int>();
	}

	[Fact]
	public void EvalFollowsPropertiesAndIndexers()
	{
		Node root = new Node { Name = "root", Child = new Node { Name = "child" } };
		root.Items.Add(new Node { Name = "first", Child = new Node { Name = "deep" } });
		root.Counts["open"] = 4;

		Assert.Equal("child", DataBinder.Eval(root, "Child.Name"));
		Assert.Equal("child", DataBinder.Eval(root, "child.name"));   // names ignore case
		Assert.Equal("deep", DataBinder.Eval(root, "Items[0].Child.Name"));
		// The text inside the brackets is used as the dictionary's string key, and the int value
		// comes back boxed.
		Assert.Equal(4, DataBinder.Eval(root, "Counts[open]"));
		Assert.Same(root, DataBinder.Eval(root, ""));
		Assert.Null(DataBinder.Eval(root, "Child.Child.Name"));      // a null on the way gives null
	}

	[Fact]
	public void EvalRejectsUnknownMembers()
	{
		Node root = new Node();
		Assert.Throws<ArgumentException>(() => DataBinder.Eval(root, "Parent"));
		// A missing closing bracket is a path error, while an index past the end of the empty
		// Items list surfaces as ArgumentOutOfRangeException.
		Assert.Throws<ArgumentException>(() => DataBinder.Eval(root, "Items[0"));
		Assert.Throws<ArgumentOutOfRangeException>(() => DataBinder.Eval(root, "Items[1]"));
	}
}
