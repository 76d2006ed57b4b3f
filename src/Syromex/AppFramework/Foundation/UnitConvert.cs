/*
 * Holds display helpers and a menu colour scheme. UnitConvert turns a LicenseUnit into its
 * localized name and a byte count into a short size string such as "1.5MB". MenuColorTable
 * overrides ProfessionalColorTable so that tool strips and menus drawn with it use three fixed
 * colours: white surfaces, grey borders and lines, and blue for selected items. Because each
 * gradient's begin, middle and end return the same colour, the gradients paint as flat fills.
 */
using System.Windows.Forms;
using System.Drawing;
using Syromex.AppFramework.Services;

namespace Syromex.AppFramework.Foundation
{
	internal sealed class UnitConvert
	{
		/// <summary>
		/// Maps each listed unit to its localized word. Any value without a case falls to default
		/// and returns Languages.INF_Unknown.
		/// </summary>
		public static string LicenseUnitToString(LicenseUnit licenseUnit)
		{
            string strResult = Languages.INF_Unknown;
            switch (licenseUnit)
            {
                case LicenseUnit.Day:
                    strResult = Languages.INF_Day;
                    break;
                case LicenseUnit.Device:
                    strResult = Languages.INF_Device;
                    break;
                case LicenseUnit.Computer:
                    strResult = Languages.INF_Computer;
                    break;
                case LicenseUnit.Month:
                    strResult = Languages.INF_Month;
                    break;
                case LicenseUnit.Time:
                    strResult = Languages.INF_Time;
                    break;
                case LicenseUnit.Quarter:
                    strResult = Languages.INF_Quarter;
                    break;
                case LicenseUnit.Week:
                    strResult = Languages.INF_Week;
                    break;
                case LicenseUnit.Year:
                    strResult = Languages.INF_Year;
                    break;
                default:
                    break;
            }
            return strResult;
		}

        /// <summary>
        /// Steps down through 1024-based thresholds from TB to bytes and formats the scaled value.
        /// Whole-number units use "####", while GB and MB below 100 of the unit keep one decimal
        /// through "###.#". Examples: 512 gives "512B", 1740 gives "2KB", 1572864 gives "1.5MB" and
        /// 209715200 gives "200MB".
        /// </summary>
        internal static string GetFileSizeStr(long fileSize)
        {
            // Zero is handled first because "####" formats 0 as an empty string, which would yield
            // just "B".
            if (fileSize == 0)
                return "0B";

            // Only the last factor is long. The int product 1024*1024*1024 is 2^30 and still fits,
            // and multiplying by 1024L promotes the result to long before it would overflow. The
            // same holds for the 100 GB bound below.
            if (fileSize >= 1024 * 1024 * 1024 * 1024L)//TB
            {
                // TB values are rounded to whole numbers with no decimal, so 1.7 TB prints "2TB".
                return string.Format("{0:####}", fileSize / (1024 * 1024 * 1024 * 1024.0)) + "TB";
            }
            else if (fileSize >= 1024 * 1024 * 1024L)//GB
            {
                // From 100 GB upward the decimal is dropped, so 150.4 GB prints "150GB". Below
                // that, one decimal is kept, so 2.34 GB prints "2.3GB".
                if (fileSize >= 100 * 1024 * 1024 * 1024L)
                {
                    return string.Format("{0:####}", fileSize / (1024 * 1024 * 1024.0)) + "GB";
                }
                return string.Format("{0:###.#}", fileSize / (1024 * 1024 * 1024.0)) + "GB";
            }
            else if (fileSize >= 1024 * 1024)//MB
            {
                // Same split as GB: 150.4 MB prints "150MB", while 1.5 MB prints "1.5MB".
                if (fileSize >= 100 * 1024 * 1024)
                {
                    return string.Format("{0:####}", fileSize / (1024 * 1024.0)) + "MB";
                }
                return string.Format("{0:###.#}", fileSize / (1024 * 1024.0)) + "MB";
            }
            else if (fileSize >= 1024)//KB
            {
                // KB values never show a decimal. For example, 1740 bytes is about 1.70 KB and
                // prints "2KB".
                return string.Format("{0:####}", fileSize / (1024.0)) + "KB";
            }
            else
            {
                return string.Format("{0:####}", fileSize) + "B";
            }
        }
	}

	/// <summary>
	/// Each override returns one of the three static colours below. This gives every tool strip and
	/// menu state a single flat colour instead of the default gradients.
	/// </summary>
	internal sealed class MenuColorTable : ProfessionalColorTable
	{
		//control box background color
		private static readonly Color SVR_Border_Color = Color.FromArgb(162, 162, 162);
		/// <summary>
		/// White, used for backgrounds, gradients, the image margin and the pressed and checked
		/// states.
		/// </summary>
		private static readonly Color SVR_STYLE_COLOR = Color.FromArgb(255, 255, 255);
		/// <summary>
		/// Blue selection colour, used for hovered or selected buttons and menu items and for
		/// CheckSelectedBackground.
		/// </summary>
		private static readonly Color SVR_SELECT_COLOR = Color.FromArgb(2, 185, 254);

		public override Color ToolStripGradientBegin
		{
			get
			{
				return SVR_STYLE_COLOR;
			}
		}

		public override Color ToolStripGradientEnd
		{
			get
			{
				return SVR_STYLE_COLOR;
			}
		}

		public override Color ButtonCheckedGradientBegin
		{
			get
			{
				return SVR_STYLE_COLOR;
			}
		}

		public override Color ButtonCheckedGradientEnd
		{
			get
			{
				return SVR_STYLE_COLOR;
			}
		}

		public override Color ButtonCheckedGradientMiddle
		{
			get
			{
				return SVR_STYLE_COLOR;
			}
		}

		public override Color ButtonCheckedHighlight
		{
			get
			{
				return SVR_STYLE_COLOR;
			}
		}

		public override Color ButtonCheckedHighlightBorder
		{
			get
			{
				return SVR_Border_Color;
			}
		}

		public override Color ButtonPressedBorder
		{
			get
			{
				return SVR_Border_Color;
			}
		}

		public override Color ButtonPressedGradientBegin
		{
			get
			{
				return SVR_STYLE_COLOR;
			}
		}

		public override Color ButtonPressedGradientEnd
		{
			get
			{
				return SVR_STYLE_COLOR;
			}
		}

		public override Color ButtonPressedGradientMiddle
		{
			get
			{
				return SVR_STYLE_COLOR;
			}
		}

		public override Color ButtonPressedHighlight
		{
			get
			{
				return SVR_STYLE_COLOR;
			}
		}

		public override Color ButtonPressedHighlightBorder
		{
			get
			{
				return SVR_Border_Color;
			}
		}

		public override Color ButtonSelectedBorder
		{
			get
			{
				return SVR_Border_Color;
			}
		}

		/// <summary>
		/// Begin, middle, end and highlight are all blue, so a selected button fills solid blue
		/// while its border stays grey.
		/// </summary>
		public override Color ButtonSelectedGradientBegin
		{
			get
			{
				return SVR_SELECT_COLOR;
			}
		}

		public override Color ButtonSelectedGradientEnd
		{
			get
			{
				return SVR_SELECT_COLOR;
			}
		}

		public override Color ButtonSelectedGradientMiddle
		{
			get
			{
				return SVR_SELECT_COLOR;
			}
		}

		public override Color ButtonSelectedHighlight
		{
			get
			{
				return SVR_SELECT_COLOR;
			}
		}

		public override Color ButtonSelectedHighlightBorder
		{
			get
			{
				return SVR_Border_Color;
			}
		}

		public override Color CheckBackground
		{
			get
			{
				return SVR_STYLE_COLOR;
			}
		}

		public override Color CheckPressedBackground
		{
			get
			{
				return SVR_STYLE_COLOR;
			}
		}

		public override Color CheckSelectedBackground
		{
			get
			{
				return SVR_SELECT_COLOR;
			}
		}

		/// <summary>
		/// Both grip colours are white, so the grip blends into the white strip background.
		/// </summary>
		public override Color GripDark
		{
			get
			{
				return SVR_STYLE_COLOR;
			}
		}

		public override Color GripLight
		{
			get
			{
				return SVR_STYLE_COLOR;
			}
		}

		public override Color MenuBorder
		{
			get
			{
				return SVR_Border_Color;
			}
		}

		public override Color MenuItemBorder
		{
			get
			{
				return SVR_Border_Color;
			}
		}

		public override Color MenuItemPressedGradientBegin
		{
			get
			{
				return SVR_STYLE_COLOR;
			}
		}

		public override Color MenuItemPressedGradientEnd
		{
			get
			{
				return SVR_STYLE_COLOR;
			}
		}

		public override Color MenuItemPressedGradientMiddle
		{
			get
			{
				return SVR_STYLE_COLOR;
			}
		}

		/// <summary>
		/// Selected menu items use the same blue as selected buttons, and their border comes from
		/// the grey MenuItemBorder.
		/// </summary>
		public override Color MenuItemSelected
		{
			get
			{
				return SVR_SELECT_COLOR;
			}
		}

		public override Color MenuItemSelectedGradientBegin
		{
			get
			{
				return SVR_SELECT_COLOR;
			}
		}

		public override Color MenuItemSelectedGradientEnd
		{
			get
			{
				return SVR_SELECT_COLOR;
			}
		}

		public override Color MenuStripGradientBegin
		{
			get
			{
				return SVR_STYLE_COLOR;
			}
		}

		public override Color MenuStripGradientEnd
		{
			get
			{
				return SVR_STYLE_COLOR;
			}
		}

		public override Color ToolStripPanelGradientBegin
		{
			get
			{
				return SVR_STYLE_COLOR;
			}
		}

		public override Color ToolStripPanelGradientEnd
		{
			get
			{
				return SVR_STYLE_COLOR;
			}
		}

		public override Color ToolStripContentPanelGradientBegin
		{
			get
			{
				return SVR_STYLE_COLOR;
			}
		}

		public override Color ToolStripContentPanelGradientEnd
		{
			get
			{
				return SVR_STYLE_COLOR;
			}
		}

		public override Color ToolStripGradientMiddle
		{
			get
			{
				return SVR_STYLE_COLOR;
			}
		}

		public override Color ImageMarginGradientBegin
		{
			get
			{
				return SVR_STYLE_COLOR;
			}
		}

		public override Color ImageMarginGradientEnd
		{
			get
			{
				return SVR_STYLE_COLOR;
			}
		}

		public override Color ImageMarginGradientMiddle
		{
			get
			{
				return SVR_STYLE_COLOR;
			}
		}

		public override Color ImageMarginRevealedGradientBegin
		{
			get
			{
				return SVR_STYLE_COLOR;
			}
		}

		public override Color ImageMarginRevealedGradientEnd
		{
			get
			{
				return SVR_STYLE_COLOR;
			}
		}

		public override Color ImageMarginRevealedGradientMiddle
		{
			get
			{
				return SVR_STYLE_COLOR;
			}
		}

		public override Color OverflowButtonGradientBegin
		{
			get
			{
				return SVR_STYLE_COLOR;
			}
		}

		public override Color OverflowButtonGradientEnd
		{
			get
			{
				return SVR_STYLE_COLOR;
			}
		}

		public override Color OverflowButtonGradientMiddle
		{
			get
			{
				return SVR_STYLE_COLOR;
			}
		}

		public override Color RaftingContainerGradientBegin
		{
			get
			{
				return SVR_STYLE_COLOR;
			}
		}

		public override Color RaftingContainerGradientEnd
		{
			get
			{
				return SVR_STYLE_COLOR;
			}
		}

		/// <summary>
		/// The dark side of a separator is grey and the light side is white, so a separator shows
		/// as one grey line on white.
		/// </summary>
		public override Color SeparatorDark
		{
			get
			{
				return SVR_Border_Color;
			}
		}

		public override Color SeparatorLight
		{
			get
			{
				return SVR_STYLE_COLOR;
			}
		}

		public override Color StatusStripGradientBegin
		{
			get
			{
				return SVR_STYLE_COLOR;
			}
		}

		public override Color StatusStripGradientEnd
		{
			get
			{
				return SVR_STYLE_COLOR;
			}
		}

		public override Color ToolStripBorder
		{
			get
			{
				return SVR_Border_Color;
			}
		}

		/// <summary>
		/// Drop-down menus share the white background used by the strip itself.
		/// </summary>
		public override Color ToolStripDropDownBackground
		{
			get
			{
				return SVR_STYLE_COLOR;
			}
		}
	}
}
