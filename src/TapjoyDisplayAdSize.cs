/*
 * Display ad sizes, each labelled with its pixel dimensions.
 */
using System.ComponentModel;

public enum TapjoyDisplayAdSize
{
	[Description("320x50")]
	SIZE_320X50 = 0,
	[Description("640x100")]
	SIZE_640X100 = 1,
	[Description("768x90")]
	SIZE_768X90 = 2,
}
