/*
 * Checks a product key typed into a text box and reports the result by tinting the box and showing
 * a tooltip just below it. ValidateProductKey trims the text and accepts any key containing the
 * pattern. Otherwise it judges the key by its dash count and by its prefix against the
 * ProductAssembly base keys. Failures go through StyleProductLicenseTextToolTip, and success goes
 * through ResetDefaults.
 */
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Dart.ActivateLicense.Utils
{
    internal class CommonActivationValidation
    {
        private static void StyleProductLicenseTextToolTip(ToolTip tooltip, Control textBoxToDisplayToolTipOn, string text, ToolTipIcon icon, Color backgroundColor)
        {
            Point location = new Point(0, 0);
            // Offsetting by Height - 1 places the tooltip at the box's bottom edge instead of over
            // the text.
            location.Offset(0, textBoxToDisplayToolTipOn.Height - 1);

            textBoxToDisplayToolTipOn.BackColor = backgroundColor;

            tooltip.ToolTipIcon = icon;
            // Counts as showing only when text was registered through SetToolTip for this control.
            if (!tooltipShowing(tooltip, textBoxToDisplayToolTipOn))
            {
                tooltip.Show(text, textBoxToDisplayToolTipOn, location);
            }
        }

        private static bool tooltipShowing(ToolTip tooltip, Control control)
        {
            if (!string.IsNullOrEmpty(tooltip.GetToolTip(control)))
            {
                return true;
            }

            return false;
        }

        private static void ResetDefaults(ToolTip toolTip, Control control)
        {
            toolTip.Hide(control);

            // Clearing the registered text lets the next failure show its tooltip again.
            toolTip.SetToolTip(control, null);
            control.BackColor = SystemColors.Window;
        }

        internal static bool ValidateProductKey(TextBox textBoxToValidate, ToolTip tooltip, ProductAssembly productAssembly)
        {
            string productKey = textBoxToValidate.Text.Trim();

            // Match searches anywhere in the trimmed text, so "ABCD-1.2-XYZ-123456" passes: four
            // word characters, "1.2", three characters, then six.
            Regex activatedKeyRegex = new Regex(@"\w{4,5}-\d{1,2}\.\d{1,2}-.{3}-.{6}");

            if (!activatedKeyRegex.Match(productKey).Success)
            {
                bool isPlugin = productKey.StartsWith(productAssembly.BasePluginLicenseKey);

                char dash = '-';
                int dashCount = productKey.Count(c => c == dash);
                // Two or three dashes get a prefix check. Zero or one dash falls through to
                // success.
                if (dashCount > 1 && dashCount <= 3)
                {
                    if (!productKey.StartsWith(productAssembly.BaseLicenseKey) && !isPlugin)
                    {
                        StyleProductLicenseTextToolTip(tooltip, textBoxToValidate,
                            $"The product key should begin with:\r\n{(isPlugin ? productAssembly.BasePluginLicenseKey : productAssembly.BaseLicenseKey)}",
                            ToolTipIcon.Error,
                            Color.LightSalmon);

                        return false;
                    }
                }
                else if (dashCount > 3)
                {
                    // More than three dashes never passes this branch.
                    StyleProductLicenseTextToolTip(tooltip, textBoxToValidate,
                        "You are using an activated product key. Remove all characters starting from and including the last '-'.",
                        ToolTipIcon.Error,
                        Color.LightSalmon);

                    return false;
                }
            }

            ResetDefaults(tooltip, textBoxToValidate);

            return true;
        }
    }
}
