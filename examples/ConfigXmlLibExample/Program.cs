/*
 * Drives the page with no form shown: it feeds in starting values through Receive, fires four
 * OnGuiAction events, then prints the Saved and Sent lists, whether DayNight/Threshold is enabled,
 * and each recorded dialog.
 */
using System;
using System.Windows.Forms;
using Page = Britetec.VidosLite.ConfigManager.ConfigXmlLib.ConfigXmlLib;

namespace ConfigXmlLibExample
{
    // The host's part: the camera's values arrive, the user edits two controls, confirms a factory reset.
    static class Program
    {
        static void Main()
        {
            var page = new Page();
            // All four tracker and tour identifiers start at zero before any action fires.
            foreach (string id in new[] { "TrackerTimeout", "TRACKER_TIMEOUT", "TRACKER_PERIOD", "TOUR_PERIOD" })
                page.Receive(id, "0");
            page.Receive("DayNight/Mode", "0");
            page.Receive("DayNight/Threshold", "10");

            page.Fire("AC8494934E28BF86A9FE54C3FAC67668F9A757E3", "OnGuiAction", "TOUR_PERIOD", "30");
            page.Fire("22C9FDE4A82E1249F4E68E5D74FB927118602F5C", "OnGuiAction", "TrackerTimeout", "5");
            page.Fire("0B0B501664711CE81DE366D4F59EFF2398477021", "OnGuiAction", "DayNight/Mode", "2");
            // Set before the last Fire so it is already in place for the FactoryDefault action.
            page.Answer = DialogResult.Yes;
            page.Fire("FB7E67389A43063CF7B900DC37841FCD4096DB8F", "OnGuiAction", "FactoryDefault");

            Console.WriteLine("Saved: " + string.Join(", ", page.Saved));
            Console.WriteLine("Sent: " + string.Join(", ", page.Sent));
            // Read after DayNight/Mode was changed to 2, so this shows the state that follows that
            // action.
            Console.WriteLine("DayNight/Threshold enabled: " + page["DayNight/Threshold"].Enabled);
            foreach (string d in page.Dialogs) Console.WriteLine("Dialog: " + d);
        }
    }
}
