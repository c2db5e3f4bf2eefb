using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Dalnonix.Cms.Preview1.Content.Models.Tests")]
[assembly: InternalsVisibleTo("Dalnonix.Cms.Preview1.SourceGenerator")]
