using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: TestCollectionOrderer("ByNameOrderer", "Game.Tests")]
[assembly: TestCaseOrderer("ByNameOrderer", "Game.Tests")]

/// The tests share one engine (its state is static), so they run in one fixed order, by name, run after run.
public class ByNameOrderer : ITestCollectionOrderer, ITestCaseOrderer
{
	public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
	{
		return testCollections.OrderBy(collection => collection.DisplayName);
	}

	public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
	{
		return testCases.OrderBy(testCase => testCase.DisplayName);
	}
}
