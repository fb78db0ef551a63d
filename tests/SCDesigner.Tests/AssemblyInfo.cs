using System;
using System.Collections.Generic;
using System.Linq;
using Xunit.Abstractions;
using Xunit;

// Windows Forms under Mono is not safe for forms shown from several test threads at once.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
[assembly: Xunit.TestCollectionOrderer("SCDesigner.Tests.Program002First", "SCDesigner.Tests")]

namespace SCDesigner.Tests
{
    /// <summary>
    /// Runs the tests of the 002 program (scdesigner.exe, each in a domain of its own) before those
    /// that load the 001 program (SCDesigner.exe) into the test domain: once that is loaded, Mono
    /// hands the later domains the 001 assembly for scdesigner.exe, whose name differs only in case.
    /// </summary>
    public class Program002First : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(c => c.DisplayName.Contains("002") ? 0 : 1).ThenBy(c => c.DisplayName, StringComparer.Ordinal).ToList();
        }
    }
}
