/*
 * Reads a JSON page of writable models from an HTTP body and returns it as a page of their
 * read-only forms.
 */
using System;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Dalnonix.Cms.Preview1;

namespace Dalnonix.Cms.Json;

internal static class HttpContentJsonExtensions
{
    public static async Task<IPagedEnumerable<TReadOnly>> ReadAsPagedEnumerableAsync<TReadOnly, TWritable>(
        this HttpContent content,
        JsonSerializerOptions options,
        CancellationToken cancellationToken = default)
        where TWritable : IWritable
    {
        ArgumentNullException.ThrowIfNull(content);

        // Only a declared length of zero skips reading; an unknown length still goes to the
        // deserializer.
        if (content.Headers.ContentLength == 0)
        {
            return PagedEnumerable.Empty<TReadOnly>();
        }

        var page = await content.ReadFromJsonAsync<IPagedEnumerable<TWritable>>(options, cancellationToken);

        // A JSON null body yields a null page and so an empty result; the cast fails if AsReadOnly
        // returns anything other than TReadOnly.
        var result = page is null
            ? null
            : PagedEnumerable.Select(page, x => (TReadOnly)x.AsReadOnly());

        return result ?? PagedEnumerable.Empty<TReadOnly>();
    }
}
