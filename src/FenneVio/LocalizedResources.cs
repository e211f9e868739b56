using System.Drawing;

namespace FenneVio;

/// <summary>
/// The toolbar and dialog images. The art is missing: each one is a blank placeholder.
/// </summary>
internal static class LocalizedResources
{
	internal static Image PrimaryIcon => Blank();

	internal static Image SecondaryIcon => Blank();

	internal static Image TertiaryIcon => Blank();

	internal static Image QuaternaryIcon => Blank();

	internal static Image QuinaryIcon => Blank();

	internal static Image SenaryIcon => Blank();

	private static Image Blank() => new Bitmap(16, 16);
}
