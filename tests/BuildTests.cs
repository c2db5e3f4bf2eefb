using Dalnonix.Cms.Preview1.Content.Models;

namespace Dalnonix.Cms.Preview1.Content.Models.Tests;

public class BuildTests
{
    [Fact]
    public void LibraryLoads() => Assert.Equal("component", ContentBaseType.Component.ToString());
}
