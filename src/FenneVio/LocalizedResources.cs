using System.Drawing;

namespace FenneVio;

/// <summary>
/// The toolbar and dialog images. The art is missing: each one is a blank placeholder.
/// </summary>
internal static class LocalizedResources
{
	internal static Image WriteIcon => Blank();

	internal static Image GuideIcon => Blank();

	internal static Image InfoIcon => Blank();

	internal static Image Logo => Blank();

	internal static Image ExcelIcon => Blank();

	internal static Image DockIcon => Blank();

	private static Image Blank() => new Bitmap(16, 16);
}
