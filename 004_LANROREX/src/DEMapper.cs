using QDCMTYPES;

namespace LANROREX
{
	/// <summary>
	/// Splits the tool's one QSEED3 upscaling pick into the two detail-enhancer fields of the game
	/// blob: the content quality (high, medium, low) and the content type (video, graphics). The
	/// low-power pick has no type of its own and goes as video.
	/// </summary>
	internal class DEMapper
	{
		internal enum TargetContentQuality
		{
			HIGH,
			MEDIUM,
			LOW
		}

		internal enum TargetContentType
		{
			VIDEO,
			GRAPHICS
		}

		public static TargetContentQuality getTargetContentQualityFromQdcmQuality(QSSED3_UPSCALING quality)
		{
			switch (quality)
			{
				case QSSED3_UPSCALING.HIGH_QUALITY_VIDEO:
				case QSSED3_UPSCALING.HIGH_QUALITY_GRAPHICS:
					return TargetContentQuality.HIGH;
				case QSSED3_UPSCALING.MEDIUM_QUALITY_VIDEO:
				case QSSED3_UPSCALING.MEDIUM_QUALITY_GRAPHICS:
					return TargetContentQuality.MEDIUM;
				default:
					return TargetContentQuality.LOW;
			}
		}

		public static TargetContentType getTargetContentTypeFromQdcmQuality(QSSED3_UPSCALING quality)
		{
			return (quality == QSSED3_UPSCALING.HIGH_QUALITY_GRAPHICS || quality == QSSED3_UPSCALING.MEDIUM_QUALITY_GRAPHICS) ? TargetContentType.GRAPHICS : TargetContentType.VIDEO;
		}
	}
}
