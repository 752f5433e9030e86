/*
 * Tests for ConditionTerm conditions, which FromString parses and Eval checks against one shared
 * Order. Sample fixes every value the expectations rely on: Priority 3, State Open, a 25-hour
 * Length, IsPinned false, a Parent whose own Parent is null, and two Tags. Syntax errors are
 * expected at parse time as FormatException, and an unknown property is expected to fail only at
 * evaluation, as ArgumentException.
 */
using System;
using System.Collections.Generic;
using PELLERIX.Common;
using Xunit;

public class ConditionTermTests
{
	public enum State { Open, Closed }

	public class Order
	{
		public string Name { get; set; }
		public int Priority { get; set; }
		public State State { get; set; }
		public DateTime? Due { get; set; }
		public TimeSpan Length { get; set; }
		public bool IsPinned { get; set; }
		public Order Parent { get; set; }
		public List<string> Tags { get; } = new List<string>();
	}

	/// <summary>
	/// Sample is shared by all tests, so no test may change it.
	/// </summary>
	static readonly Order Sample = new Order
	{
		Name = "Pump Repair",
		Priority = 3,
		State = State.Open,
		Due = new DateTime(2024, 5, 10),
		Length = TimeSpan.FromHours(25),
		Parent = new Order { Name = "Plant" },
		Tags = { "urgent", "It's" },
	};

	static bool Eval(string condition) => ConditionTerm.FromString(condition).Eval(Sample);

	[Fact]
	public void CombinedFilterOverPropertyPaths()
	{
		// This holds because the Parent name matches regardless of case, 3 >= 2.5, and State is
		// not Closed. The next line fails only because 3 > 3 is false and IsPinned is false.
		Assert.True(Eval("Parent.Name = 'plant' and (Priority >= 2.5 or IsPinned) and not State = 'Closed'"));
		Assert.False(Eval("Parent.Name = 'plant' and (Priority > 3 or IsPinned)"));
	}

	/// <summary>
	/// Because and binds tighter than or, the first case reads as (IsPinned and Priority = 1) or
	/// Name != '' and is true through the name alone. In the second, the brackets let the false
	/// IsPinned decide.
	/// </summary>
	[Theory]
	[InlineData("IsPinned and Priority = 1 or Name != ''", true)]   // and binds tighter than or
	[InlineData("IsPinned and (Priority = 1 or Name != '')", false)]
	[InlineData("!IsPinned && Priority == 3", true)]
	[InlineData("not not IsPinned", false)]
	[InlineData("Parent", true)]                                     // a non-bool value holds when not null
	[InlineData("Parent.Parent", false)]
	public void LogicAndPrecedence(string condition, bool expected)
	{
		Assert.Equal(expected, Eval(condition));
	}

	/// <summary>
	/// '3' becomes the integer 3, and 1 is Closed's number while Sample is Open. A Length of 25
	/// hours exceeds 20 hours as a TimeSpan, though compared as text "1.01:00:00" would sort below
	/// "20:00:00".
	/// </summary>
	[Theory]
	[InlineData("Priority = 3", true)]
	[InlineData("Priority < 10", true)]                               // numbers compare as numbers, not text
	[InlineData("Priority <> '3'", false)]                            // text converted to the property's type
	[InlineData("State = 1", false)]                                  // enum by number
	[InlineData("State = 'open'", true)]                              // enum by name, any case
	[InlineData("Due > '2024-05-01' and Due <= '2024-05-10'", true)]  // dates from text
	[InlineData("Length > '20:00:00'", true)]                        // a TimeSpan from text, not compared as text
	[InlineData("Name = 'PUMP REPAIR'", true)]
	[InlineData("Name like 'pump*'", true)]
	[InlineData("Name like '%rep%'", true)]
	[InlineData("Name like 'Pump'", false)]                           // like matches the whole text
	[InlineData("Name like 'Pump?Repair'", true)]
	[InlineData("Name contains 'REP'", true)]
	[InlineData("Tags[1] = 'It''s'", true)]                           // a doubled quote stands for one
	public void Comparisons(string condition, bool expected)
	{
		Assert.Equal(expected, Eval(condition));
	}

	/// <summary>
	/// A null anywhere in the path makes the value null, so only = null holds, while equality to
	/// text, ordering and contains all give false.
	/// </summary>
	[Theory]
	[InlineData("Parent.Parent = null", true)]
	[InlineData("Parent.Parent != null", false)]
	[InlineData("Parent.Parent.Name = 'x'", false)]
	[InlineData("Parent.Parent.Name < 'x'", false)]                  // null never orders
	[InlineData("Parent.Parent.Name contains 'x'", false)]
	public void NullValues(string condition, bool expected)
	{
		Assert.Equal(expected, Eval(condition));
	}

	/// <summary>
	/// Each input breaks one rule: an unbalanced bracket, a missing right operand, an unclosed
	/// quote, a leading operator, an unknown operator, or empty text.
	/// </summary>
	[Theory]
	[InlineData("(Priority = 3")]
	[InlineData("Priority = 3)")]
	[InlineData("Priority =")]
	[InlineData("Name = 'open")]
	[InlineData("and Priority = 3")]
	[InlineData("Priority # 3")]
	[InlineData("")]
	public void BadSyntaxThrows(string condition)
	{
		Assert.Throws<FormatException>(() => ConditionTerm.FromString(condition));
	}

	[Fact]
	public void UnknownPropertyThrowsOnEval()
	{
		// Parsing succeeds because property names are only looked up on the object when Eval runs.
		ConditionTerm term = ConditionTerm.FromString("Missing = 1");
		Assert.Throws<ArgumentException>(() => term.Eval(Sample));
	}
}
