using System.ComponentModel.DataAnnotations;
using System.Text.Json.Serialization;

namespace Dalnonix.Cms.Preview1.Content.Models.PropertyDefinitions;

/// <summary>
/// Represents a binary image file generated from a non-binary source file, or just pregenerated binary.
/// </summary>
[GenerateReadOnly]
public class ImageDescriptor : IImageDescriptor, IWritable
{
    /// <summary>
    /// Used by the parameterless constructor, so a new descriptor is 48 by 48 pixels until changed.
    /// </summary>
    private const int DefaultWidth = 48;
    private const int DefaultHeight = 48;

    /// <summary>
    /// The identifier of the binary restriction.
    /// </summary>
    public const string RestrictionIdentifier = "binary";

    /// <summary>
    /// Initializes a new instance of the <see cref="ImageDescriptor"/> class.
    /// </summary>
    public ImageDescriptor() : this(DefaultWidth, DefaultHeight)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ImageDescriptor"/> class.
    /// </summary>
    /// <param name="width">The width of the resulting image in pixels.</param>
    /// <param name="height">The height of the resulting image in pixels.</param>
    public ImageDescriptor(int width, int height)
    {
        // No checks here; negative sizes are only caught by the Range attributes when the object
        // is validated.
        Width = width;
        Height = height;
    }

    /// <summary>
    /// Gets a value indicating the width of an image, in pixels.
    /// </summary>
    /// <value>The width of the image.</value>
    /// <remarks>
    /// <para><strong>Access:</strong> Read+Write.</para>
    /// </remarks>
    [Range(0, int.MaxValue, ErrorMessage = "The image width must be a positive integer value.")]
    public int Width { get; set; }

    /// <summary>
    /// Gets a value indicating the height of an image, in pixels.
    /// </summary>
    /// <value>The height of the image.</value>
    /// <remarks>
    /// <para><strong>Access:</strong> Read+Write.</para>
    /// </remarks>
    [Range(0, int.MaxValue, ErrorMessage = "The image height must be a positive integer value.")]
    public int Height { get; set; }

    /// <summary>
    /// A flag ascertaining whether the binary was pre-generated and can be used without further processing.
    /// </summary>
    /// <value>The pregenerated.</value>
    public bool Pregenerated { get; set; }

    /// <inheritdoc />
    public IImageDescriptor AsReadOnly() => new ReadOnlyImageDescriptor(this);

    /// <summary>
    /// The explicit interface member lets generic callers get the read-only copy as object without
    /// knowing the concrete type.
    /// </summary>
    object IWritable.AsReadOnly() => AsReadOnly();

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="source">The source.</param>
    /// <exception cref="System.ArgumentNullException">source</exception>
    public ImageDescriptor(IImageDescriptor source)
    {
        // Only the copy constructor checks for null; the read-only copy assumes a non-null source.
        ArgumentNullException.ThrowIfNull(source, nameof(source));

        Width = source.Width;
        Height = source.Height;
        // Pregenerated is copied too, whereas the width and height constructor leaves it false.
        Pregenerated = source.Pregenerated;
    }

    /// <summary>
    /// This is a snapshot: the values are copied once, so later edits to the writable descriptor do
    /// not show through.
    /// </summary>
    private sealed class ReadOnlyImageDescriptor : IImageDescriptor, IReadOnly
    {
        public ReadOnlyImageDescriptor(IImageDescriptor source)
        {
            Width = source.Width;
            Height = source.Height;
            Pregenerated = source.Pregenerated;
        }

        /// <inheritdoc />
        public int Width { get; }

        /// <inheritdoc />
        public int Height { get; }

        /// <inheritdoc />
        public bool Pregenerated { get; }

        /// <inheritdoc />
        object IReadOnly.AsWritable() => this.AsWritable();
    }
}
