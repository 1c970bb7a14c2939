/*
 * Runs one of three modes chosen by the first argument. "reply" parses a JSON activation reply and
 * prints its activated flag and message. "trial" prints a decoded trial key. Any other value is
 * taken as the product and plug-in key prefixes, and a small form opens whose button checks the
 * typed key against them.
 */
using System;
using System.Windows.Forms;
using Dart.ActivateLicense;
using Dart.ActivateLicense.Utils;
using Dart.Common;

namespace Dart.Example
{
    internal class Program
    {
        /// <summary>
        ///     Security.Example.exe BASEKEY PLUGINKEY | reply JSON | trial KEY
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            if (args[0] == "reply")
            {
                var result = new RegResult(args[1]);
                Console.WriteLine($"Activated: {result.Activated}");
                Console.WriteLine($"Message: {result.Message}");
                return;
            }

            if (args[0] == "trial")
            {
                Console.WriteLine(TrialLicUtil.DecodeLicenseKey(args[1]));
                return;
            }

            // Every mode reads args[0] and args[1], so at least two arguments are expected.
            var productAssembly = new ProductAssembly {BaseLicenseKey = args[0], BasePluginLicenseKey = args[1]};

            var form = new Form {Text = "Activate License", Width = 400, Height = 120};
            var productKeyTextBox = new TextBox {Left = 12, Top = 12, Width = 360};
            var tooltip = new ToolTip();
            var activateButton = new Button {Text = "Activate", Left = 297, Top = 44};
            // The returned bool is discarded here, so feedback comes only through the text box and
            // tooltip.
            activateButton.Click += (sender, e) =>
                CommonActivationValidation.ValidateProductKey(productKeyTextBox, tooltip, productAssembly);

            form.Controls.Add(productKeyTextBox);
            form.Controls.Add(activateButton);
            Application.Run(form);
        }
    }
}
